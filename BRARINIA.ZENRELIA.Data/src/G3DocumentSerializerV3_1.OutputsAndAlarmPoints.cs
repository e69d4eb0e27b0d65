using BRARINIA.ZENRELIA.Types;
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using System.Text;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Tasks;
using Resources = BRARINIA.ZENRELIA.Resources;

namespace BRARINIA.ZENRELIA.Data
{
#if DOCUMENT_V3_1

    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {
        #region OutputGroup

        #region Method: FromBase64
        private string FromBase64(string base64)
        {
            byte[] data = Convert.FromBase64String(base64);
            return Parser.FromShortCodes(Encoding.Unicode.GetString(data));
        }
        #endregion


        #endregion

        #region Output

        #region Method: WriteOutput (RelayOutput)
        private void WriteOutput(RelayOutput R, string Indent)
        {
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(R.ControlExpression));
            if (R.Group != null)
                WL(Indent + "\tGROUP " + R.Group.Name);
            else
                WL(Indent + "\tGROUP ");
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }
        #endregion

        #region Method: WriteOutput (SupervisedVoltageOutput)
        private void WriteOutput(SupervisedVoltageOutput S, string Indent)
        {
            WL(Indent + "START SUPERVISEDVOLTAGEOUTPUT");
            WL(Indent + "\tNAME " + S.Name);
            WL(Indent + "\tID " + S.Id.ToString());
            WL(Indent + "\tLOGIC " + S.Activation.ToString());
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + S.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + S.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToBase64(S.ControlExpression));
            if (S.Group != null)
                WL(Indent + "\tGROUP " + S.Group.Name);
            else
                WL(Indent + "\tGROUP ");
            WL(Indent + "\tIX " + S.InterlockingIndex.ToString());
            WL(Indent + "\tSUPERVISED " + S.Supervised.ToString());
            WL(Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString());
            if (S.Parent is ControlUnit)
            {
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
            }
            else if (S.Parent is GFBP4583)
            {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0)
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue);
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0)
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue);
            }
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent);
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage);
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }
        #endregion

        #region Method: WriteOutputs
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            foreach (Output O in Outputs)
            {
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SVO = O as SupervisedVoltageOutput;
                if (RO != null)
                    WriteOutput(RO, Indent + "\t");
                else if (SVO != null)
                    WriteOutput(SVO, Indent + "\t");
            }
            WL(Indent + "END OUTPUTS");
        }
        #endregion

        #region Method: ReadOutput (RelayOutput)
        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }
        #endregion

        #region Method: ReadOutput (SupervisedVoltageOutput)
        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR, SO);
        }
        #endregion        

        #region Method: ReadOutputs
        private void ReadOutputs(Output[] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }
        #endregion

        #region Method: ReadOutput (RelayOutput)
        private void ReadOutput(System.IO.StreamReader R, RelayOutput RO)
        {
            uint uintBuffer = 0;
            int intBuffer = 0;
            string stringBuffer = string.Empty;
            string[] S = NextLine(R);
            RO.InterlockingIndex = 1023;
            // Read Start Object and go on.
            while ((S.Length != 0) && (!CheckEnd(S, "RELAYOUTPUT")))
            {
                if (S[0] == "ID")
                {
                    Assign(ref uintBuffer, S);
                    RO.Id = uintBuffer;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref stringBuffer, S);
                    RO.Name = stringBuffer;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref RO.Activation, S);
                }
                else if (S[0] == "OUTPUTSIGNALPERIOD")
                {
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref RO.Type, S);
                }
                else if (S[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref RO.ControlExpression, S);
                    RO.ControlExpression = FromBase64(RO.ControlExpression);
                }
                else if (S[0] == "GROUP")
                {
                    RO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref intBuffer, S);
                    RO.InterlockingIndex = intBuffer;
                }
                S = NextLine(R);
            }
        }
        #endregion

        #region Method: ReadOutput (SupervisedVoltageOutput)
        private void ReadOutput(System.IO.StreamReader R, SupervisedVoltageOutput SO)
        {
            uint uintBuffer = 0;
            int intBuffer = 0;
            float floatBuffer = 0.0f;
            string stringBuffer = string.Empty;
            string[] S = NextLine(R);
            SO.InterlockingIndex = 1023;
            // Read Start Object and go on.
            while ((S.Length != 0) && (!CheckEnd(S, "SUPERVISEDVOLTAGEOUTPUT")))
            {
                if (S[0] == "ID")
                {
                    Assign(ref uintBuffer, S);
                    SO.Id = uintBuffer;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref stringBuffer, S);
                    SO.Name = stringBuffer;
                }
                else if (S[0] == "LOGIC")
                {
                    Assign(ref SO.Activation, S);
                }
                else if (S[0] == "SUPERVISED")
                {
                    Assign(ref SO.Supervised, S);
                }
                else if (S[0] == "SUPERVISIONMODE")
                {
                    SO.SupervisionMode = (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), S[1]);
                }
                else if (S[0] == "OUTPUTSIGNALPERIOD")
                {
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(S[1]);
                }
                else if (S[0] == "TYPE")
                {
                    Assign(ref SO.Type, S);
                }
                else if (S[0] == "CONTROLEXPRESSION")
                {
                    Assign(ref SO.ControlExpression, S);
                    SO.ControlExpression = FromBase64(SO.ControlExpression);
                }
                else if (S[0] == "GROUP")
                {
                    SO.Group = _Doc.OutputGroups.FirstOrDefault(g => g.Name == S[1]);
                }
                else if (S[0] == "IX")
                {
                    Assign(ref intBuffer, S);
                    SO.InterlockingIndex = intBuffer;
                }
                else if (S[0] == "CONSUMPTIONNORMAL")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref floatBuffer, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = floatBuffer;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref floatBuffer, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = floatBuffer;
                    }
                }
                else if (S[0] == "CONSUMPTIONALARM")
                {
                    if (SO.Parent is ControlUnit)
                    {
                        Assign(ref floatBuffer, S);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = floatBuffer;
                    }
                    else if (SO.Parent is GFBP4583)
                    {
                        Assign(ref floatBuffer, S);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = floatBuffer;
                    }
                }
                else if (S[0] == "MAXCURRENT")
                {
                    Assign(ref uintBuffer, S);
                    SO.MaxCurrent = uintBuffer;
                }
                else if (S[0] == "MINVOLTAGE")
                {
                    Assign(ref uintBuffer, S);
                    SO.MinVoltage = uintBuffer;
                }
                S = NextLine(R);
            }
        }
        #endregion

        #region Method: ReadOutputs
        private void ReadOutputs(System.IO.StreamReader R, Output[] Outputs)
        {
            string[] S = NextLine(R);
            int Count = 0;
            // Read Start Object and go on.
            while ((S.Length > 1) && (!CheckEnd(S, "OUTPUTS")))
            {
                if (S[1] == "RELAYOUTPUT")
                {
                    ReadOutput(R, Outputs[Count++] as RelayOutput);
                }
                else if (S[1] == "SUPERVISEDVOLTAGEOUTPUT")
                {
                    ReadOutput(R, Outputs[Count++] as SupervisedVoltageOutput);
                }
                S = NextLine(R);
            }
        }
        #endregion

        #endregion

        #region AlarmPoint

        #region Method: WriteAlarmPoint 
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            WL(Indent + "START AP");
            WL(Indent + "\tZ " + AP.Zone.ToString());
            WL(Indent + "\tA " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "END AP");
        }
        #endregion

        #region Method: WriteAlarmPoints
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START APS");
            for (int i = 0; i < AP.Length; ++i)
            {
                WriteAlarmPoint(AP[i], Indent + "\t");
            }
            WL(Indent + "END APS");
        }
        #endregion

        #region Method: WritePreAlarmPoints
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREAPS");
            for (int i = 0; i < AP.Length; ++i)
            {
                WriteAlarmPoint(AP[i], Indent + "\t");
            }
            WL(Indent + "END PREAPS");
        }
        #endregion

        #region Method: ReadAlarmPoint 
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint uintBuffer = 0;
            string stringBuffer = string.Empty;
            bool boolBuffer = false;
            EBLObject EBLObjectBuffer = null;
            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && (!CheckEnd(S, "AP")))
            {
                if (S[0] == "Z")
                {
                    Assign(ref uintBuffer, S);
                    AP.Zone = uintBuffer;
                }
                else if (S[0] == "A")
                {
                    Assign(ref uintBuffer, S);
                    AP.Address = uintBuffer;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref EBLObjectBuffer, S);
                    AP.AlertAnnunciationTimeChannel = EBLObjectBuffer;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref EBLObjectBuffer, S);
                    AP.DisableTimeChannel = EBLObjectBuffer;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref EBLObjectBuffer, S);
                    AP.TwoUnitDependentTimeChannel = EBLObjectBuffer;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref boolBuffer, S);
                    AP.HausAlarm = boolBuffer;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref boolBuffer, S);
                    AP.Delayed = boolBuffer;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref boolBuffer, S);
                    AP.QuietAlarm = boolBuffer;
                }
                else if (S[0] == "FDC")
                {
                    Assign(ref boolBuffer, S);
                    AP.UsedForFireDoorClosing = boolBuffer;
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref uintBuffer, S);
                    AP.NumberOfAlarmPoints = uintBuffer;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref stringBuffer, S);
                    AP.FreeText = stringBuffer;
                }
                else if (S[0] == "SRC")
                {
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), S[1]);
                }
                S = NextLine();
            }
        }
        #endregion

        #region Method: ReadAlarmPoints
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            int Index = 0;
            string[] S = NextLine();
            while ((Index < APList.Length) && (S != null) && (S.Length != 0) && (!CheckEnd(S, "APS")))
            {
                if ((S[0] == "START") && (S[1] == "AP"))
                {
                    ReadAlarmPoint(APList[Index++]);
                }
                S = NextLine();
            }
        }
        #endregion

        #region Method: ReadPreAlarmPoints
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            int Index = 0;
            string[] S = NextLine();
            while ((Index < APList.Length) && (S != null) && (S.Length != 0) && (!CheckEnd(S, "PREAPS")))
            {
                if ((S[0] == "START") && (S[1] == "AP"))
                {
                    ReadAlarmPoint(APList[Index++]);
                }
                S = NextLine();
            }
        }
        #endregion

        #endregion

        #region ZoneLineAlarmPoint

        #region Method: WriteZoneLineAlarmPoint
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            WL(Indent + "START ZAP");
            WL(Indent + "\tZ " + AP.Zone.ToString());
            WL(Indent + "\tA " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tAATC ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISTC ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWODEPTC ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPZONE " + AP.DependentZone);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSRC " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMAP " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZAP");
        }
        #endregion

        #region Method: WriteZoneLineAlarmPoints
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZAPS");
            for (int i = 0; i < AP.Length; ++i)
            {
                WriteZoneLineAlarmPoint(AP[i], Indent + "\t");
            }
            WL(Indent + "END ZAPS");
        }
        #endregion

        #region Method: ReadZoneLineAlarmPoint
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint uintBuffer = 0;
            string stringBuffer = string.Empty;
            bool boolBuffer = false;
            EBLObject EBLObjectBuffer = null;
            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && (!CheckEnd(S, "ZAP")))
            {
                if (S[0] == "Z")
                {
                    Assign(ref uintBuffer, S);
                    AP.Zone = uintBuffer;
                }
                else if (S[0] == "A")
                {
                    Assign(ref uintBuffer, S);
                    AP.Address = uintBuffer;
                }
                else if (S[0] == "AATC")
                {
                    AssignTimeChannel(ref EBLObjectBuffer, S);
                    AP.AlertAnnunciationTimeChannel = EBLObjectBuffer;
                }
                else if (S[0] == "DISTC")
                {
                    AssignTimeChannel(ref EBLObjectBuffer, S);
                    AP.DisableTimeChannel = EBLObjectBuffer;
                }
                else if (S[0] == "TWODEPTC")
                {
                    AssignTimeChannel(ref EBLObjectBuffer, S);
                    AP.TwoUnitDependentTimeChannel = EBLObjectBuffer;
                }
                else if (S[0] == "DEPZONE")
                {
                    Assign(ref uintBuffer, S);
                    AP.DependentZone = uintBuffer;
                }
                else if (S[0] == HausAlarm)
                {
                    Assign(ref boolBuffer, S);
                    AP.HausAlarm = boolBuffer;
                }
                else if (S[0] == "DELAYED")
                {
                    Assign(ref boolBuffer, S);
                    AP.Delayed = boolBuffer;
                }
                else if (S[0] == "QUIET")
                {
                    Assign(ref boolBuffer, S);
                    AP.QuietAlarm = boolBuffer;
                }
                else if (S[0] == "SRC")
                {
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), S[1]);
                }
                else if (S[0] == "NUMAP")
                {
                    Assign(ref uintBuffer, S);
                    AP.NumberOfAlarmPoints = uintBuffer;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref stringBuffer, S);
                    AP.FreeText = stringBuffer;
                }
                S = NextLine();
            }
        }
        #endregion

        #region Method: ReadZoneLineAlarmPoints
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            int Index = 0;
            string[] S = NextLine();
            while ((Index < APList.Length) && (S != null) && (S.Length != 0) && (!CheckEnd(S, "ZAPS")))
            {
                if ((S[0] == "START") && (S[1] == "ZAP"))
                {
                    ReadZoneLineAlarmPoint(APList[Index++]);
                }
                S = NextLine();
            }
        }
        #endregion

        #endregion

        #region AlgorithmData        

        #region Method: WriteAlgorithmData
        private void WriteAlgorithmData(AlgorithmData AD, string Indent)
        {
            WL(Indent + "START ALGDAT");
            WL(Indent + "\tREGALG " + AD.RegularAlgorithm.Name);
            WL(Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name);
            WL(Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name);
            if (AD is AdvancedAlgorithmData)
                WL(Indent + "\tLEARNING " + (AD as AdvancedAlgorithmData).LearningMode.ToString());
            WL(Indent + "END ALGDAT");
        }
        #endregion

        #region Method: ReadAlgorithmData
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] S = NextLine();
            while ((S != null) && (S.Length != 0) && (!CheckEnd(S, "ALGDAT")))
            {
                if (S[0] == "REGALG")
                {
                    AssignAlgorithm(ref AD.RegularAlgorithm, S, AlgorithmType, LoopUnitType);
                }
                else if (S[0] == "ALTALG")
                {
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, S, AlgorithmType, LoopUnitType);
                }
                else if (S[0] == "ALTALGTC")
                {
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, S);
                }
                else if (S[0] == "LEARNING")
                {
                    Assign(ref (AD as AdvancedAlgorithmData).LearningMode, S);
                }
                S = NextLine();
            }
        }
        #endregion

        #endregion

        #region AlgorithmDataList

        #region Method: WriteAlgorithmDataList
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData AD in ADList)
            {
                WriteAlgorithmData(AD, "\t" + Indent);
            }
            WL(Indent + "END ALGORITHMDATALIST");
        }
        #endregion

        #region Method: ReadAlgorithmDataList
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] S = NextLine();
            int Count = 0;
            while ((S != null) && (S.Length > 1) && (!CheckEnd(S, "ALGORITHMDATALIST")))
            {
                if ((S[0] == "START") && (S[1] == "ALGDAT"))
                {
                    ReadAlgorithmData(AD[Count++], AlgorithmType, LoopUnitType);
                }
                S = NextLine();
            }            
        }
        #endregion

        #region Method: ReadAlgorithmDataListForMultiSensor
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] S = NextLine();
            int Count = 0;
            while ((S != null) && (S.Length > 1) && (!CheckEnd(S, "ALGORITHMDATALIST")))
            {
                if ((S[0] == "START") && (S[1] == "ALGDAT"))
                {
                    if (Count == 0)
                    {
                        if (Functionality == (uint)eFunctionalityType.OASD)
                            ReadAlgorithmData(AD[0], (uint)eAlgorithmType.Opal, (uint)eLoopUnitType.MultiSensor);
                        else
                            ReadAlgorithmData(AD[0], (uint)eAlgorithmType.Standard, (uint)eLoopUnitType.MultiSensor);
                        ++Count;
                    }
                    else if (Count == 1)
                    {
                        if (Functionality == (uint)eFunctionalityType.OASD)
                            ReadAlgorithmData(AD[1], (uint)eAlgorithmType.Opal, (uint)eLoopUnitType.MultiSensor);
                        else
                            ReadAlgorithmData(AD[1], (uint)eAlgorithmType.Advanced, (uint)eLoopUnitType.MultiSensor);
                    }
                }
                S = NextLine();
            }
        }
        #endregion

        #endregion

        #region NationalHoliday

        #region Method: WriteNationalHoliday
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }
        #endregion

        #region Method: WriteNationalHolidays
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
        #region Method: ReadNationalHoliday
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint uintBuffer = 0;
            string stringBuffer = string.Empty;
            bool boolBuffer = false;
            string[] S = NextLine();
            while ((S.Length != 0) && (!CheckEnd(S, "NATIONALHOLIDAY")))
            {
                if (S[0] == "ID")
                {
                    Assign(ref uintBuffer, S);
                    NH.Id = uintBuffer;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref stringBuffer, S);
                    NH.Name = stringBuffer;
                }
                else if (S[0] == "DATE")
                {
                    if (S.Length > 1)
                    {
                        try
                        {
                            NH.Date = DateTime.ParseExact(S[1], "yyyy-MM-dd", CultureInfo.InvariantCulture);
                        }
                        catch (FormatException ex)
                        {
                            NH.Date = DateTime.Now;
                            NH.Comment = ex.Message + ". Date has been set to current date";
                        }
                    }                  
                }
                else if (S[0] == "RECURRING")
                {
                    Assign(ref boolBuffer, S);
                    NH.Recurring = boolBuffer;
                }
                else if (S[0] == "COMMENT")
                {
                    Assign(ref stringBuffer, S);
                    NH.Comment = stringBuffer;
                }
                S = NextLine();
            }
        }
        #endregion

        #endregion
    }
#endif
}
