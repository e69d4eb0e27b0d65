#if COMMANDER
	using ICSharpCode.SharpZipLib.Zip;
#endif

using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
#region Shortcode

        private string FromShortCodes(string ce)
        {
            return Parser.FromShortCodes(ce);
        }

        #endregion

#region Write

        private void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }

        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id.ToString());
            WL(Indent + "\tLOGIC " + S.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(S.ControlExpression));
            WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
            WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
            if (S.Parent is ControlUnit)
            {
                if (((ControlUnit)S.Parent).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONNORMAL " + ((ControlUnit)S.Parent).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                }
                if (((ControlUnit)S.Parent).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONALARM " + ((ControlUnit)S.Parent).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
                }
            }
            else if (S.Parent is GFBP4583)
            {
                if (((GFBP4583)S.Parent).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONNORMAL " + ((GFBP4583)S.Parent).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                }
                if (((GFBP4583)S.Parent).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                {
                    WL(Indent + "\tCONSUMPTIONALARM " + ((GFBP4583)S.Parent).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
                }
            }

            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;
                if (RO != null)
                {
                    WriteOutput(RO, Indent + "\t");
                }
                else if (SO != null)
                {
                    WriteOutput(SO, Indent + "\t");
                }
            }
            WL(Indent + "END OUTPUTS");
        }

        #endregion

        #region Read

        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }

        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }

        private void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }


        private void ReadOutput(StreamReader R, RelayOutput RO)
        {
            uint uiTemp = 0;
            int iTemp = 0;
            string sTemp = string.Empty;
            string[] Tokens = NextLine(R);

            RO.InterlockingIndex = 1023;
            while (Tokens.Length > 0 && !CheckEnd(Tokens, "RELAYOUTPUT"))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref uiTemp, Tokens);
                    RO.Id = uiTemp;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref sTemp, Tokens);
                    RO.Name = sTemp;
                }
                else if (Tokens[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, Tokens);
                }
                else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
                {
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
                }
                else if (Tokens[0] == "TYPE")
                {
                    Assign(ref RO.Type, Tokens);
                }
                else if (Tokens[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref RO.ControlExpression, Tokens);
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                }
                else if (Tokens[0] == "IX")
                {
                    Assign(ref iTemp, Tokens);
                    RO.InterlockingIndex = iTemp;
                }

                Tokens = NextLine(R);
            }
        }

        private void ReadOutput(StreamReader R, SupervisedVoltageOutput SO)
        {
            uint uiTemp = 0;
            int iTemp = 0;
            float fTemp = 0;
            string sTemp = string.Empty;
            string[] Tokens = NextLine(R);

            SO.InterlockingIndex = 1023;
            while (Tokens.Length > 0 && !CheckEnd(Tokens, "SUPERVISEDVOLTAGEOUTPUT"))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref uiTemp, Tokens);
                    SO.Id = uiTemp;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref sTemp, Tokens);
                    SO.Name = sTemp;
                }
                else if (Tokens[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, Tokens);
                }
                else if (Tokens[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, Tokens);
                }
                else if (Tokens[0] == "SUPERVISIONMODE")
                {
                    SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), Tokens[1]);
                }
                else if (Tokens[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(Tokens[1]);
                }
                else if (Tokens[0] == "TYPE")
                {
                    Assign(ref SO.Type, Tokens);
                }
                else if (Tokens[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, Tokens);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                }
                else if (Tokens[0] == "IX")
                {
                    Assign(ref iTemp, Tokens);
                    SO.InterlockingIndex = iTemp;
                }
                else if (Tokens[0] == "CONSUMPTIONNORMAL")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref fTemp, Tokens);
                        ((ControlUnit)SO.Parent).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = fTemp;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref fTemp, Tokens);
                        ((GFBP4583)SO.Parent).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = fTemp;
                    }
                }
                else if (Tokens[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref fTemp, Tokens);
                        ((ControlUnit)SO.Parent).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = fTemp;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref fTemp, Tokens);
                        ((GFBP4583)SO.Parent).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = fTemp;
                    }
                }
                else if (Tokens[0] == "MAXCURRENT")
                {
                    Assign(ref uiTemp, Tokens);
                    SO.MaxCurrent = uiTemp;
                }
                else if (Tokens[0] == "MINVOLTAGE")
                {
                    Assign(ref uiTemp, Tokens);
                    SO.MinVoltage = uiTemp;
                }
                Tokens = NextLine(R);
            }
        }

        private void ReadOutputs(StreamReader R, Output[] Outputs)
        {
            Int32 iCnt = 0;
            string[] Tokens = NextLine(R);

            while (Tokens.Length > 1 && !CheckEnd(Tokens, "OUTPUTS"))
            {
                if (Tokens[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[iCnt++] as RelayOutput);
                }
                else if (Tokens[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[iCnt++] as SupervisedVoltageOutput);
                }
                Tokens = NextLine(R);
            }
        }

        #endregion

        #region Write

        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START ALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "END ALARMPOINT");
        }

        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END ALARMPOINTS");
        }

        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint A in AP)
            {
                WriteAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END PREALARMPOINTS");
        }

        #endregion

        #region Read

        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint uiTemp = 0;
            string sTemp = string.Empty;
            bool bTemp = false;
            EBLObject EBLObj = null;

            string[] Tokens = NextLine();
            while (Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "ALARMPOINT"))
            {
                if (Tokens[0] == "ZONE")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.Zone = uiTemp;
                }
                else if (Tokens[0] == "ADDRESS")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.Address = uiTemp;
                }
                else if (Tokens[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLObj, Tokens);
                    AP.AlertAnnunciationTimeChannel = EBLObj;
                }
                else if (Tokens[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLObj, Tokens);
                    AP.DisableTimeChannel = EBLObj;
                }
                else if (Tokens[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLObj, Tokens);
                    AP.TwoUnitDependentTimeChannel = EBLObj;
                }
                else if (Tokens[0] == "DEPENDENT")
                {
                    Assign(ref bTemp, Tokens);
                    AP.Dependent = bTemp;
                }
                else if (Tokens[0] == HausAlarm)
                {
                    Assign(ref bTemp, Tokens);
                    AP.HausAlarm = bTemp;
                }
                else if (Tokens[0] == "DELAYED")
                {
                    Assign(ref bTemp, Tokens);
                    AP.Delayed = bTemp;
                }
                else if (Tokens[0] == "QUIET")
                {
                    Assign(ref bTemp, Tokens);
                    AP.QuietAlarm = bTemp;
                }
                else if (Tokens[0] == "FDC")
                {
                    Assign(ref bTemp, Tokens);
                    AP.UsedForFireDoorClosing = bTemp;
                }
                else if (Tokens[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.NumberOfAlarmPoints = uiTemp;
                }
                else if (Tokens[0] == "TEXT")
                {
                    Assign(ref sTemp, Tokens);
                    AP.FreeText = sTemp;
                }
                else if (Tokens[0] == "SOURCE")
                {
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Tokens[1]);
                }
                Tokens = NextLine();
            }
        }

        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] Tokens = NextLine();

            while (i < APList.Length && Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "ALARMPOINTS"))
            {
                if ((Tokens[0] == "START") && (Tokens[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
                Tokens = NextLine();
            }
        }

        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int i = 0;
            string[] Tokens = NextLine();

            while (i < APList.Length && Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "PREALARMPOINTS"))
            {
                if ((Tokens[0] == "START") && (Tokens[1] == "ALARMPOINT"))
                {
                    ReadAlarmPoint(APList[i++]);
                }
                Tokens = NextLine();
            }
        }

        #endregion

        #region Write
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENT " + AP.Dependent.ToString());
            WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZONELINEALARMPOINT");
        }

        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint A in AP)
            {
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            }
            WL(Indent + "END ZONELINEALARMPOINTS");
        }

        #endregion

        #region Read

        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {

            uint uiTemp = 0;
            string sTemp = string.Empty;
            bool bTemp = false;
            EBLObject EBLObj = null;

            string[] Tokens = NextLine();
            while (Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "ZONELINEALARMPOINT"))
            {
                if (Tokens[0] == "ZONE")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.Zone = uiTemp;
                }
                else if (Tokens[0] == "ADDRESS")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.Address = uiTemp;
                }
                else if (Tokens[0] == "ALERTANNUNCIATIONTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLObj, Tokens);
                    AP.AlertAnnunciationTimeChannel = EBLObj;
                }
                else if (Tokens[0] == "DISABLETIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLObj, Tokens);
                    AP.DisableTimeChannel = EBLObj;
                }
                else if (Tokens[0] == "TWOUNITDEPENDENTTIMECHANNEL")
                {
                    AssignTimeChannel(ref EBLObj, Tokens);
                    AP.TwoUnitDependentTimeChannel = EBLObj;
                }
                else if (Tokens[0] == "DEPENDENT")
                {
                    Assign(ref bTemp, Tokens);
                    AP.Dependent = bTemp;
                }
                else if (Tokens[0] == "DEPENDENTZONE")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.DependentZone = uiTemp;
                }
                else if (Tokens[0] == HausAlarm)
                {
                    Assign(ref bTemp, Tokens);
                    AP.HausAlarm = bTemp;
                }
                else if (Tokens[0] == "DELAYED")
                {
                    Assign(ref bTemp, Tokens);
                    AP.Delayed = bTemp;
                }
                else if (Tokens[0] == "QUIET")
                {
                    Assign(ref bTemp, Tokens);
                    AP.QuietAlarm = bTemp;
                }
                else if (Tokens[0] == "SOURCE")
                {
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), Tokens[1]);
                }
                else if (Tokens[0] == "NUMBEROFALARMPOINTS")
                {
                    Assign(ref uiTemp, Tokens);
                    AP.NumberOfAlarmPoints = uiTemp;
                }
                else if (Tokens[0] == "TEXT")
                {
                    Assign(ref sTemp, Tokens);
                    AP.FreeText = sTemp;
                }

                Tokens = NextLine();
            }
        }

        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int i = 0;
            string[] Tokens = NextLine();

            while (i < APList.Length && Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "ZONELINEALARMPOINTS"))
            {
                if ((Tokens[0] == "START") && (Tokens[1] == "ZONELINEALARMPOINT"))
                {
                    ReadZoneLineAlarmPoint(APList[i++]);
                }
                Tokens = NextLine();
            }
        }

        #endregion

        #region Write

        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
            {
                WL(Indent + "\tLEARNING " + ((AdvancedAlgorithmData)AD).LearningMode.ToString());
            }
            WL(Indent + "END ALGDAT");
        }

        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Tokens = NextLine();

            while (Tokens != null && Tokens.Length > 0 && !CheckEnd(Tokens, "ALGDAT"))
            {
                if (Tokens[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, Tokens, AlgorithmType, LoopUnitType);
                }
                else if (Tokens[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, Tokens, AlgorithmType, LoopUnitType);
                }
                else if (Tokens[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Tokens);
                }
                else if (Tokens[0] == "LEARNING")
                {
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, Tokens);
                }
                Tokens = NextLine();
            }
        }

        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AD in ADList)
            {
                WriteAlgorithmData(AD, "\t" + Indent);
            }
            WL(Indent + "END ALGORITHMDATALIST");
        }

        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            var Tokens = NextLine();
            var Index = 0;

            while (Tokens != null && Tokens.Length > 1 && !CheckEnd(Tokens, "ALGORITHMDATALIST"))
            {
                if (Tokens[0] == "START" && Tokens[1] == "ALGDAT")
                {
                    ReadAlgorithmData(AD[Index++], AlgorithmType, LoopUnitType);
                }
                Tokens = NextLine();
            }
        }

        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            var Tokens = NextLine();
            var Index = 0;

            while (Tokens != null && Tokens.Length > 1 && !CheckEnd(Tokens, "ALGORITHMDATALIST"))
            {
                /**
                 * Multi Sensors contains two AlgorithmData entities
                 * */
                if (Tokens[0] == "START" && Tokens[1] == "ALGDAT")
                {
                    if (Index == 0)
                    {
                        if (Functionality == (uint)eFunctionality.Standard)
                        {
                            ReadAlgorithmData(AD[0], (uint)eOneZoneLineTypeAlgorithms.StandardSmoke, (uint)eLoopUnitType.Multi);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[0], (uint)eOneZoneLineTypeAlgorithms.Heat, (uint)eLoopUnitType.Multi);
                        }

                        Index = 1;
                    }
                    else if (Index == 1)
                    {
                        if (Functionality == (uint)eFunctionality.Standard)
                        {
                            ReadAlgorithmData(AD[1], (uint)eOneZoneLineTypeAlgorithms.StandardSmoke, (uint)eLoopUnitType.Multi);
                        }
                        else
                        {
                            ReadAlgorithmData(AD[1], (uint)eOneZoneLineTypeAlgorithms.Smoke, (uint)eLoopUnitType.Multi);
                        }
                    }
                }
                Tokens = NextLine();
            }
        }

        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        private void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
            {
                WriteNationalHoliday(NH, "\t");
            }
            WL("END NATIONALHOLIDAYS");
        }

        #endregion

        #region Read

        private void ReadNationalHoliday(ref NationalHoliday NH)
        {

            uint uiTemp = 0;
            String sTemp = String.Empty;
            Boolean bTemp = false;

            String[] Tokens = NextLine();
            while (Tokens.Length > 0 && !CheckEnd(Tokens, "NATIONALHOLIDAY"))
            {
                if (Tokens[0] == "ID")
                {
                    Assign(ref uiTemp, Tokens);
                    NH.Id = uiTemp;
                }
                else if (Tokens[0] == "NAME")
                {
                    Assign(ref sTemp, Tokens);
                    NH.Name = sTemp;
                }
                else if (Tokens[0] == "DATE")
                {
                    if (Tokens.Length > 1)
                    {
                        try
                        {
                            NH.Date = DateTime.ParseExact(Tokens[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException e)
                        {
                            NH.Date = DateTime.Now;
                            NH.Comment = e.Message + ". Date has been set to current date";
                        }
                    }
                }
                else if (Tokens[0] == "RECURRING")
                {
                    Assign(ref bTemp, Tokens);
                    NH.Recurring = bTemp;
                }
                else if (Tokens[0] == "COMMENT")
                {
                    Assign(ref sTemp, Tokens);
                    NH.Comment = sTemp;
                }

                Tokens = NextLine();
            }
        }

        private void ReadNationalHolidays()
        {
            String[] Tokens = NextLine();
            while (Tokens.Length > 1 && !CheckEnd(Tokens, "NATIONALHOLIDAYS"))
            {
                if ((Tokens[0] == "START") && (Tokens[1] == "NATIONALHOLIDAY"))
                {
                    NationalHoliday NH = new NationalHoliday(_System);
                    ReadNationalHoliday(ref NH);
                    _Doc.AddSerializing(this, NH);
                }

                Tokens = NextLine();
            }
        }

        #endregion

    }
}
