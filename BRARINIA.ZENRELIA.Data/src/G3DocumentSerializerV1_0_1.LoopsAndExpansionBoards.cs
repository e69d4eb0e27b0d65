/*
 * Reads and writes the line-based text format for loops and their loop units, the per-loop IO
 * matrix sections, expansion boards, 9908 board collections and the system header. Each reader
 * pulls tokenized lines from NextLine and stops at null, at an empty token array or when CheckEnd
 * matches its END marker. ALine[0] picks the property to set, and a "START X" line hands control
 * to a nested reader that consumes lines through its own end marker, so the outer loop resumes
 * after that block. Writers emit "START X", key/value lines and "END X" through _SW, adding one
 * tab of indent per nesting level. Expansion boards and 9908 boards need _CurrentControlUnit set
 * before they are read.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_1 : IDocumentSerializer
    {
        #region Serializing of loop boards

        /// <summary>
        /// Builds an MCP9911 from NAME, ID and an ALARMPOINTS block. The loop exits at the END9911
        /// marker, so the caller's loop continues after this unit. Unlike the other 99xx readers,
        /// it also points each alarm point's Parent back to the unit.
        /// </summary>
        private LoopUnit Read9911() //MCP9911
        {
            var Name = string.Empty;
            var Id = 0U;
            var MCP9911 = new MCP9911();
            var ALine = NextLine();
            // The marker is passed without the space the writers place after END, and the same
            // holds for every reader here. A null or empty line also ends the loop, so a truncated
            // file returns a partially filled unit rather than running past the end.
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "END9911")))
            {
                if (ALine[0] == "NAME")
                {
                    // Assign fills the local from the line's tokens, and the local is then copied
                    // to the unit. If NAME appears twice, the later value wins.
                    Assign(ref Name, ALine);
                    MCP9911.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    MCP9911.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "ALARMPOINTS"))
                {
                    // The alarm points are read into the collection the unit already owns, so
                    // nothing is replaced. The parent loop below runs over every point in that
                    // collection, including any that were present before the read.
                    ReadAlarmPoints(MCP9911.GetAlarmPoints());
                    foreach (var AP in MCP9911.GetAlarmPoints())
                    {
                        AP.Parent = MCP9911;
                    }
                }
                ALine = NextLine();
            }
            return MCP9911;
        }

        /// <summary>
        /// Same pattern as Read9911, but it handles only an OUTPUTS block. The outputs go into the
        /// board's own collection and no Parent links are set here.
        /// </summary>
        private LoopUnit Read9912() //4O
        {
            var Name = string.Empty;
            var Id = 0U;
            var FourOutputs9912 = new FourOutputs9912();
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "END9912")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    FourOutputs9912.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    FourOutputs9912.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "OUTPUTS"))
                {
                    ReadOutputs(FourOutputs9912.GetOutputs());
                }
                ALine = NextLine();
            }
            return FourOutputs9912;
        }

        /// <summary>
        /// Reads an eight-input board. The inputs are read with the flag false, as for the other
        /// loop-unit boards, while GFBP4583 passes true.
        /// </summary>
        private LoopUnit Read9913() // 8 Inputs
        {
            var Name = string.Empty;
            var Id = 0U;
            var Loop9913 = new EightInputs9913();
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "END9913")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    Loop9913.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    Loop9913.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "INPUTS"))
                {
                    ReadInputs(Loop9913.GetInputs(), false);
                }
                ALine = NextLine();
            }
            return Loop9913;
        }

        /// <summary>
        /// A board can hold both an OUTPUTS and an INPUTS block. Each nested reader consumes lines
        /// through its own end marker, so the two blocks may appear in either order.
        /// </summary>
        private LoopUnit Read9915() //2 Out 2 In
        {
            var Name = string.Empty;
            var Id = 0U;
            var Board9915 = new TwoOutputsTwoInputs9915();
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "END9915")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    Board9915.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    Board9915.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "OUTPUTS"))
                {
                    ReadOutputs(Board9915.GetOutputs());
                }
                else if ((ALine[0] == "START") && (ALine[1] == "INPUTS"))
                {
                    ReadInputs(Board9915.GetInputs(), false);
                }
                ALine = NextLine();
            }
            return Board9915;
        }

        /// <summary>
        /// Dispatches every "START &lt;type&gt;" line inside a LOOPUNITS block to the reader for
        /// that type. Each reader returns a LoopUnit whose nested lines it has already consumed.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDLOOPUNITS")))
            {
                // Lines that are not START lines, such as stray keys, are skipped without effect.
                if (ALine[0] == "START")
                {
                    // A type token that matches none of the branches leaves LU null, so nothing is
                    // attached or registered for it.
                    LoopUnit LU = null;
                    if (ALine[1] == "AAFC") LU = ReadAAFC();
                    else if (ALine[1] == "OPT4301") LU = ReadOPT4301();
                    else if (ALine[1] == "AHD3308") LU = ReadAHD3308();
                    else if (ALine[1] == "AMD4300") LU = ReadAMD4300();
                    else if (ALine[1] == "MCP3333") LU = ReadMCP3333();
                    else if (ALine[1] == "ZI12821") LU = ReadZI12821();
                    else if (ALine[1] == "SCI4370") LU = ReadSCI4370();
                    else if (ALine[1] == "EPS3366") LU = ReadEPS3366();
                    else if (ALine[1] == "SU23364") LU = ReadSU23364();
                    else if (ALine[1] == "ASI3377") LU = ReadASI3377();
                    else if (ALine[1] == "ASB3378") LU = ReadASB3378();
                    else if (ALine[1] == "MIO3361") LU = ReadMIO3361();
                    else if (ALine[1] == "MIO3361FORFANCONTROL") LU = ReadMIO3361ForFanControl();
                    else if (ALine[1] == "AB4380") LU = ReadAddressableBeacon4380();
                    else if (ALine[1] == "9901") LU = Read9901();
                    else if (ALine[1] == "9902") LU = Read9902();
                    else if (ALine[1] == "9903") LU = Read9903();
                    else if (ALine[1] == "9904") LU = Read9904();
                    else if (ALine[1] == "9905") LU = Read9905();
                    else if (ALine[1] == "9906") LU = Read9906();
                    else if (ALine[1] == "9907") LU = Read9907();
                    else if (ALine[1] == "9909") LU = Read9909();
                    else if (ALine[1] == "9910") LU = Read9910();
                    else if (ALine[1] == "9911") LU = Read9911();
                    else if (ALine[1] == "9912") LU = Read9912();
                    else if (ALine[1] == "9913") LU = Read9913();
                    else if (ALine[1] == "9915") LU = Read9915();
                    else if (ALine[1] == "4601") LU = Read4601();
                    else if (ALine[1] == "4610") LU = Read4610();

                    // A recognised unit is linked to the loop through Parent and then handed to
                    // _Doc.AddSerializing. It is not added to the LoopUnits parameter here.
                    if (null != LU)
                    {
                        LU.Parent = theLoop;
                        _Doc.AddSerializing(this, LU);
                    }
                }

                    ALine = NextLine();
            }

        }

        /// <summary>
        /// Writes one loop as NAME and ID followed by its units. The units are nested one tab
        /// deeper so ReadLoop can read them back as a LOOPUNITS block.
        /// </summary>
        private void WriteLoop(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOP");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOP");
        }

        /// <summary>
        /// The loops are written in collection order, and ReadLoops relies on that order to match
        /// each block to its loop by position.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach (var L in Loops)
            {
                WriteLoop(L, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END LOOPS");
        }


        /// <summary>
        /// Writes a second section for the same Loop object, repeating its NAME and ID but listing
        /// the IO matrix boards instead of the loop units.
        /// </summary>
        private void WriteIOM(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            _SW.WriteLine(Indent + "END IOM");
        }

        /// <summary>
        /// Emits one IOM block per loop in collection order. ReadIOMS matches these blocks back to
        /// the loops by index.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            foreach (var L in Loops)
            {
                WriteIOM(L, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing Loop in place rather than creating one. NAME and ID overwrite the
        /// loop's current values, and a LOOPUNITS block is handed to ReadLoopUnits with this loop
        /// as the parent.
        /// </summary>
        private void ReadLoop(Loop L)
        {
            var Name = string.Empty;
            var Id = 0U;
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDLOOP")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    L.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    L.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "LOOPUNITS"))
                {
                    ReadLoopUnits(L.LoopUnits, L);
                }
                ALine = NextLine();
            }
        }

        /// <summary>
        /// Every line inside LOOPS is treated as the start of a loop block without checking its
        /// tokens. The Nth block fills Loops[N-1]; for example, the third block read fills
        /// Loops[2]. The collection must already hold at least as many loops as the file lists.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            var C = 0;
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDLOOPS")))
            {
                // ReadLoop consumes lines through ENDLOOP, so the next NextLine call returns the
                // following loop's START line or ENDLOOPS.
                ReadLoop(Loops[C++]);
                
                ALine = NextLine();
            }
        }

        /// <summary>
        /// Mirrors ReadLoop for the IOM section. Because NAME and ID are written in both sections,
        /// whichever section is read later sets the loop's final Name and Id.
        /// </summary>
        private void ReadIOM(Loop L)
        {
            var Name = string.Empty;
            var Id = 0U;
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDIOM")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    L.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    L.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "IOMATRIXBOARDS"))
                {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }
                ALine = NextLine();
            }
        }

        /// <summary>
        /// Matches IOM blocks to loops by position, as ReadLoops does. The Nth block fills
        /// Loops[N-1], so the loop collection must already be populated.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            var C = 0;
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDIOMS")))
            {
                ReadIOM(Loops[C++]);
                
                ALine = NextLine();
            }
        }

        #endregion

        #region "Serializing of expansion Boards"

        /// <summary>
        /// Reads one detection line: its type, a short-circuit flag and an optional zone-line alarm
        /// point.
        /// </summary>
        private DETLine ReadDETLine()
        {
            var Line = new DETLine();
            var ALine = NextLine();
            var AlarmWhenShortCircuit = false;

            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDDETLINE")))
            {
                if (ALine[0] == "TYPE")
                {
                    // Enum.Parse is case-sensitive here and throws if the token is not a name or
                    // number of eDETLineType. WriteDETLine writes the enum name, so a file this
                    // class wrote parses back.
                    Line.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), ALine[1]);
                }
                else if (ALine[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref AlarmWhenShortCircuit, ALine);
                    Line.AlarmWhenShortCircuit = AlarmWhenShortCircuit;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "ZONELINEALARMPOINT"))
                {
                    // The alarm point is created with the DET line as its Parent before its fields
                    // are read. ReadDET4580 later re-points that Parent to the board itself.
                    Line.DETAlarmPoint = new ZoneLineAlarmPoint {Parent = Line};
                    ReadZoneLineAlarmPoint(Line.DETAlarmPoint);
                }
                ALine = NextLine();
            }


            return Line;
        }

        /// <summary>
        /// The alarm point is written only when the line type is not notConnected, so a
        /// disconnected line's block holds just TYPE and ALARMWHENSHORTCIRCUIT. The reader then
        /// leaves DETAlarmPoint unset for it.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType);
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit);
            if (D.LineType != eDETLineType.notConnected)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DETLINE");
        }

        private DET4580 ReadDET4580()
        {
            // The board is created with an empty name and id 0 under _CurrentControlUnit; the file
            // values overwrite the name and id as they are read.
            var D = new DET4580("", 0, _CurrentControlUnit);
            var Name = string.Empty;
            var Id = 0U;
            // Counter is the slot index for the next DETLINE block, so lines fill DETLines in file
            // order.
            var Counter = 0;

            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDDET4580")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    D.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    D.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "DETLINE"))
                {
                    // The line read from the file replaces the slot's object, and its Id is set to
                    // the slot index. For example, the second DETLINE block lands in DETLines[1]
                    // with Id 1. DETLines must have at least as many slots as the file has blocks.
                    D.DETLines[Counter] = ReadDETLine();
                    D.DETLines[Counter].Id = (uint)Counter;
                    // Disconnected lines have no alarm point, so re-parenting is skipped for them.
                    // Connected lines get the board as the alarm point's Parent.
                    if (null != D.DETLines[Counter].DETAlarmPoint)
                    {
                        D.DETLines[Counter].DETAlarmPoint.Parent = D;
                    }
                    Counter++;
                }
                ALine = NextLine();
            }
            return D;
        }

        /// <summary>
        /// Writes every slot of DETLines in order, and the reader assigns slot indexes from that
        /// same order.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id);
            foreach (var DL in D.DETLines)
            {
                WriteDETLine(DL, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// The RE4581 board starts without outputs, and its Outputs exist only after CreateOutputs.
        /// A file with no OUTPUTS block therefore leaves the board without them.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            var R = new RE4581("", 0, _CurrentControlUnit);
            var Name = string.Empty;
            var Id = 0U;

            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDRE4581")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    R.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    R.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "OUTPUTS"))
                {
                    // CreateOutputs must run before ReadOutputs so that there is a collection to
                    // fill.
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }
                ALine = NextLine();
            }
            return R;
        }

        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id);
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END RE4581");
        }


        /// <summary>
        /// Like ReadRE4581, but the board can hold both INPUTS and OUTPUTS. Each collection is
        /// created just before its block is read.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            var R = new GFBP4583("", 0, _CurrentControlUnit);
            var Name = string.Empty;
            var Id = 0U;

            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDGFBP4583")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    R.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    R.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "INPUTS"))
                {
                    R.CreateInputs();
                    // The inputs are read with the flag true, whereas the loop-unit boards pass
                    // false.
                    ReadInputs(R.Inputs, true);
                }
                else if ((ALine[0] == "START") && (ALine[1] == "OUTPUTS"))
                {
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }
                ALine = NextLine();
            }
            return R;
        }

        /// <summary>
        /// Writes the inputs before the outputs. The reader accepts either order.
        /// </summary>
        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            _SW.WriteLine(Indent + "START GFBP4583");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id);
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads every supported board inside EXPANSIONBOARDS and attaches it to the current
        /// control unit's ExpansionBoards through Parent. It then registers the board with
        /// _Doc.AddSerializing, the same hand-off used for loop units.
        /// </summary>
        private void ReadExpansionBoards()
        {
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDEXPANSIONBOARDS")))
            {
                // A START line with any type other than DET4580, RE4581 or GFBP4583 produces no
                // board.
                if (ALine[0] == "START")
                {
                    if (ALine[1] == "DET4580")
                    {
                        var LU = ReadDET4580();
                        LU.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, LU);
                    }
                    else if (ALine[1] == "RE4581")
                    {
                        var LU = ReadRE4581();
                        LU.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, LU);
                    }
                    else if (ALine[1] == "GFBP4583")
                    {
                        var LU = ReadGFBP4583();
                        LU.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, LU);
                    }
                }

                ALine = NextLine();
            }

        }

        /// <summary>
        /// Picks the writer by runtime type, and the first matching check wins. Boards of any other
        /// type are left out of the file.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            foreach (var Item in Boards)
            {
                if (Item is DET4580)
                {
                    WriteDET4580(Item as DET4580, Indent + "\t");
                }
                else if (Item is RE4581)
                {
                    WriteRE4581(Item as RE4581, Indent + "\t");
                }
                else if (Item is GFBP4583)
                {
                    WriteGFBP4583(Item as GFBP4583, Indent + "\t");
                }
            }
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }

        #endregion

        #region "Board Serialize and Deserialize"

        /// <summary>
        /// A null board writes nothing. ID is written before NAME here, which Read9908 accepts
        /// because it does not depend on key order.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                _SW.WriteLine(Indent + "START 9908");
                _SW.WriteLine(Indent + "\tID " + LU.Id);
                _SW.WriteLine(Indent + "\tNAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                _SW.WriteLine(Indent + "END 9908");
            }
        }

        /// <summary>
        /// The board is created with a null argument, and its Parent is set afterwards by
        /// Read9908Collection.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            var Name = string.Empty;
            var Id = 0U;
            var Board = new EightOutputsEightInputs9908(null);
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "END9908")))
            {
                if (ALine[0] == "NAME")
                {
                    Assign(ref Name, ALine);
                    Board.Name = Name;
                }
                else if (ALine[0] == "ID")
                {
                    Assign(ref Id, ALine);
                    Board.Id = Id;
                }
                else if ((ALine[0] == "START") && (ALine[1] == "OUTPUTS"))
                {
                    ReadOutputs(Board.GetOutputs());
                }
                else if ((ALine[0] == "START") && (ALine[1] == "INPUTS"))
                {
                    ReadInputs(Board.GetInputs(), false);
                }
                ALine = NextLine();
            }
            return Board;
        }

        /// <summary>
        /// Iterates C.Items and writes each 9908 board in a COLLECTION9908 block; null entries are
        /// skipped by Write9908Unit.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            foreach (var Item in C.Items)
            {
                Write9908Unit(Item, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Reads each "START 9908" block and links the board only by setting its Parent to
        /// _CurrentControlUnit. The collection C itself is not touched here.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            var ALine = NextLine();
            while ((null != ALine) && (0 < ALine.Length) && (false == CheckEnd(ALine, "ENDCOLLECTION9908")))
            {
                if ((ALine[0] == "START") && (ALine[1] == "9908"))
                {
                    var Board = Read9908();
                    Board.Parent = _CurrentControlUnit;
                }
                ALine = NextLine();
            }
        }

        #endregion

        #region System

        /// <summary>
        /// Writes one character per possible control-unit slot, '1' if FindControlUnit finds a unit
        /// there and '0' otherwise. For example, with four slots and units at 0 and 2, the line
        /// reads "CONTROLUNITS 1010".
        /// </summary>
        private void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");
            for (var C = 0U; C < _Doc.Constants.MaxNumberOfControlUnits; C++)
            {
                if (null != _Doc.FindControlUnit(C))
                    _SW.Write('1');
                else
                    _SW.Write('0');
            }
            _SW.WriteLine();
        }

        /// <summary>
        /// Writes the SYSTEM block as one key/value line per system setting. The control-unit map
        /// and the two-zone dependencies are written inside it.
        /// </summary>
        private void WriteSystem()
        {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // "HH:mm" gives a 24-hour time with leading zeros, so 7:05 PM becomes "19:05".
            _SW.WriteLine("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            _SW.WriteLine("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
            _SW.WriteLine("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
            _SW.WriteLine("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
            _SW.WriteLine("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
            _SW.WriteLine("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
            _SW.WriteLine("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
            _SW.WriteLine("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
            _SW.WriteLine("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
            _SW.WriteLine("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
            _SW.WriteLine("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
            _SW.WriteLine("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
            _SW.WriteLine("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
            _SW.WriteLine("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
            _SW.WriteLine("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
            _SW.WriteLine("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
            _SW.WriteLine("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
            _SW.WriteLine("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
            _SW.WriteLine("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
            _SW.WriteLine("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            // Split always returns at least one element, so UD1 is written even for an empty text.
            // Only the first two lines are kept; for example, the text "A", newline, "B", newline,
            // "C" writes UD1 A and UD2 B and drops C.
            var UD = _Doc.FireAlarmSystem.UserDefinableText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
            if (UD.Length > 0) SW.WriteLine("\tUD1 " + UD[0]);
            if (UD.Length > 1) SW.WriteLine("\tUD2 " + UD[1]);
            WriteTwoZoneDependencies("\t");
            _SW.WriteLine("END SYSTEM");
        }

        /// <summary>
        /// Writes each stored dependency string after a ZONES token, one line per entry and in list
        /// order.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for (var A = 0; A < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; A++)
            {
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[A]);
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Returns the second token of each line up to END2ZDEP, whatever the first token is.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            var Result = new List<string>();
            var TD = NextLine();
            while ((null != TD) && (0 < TD.Length) && (false == CheckEnd(TD, "END2ZDEP")))
            {
                // A line with only its key token still adds an empty string, so the entry count
                // matches the number of lines written.
                if (TD.Length > 1)
                {
                    Result.Add(TD[1]);
                }
                else
                {
                    Result.Add(string.Empty);
                }
                TD = NextLine();
            }
            return Result;
        }

        #endregion
    }
}
