/*
 * Reads and writes line-based text blocks for loops, IO matrix boards, expansion boards, units
 * with eight outputs and eight inputs, and system-wide settings. Each block has the form START
 * <TAG> … END <TAG>. A reader pulls tokenized lines from NextLine, branches on the first token,
 * passes nested START blocks to a more specific reader, and stops when CheckEnd sees its own end
 * marker. Each writer emits the same keys through WL, adding one tab per nesting level. Readers
 * fill objects they are handed or reach through the shared _CurrentControlUnit, _Doc and _System
 * fields, so those must be set before reading. Keys with no branch are skipped, so key order in a
 * block does not matter.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_11 : IDocumentSerializer
    {
        /// <summary>
        /// Fills an existing loop from the body of one LOOP block; the caller has already consumed
        /// the START line. Reading stops at END LOOP, at a null line or at an empty token array.
        /// The scratch variables are shared between keys of the same type: fFloat carries the
        /// resistances and both cable lengths, and nLoop carries the Id, the feeder line length and
        /// both unit counts. Each branch therefore copies the value into the loop right after
        /// Assign, before the variable is reused.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string sLoop = "";
            uint nLoop = 0;
            bool bDisable = false;
            float fFloat = 0;

            string[] LoopStrings;
            LoopStrings = NextLine();

            while (LoopStrings != null && LoopStrings.Length > 0 && !CheckEnd(LoopStrings, "LOOP"))
            {
                if (LoopStrings[0] == "NAME")
                {
                    Assign(ref sLoop, LoopStrings);
                    L.Name = sLoop;
                }
                else if (LoopStrings[0] == "ID")
                {
                    Assign(ref nLoop, LoopStrings);
                    L.Id = nLoop;
                }
                else if (LoopStrings[0] == "DISABLE")
                {
                    Assign(ref bDisable, LoopStrings);
                    L.DisableAtStartup = bDisable;
                }
                else if (LoopStrings[0] == "CRESISTANCE")
                {
                    Assign(ref fFloat, LoopStrings);
                    L.Consumption.CableResistance = fFloat;
                }
                else if (LoopStrings[0] == "CLENGTHUPPER")
                {
                    Assign(ref fFloat, LoopStrings);
                    L.Consumption.CableLengthUpperValue = fFloat;
                }
                else if (LoopStrings[0] == "CLENGTHLOWER")
                {
                    Assign(ref fFloat, LoopStrings);
                    L.Consumption.CableLengthLowerValue = fFloat;
                }
                else if (LoopStrings[0] == "FLINERESISTANCE")
                {
                    Assign(ref fFloat, LoopStrings);
                    L.Consumption.FeederLineResistance = fFloat;
                }
                else if (LoopStrings[0] == "FLINELENGTH")
                {
                    Assign(ref nLoop, LoopStrings);
                    L.Consumption.FeederLineLength = nLoop;
                }
                else if (LoopStrings[0] == "NUMBEROF2218")
                {
                    Assign(ref nLoop, LoopStrings);
                    L.Consumption.NumberOf2218 = nLoop;
                }
                else if (LoopStrings[0] == "NUMBEROF4418")
                {
                    Assign(ref nLoop, LoopStrings);
                    L.Consumption.NumberOf4418 = nLoop;
                }
                else if (LoopStrings[0] == "START" && LoopStrings[1] == "LOOPUNITS")
                {
                    ReadLoopUnits(L.LoopUnits, L);
                }

                LoopStrings = NextLine();
            }

        }
        /// <summary>
        /// Treats every line before END LOOPS as the opening of one loop and fills the collection's
        /// entries by position: the first such line fills Loops[0], the next Loops[1], and so on.
        /// The line's tokens are not inspected, and the collection must already hold an entry at
        /// every index reached.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int nLoopCnt = 0;
            string[] LoopsStrings;
            LoopsStrings = NextLine();

            while (LoopsStrings != null && LoopsStrings.Length > 0 && !CheckEnd(LoopsStrings, "LOOPS"))
            {
                ReadLoop(Loops[nLoopCnt++]);
                LoopsStrings = NextLine();
            }
        }

        /// <summary>
        /// Uses the same pattern as ReadLoop but for an IOM block, which has only NAME, ID and a
        /// nested IOMATRIXBOARDS block, and stops at END IOM.
        /// </summary>
        private void ReadIOM(ILoop L)
        {
            string sLoop = "";
            uint nLoop = 0;

            string[] LoopStrings;
            LoopStrings = NextLine();

            while (LoopStrings != null && LoopStrings.Length > 0 && !CheckEnd(LoopStrings, "IOM"))
            {
                if (LoopStrings[0] == "NAME")
                {
                    Assign(ref sLoop, LoopStrings);
                    L.Name = sLoop;
                }
                else if (LoopStrings[0] == "ID")
                {
                    Assign(ref nLoop, LoopStrings);
                    L.Id = nLoop;
                }
                else if (LoopStrings[0] == "START" && LoopStrings[1] == "IOMATRIXBOARDS")
                {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }

                LoopStrings = NextLine();
            }

        }
        /// <summary>
        /// Mirrors ReadLoops over the IOMS block: the n-th IOM block is read into Loops[n]. IO
        /// matrix data therefore lands on the loop objects matched purely by position, not by Id.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int nLoopCnt = 0;
            string[] LoopsStrings;
            LoopsStrings = NextLine();

            while (LoopsStrings != null && LoopsStrings.Length > 0 && !CheckEnd(LoopsStrings, "IOMS"))
            {
                ReadIOM(Loops[nLoopCnt++]);
                LoopsStrings = NextLine();
            }
        }

        /// <summary>
        /// Builds a new DETLine from one DETLINE block. TYPE is converted with Enum.Parse, which
        /// throws if the name is not a member of eDETLineType. DETAlarmPoint is created only when a
        /// ZONELINEALARMPOINT block appears, so a line without that block keeps whatever the
        /// DETLine constructor left there.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine D = new DETLine();
            string[] DETStrings;
            DETStrings = NextLine();

            bool bFlag = false;

            while (DETStrings != null && DETStrings.Length > 0 && !CheckEnd(DETStrings, "DETLINE"))
            {
                if (DETStrings[0] == "TYPE")
                {
                    D.LineType = (eDETLineType)(Enum.Parse(typeof(eDETLineType), DETStrings[1]));
                }
                else if (DETStrings[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref bFlag, DETStrings);
                    D.AlarmWhenShortCircuit = bFlag;
                }
                else if (DETStrings[0] == "START" && DETStrings[1] == "ZONELINEALARMPOINT")
                {
                    // The alarm point is created and linked to its line before
                    // ReadZoneLineAlarmPoint fills its fields.
                    D.DETAlarmPoint = new ZoneLineAlarmPoint();
                    D.DETAlarmPoint.Parent = D;
                    ReadZoneLineAlarmPoint(D.DETAlarmPoint);
                }

                DETStrings = NextLine();

            }
            return D;
        }

        /// <summary>
        /// The alarm point block is written only when the line type is not None. This matches the
        /// reader, which creates DETAlarmPoint only when it meets that block.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            if (D.LineType != eDETLineType.None)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            WL(Indent + "END DETLINE");
        }

        /// <summary>
        /// The board starts with an empty name, Id 0 and the current control unit; NAME and ID
        /// lines then overwrite those values. The counter i puts each DETLINE block into the next
        /// slot of D.DETLines and gives it an Id equal to that slot. For example, the third block
        /// becomes DETLines[2] with Id 2, whatever the file holds. DETLines must already offer a
        /// slot for every block read.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 D = new DET4580("", 0, _CurrentControlUnit);
            string sName = "";
            uint nNum = 0;
            string[] LocalStrings;
            LocalStrings = NextLine();
            int i = 0;

            while (LocalStrings != null && LocalStrings.Length > 0 && !CheckEnd(LocalStrings, "DET4580"))
            {
                if (LocalStrings[0] == "NAME")
                {
                    Assign(ref sName, LocalStrings);
                    D.Name = sName;
                }
                else if (LocalStrings[0] == "ID")
                {
                    Assign(ref nNum, LocalStrings);
                    D.Id = nNum;
                }
                else if (LocalStrings[0] == "START" && LocalStrings[1] == "DETLINE")
                {
                    D.DETLines[i] = ReadDETLine();
                    D.DETLines[i].Id = (uint)i;
                    D.DETLines[i].Parent = D;

                    // Re-links the alarm point to the line stored in the slot; the check skips
                    // lines whose block had no alarm point.
                    if (D.DETLines[i].DETAlarmPoint != null)
                    {
                        D.DETLines[i].DETAlarmPoint.Parent = D.DETLines[i];
                    }
                    i++;
                }

                LocalStrings = NextLine();
            }
            return D;
        }

        /// <summary>
        /// Writes the DETLine slots in collection order. ReadDET4580 relies on that order when it
        /// assigns slot indexes and Ids on the way back in.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());
            foreach (DETLine LineAddr in D.DETLines)
            {
                WriteDETLine(LineAddr, Indent + "\t");
            }
            WL(Indent + "END DET4580");
        }
        /// <summary>
        /// Reads one RE4581 block. CreateOutputs runs before ReadOutputs so that an outputs
        /// collection exists to be filled, and it runs only when an OUTPUTS block is present.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 R = new RE4581("", 0, _CurrentControlUnit);
            string sName = "";
            uint nNum = 0;
            string[] LocalStrings;
            LocalStrings = NextLine();

            while (LocalStrings != null && LocalStrings.Length > 0 && !CheckEnd(LocalStrings, "RE4581"))
            {
                if (LocalStrings[0] == "NAME")
                {
                    Assign(ref sName, LocalStrings);
                    R.Name = sName;
                }
                else if (LocalStrings[0] == "ID")
                {
                    Assign(ref nNum, LocalStrings);
                    R.Id = nNum;
                }
                else if (LocalStrings[0] == "START" && LocalStrings[1] == "OUTPUTS")
                {
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }

                LocalStrings = NextLine();
            }
            return R;
        }

        /// <summary>
        /// Writes the fields that ReadRE4581 reads back: NAME, ID and the nested OUTPUTS block, one
        /// tab deeper.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END RE4581");
        }
        /// <summary>
        /// Follows the RE4581 reader but also handles an INPUTS block, creating each collection
        /// just before filling it. ReadInputs receives true here, while Read9908 passes false.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);
            string sName = "";
            uint nNum = 0;
            string[] LocalStrings;
            LocalStrings = NextLine();

            while (LocalStrings != null && LocalStrings.Length > 0 && !CheckEnd(LocalStrings, "GFBP4583"))
            {
                if (LocalStrings[0] == "NAME")
                {
                    Assign(ref sName, LocalStrings);
                    R.Name = sName;
                }
                else if (LocalStrings[0] == "ID")
                {
                    Assign(ref nNum, LocalStrings);
                    R.Id = nNum;
                }
                else if (LocalStrings[0] == "START" && LocalStrings[1] == "INPUTS")
                {
                    R.CreateInputs();
                    ReadInputs(R.Inputs, true);
                }
                else if (LocalStrings[0] == "START" && LocalStrings[1] == "OUTPUTS")
                {
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }

                LocalStrings = NextLine();
            }
            return R;
        }

        /// <summary>
        /// Writes inputs before outputs. The reader handles each block through its own branch, so
        /// either order reads back.
        /// </summary>
        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            WL(Indent + "START GFBP4583");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Each recognised board block is read into a new object, its Parent is set to the current
        /// control unit's ExpansionBoards collection, and the object is passed to
        /// _Doc.AddSerializing. No board is added to a collection in this method itself. Only START
        /// lines carrying one of the three board tags are acted on; every other line, including the
        /// body of an unknown block, is passed over one line at a time until END EXPANSIONBOARDS.
        /// </summary>
        private void ReadExpansionBoards()
        {
            string[] ExpansionBoardStrings;
            ExpansionBoardStrings = NextLine();

            EBLObject LocalEBLObject;

            while (ExpansionBoardStrings != null && ExpansionBoardStrings.Length > 0 && !CheckEnd(ExpansionBoardStrings, "EXPANSIONBOARDS"))
            {
                if (ExpansionBoardStrings[0] == "START")
                {
                    if (ExpansionBoardStrings[1] == "DET4580")
                    {
                        LocalEBLObject = (EBLObject)ReadDET4580();
                        LocalEBLObject.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, LocalEBLObject);
                    }
                    else if (ExpansionBoardStrings[1] == "RE4581")
                    {
                        LocalEBLObject = (EBLObject)ReadRE4581();
                        LocalEBLObject.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, LocalEBLObject);
                    }
                    else if (ExpansionBoardStrings[1] == "GFBP4583")
                    {
                        LocalEBLObject = (EBLObject)ReadGFBP4583();
                        LocalEBLObject.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, LocalEBLObject);
                    }
                }
                ExpansionBoardStrings = NextLine();
            }
        }

        /// <summary>
        /// Type tests choose the writer for each board. A board of any other type produces no
        /// output.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard CheckEB in Boards)
            {
                if (CheckEB is DET4580)
                {
                    WriteDET4580(CheckEB as DET4580, Indent + "\t");
                }
                else if (CheckEB is RE4581)
                {
                    WriteRE4581(CheckEB as RE4581, Indent + "\t");
                }
                else if (CheckEB is GFBP4583)
                {
                    WriteGFBP4583(CheckEB as GFBP4583, Indent + "\t");
                }
            }
            WL(Indent + "END EXPANSIONBOARDS");
        }

        /// <summary>
        /// A null unit writes nothing at all, not even its START and END lines. ID is written
        /// before NAME, but Read9908 branches on the key, so the order does not matter.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START 9908");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                WL(Indent + "END 9908");
            }
        }

        /// <summary>
        /// Builds a new unit with a null constructor argument and fills it from one 9908 block.
        /// Unlike the RE4581 and GFBP4583 readers, no Create call is made here: OUTPUTS and INPUTS
        /// are read into whatever GetOutputs and GetInputs return.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string sName = "";
            uint nNumber = 0;
            EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);

            string[] LUStrings;
            LUStrings = NextLine();

            while (LUStrings != null && LUStrings.Length > 0 && !CheckEnd(LUStrings, "9908"))
            {
                if (LUStrings[0] == "NAME")
                {
                    Assign(ref sName, LUStrings);
                    LU.Name = sName;
                }
                else if (LUStrings[0] == "ID")
                {
                    Assign(ref nNumber, LUStrings);
                    LU.Id = nNumber;
                }
                else if (LUStrings[0] == "START")
                {
                    if (LUStrings[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (LUStrings[1] == "INPUTS")
                    {
                        ReadInputs(LU.GetInputs(),false);
                    }
                }

                LUStrings = NextLine();
            }
            return LU;

        }

        /// <summary>
        /// Writes every entry of C.Items inside a COLLECTION9908 block; Write9908Unit skips null
        /// entries.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 LU in C.Items)
            {
                Write9908Unit(LU, Indent + "\t");
            }
            WL(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Each START 9908 line inside the collection block is read into a new unit whose Parent is
        /// set to _CurrentControlUnit. Any other line is skipped until END COLLECTION9908.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            EightOutputsEightInputs9908 LU;
            string[] CollectionStrings;
            CollectionStrings = NextLine();

            while (CollectionStrings != null && CollectionStrings.Length > 0 && !CheckEnd(CollectionStrings, "COLLECTION9908"))
            {
                if (CollectionStrings[0] == "START" && CollectionStrings[1] == "9908")
                {
                    LU = Read9908();
                    LU.Parent = _CurrentControlUnit;
                }
                CollectionStrings = NextLine();
            }
        }

        /// <summary>
        /// Writes one character per possible control-unit index: 1 if FindControlUnit returns a
        /// unit, 0 otherwise. For example, with MaxNumberOfControlUnits of 4 and units only at
        /// indexes 0 and 2, the line is "CONTROLUNITS 1010".
        /// </summary>
        private void WriteExistingControlUnits()
        {
            W("\tCONTROLUNITS ");
            for (uint j = 0; j < _Doc.Constants.MaxNumberOfControlUnits; j++)
            {
                if (_Doc.FindControlUnit(j) != null)
                {
                    W('1');
                }
                else
                {
                    W('0');
                }
            }
            WL();
        }

        /// <summary>
        /// Writes the SYSTEM block. The scalar keys come first, each on its own line after one tab,
        /// followed by the nested blocks. Every key written here except ID and CONTROLUNITS has a
        /// matching branch in ReadSystem.
        /// </summary>
        private void WriteSystemData()
        {
            WL("START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // The time is written as 24-hour HH:mm, so 7:05 pm becomes "19:05". This is the first
            // format ReadSystem tries when parsing it.
            WL("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            WL("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
            WL("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
            WL("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
            WL("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
            WL("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
            WL("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
            WL("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
            WL("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
            WL("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
            WL("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
            WL("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
            WL("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
            WL("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
            WL("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
            WL("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
            WL("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
            WL("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
            WL("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
            WL("\tTABBREMEN " + _Doc.FireAlarmSystem.TABBremen.ToString());
            WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());

            WL("\tLATCHATRDURINGTEST " + _Doc.FireAlarmSystem.LatchATRDuringTest.ToString());
            WL("\tACTIVATEKEYCABINETDURINGATRTEST " + _Doc.FireAlarmSystem.ActivateKeyCabinetDuringATRTest.ToString());

            // WindowsPassword is numeric. It is turned into text and encrypted with
            // Tools.EncryptString, and ReadSystem decrypts the value and parses it back to a uint.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            // The text is split on Environment.NewLine and only the first two lines are kept. "A",
            // newline, "B", newline, "C" writes UD1 A and UD2 B, and drops C. Split always returns
            // at least one element, so UD1 is written even when the text is empty.
            string[] LinesString = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (LinesString.Length > 0)
            {
                WL("\tUD1 " + LinesString[0]);
            }
            if (LinesString.Length > 1)
            {
                WL("\tUD2 " + LinesString[1]);
            }

            // The nested blocks follow the scalar keys at one tab of indent and are picked up by
            // the START branch of ReadSystem.
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");

            WL("END SYSTEM");
        }

        /// <summary>
        /// Writes each two-zone dependency string as one ZONES line, in list order.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            WL(Indent + "END 2ZDEP");
        }
        /// <summary>
        /// Every line before END 2ZDEP becomes one entry, whatever its key. The second token is
        /// taken as the value, and a line with only one token adds an empty string so that entry
        /// positions are kept.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> Zones = new List<string>();
            string[] ZGSystemStrings;
            ZGSystemStrings = NextLine();
            while (ZGSystemStrings != null && ZGSystemStrings.Length > 0 && !CheckEnd(ZGSystemStrings, "2ZDEP"))
            {
                if (ZGSystemStrings.Length > 1)
                {
                    Zones.Add(ZGSystemStrings[1]);
                }
                else
                {
                    Zones.Add(String.Empty);
                }
                ZGSystemStrings = NextLine();
            }
            return Zones;
        }

        /// <summary>
        /// Writes each zone group as a nested ZONEGROUP block holding ID, NAME and ZONES, two tabs
        /// deep.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            foreach (ZoneGroup G in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + G.Id.ToString());
                WL(Indent + "\t\tNAME " + G.Name);
                WL(Indent + "\t\tZONES " + G.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// Returns false for null or single-token lines, so only full START &lt;category&gt; lines
        /// count. A lone START line never matches.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "START" && S[1] == category;
        }

        /// <summary>
        /// Same rule as IsStart for END lines: a line needs at least two tokens and an exact
        /// category match.
        /// </summary>
        private bool IsEnd(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "END" && S[1] == category;
        }

        /// <summary>
        /// Clears the existing groups first, so reading replaces the list rather than adding to it.
        /// The loop ends only on END ZONEGROUPS or a null line; lines other than START ZONEGROUP
        /// are ignored.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();
            string[] ZGSystemStrings = NextLine();
            while (ZGSystemStrings != null && !IsEnd(ZGSystemStrings, "ZONEGROUPS"))
            {
                if (IsStart(ZGSystemStrings, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
                ZGSystemStrings = NextLine();
            }
        }
        /// <summary>
        /// Reads one ZONEGROUP block up to its END line. ID goes through uint.Parse, which throws
        /// on non-numeric or negative text. NAME and ZONES are set only when a value token is
        /// present; otherwise they keep their ZoneGroup defaults.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup G = new ZoneGroup();
            string[] ZGSystemStrings = NextLine();
            while (!IsEnd(ZGSystemStrings, "ZONEGROUP"))
            {
                if (ZGSystemStrings[0] == "ID")
                {
                    G.Id = uint.Parse(ZGSystemStrings[1]);
                }
                else if (ZGSystemStrings.Length > 1)
                {
                    if (ZGSystemStrings[0] == "NAME")
                    {
                        G.Name = ZGSystemStrings[1];
                    }
                    else if (ZGSystemStrings[0] == "ZONES")
                    {
                        G.Zones = ZGSystemStrings[1];
                    }
                }

                ZGSystemStrings = NextLine();
            }
            return G;
        }

        /// <summary>
        /// Frames each user with START UDATA&lt;i&gt; and END UDATA&lt;i&gt;, where i is its list
        /// index. For example, the first user sits between START UDATA0 and END UDATA0. The field
        /// lines share the markers' indent, and the password is encrypted before it is written.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                WL(Indent + "\tSTART UDATA" + i.ToString());
                WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA" + i.ToString());
            }
            WL(Indent + "END UDATA");
        }
        /// <summary>
        /// Always reads exactly ten user blocks; the i-th block ends at END UDATA&lt;i&gt;. Every
        /// block yields one UserData object that is appended even if it set no fields, so the list
        /// holds ten entries. The START UDATA&lt;i&gt; line matches no key and is ignored. The
        /// closing END UDATA line is left for ReadSystem's loop, which has no branch for it.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> UDList = new List<UserData>();



            for (int i = 0; i < 10; i++)
            {
                var UD = new UserData();
                string[] UDSystemStrings;
                UDSystemStrings = NextLine();
                while (UDSystemStrings != null && UDSystemStrings.Length > 0 && !CheckEnd(UDSystemStrings, "UDATA" + i.ToString()))
                {
                    // NAME and INIT fall back to an empty string when the line has no value token.
                    if (UDSystemStrings[0] == "NAME")
                    {
                        if (UDSystemStrings.Length > 1)
                        {
                            UD.UserName = UDSystemStrings[1];
                        }
                        else
                        {
                            UD.UserName = string.Empty;
                        }
                    }
                    if (UDSystemStrings[0] == "INIT")
                    {
                        if (UDSystemStrings.Length > 1)
                        {
                            UD.UserInitials = UDSystemStrings[1];
                        }
                        else
                        {
                            UD.UserInitials = string.Empty;
                        }
                    }
                    // A missing token or a failed decryption falls back to a fixed default
                    // password, so the load continues.
                    if (UDSystemStrings[0] == "PASS")
                    {
                        string p = string.Empty;
                        try
                        {
                            p = Tools.DecryptString(UDSystemStrings[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        }
                        catch
                        {
                            p = "12345678";
                        }
                        UD.Password = p;
                    }
                    // LEVEL, EBL and WEB are parsed without a length check. Enum.Parse throws on
                    // an unknown access type name. Boolean.Parse accepts the "True" and "False"
                    // text that bool.ToString writes.
                    if (UDSystemStrings[0] == "LEVEL")
                    {
                        UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), UDSystemStrings[1]);
                    }
                    if (UDSystemStrings[0] == "EBL")
                    {
                        UD.AccessEBL = Boolean.Parse(UDSystemStrings[1]);
                    }
                    if (UDSystemStrings[0] == "WEB")
                    {
                        UD.AccessWEB = Boolean.Parse(UDSystemStrings[1]);
                    }
                    UDSystemStrings = NextLine();
                }
                UDList.Add(UD);
            }
            return UDList;
        }

        /// <summary>
        /// Applies the SYSTEM block's keys to _System. Unparseable values throw from the Parse
        /// calls and end the read; UInt16 fields accept 0 to 65535, and UInt32 fields accept up to
        /// 4294967295. Keys without a branch, such as ID and CONTROLUNITS, are passed over.
        /// </summary>
        private void ReadSystem()
        {
            string sSystem = "";

            string[] SystemStrings;
            SystemStrings = NextLine();

            while (SystemStrings != null && SystemStrings.Length > 0 && !CheckEnd(SystemStrings, "SYSTEM"))
            {
                if (SystemStrings[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = UInt16.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "DOORCLOSINGTIME")
                {
                    // The colon format is tried first, as written by WriteSystemData; "07.30"
                    // fails that attempt and succeeds with the dotted format. If both formats
                    // fail, the exception from the second attempt propagates. A null provider
                    // means the current culture is used.
                    try
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(SystemStrings[1], "HH:mm", null);
                    }
                    catch
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(SystemStrings[1], "HH.mm", null);
                    }
                }
                else if (SystemStrings[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), SystemStrings[1]);
                }
                else if (SystemStrings[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = UInt32.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = UInt32.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), SystemStrings[1]);
                }
                else if (SystemStrings[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = UInt16.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = UInt16.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = UInt16.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), SystemStrings[1]);
                }
                else if (SystemStrings[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "PREWARNING")
                {
                    _System.UsePreWarning = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "TABBREMEN")
                {
                    _System.TABBremen = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "LATCHATRDURINGTEST")
                {
                    _System.LatchATRDuringTest = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "ACTIVATEKEYCABINETDURINGATRTEST")
                {
                    _System.ActivateKeyCabinetDuringATRTest = Boolean.Parse(SystemStrings[1]);
                }
                else if (SystemStrings[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), SystemStrings[1]);
                }
                else if (SystemStrings[0] == "PASS")
                {
                    // The uint parse sits inside the same try as decryption. A missing token, a
                    // failed decryption or non-numeric decrypted text all store the fixed fallback
                    // value.
                    try
                    {
                        string s = Tools.DecryptString(SystemStrings[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = UInt32.Parse(s);
                    }
                    catch
                    {
                        _System.WindowsPassword = 999999;
                    }
                }
                else if (SystemStrings[0] == "NAME")
                {
                    Assign(ref sSystem, SystemStrings);
                    _System.Name = sSystem;
                }
                else if (SystemStrings[0] == "UD1" && SystemStrings.Length > 1)
                {
                    _System.UserDefinableText = SystemStrings[1];
                }
                else if (SystemStrings[0] == "UD2" && SystemStrings.Length > 1)
                {
                    _System.UserDefinableText += Environment.NewLine + SystemStrings[1];
                }
                else if (SystemStrings[0] == "START")
                {
                    // Two-zone dependencies and user data are built as new lists and assigned to
                    // _System. ReadZoneGroups instead fills _Doc.FireAlarmSystem.ZoneGroups in
                    // place.
                    if (SystemStrings[1] == "2ZDEP")
                    {
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (SystemStrings[1] == "ZONEGROUPS")
                    {
                        ReadZoneGroups();
                    }
                    else if (SystemStrings[1] == "UDATA")
                    {
                        _System.UserDataList = ReadUserData();
                    }
                }
                else if (SystemStrings[0] == "DUDEFAULTIMAGE")
                {
                    Assign(ref sSystem, SystemStrings);
                    _System.DisplayUnitDefaultImage = sSystem;
                }
                SystemStrings = NextLine();
            }
        }
    }
}
