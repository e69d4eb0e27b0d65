/*
 * Reads and writes the line-based text format for inputs, relay and supervised voltage outputs,
 * alarm points, zone line alarm points, algorithm data and national holidays. Every writer emits a
 * "START X" line, tab-indented "KEY value" lines and an "END X" line through WL. Every reader
 * pulls tokenized lines with NextLine, switches on the first token, and stops when CheckEnd
 * matches the block's end marker or the line is empty. Readers do not create objects: they fill
 * elements already present in the array passed in, matching blocks to elements by position, so the
 * caller must size and type the array to fit the file. Control expressions go through Parser short
 * codes on write and back on read, and signal periods are stored by name and looked up in _Doc on
 * read.
 */
using System;
using System.Globalization;
using System.Security;

using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
    {
        /// <summary>
        /// Reads the blocks inside INPUTS, using Temp[1] as the block kind after "START". Each
        /// recognised kind fills the next element of Inputs. A SUPINPUT or KEYINPUT block throws
        /// InvalidCastException if its element is not that subtype, and more blocks than elements
        /// throws IndexOutOfRangeException. Lines with other second tokens are skipped without
        /// advancing IX.
        /// </summary>
        private void ReadInputs(System.IO.StreamReader R, Input[] Inputs, bool fAddAlarmPoints)
        {
            string[] Temp;
            Temp = NextLine(R);
            int IX = 0;
            // Requiring more than one token makes Temp[1] safe to read, but it also means any
            // one-token line ends the loop, not only the end marker.
            while (Temp.Length > 1 && !CheckEnd(Temp, "INPUTS")) {
                if (Temp[1] == "INPUT")
                    ReadInput(R, Inputs[IX++], fAddAlarmPoints);
                else if (Temp[1] == "SUPINPUT")
                    ReadSupervisedInput(R, (SupervisedInput)Inputs[IX++], fAddAlarmPoints);
                else if (Temp[1] == "KEYINPUT")
                    ReadKeyInput(R, (KeyInput)Inputs[IX++], fAddAlarmPoints);
                Temp = NextLine(R);
            }
        }

        /// <summary>
        /// Applied to CONTROLEXPRESSION on write. The readers call FromShortCodes on the same
        /// field, so both sides must use the same Parser mapping.
        /// </summary>
        private string ToShortCodes(string ce)
        {
            return Parser.ToShortCodes(ce);
        }

        private string FromShortCodes(string ce)
        {
            return Parser.FromShortCodes(ce);
        }

        /// <summary>
        /// Write a stand alone relay output
        /// </summary>
        /// <param name="R"></param>
        private void WriteOutput(RelayOutput R, string Indent)
        {
            // Inner lines get one more tab than the START/END pair. ReadOutput matches by key, so
            // the order of the KEY lines is not significant to the reader.
            WL(Indent + "START RELAYOUTPUT");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WL(Indent + "\tLOGIC " + R.Activation.ToString());
            // The period is stored by name only. On read it is resolved through
            // _Doc.FindOutputSignalPeriod, so the name must exist in the document being loaded. A
            // null SignalPeriod throws here.
            WL(Indent + "\tOUTPUTSIGNALPERIOD " + R.SignalPeriod.Name);
            WL(Indent + "\tTYPE " + R.Type.ToString());
            WL(Indent + "\tCONTROLEXPRESSION " + ToShortCodes(R.ControlExpression));
            WL(Indent + "\tIX " + R.InterlockingIndex.ToString());
            WL(Indent + "END RELAYOUTPUT");
        }

        /// <summary>
        /// Write a stand alone Supervised Voltage output
        /// </summary>
        /// <param name="S"></param>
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
            // Consumption figures live on the parent unit's VoltageOutputs table, indexed by this
            // output's Id, not on the output itself. They are written only when greater than zero.
            // A zero value therefore produces no line, and on read the parent's entry keeps
            // whatever value it already had. A parent of any other type writes no consumption
            // lines at all.
            if (S.Parent is ControlUnit) {
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0) {
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                }
                if ((S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0) {
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as ControlUnit).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
                }
            } else if (S.Parent is GFBP4583)  {
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue > 0) {
                    WL(Indent + "\tCONSUMPTIONNORMAL " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].QuiescentValue.ToString());
                }
                if ((S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue > 0) {
                    WL(Indent + "\tCONSUMPTIONALARM " + (S.Parent as GFBP4583).Consumption.VoltageOutputs[(int)S.Id].ActiveValue.ToString());
                }
            }
            // Unlike consumption, the limits are written even when zero.
            WL(Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString());
            WL(Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString());
            WL(Indent + "END SUPERVISEDVOLTAGEOUTPUT");
        }

        /// <summary>
        /// Write a set of outputs, each of them can be any kind
        /// </summary>
        /// <param name="Outputs"></param>
        private void WriteOutputs(Output[] Outputs, string Indent)
        {
            WL(Indent + "START OUTPUTS");
            // Only RelayOutput and SupervisedVoltageOutput elements produce a block; any other
            // Output is left out. ReadOutputs pairs blocks with array elements by position, so the
            // array given to the reader must contain the same sequence of these two types.
            foreach (Output O in Outputs) {

                // Each as-cast yields null when the type does not match, so exactly one branch
                // runs for the two handled types. The relay test comes first.
                RelayOutput RO = O as RelayOutput;
                SupervisedVoltageOutput SO = O as SupervisedVoltageOutput;

                if (RO != null)
                    WriteOutput(RO, Indent + "\t");
                else if(SO != null)
                    WriteOutput(SO, Indent + "\t");
            }

            WL(Indent + "END OUTPUTS");
        }

        /// <summary>
        /// These overloads read from the SR field instead of taking a reader.
        /// </summary>
        private void ReadOutput(RelayOutput R)
        {
            ReadOutput(SR, R);
        }

        private void ReadOutput(SupervisedVoltageOutput SO)
        {
            ReadOutput(SR,SO );
        }


        private void ReadOutputs(Output [] Outputs)
        {
            ReadOutputs(SR, Outputs);
        }




        /// <summary>
        /// Fills RO from KEY value lines until END RELAYOUTPUT or an empty token array. Unknown
        /// keys are ignored, and keys that are absent leave the existing value untouched, except
        /// InterlockingIndex.
        /// </summary>
        private void ReadOutput(System.IO.StreamReader R,RelayOutput RO)
        {
            uint UI = 0;
            int I = 0;
            string S = string.Empty;
            string[] U = NextLine(R);

            // Set before parsing, so a block without an IX line ends with 1023 and not the
            // object's previous index.
            RO.InterlockingIndex = 1023;

            while (U.Length != 0 && !CheckEnd(U, "RELAYOUTPUT")) {

                // ID and NAME pass through typed locals because Id and Name are assigned as
                // properties. Activation, Type and ControlExpression are passed by ref directly,
                // which C# only allows for fields.
                if (U[0] == "ID") {
                    Assign(ref UI, U);
                    RO.Id = UI;
                } else if (U[0] == "NAME") {
                    Assign(ref S, U);
                    RO.Name = S;
                } else if (U[0] == "LOGIC")
                    Assign(ref RO.Activation, U);
                else if (U[0] == "OUTPUTSIGNALPERIOD")
                    RO.SignalPeriod = _Doc.FindOutputSignalPeriod(U[1]);
                else if (U[0] == "TYPE")
                    Assign(ref RO.Type, U);
                else if (U[0] == "CONTROLEXPRESSION") {
                    Assign(ref RO.ControlExpression, U);
                    // Assign stores the short-code text and this line converts it back, reversing
                    // ToShortCodes in WriteOutput.
                    RO.ControlExpression = FromShortCodes(RO.ControlExpression);
                } else if (U[0] == "IX") {
                    Assign(ref I, U);
                    RO.InterlockingIndex = I;
                }

                U = NextLine(R);
            }
        }

        /// <summary>
        /// Same scheme as the relay reader, plus supervision, consumption and limit keys.
        /// InterlockingIndex again defaults to 1023 when no IX line is present.
        /// </summary>
        private void ReadOutput(System.IO.StreamReader R, SupervisedVoltageOutput SO)
        {
            uint UI = 0;
            int I = 0;
            float F = 0;
            string S = string.Empty;
            string[] U = NextLine(R);

            SO.InterlockingIndex = 1023;

            while (U.Length != 0 && !CheckEnd(U, "SUPERVISEDVOLTAGEOUTPUT")) {

                if (U[0] == "ID") {
                    Assign(ref UI, U);
                    SO.Id = UI;
                } else if (U[0] == "NAME") {
                    Assign(ref S, U);
                    SO.Name = S;
                } else if (U[0] == "LOGIC")
                    Assign(ref SO.Activation, U);
                else if (U[0] == "SUPERVISED")
                    Assign(ref SO.Supervised, U);
                else if (U[0] == "SUPERVISIONMODE")
                    SO.SupervisionMode =
                        (eSupervisionMode)Enum.Parse(typeof(eSupervisionMode), U[1]);
                else if (U[0] == "OUTPUTSIGNALPERIOD")
                    SO.SignalPeriod = _Doc.FindOutputSignalPeriod(U[1]);
                else if (U[0] == "TYPE")
                    Assign(ref SO.Type, U);
                else if (U[0] == "CONTROLEXPRESSION") {
                    Assign(ref SO.ControlExpression, U);
                    SO.ControlExpression = FromShortCodes(SO.ControlExpression);
                } else if (U[0] == "IX") {
                    Assign(ref I, U);
                    SO.InterlockingIndex = I;
                } else if (U[0] == "CONSUMPTIONNORMAL") {
                    if (SO.Parent is ControlUnit) {
                        Assign(ref F, U);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = F;
                    } else if (SO.Parent is GFBP4583) {
                        Assign(ref F, U);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].QuiescentValue = F;
                    }
                } else if (U[0] == "CONSUMPTIONALARM") {
                    if (SO.Parent is ControlUnit) {
                        Assign(ref F, U);
                        (SO.Parent as ControlUnit).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = F;
                    } else if (SO.Parent is GFBP4583) {
                        Assign(ref F, U);
                        (SO.Parent as GFBP4583).Consumption.VoltageOutputs[(int)SO.Id].ActiveValue = F;
                    }
                } else if (U[0] == "MAXCURRENT") {
                    // UI is reused for ID, MAXCURRENT and MINVOLTAGE, and each key overwrites it
                    // before use.
                    Assign(ref UI, U);
                    SO.MaxCurrent = UI;
                } else if (U[0] == "MINVOLTAGE") {
                    Assign(ref UI, U);
                    SO.MinVoltage = UI;
                }

                U = NextLine(R);
            }
        }


        /// <summary>
        /// Uses an as-cast, not a hard cast. If an element has the wrong type, ReadOutput receives
        /// null and throws NullReferenceException on its first assignment. Unrecognised block kinds
        /// are skipped without consuming an element.
        /// </summary>
        private void ReadOutputs(System.IO.StreamReader R, Output[] Outputs)
        {
            string[] Temp;
            Temp = NextLine(R);
            int IX = 0;
            while (Temp.Length > 1 && !CheckEnd(Temp, "OUTPUTS")) {
                if (Temp[1] == "RELAYOUTPUT")
                    ReadOutput(R, Outputs[IX++] as RelayOutput);
                else if (Temp[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    ReadOutput(R, Outputs[IX++] as SupervisedVoltageOutput);

                Temp = NextLine(R);
            }
        }

        /// <summary>
        /// Write Alarmpoint
        /// </summary>
        /// <param name="AP"></param>
        private void WriteAlarmPoint(AlarmPoint AP, string Indent)
        {
            // The HausAlarm key comes from the HausAlarm member, not a literal. ReadAlarmPoint
            // compares U[0] against the same member, so both directions always agree on the key.
            WL(Indent + "START ALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            // The three time channels go through WriteEBLObject with the key and a trailing space
            // as prefix. The readers parse them back with AssignTimeChannel.
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString());
            WL(Indent + "END ALARMPOINT");
        }

        /// <summary>
        /// Write some alarmpoints (current realy)
        /// </summary>
        /// <param name="AP"></param>
        private void WriteAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            // The enclosing marker is ALARMPOINTS. WritePreAlarmPoints differs only in the marker,
            // and both write each element as an ALARMPOINT block.
            WL(Indent + "START ALARMPOINTS");
            foreach (AlarmPoint A in AP)
                WriteAlarmPoint(A, Indent + "\t");
            WL(Indent + "END ALARMPOINTS");
        }

        /// <summary>
        /// Write some pre alarmpoints
        /// </summary>
        /// <param name="AP"></param>
        private void WritePreAlarmPoints(AlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START PREALARMPOINTS");
            foreach (AlarmPoint A in AP)
                WriteAlarmPoint(A, Indent + "\t");
            WL(Indent + "END PREALARMPOINTS");
        }

        /// <summary>
        /// Read an alarmpoint (current realy)
        /// </summary>
        /// <param name="AP"></param>
        private void ReadAlarmPoint(AlarmPoint AP)
        {
            uint UI = 0;
            string S = string.Empty;
            bool B = false;
            EBLObject EBL = null;
            string[] U = NextLine();

            while (U != null && U.Length != 0 && !CheckEnd(U, "ALARMPOINT")) {
                if (U[0] == "ZONE") {
                    Assign(ref UI, U);
                    AP.Zone = UI;
                } else if (U[0] == "ADDRESS") {
                    Assign(ref UI, U);
                    AP.Address = UI;
                } else if (U[0] == "ALERTANNUNCIATIONTIMECHANNEL") {
                    // EBL is shared by the three time channel keys. Each AssignTimeChannel call
                    // receives it by ref and its result is stored straight away.
                    AssignTimeChannel(ref EBL, U);
                    AP.AlertAnnunciationTimeChannel = EBL;
                } else if (U[0] == "DISABLETIMECHANNEL") {
                    AssignTimeChannel(ref EBL, U);
                    AP.DisableTimeChannel = EBL;
                } else if (U[0] == "TWOUNITDEPENDENTTIMECHANNEL") {
                    AssignTimeChannel(ref EBL, U);
                    AP.TwoUnitDependentTimeChannel = EBL;
                } else if (U[0] == HausAlarm) {
                    Assign(ref B, U);
                    AP.HausAlarm = B;
                } else if (U[0] == "DELAYED") {
                    Assign(ref B, U);
                    AP.Delayed = B;
                } else if (U[0] == "QUIET") {
                    Assign(ref B, U);
                    AP.QuietAlarm = B;
                } else if (U[0] == "FDC") {
                    Assign(ref B, U);
                    AP.UsedForFireDoorClosing = B;
                } else if (U[0] == "NUMBEROFALARMPOINTS") {
                    Assign(ref UI, U);
                    AP.NumberOfAlarmPoints = UI;
                } else if (U[0] == "TEXT") {
                    Assign(ref S, U);
                    AP.FreeText = S;
                } else if (U[0] == "SOURCE")
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), U[1]);

                U = NextLine();
            }
        }


        /// <summary>
        /// Read a set of alarmpoints (Current		realy)
        /// </summary>
        /// <param name="APList"></param>
        private void ReadAlarmPoints(AlarmPoint[] APList)
        {
            string[] Temp;
            Temp = NextLine();
            int IX = 0;
            // Lines other than START ALARMPOINT, such as stray keys, are read past without using
            // an element.
            while (IX < APList.Length && Temp != null && Temp.Length != 0 && !CheckEnd(Temp, "ALARMPOINTS")) {
                if (Temp[0] == "START" && Temp[1] == "ALARMPOINT")
                    ReadAlarmPoint(APList[IX++]);

                Temp = NextLine();
            }
        }

        /// <summary>
        /// Read a set of alarmpoints (Current		realy)
        /// </summary>
        /// <param name="APList"></param>
        private void ReadPreAlarmPoints(AlarmPoint[] APList)
        {
            string[] Temp;
            Temp = NextLine();
            int IX = 0;
            while (IX < APList.Length && Temp != null && Temp.Length != 0 && !CheckEnd(Temp, "PREALARMPOINTS")) {
                if (Temp[0] == "START" && Temp[1] == "ALARMPOINT")
                    ReadAlarmPoint(APList[IX++]);

                Temp = NextLine();
            }
        }

        /// <summary>
        /// Write ZoneLineAlarmPoint
        /// </summary>
        /// <param name="AP"></param>
        private void WriteZoneLineAlarmPoint(ZoneLineAlarmPoint AP, string Indent)
        {
            // Same layout as WriteAlarmPoint plus DEPENDENTZONE, and without the FDC key.
            WL(Indent + "START ZONELINEALARMPOINT");
            WL(Indent + "\tZONE " + AP.Zone.ToString());
            WL(Indent + "\tADDRESS " + AP.Address.ToString());
            WriteEBLObject(Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel);
            WriteEBLObject(Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel);
            WriteEBLObject(Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel);
            WL(Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString());
            WL(Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString());
            WL(Indent + "\tDELAYED " + AP.Delayed.ToString());
            WL(Indent + "\tQUIET " + AP.QuietAlarm.ToString());
            WL(Indent + "\tSOURCE " + AP.AlarmSource.ToString());
            WL(Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString());
            WL(Indent + "\tTEXT " + AP.FreeText);
            WL(Indent + "END ZONELINEALARMPOINT");
        }

        /// <summary>
        /// Write some alarmpoints (Zone Line		realy)
        /// </summary>
        /// <param name="AP"></param>
        private void WriteZoneLineAlarmPoints(ZoneLineAlarmPoint[] AP, string Indent)
        {
            WL(Indent + "START ZONELINEALARMPOINTS");
            foreach (ZoneLineAlarmPoint A in AP)
                WriteZoneLineAlarmPoint(A, Indent + "\t");
            WL(Indent + "END ZONELINEALARMPOINTS");
        }

        /// <summary>
        /// Read an alarmpoint
        /// </summary>
        /// <param name="AP"></param>
        private void ReadZoneLineAlarmPoint(ZoneLineAlarmPoint AP)
        {
            uint UI = 0;
            string S = string.Empty;
            bool B = false;
            EBLObject EBL = null;
            string[] U = NextLine();

            while (U != null && U.Length != 0 && !CheckEnd(U, "ZONELINEALARMPOINT")) {
                if (U[0] == "ZONE") {
                    Assign(ref UI, U);
                    AP.Zone = UI;
                } else if (U[0] == "ADDRESS") {
                    Assign(ref UI, U);
                    AP.Address = UI;
                } else if (U[0] == "ALERTANNUNCIATIONTIMECHANNEL") {
                    AssignTimeChannel(ref EBL, U);
                    AP.AlertAnnunciationTimeChannel = EBL;
                } else if (U[0] == "DISABLETIMECHANNEL") {
                    AssignTimeChannel(ref EBL, U);
                    AP.DisableTimeChannel = EBL;
                } else if (U[0] == "TWOUNITDEPENDENTTIMECHANNEL") {
                    AssignTimeChannel(ref EBL, U);
                    AP.TwoUnitDependentTimeChannel = EBL;
                } else if (U[0] == "DEPENDENTZONE") {
                    // UI is shared with ZONE, ADDRESS and NUMBEROFALARMPOINTS, and each key
                    // overwrites it before it is stored.
                    Assign(ref UI, U);
                    AP.DependentZone = UI;
                } else if (U[0] == HausAlarm) {
                    Assign(ref B, U);
                    AP.HausAlarm = B;
                } else if (U[0] == "DELAYED") {
                    Assign(ref B, U);
                    AP.Delayed = B;
                } else if (U[0] == "QUIET") {
                    Assign(ref B, U);
                    AP.QuietAlarm = B;
                } else if (U[0] == "SOURCE")
                    AP.AlarmSource = (eAlarmSource)Enum.Parse(typeof(eAlarmSource), U[1]);
                else if (U[0] == "NUMBEROFALARMPOINTS") {
                    Assign(ref UI, U);
                    AP.NumberOfAlarmPoints = UI;
                } else if (U[0] == "TEXT") {
                    Assign(ref S, U);
                    AP.FreeText = S;
                }

                U = NextLine();
            }
        }


        /// <summary>
        /// Read a set of alarmpoints (ZONE LINE realy)
        /// </summary>
        /// <param name="APList"></param>
        private void ReadZoneLineAlarmPoints(ZoneLineAlarmPoint[] APList)
        {
            string[] Temp;
            Temp = NextLine();
            int IX = 0;
            while (IX < APList.Length && Temp != null && Temp.Length != 0 && !CheckEnd(Temp, "ZONELINEALARMPOINTS")) {
                if (Temp[0] == "START" && Temp[1] == "ZONELINEALARMPOINT")
                    ReadZoneLineAlarmPoint(APList[IX++]);

                Temp = NextLine();
            }
        }

        /// <summary>
        /// Algorithms and the time channel are stored by Name, so a null reference in any of them
        /// throws. LEARNING appears only for AdvancedAlgorithmData.
        /// </summary>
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

        /// <summary>
        /// AlgorithmType and LoopUnitType are passed through to AssignAlgorithm, which resolves the
        /// stored names. A LEARNING line casts AD to AdvancedAlgorithmData and throws
        /// InvalidCastException otherwise. The writer emits that key only for that type, so its own
        /// output reads back.
        /// </summary>
        private void ReadAlgorithmData(AlgorithmData AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Temp = NextLine();

            while (Temp != null && Temp.Length != 0 && !CheckEnd(Temp, "ALGDAT")) {
                if (Temp[0] == "REGALG")
                    AssignAlgorithm(ref AD.RegularAlgorithm, Temp, AlgorithmType, LoopUnitType);
                else if (Temp[0] == "ALTALG")
                    AssignAlgorithm(ref AD.AlternativeAlgorithm, Temp, AlgorithmType, LoopUnitType);
                else if (Temp[0] == "ALTALGTC")
                    AssignTimeChannel(ref AD.AlternativeAlgorithmTimeChannel, Temp);
                else if (Temp[0] == "LEARNING")
                    Assign(ref ((AdvancedAlgorithmData)AD).LearningMode, Temp);

                Temp = NextLine();
            }
        }

        /// <summary>
        /// Prepending the tab gives the same string as appending it when Indent contains only tabs.
        /// </summary>
        private void WriteAlgorithmDataList(AlgorithmData[] ADList, string Indent)
        {
            WL(Indent + "START ALGORITHMDATALIST");
            foreach (AlgorithmData A in ADList)
                WriteAlgorithmData(A, "\t" + Indent);

            WL(Indent + "END ALGORITHMDATALIST");
        }

        /// <summary>
        /// Unlike the alarm point readers, IX has no upper bound here. More ALGDAT blocks than
        /// array elements throws IndexOutOfRangeException.
        /// </summary>
        private void ReadAlgorithmDataList(AlgorithmData[] AD, uint AlgorithmType, uint LoopUnitType)
        {
            string[] Temp;
            Temp = NextLine();
            int IX = 0;
            while (Temp != null && Temp.Length > 1	&& !CheckEnd(Temp, "ALGORITHMDATALIST")) {
                if (Temp[0] == "START" && Temp[1] == "ALGDAT")
                    ReadAlgorithmData(AD[IX++], AlgorithmType, LoopUnitType);

                Temp = NextLine();
            }
        }

        /// <summary>
        /// Block order decides the algorithm type. The first ALGDAT block fills AD[0] as heat, and
        /// the second fills AD[1] as photo, unless the functionality is FlashControl, in which case
        /// both use type 2u. IX is never raised past 1, so a third or later block is read into
        /// AD[1] again and overwrites it.
        /// </summary>
        private void ReadAlgorithmDataListForMultiSensor(AlgorithmData[] AD, uint Functionality)
        {
            string[] Temp;
            Temp = NextLine();
            int IX = 0;
            while (Temp !=null && Temp.Length > 1 && !CheckEnd(Temp, "ALGORITHMDATALIST")) {
                if (Temp[0] == "START" && Temp[1] == "ALGDAT") {
                    if (IX == 0) {
                        if (Functionality == (uint)eFunctionality.FlashControl) {
                            ReadAlgorithmData(AD[0], 2u, (uint)LoopUnitType.ltMultiSensor);
                        } else {
                            ReadAlgorithmData(AD[0], (uint)AlgorithmType.atHeat, (uint)LoopUnitType.ltMultiSensor);
                        }

                        IX = 1;
                    } else if (IX == 1) {
                        if (Functionality == (uint)eFunctionality.FlashControl) {
                            ReadAlgorithmData(AD[1], 2u, (uint)LoopUnitType.ltMultiSensor);
                        } else {
                            ReadAlgorithmData(AD[1], (uint)AlgorithmType.atPhoto, (uint)LoopUnitType.ltMultiSensor);
                        }
                    }
                }//if (Temp[0] == "START" && Temp[1] == "ALGDAT")
                Temp = NextLine();
            }
        }

        /// <summary>
        /// Write nation holidays
        /// </summary>
        /// <param name="NH"></param>
        private void WriteNationalHoliday(NationalHoliday NH, string Indent)
        {
            WL(Indent + "START NATIONALHOLIDAY");
            WL(Indent + "\tID " + NH.Id.ToString());
            WL(Indent + "\tDATE " + NH.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            WL(Indent + "\tRECURRING " + NH.Recurring.ToString());
            WL(Indent + "\tCOMMENT " + NH.Comment);
            WL(Indent + "END NATIONALHOLIDAY");
        }

        /// <summary>
        /// A top-level block with no indent, written from the document's own NationalHolidays
        /// collection.
        /// </summary>
        private void WriteNationalHolidays()
        {
            WL("START NATIONALHOLIDAYS");
            foreach (NationalHoliday NH in _Doc.NationalHolidays)
                WriteNationalHoliday(NH, "\t");
            WL("END NATIONALHOLIDAYS");

        }

        /// <summary>
        /// Read national holiday
        /// </summary>
        /// <param name="NH"></param>
        private void ReadNationalHoliday(ref NationalHoliday NH)
        {
            uint UI = 0;
            string S = string.Empty;
            bool B = false;
            string[] U = NextLine();

            while (U.Length != 0 && !CheckEnd(U, "NATIONALHOLIDAY")) {
                if (U[0] == "ID") {
                    Assign(ref UI, U);
                    NH.Id = UI;
                } else if (U[0] == "NAME") {
                    Assign(ref S, U);
                    NH.Name = S;
                } else if (U[0] == "DATE") {
                    // A DATE line without a value leaves Date unchanged. A malformed value sets
                    // Date to the current local time and replaces Comment with the parse message.
                    if (U.Length > 1) {
                        try {
                            NH.Date = System.DateTime.ParseExact(U[1], "yyyy-MM-dd",
                                System.Globalization.CultureInfo.InvariantCulture);
                        } catch (FormatException F) {
                            NH.Date = System.DateTime.Now;
                            // The writer emits COMMENT after DATE. For a block in that order, a
                            // later COMMENT line overwrites this message with the stored comment.
                            NH.Comment = F.Message + ". Date has been set to current date";
                        }
                    }
                } else if (U[0] == "RECURRING") {
                    Assign(ref B, U);
                    NH.Recurring = B;
                } else if (U[0] == "COMMENT") {
                    Assign(ref S, U);
                    NH.Comment = S;
                }

                // Reads through the parameterless NextLine, like the alarm point readers, not
                // through a passed-in reader.
                U = NextLine();
            }
        }
    }
}
