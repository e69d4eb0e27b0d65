#define READ_OLD_UDT_WICH_ARE_SAVED_PER_UNIT_IN_PAWA_FILE

using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This class is responsible for serializing documents.
    /// There are numerous G3 file structures, so IDocumentSerializer has been refactored to include a document version string property, and a series of classes can now inherit from IDocumentSerializer.
    /// </summary>
    public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
    {
        #region Reading Functions

        private void ReadSystem()
        {
            //read the system
            string SZ = string.Empty;
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDSYSTEM"))
            {
                if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGTIME")
                {
                    _System.DoorClosingTime = DateTime.Parse(S[1]);
                }
                else if (S[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), S[1]);
                }
                else if (S[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(S[1]);
                }
                else if (S[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(S[1]);
                }
                else if (S[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(S[1]);
                }
                else if (S[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(S[1]);
                }
                else if (S[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(S[1]);
                }
                else if (S[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(S[1]);
                }
                else if (S[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), S[1]);
                }
                else if (S[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), S[1]);
                }
                else if (S[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(S[1]);
                }
                else if (S[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(S[1]);
                }
                else if (S[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(S[1]);
                }
                else if (S[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(S[1]);
                }
                else if (S[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(S[1]);
                }
                else if (S[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(S[1]);
                }
                else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref SZ, S);
                    _System.Name = SZ;
                }
                else if (S[0] == "UD1" && S.Length > 1)
                {
                    _System.UserDefinableText = S[1];
                }
                else if (S[0] == "UD2" && S.Length > 1)
                {
                    _System.UserDefinableText += Environment.NewLine + S[1];
                }
                else if (S[0] == "START" && S[1] == "2ZDEP")
                {
                    _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                }
            }
        }

        private void ReadSelectiveAlarmResetCollection()
        {
        }
        #endregion Reading Functions

        #region Writing Functions

        #region SelectiveReset
        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        #endregion SelectiveReset
        #region Control Unit
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
#if READ_OLD_UDT_WICH_ARE_SAVED_PER_UNIT_IN_PAWA_FILE
            if (fWriteSystemInfoForBackup)
            {
                TextDataBase ExportTexts = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (TR != null)
                        {
                            ExportTexts.AddSerializing(TR);
                        }
                    }
                }
                WriteTexts(ExportTexts, string.Empty);
            }
#endif

            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID " + CU.Id);
            _SW.WriteLine("\tNAME " + CU.Name);
            _SW.WriteLine("\tDOWNLOADED " + CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tPRINTER " + CU.Printer.ToString());
            _SW.WriteLine("\tMMI " + CU.MMI.ToString());
            _SW.WriteLine("\tDATACONVERTER " + CU.DataConverter.ToString());
            _SW.WriteLine("\tUSESELECTIVEALARMRESET " + CU.UseSelectiveAlarmReset.ToString());
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT " + CU.SuppressBuzzerDuringFault.ToString());
            _SW.WriteLine("\tNLU " + CU.NumberOfProgrammedLoopUnits);
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            Output[] Voltage = CU.VoltageOutputs;
            WriteOutputs(Voltage, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }

        private void ReadControlUnit()
        {
            bool fFirstSetOfOutputsPassed = false;
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDEBLG3CONTROLUNIT"))
            {
                if (S[0] == "ID")
                {
                    _CurrentControlUnit.Id = uint.Parse(S[1]);
                }
                else if (S[0] == "NAME")
                {
                    _CurrentControlUnit.Name = S.Length > 1 ? S[1] : string.Empty;
                }
                else if (S[0] == "DOWNLOADED")
                {
                    bool fProcessed = false;
                    try
                    {
                        _CurrentControlUnit.LatestDownload = DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm:ss", null);
                        fProcessed = true;
                    }
                    catch (Exception)
                    {
                        //normal. Try the next approach
                    }
                    if (!fProcessed)
                    {
                        try
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.ParseExact(S[1], "yyyy-MM-dd HH:mm", null);
                        }
                        catch (Exception)
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.MinValue;
                        }
                    }
                }
                else if (S[0] == "PRINTER")
                {
                    _CurrentControlUnit.Printer = bool.Parse(S[1]);
                }
                else if (S[0] == "MMI")
                {
                    _CurrentControlUnit.MMI = bool.Parse(S[1]);
                }
                else if (S[0] == "DATACONVERTER")
                {
                    _CurrentControlUnit.DataConverter = bool.Parse(S[1]);
                }
                else if (S[0] == "USESELECTIVEALARMRESET")
                {
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(S[1]);
                }
                else if (S[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(S[1]);
                }
                else if (S[0] == "NLU")
                {
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(S[1]);
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "LOOPS")
                    {
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (S[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (S[1] == "OUTPUTS")
                    {
                        if (!fFirstSetOfOutputsPassed)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            fFirstSetOfOutputsPassed = true;
                        }
                        else
                        {
                            Output[] Voltage = _CurrentControlUnit.VoltageOutputs;
                            ReadOutputs(Voltage);
                        }
                    }
                    else if (S[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (S[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (S[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (S[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if(S[1] == "COLLECTION9904")
                    {
                    }
                    else
                    {
                        string SZ = S[1];
                        while (!CheckEnd(S, "END" + SZ))
                        {
                            S = NextLine();
                        }
                    }
                }
            }
        }

        #endregion Control Unit
        #region TimeChannel
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            _SW.WriteLine(Indent + "START DAY");
            foreach (Interval I in Day)
            {
                if (I is Interval IV)
                {
                    _SW.WriteLine(Indent + "\tFROM " + IV.F.ToString());
                    _SW.WriteLine(Indent + "\tTO " + IV.T.ToString());
                }
            }
            _SW.WriteLine(Indent + "END DAY");
        }
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] S = NextLine();
            int F = 0;
            int T = 0;
            while (S.Length > 1 && !CheckEnd(S, "ENDDAY"))
            {
                if (S[0] == "FROM")
                {
                    Assign(ref F, S);
                }
                else if (S[0] == "TO")
                {
                    Assign(ref T, S);
                    Day.Add(new Interval(F, T));
                }
                S = NextLine();
            }
        }
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START TIMECHANNEL");
            _SW.WriteLine(Indent + "\tID " + TC.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly.ToString());

            WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");

            _SW.WriteLine(Indent + "END TIMECHANNEL");
        }

        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint id = 0;
            string name = string.Empty;
            string[] S = NextLine();
            int nChannel = 0;
            while (S.Length > 0 && !CheckEnd(S, "ENDTIMECHANNEL"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref id, S);
                    TC.Id = id;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref name, S);
                    TC.Name = name;
                }
                else if (S[0] == "READONLY")
                {
                    Assign(ref TC.ReadOnly, S);
                }
                else if (S[0] == "START" && S[1] == "DAY")
                {
                    switch (nChannel++)
                    {
                        case 0:
                            ReadTimeChannelDay(TC.MondayIntervals);
                            break;
                        case 1:
                            ReadTimeChannelDay(TC.TuesdayIntervals);
                            break;
                        case 2:
                            ReadTimeChannelDay(TC.WednesdayIntervals);
                            break;
                        case 3:
                            ReadTimeChannelDay(TC.ThursdayIntervals);
                            break;
                        case 4:
                            ReadTimeChannelDay(TC.FridayIntervals);
                            break;
                        case 5:
                            ReadTimeChannelDay(TC.SaturdayIntervals);
                            break;
                        case 6:
                            ReadTimeChannelDay(TC.SundayIntervals);
                            break;
                        case 7:
                            ReadTimeChannelDay(TC.NHIntervals);
                            break;
                    }
                }
                S = NextLine();
            }
        }
        private void WriteTimeChannels()
        {
            _SW.WriteLine("START TIMECHANNELS");
            foreach (object O in _Doc.InternalTimeChannels)
            {
                WriteTimeChannel(O as InternalTimeChannel, "\t");
            }
            _SW.WriteLine("END TIMECHANNELS");
        }
        private void ReadTimeChannels()
        {
            string[] S;
            while ((S = NextLine()).Length > 1 && !CheckEnd(S, "ENDTIMECHANNELS"))
            {
                if (S[0] == "START" && S[1] == "TIMECHANNEL")
                {
                    InternalTimeChannel TC = new InternalTimeChannel("", 0, _System);
                    ReadTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
        }
        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] S;
            while ((S = NextLine()).Length > 1 && !CheckEnd(S, "ENDEXTERNALTIMECHANNEL"))
            {
                if (S[0] == "NAME")
                {
                    string name = string.Empty;
                    Assign(ref name, S);
                    TC.Name = name;
                }
            }
        }
        private void WriteExternalTimeChannels(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(TC, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
        }
        private void ReadExternalTimeChannels()
        {
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDEXTERNALTIMECHANNELS"))
            {
                if (S[0] == "START" && S[1] == "EXTERNALTIMECHANNEL")
                {
                    ExternalTimeChannel TC = new ExternalTimeChannel("", 0, _System);
                    ReadExternalTimeChannel(TC);
                    _Doc.AddSerializing(this, TC);
                }
            }
        }

        #endregion TimeChannel
        #region ExternalFaults
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULT");
            _SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + EF.Text);
            _SW.WriteLine(Indent + "END EXTERNALFAULT");
        }
        private void ReadExternalFault(ExternalFault EF)
        {
            string[] S;
            while ((S = NextLine()).Length > 1 && !CheckEnd(S, "ENDEXTERNALFAULT"))
            {
                if (S[0] == "TEXT")
                {
                    string T = string.Empty;
                    Assign(ref T, S);
                    EF.Text = T;
                }
                else if (S[0] == "ID")
                {
                    uint ID = 0;
                    Assign(ref ID, S);
                    EF.Id = ID;
                }
            }
        }
        private void WriteExternalFaults(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXTERNALFAULTS");
        }
        private void ReadExternalFaults()
        {
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDEXTERNALFAULTS"))
            {
                if (S[0] == "START" && S[1] == "EXTERNALFAULT")
                {
                    ExternalFault EF = new ExternalFault("", 0, _System);
                    ReadExternalFault(EF);
                    _Doc.AddSerializing(this, EF);
                }
            }
        }

        #endregion ExternalFaults
        #region InterlockingCombinations
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination I = new InterlockingCombination(_CurrentControlUnit) { SelectedInput = null, SelectedOutput = null };
            uint ID = 0;
            int iVal = 0;
            bool bVal = false;
            string Text = string.Empty;

            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDINTERLOCKINGCOMBINATION"))
            {
                if (S[0] == "ID")
                {
                    Assign(ref ID, S);
                    I.Id = ID;
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref Text, S);
                    I.Name = Text;
                }
                else if (S[0] == "AREA")
                {
                    Assign(ref iVal, S);
                    I.Area = iVal;
                }
                else if (S[0] == "POINT")
                {
                    Assign(ref iVal, S);
                    I.Point = iVal;
                }
                else if (S[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref bVal, S);
                    I.ActivateBuzzer = bVal;
                }
                else if (S[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref bVal, S);
                    I.LatchingOutput = bVal;
                }
                else if (S[0] == "FAULT")
                {
                    Assign(ref bVal, S);
                    I.Fault = bVal;
                }
                else if (S[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref iVal, S);
                    I.FaultDetectionTime = iVal;
                }
                else if (S[0] == "TEXT")
                {
                    Assign(ref Text, S);
                    I.Text = Text;
                }
            }
            return (I);
        }
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");
            _SW.WriteLine(Indent + "\tID " + I.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + I.Name);
            _SW.WriteLine(Indent + "\tAREA " + I.Area.ToString());
            _SW.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
            _SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            _SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
            _SW.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
            _SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + I.Text);
            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");
        }


        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");
            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }
            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
        }
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDINTERLOCKINGCOMBINATIONS"))
            {
                if (S[0] == "START" && S[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination IR = ReadInterlockingCombination();
                    IR.Parent = I;
                    I.Items.Add(IR);
                }
            }
        }
        #endregion
        #region RS485
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector SZ = new DisplayUnitSelector();
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDRS485SELECTOR"))
            {
                if (S[0] == "FUNCTION")
                {
                    SZ.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), S[1]);
                }
                else if (S[0] == "CU1")
                {
                    Assign(ref SZ.CU1, S);
                }
                else if (S[0] == "CU2")
                {
                    Assign(ref SZ.CU2, S);
                }
                else if (S[0] == "Z1")
                {
                    Assign(ref SZ.Z1, S);
                }
                else if (S[0] == "Z2")
                {
                    Assign(ref SZ.Z2, S);
                }
                else if (S[0] == "A1")
                {
                    Assign(ref SZ.A1, S);
                }
                else if (S[0] == "A2")
                {
                    Assign(ref SZ.A2, S);
                }
            }
            return (SZ);
        }
        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDRS485SELECTORS"))
            {
                if (S[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                }
            }
        }
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            _SW.WriteLine(Indent + "START RS485SELECTORS");
            foreach (DisplayUnitSelector SZ in Selectors)
            {
                _SW.WriteLine(Indent + "\tSTART RS485SELECTOR");
                _SW.WriteLine(Indent + "\t\tFUNCTION " + SZ.SelectorFunction.ToString());
                _SW.WriteLine(Indent + "\t\tCU1 " + SZ.CU1.ToString());
                _SW.WriteLine(Indent + "\t\tCU2 " + SZ.CU2.ToString());
                _SW.WriteLine(Indent + "\t\tZ1 " + SZ.Z1.ToString());
                _SW.WriteLine(Indent + "\t\tZ2 " + SZ.Z2.ToString());
                _SW.WriteLine(Indent + "\t\tA1 " + SZ.A1.ToString());
                _SW.WriteLine(Indent + "\t\tA2 " + SZ.A2.ToString());
                _SW.WriteLine(Indent + "\tEND RS485SELECTOR");
            }
            _SW.WriteLine(Indent + "END RS485SELECTORS");
        }
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);
            ReadTexts(TDB);
        }
        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            TextDataBase TDB = new TextDataBase(_Doc, L);
            WriteTexts(TDB, Indent);
        }
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit("", 0, _CurrentControlUnit, 0, false);
            uint ID = 0;
            int i = 0;
            bool b = false;
            string S = string.Empty;

            string[] SZ;
            while ((SZ = NextLine()) != null && SZ.Length > 0 && !CheckEnd(SZ, "ENDDISPLAYUNIT"))
            {
                if (SZ[0] == "NAME")
                {
                    Assign(ref S, SZ);
                    DU.Name = S;
                }
                else if (SZ[0] == "ID")
                {
                    Assign(ref ID, SZ);
                    DU.Id = ID;
                }
                else if (SZ[0] == "TYPE")
                {
                    Assign(ref i, SZ);
                    DU.Type = i;
                }
                else if (SZ[0] == "BUZZERDISABLED")
                {
                    Assign(ref b, SZ);
                    DU.BuzzerDisabled = b;
                }
                else if (SZ[0] == "START")
                {
                    if (SZ[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (SZ[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(DU.Texts);
                    }
                }
            }
            return DU;
        }
        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] S;
            while ((S = NextLine()) != null && S.Length > 0 && !CheckEnd(S, "ENDDISPLAYUNITS"))
            {
                if (S[0] == "START" && S[1] == "DISPLAYUNIT")
                {
                    DisplayUnit U = ReadDisplayUnit();
                    U.Parent = L;
                    L.Add(U);
                }
            }
        }

        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNIT");
            _SW.WriteLine(Indent + "\tNAME " + DU.Name);
            _SW.WriteLine(Indent + "\tID " + DU.Id.ToString());
            _SW.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
            _SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
            WriteRS485Texts(DU.Texts, Indent + "\t");
            _SW.WriteLine(Indent + "END DISPLAYUNIT");
        }
        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNITS");
            foreach (DisplayUnit DU in L)
            {
                WriteDisplayUnit(DU, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DISPLAYUNITS");
        }
        #endregion RS485
        #region Write Version
        /// <summary>
        /// Writes the version to the stream
        /// </summary>
        private void WriteVersion()
        {
            _SW.WriteLine(DocumentVersionString);
        }
        #endregion
        #region SiteIdentifier
        private void WriteSiteIdentifier()
        {
            _SW.WriteLine(_Doc.SiteIdentifier);
        }
        #endregion
        #endregion Writing Functions

        #region Old Funcs
        private void SkipToEND(string S)
        {
            string[] SZ;
            while (!CheckEnd(SZ = NextLine(), "END" + S))
            {
            }
        }
        #endregion
    }
}
