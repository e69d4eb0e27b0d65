/*
 * Reads and writes the expansion-board, 9908 I/O-unit and system-settings sections of a line-based
 * text document for this serializer. Every section is a block opened by "START <tag>" and closed
 * by "END <tag>". Writers emit these blocks with W and WL, putting each nested level one tab
 * deeper. Readers take token arrays from NextLine, dispatch on the first token, and stop at the
 * closing tag, at a null line or, in most loops, at an empty array. Board readers build objects
 * tied to _CurrentControlUnit, system readers store settings on _System, and writers take them
 * from _Doc.FireAlarmSystem. Each reader must be entered just after its block's START line has
 * been consumed, because it begins by calling NextLine.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.Tasks;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using System.Collections.Concurrent;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_10_2 : IDocumentSerializer
    {
        /// <summary>
        /// Assigns the blocks inside the LOOPS section to Loops by position, so the collection must
        /// already hold at least as many loops as the file has blocks. Any line before the end
        /// marker is taken as the start of a loop block, and ReadLoop is expected to read that
        /// block up to its own end.
        /// </summary>
        void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int LoopCount = 0;//Loops have id property

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "LOOPS"))
            {
                // LoopCount++ is a post-increment, so the first block fills Loops[0], the second
                // Loops[1], and so on.
                ReadLoop(Loops[LoopCount++]);
                A = NextLine();
            }
        }

        /// <summary>
        /// Fills an existing loop's name, id and IO matrix boards from an IOM block; lines with
        /// other keywords are passed over.
        /// </summary>
        void ReadIOM(ILoop L)
        {
            string Name = string.Empty;
            uint Id = 0;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "IOM"))
            {
                if (A[0] == "NAME")
                {
                    // Name and Id are copied into the loop as soon as each line is read, so a
                    // repeated NAME or ID line leaves the last value in place.
                    Assign(ref Name, A);
                    L.Name = Name;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref Id, A);
                    L.Id = Id;
                }
                else if (A[0] == "START" && A[1] == "IOMATRIXBOARDS")
                {
                    // The loop is passed along with its own board collection, so
                    // ReadIOMatrixBoards has both the target collection and its owner.
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Uses the same positional mapping as ReadLoops, but for the IOMS section: the nth IOM
        /// block updates Loops[n] instead of adding a loop.
        /// </summary>
        void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int LoopCount = 0;//Loops have id property

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "IOMS"))
            {
                ReadIOM(Loops[LoopCount++]);
                A = NextLine();
            }
        }

        /// <summary>
        /// Builds a new DETLine from a DETLINE block. TYPE is parsed by enum member name, so the
        /// text must match an eDETLineType member as WriteDETLine produced it; an unknown name
        /// makes Enum.Parse throw. A new alarm point is created only when a ZONELINEALARMPOINT
        /// block is present; otherwise DETAlarmPoint keeps what the DETLine constructor gave it.
        /// </summary>
        DETLine ReadDETLine()
        {
            DETLine D = new DETLine();

            bool B = false;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "DETLINE"))
            {
                if (A[0] == "TYPE")
                {
                    D.LineType = (eDETLineType)(Enum.Parse(typeof(eDETLineType), A[1]));
                }
                else if (A[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref B, A);
                    D.AlarmWhenShortCircuit = B;
                }
                else if (A[0] == "START" && A[1] == "ZONELINEALARMPOINT")
                {
                    // Parent is set before ReadZoneLineAlarmPoint runs, so the point is already
                    // linked to its line while its fields are read.
                    D.DETAlarmPoint = new ZoneLineAlarmPoint();
                    D.DETAlarmPoint.Parent = D;
                    ReadZoneLineAlarmPoint(D.DETAlarmPoint);
                }

                A = NextLine();
            }
            return D;
        }

        /// <summary>
        /// TYPE and ALARMWHENSHORTCIRCUIT are written for every line, but the alarm point block
        /// only when LineType differs from the enum's default value. A line of the default type
        /// therefore reads back without a ZONELINEALARMPOINT block.
        /// </summary>
        void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());

            if (D.LineType != default(eDETLineType))
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            WL(Indent + "END DETLINE");

        }

        /// <summary>
        /// Reads a DET4580 board. The board is created for _CurrentControlUnit with an empty name
        /// and id 0, and the NAME and ID lines then overwrite those values. DET lines are placed in
        /// order of appearance: lineId starts at 0 and rises by one per DETLINE block, so DETLines
        /// must already have a slot for each index.
        /// </summary>
        DET4580 ReadDET4580()
        {
            DET4580 D = new DET4580("", 0, _CurrentControlUnit);

            string Name = string.Empty;
            uint Id = 0;
            int lineId = 0;


            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "DET4580"))
            {
                if (A[0] == "NAME")
                {
                    Assign(ref Name, A);
                    D.Name = Name;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref Id, A);
                    D.Id = Id;
                }
                else if (A[0] == "START" && A[1] == "DETLINE")
                {
                    // For example, the third DETLINE block lands in DETLines[2] and gets Id 2; the
                    // DETLINE block itself stores no id.
                    D.DETLines[lineId] = ReadDETLine();
                    D.DETLines[lineId].Id = (uint)lineId;
                    // Two parent links are set here: the line points to the board, and its alarm
                    // point, when one exists, points to the line object now held in DETLines.
                    D.DETLines[lineId].Parent = D;
                    if (D.DETLines[lineId].DETAlarmPoint != null)
                    {
                        D.DETLines[lineId].DETAlarmPoint.Parent = D.DETLines[lineId];
                    }

                    lineId++;
                }

                A = NextLine();
            }

            return D;
        }

        /// <summary>
        /// Writes the DETLINE blocks in the collection's enumeration order, which is the order
        /// ReadDET4580 uses to rebuild the line ids.
        /// </summary>
        void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());

            foreach (DETLine Line in D.DETLines)
            {
                WriteDETLine(Line, Indent + "\t");

            }

            WL(Indent + "END DET4580");
        }

        /// <summary>
        /// Reads an RE4581 board, which has outputs only. CreateOutputs runs when the OUTPUTS block
        /// starts, and ReadOutputs then fills R.Outputs as it stands after that call.
        /// </summary>
        RE4581 ReadRE4581()
        {
            RE4581 R = new RE4581("", 0, _CurrentControlUnit);

            string Name = string.Empty;
            uint Id = 0;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "RE4581"))
            {
                if (A[0] == "NAME")
                {
                    Assign(ref Name, A);
                    R.Name = Name;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref Id, A);
                    R.Id = Id;
                }
                else if (A[0] == "START" && A[1] == "OUTPUTS")
                {
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }

                A = NextLine();
            }

            return R;
        }

        /// <summary>
        /// Mirrors ReadRE4581: NAME, ID and the outputs block are written one tab deeper than the
        /// board's own START line.
        /// </summary>
        void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());

            WriteOutputs(R.Outputs, Indent + "\t");

            WL(Indent + "END RE4581");
        }

        /// <summary>
        /// Reads a GFBP4583 board, which carries both inputs and outputs. Each collection's Create
        /// call runs only when its block appears, so a board with no INPUTS block never reaches
        /// CreateInputs here. ReadInputs is passed true here, while Read9908 passes false.
        /// </summary>
        GFBP4583 ReadGFBP4583()
        {
            GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);

            string Name = string.Empty;
            uint Id = 0;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "GFBP4583"))
            {
                if (A[0] == "NAME")
                {
                    Assign(ref Name, A);
                    R.Name = Name;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref Id, A);
                    R.Id = Id;
                }
                else if (A[0] == "START" && A[1] == "INPUTS")
                {
                    R.CreateInputs();
                    ReadInputs(R.Inputs, true);
                }
                else if (A[0] == "START" && A[1] == "OUTPUTS")
                {
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }

                A = NextLine();
            }

            return R;
        }

        /// <summary>
        /// Inputs are written before outputs; the reader dispatches on the block name, so either
        /// order reads back.
        /// </summary>
        void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            WL(Indent + "START GFBP4583");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());

            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");

            WL(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads the EXPANSIONBOARDS section for the current control unit. Each START line naming a
        /// known board type selects that board's reader. The new board gets the control unit's
        /// ExpansionBoards as Parent and is then handed to _Doc.AddSerializing. Lines of a block
        /// with any other tag are stepped over one at a time, because only END EXPANSIONBOARDS
        /// stops this loop.
        /// </summary>
        void ReadExpansionBoards()
        {
            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "EXPANSIONBOARDS"))
            {
                if (A[0] == "START")
                {
                    if (A[1] == "DET4580")
                    {
                        EBLObject O = ReadDET4580();
                        // Parent is assigned before the board is handed to AddSerializing; the
                        // same order is used for all three board types.
                        O.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, O);
                    }
                    else if (A[1] == "RE4581")
                    {
                        EBLObject O = ReadRE4581();
                        O.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, O);
                    }
                    else if (A[1] == "GFBP4583")
                    {
                        EBLObject O = ReadGFBP4583();
                        O.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, O);
                    }
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Writes each board according to its runtime type. A board that is not a DET4580, RE4581
        /// or GFBP4583 produces no lines at all. Boards are written in index order, which is the
        /// order in which ReadExpansionBoards later hands them to the document.
        /// </summary>
        void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");

            for (int i = 0; i < Boards.Count; i++)
            {
                ExpansionBoard Board = Boards[i];
                if (Board is DET4580)
                {
                    WriteDET4580(Board as DET4580, Indent + "\t");
                }
                else if (Board is RE4581)
                {
                    WriteRE4581(Board as RE4581, Indent + "\t");
                }
                else if (Board is GFBP4583)
                {
                    WriteGFBP4583(Board as GFBP4583, Indent + "\t");
                }
            }

            WL(Indent + "END EXPANSIONBOARDS");
        }

        /// <summary>
        /// Writes ID before NAME and outputs before inputs. A null unit writes nothing, not even an
        /// empty block.
        /// </summary>
        void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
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
        /// Builds a unit with a null constructor argument and fills it from the block. Unlike the
        /// expansion boards, no Create call comes first: ReadOutputs and ReadInputs fill the
        /// collections returned by GetOutputs and GetInputs. Parent is left for the caller to set.
        /// </summary>
        EightOutputsEightInputs9908 Read9908()
        {
            string Name = string.Empty;
            uint Id = 0;

            EightOutputsEightInputs9908 myReturn = new EightOutputsEightInputs9908(null);

            string[] A = NextLine();

            while (A != null && A.Length > 0 && !CheckEnd(A, "9908"))
            {
                if (A[0] == "NAME")
                {
                    Assign(ref Name, A);
                    myReturn.Name = Name;
                }
                else if (A[0] == "ID")
                {
                    Assign(ref Id, A);
                    myReturn.Id = Id;
                }
                else if (A[0] == "START")
                {
                    if (A[1] == "OUTPUTS")
                    {
                        ReadOutputs(myReturn.GetOutputs());
                    }
                    else if (A[1] == "INPUTS")
                    {
                        ReadInputs(myReturn.GetInputs(), false);
                    }
                }

                A = NextLine();
            }

            return myReturn;
        }

        /// <summary>
        /// Writes every entry of C.Items inside a COLLECTION9908 block; Write9908Unit skips null
        /// entries.
        /// </summary>
        void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");

            foreach (EightOutputsEightInputs9908 O in C.Items)
            {
                Write9908Unit(O, Indent + "\t");
            }

            WL(Indent + "END COLLECTION9908");

        }

        /// <summary>
        /// Reads each 9908 block in the COLLECTION9908 section and sets the new unit's Parent to
        /// _CurrentControlUnit; other lines are passed over.
        /// </summary>
        void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "COLLECTION9908"))
            {
                if (A[0] == "START" && A[1] == "9908")
                {
                    EightOutputsEightInputs9908 U = Read9908();
                    U.Parent = _CurrentControlUnit;
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Writes one digit per control-unit slot, from 0 up to MaxNumberOfControlUnits - 1, all on
        /// a single CONTROLUNITS line. A slot gets 1 where FindControlUnit finds a unit and 0 where
        /// it returns null. With a maximum of 4 and units at slots 0 and 2, the line ends in 1010.
        /// </summary>
        void WriteExistingControlUnits()
        {
            W("\tCONTROLUNITS ");
            for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                if (_Doc.FindControlUnit(i) != null)
                {
                    W('1');
                }
                else
                {
                    W('0');
                }
            }
            // WL with no argument ends the line that the W calls above built up.
            WL();
        }

        /// <summary>
        /// Writes the SYSTEM block in this order: id and name, the control-unit presence map, one
        /// line per setting in its ToString form, then the two-zone dependency, zone group and user
        /// data blocks. Booleans come out as True or False and enums by member name, which are the
        /// forms bool.Parse and Enum.Parse in ReadSystem accept.
        /// </summary>
        void WriteSystem()
        {
            WL("START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);

            WriteExistingControlUnits();

            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Only hours and minutes are written, for example 07:30; the date part of the value is
            // not kept.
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
            WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            // The password number is turned into text and encrypted with Tools.EncryptString;
            // ReadSystem decrypts it and parses it back to a uint.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            // Only the first two lines of the user text are written, as UD1 and UD2. For example,
            // a text of Hall, East and North on three lines gives UD1 Hall and UD2 East, and North
            // does not reach the file.
            string[] s1 = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (s1.Length > 0)
                WL("\tUD1 " + s1[0]);
            if (s1.Length > 1)
                WL("\tUD2 " + s1[1]);

            WriteTwoZoneDependencies("\t");

            WriteZoneGroups("\t");

            WriteUserData("\t");

            WL("END SYSTEM");
        }

        /// <summary>
        /// Writes one ZONES line per TwoZoneDependencies entry, holding that entry's text.
        /// </summary>
        void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");

            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            WL(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Takes the second token of every line before END 2ZDEP, whatever its keyword, and adds an
        /// empty string for a line with only one token. Each line inside the block therefore yields
        /// exactly one list entry.
        /// </summary>
        List<String> ReadTwoZoneDependencies()
        {
            List<String> myReturn = new List<string>();

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "2ZDEP"))
            {
                if (A.Length > 1)
                    myReturn.Add(A[1]);
                else
                    myReturn.Add(string.Empty);

                A = NextLine();
            }
            return myReturn;
        }

        /// <summary>
        /// Writes each zone group as a nested ZONEGROUP block holding its ID, NAME and Zones text,
        /// two tabs deeper than the section.
        /// </summary>
        void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            for (int i = 0; i < _Doc.FireAlarmSystem.ZoneGroups.Count; i++)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                var group = _Doc.FireAlarmSystem.ZoneGroups[i];
                WL(Indent + "\t\tID " + group.Id.ToString());

                WL(Indent + "\t\tNAME " + group.Name);

                WL(Indent + "\t\tZONES " + group.Zones);

                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// Requires at least two tokens and accepts a null array, so a lone START never matches and
        /// no index goes out of range; IsEnd below follows the same rule.
        /// </summary>
        bool IsStart(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "START") && (S[1] == category));
        }

        bool IsEnd(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "END") && (S[1] == category));
        }

        /// <summary>
        /// ZoneGroups is cleared first, so this section replaces any groups already present instead
        /// of adding to them. The loop ends on END ZONEGROUPS or a null line, with no check for an
        /// empty array, and passes over every line that is not a ZONEGROUP start.
        /// </summary>
        void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();

            string[] A = NextLine();
            while (A != null && !IsEnd(A, "ZONEGROUPS"))
            {
                if (IsStart(A, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }

                A = NextLine();
            }
        }

        /// <summary>
        /// Reads fields until END ZONEGROUP. ID is parsed with uint.Parse, which throws on text
        /// that is not an integer in the uint range. NAME and ZONES are taken only when a value
        /// follows the keyword, so a bare NAME line leaves the name the constructor set.
        /// </summary>
        ZoneGroup ReadZoneGroup()
        {
            ZoneGroup zg = new ZoneGroup();
            string[] A = NextLine();
            while (!IsEnd(A, "ZONEGROUP"))
            {
                if (A[0] == "ID")
                {
                    zg.Id = uint.Parse(A[1]);
                }
                else if (A.Length > 1)
                {
                    if (A[0] == "NAME")
                    {
                        zg.Name = A[1];
                    }
                    else if (A[0] == "ZONES")
                    {
                        zg.Zones = A[1];
                    }
                }

                A = NextLine();
            }
            return zg;
        }

        /// <summary>
        /// Each user is written as a block tagged with its list index, UDATA0, UDATA1 and so on, so
        /// the reader can find each block's end by building the same tag. Passwords go through
        /// Tools.EncryptString.
        /// </summary>
        void WriteUserData(string Indent)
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
        /// Reads exactly ten user blocks one after another, the ith ending at END UDATA followed by
        /// i, and always returns ten entries. Each block starts from a new UserData, so any field
        /// absent from the file keeps the constructor's value.
        /// </summary>
        List<UserData> ReadUserData()
        {
            List<UserData> myReturn = new List<UserData>();

            for (int i = 0; i < 10; i++)
            {
                UserData U = new UserData();

                // The first NextLine of each block reads its START line, which matches no keyword
                // and is passed over.
                string[] A = NextLine();
                while (A != null && A.Length > 0 && !CheckEnd(A, "UDATA" + i.ToString()))
                {
                    // NAME and INIT accept a missing value and store an empty string in its place.
                    if (A[0] == "NAME")
                    {
                        if (A.Length > 1)
                        {
                            U.UserName = A[1];
                        }
                        else
                        {
                            U.UserName = string.Empty;
                        }
                    }
                    if (A[0] == "INIT")
                    {
                        if (A.Length > 1)
                        {
                            U.UserInitials = A[1];
                        }
                        else
                        {
                            U.UserInitials = string.Empty;
                        }
                    }
                    // If decryption throws, including when the PASS line has no value and A[1] is
                    // out of range, the password falls back to a fixed default instead of stopping
                    // the load.
                    if (A[0] == "PASS")
                    {
                        string decryptPass = string.Empty;
                        try
                        {
                            decryptPass = Tools.DecryptString(A[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        }
                        catch
                        {
                            decryptPass = "12345678";
                        }
                        U.Password = decryptPass;
                    }
                    if (A[0] == "LEVEL")
                    {
                        // LEVEL, EBL and WEB need a value; a missing or unrecognised one throws,
                        // because these parses are not guarded.
                        U.AccessLevel = (UserData.AccessType)(Enum.Parse(typeof(UserData.AccessType), A[1]));
                    }
                    if (A[0] == "EBL")
                    {
                        U.AccessEBL = bool.Parse(A[1]);
                    }
                    if (A[0] == "WEB")
                    {
                        U.AccessWEB = bool.Parse(A[1]);
                    }

                    A = NextLine();
                }

                myReturn.Add(U);
            }

            return myReturn;
        }

        /// <summary>
        /// Reads the SYSTEM block into _System one keyword at a time; keywords with no branch here
        /// are passed over. Numbers, booleans and enums use the unguarded Parse methods, so a bad
        /// value throws out of the whole read. The nested 2ZDEP, ZONEGROUPS and UDATA blocks are
        /// handed to their own readers, which read up to their own end markers before this loop
        /// continues.
        /// </summary>
        void ReadSystem()
        {
            string Name = string.Empty;

            string[] A = NextLine();
            while (A != null && A.Length > 0 && !CheckEnd(A, "SYSTEM"))
            {
                if (A[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(A[1]);
                }
                else if (A[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(A[1]);
                }
                else if (A[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(A[1]);
                }
                else if (A[0] == "DOORCLOSINGTIME")
                {
                    // With a null provider, DateTime.ParseExact uses the current culture. If
                    // neither the HH:mm pattern nor the fallback pattern matches, the second
                    // exception leaves this method.
                    try
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(A[1], "HH:mm", null);
                    }
                    catch
                    {
                        _System.DoorClosingTime = DateTime.ParseExact(A[1], "HH.mm", null);// Older files stored the time as "HH.mm"
                    }

                }
                else if (A[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)(Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), A[1]));
                }
                else if (A[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(A[1]);
                }
                else if (A[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(A[1]);
                }
                else if (A[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(A[1]);
                }
                else if (A[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(A[1]);
                }
                else if (A[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(A[1]);
                }
                else if (A[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(A[1]);
                }
                else if (A[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)(Enum.Parse(typeof(eZoneLineDelayTime), A[1]));
                }
                else if (A[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = ushort.Parse(A[1]);
                }
                else if (A[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = ushort.Parse(A[1]);
                }
                else if (A[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = ushort.Parse(A[1]);
                }
                else if (A[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)(Enum.Parse(typeof(eAlarmResetMethod), A[1]));
                }
                else if (A[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(A[1]);
                }
                else if (A[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(A[1]);
                }
                else if (A[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(A[1]);
                }
                else if (A[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(A[1]);
                }
                else if (A[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(A[1]);
                }
                else if (A[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(A[1]);
                }
                else if (A[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(A[1]);
                }
                else if (A[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)(Enum.Parse(typeof(eGreenPollingLED), A[1]));
                }
                else if (A[0] == "PASS")
                {
                    // Any failure, whether in decrypting or in parsing the result as a uint, falls
                    // back to a fixed number, so a damaged PASS line still loads.
                    try
                    {
                        string decryptPass = Tools.DecryptString(A[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = uint.Parse(decryptPass);
                    }
                    catch
                    {
                        _System.WindowsPassword = 999999;
                    }
                }
                else if (A[0] == "NAME")
                {
                    Assign(ref Name, A);
                    _System.Name = Name;
                }
                else if (A[0] == "UD1" && A.Length > 1)
                {
                    _System.UserDefinableText = A[1];
                }
                else if (A[0] == "UD2" && A.Length > 1)
                {
                    _System.UserDefinableText += Environment.NewLine + A[1];
                }
                else if (A[0] == "START")
                {
                    if (A[1] == "2ZDEP")
                    {
                        // The list read from the block replaces the existing TwoZoneDependencies
                        // as a whole.
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (A[1] == "ZONEGROUPS")
                    {
                        ReadZoneGroups();
                    }
                    else if (A[1] == "UDATA")
                    {
                        List<UserData> L = ReadUserData();
                        _System.UserDataList = L;
                    }
                }
                else if (A[0] == "DUDEFAULTIMAGE")
                {
                    // Name is reused here as a scratch variable. _System.Name already holds the
                    // string from the NAME line, so giving the local a new value does not change
                    // it.
                    Assign(ref Name, A);
                    _System.DisplayUnitDefaultImage = Name;
                }

                A = NextLine();
            }
        }

        void ReadSelectiveAlarmResetCollection()
        {

        }

        void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {

        }
    }
}
