/*
 * Loads and saves the loop, IO-matrix, expansion-board, 9908-unit and system sections of a
 * line-based text document. Writers emit nested START name … END name blocks through _SW, adding
 * one tab of indent per level, with one KEY value line per setting. Readers take word arrays from
 * NextLine until the block's terminator and match on the first word. Each nested START line goes
 * to the reader for that block, which consumes lines up to its own end so the caller resumes just
 * after it; unrecognised keys are ignored. Loops and IO-matrix blocks are read by position into
 * Loop objects that must already exist. Loop units and expansion boards are built new, parented
 * and registered with _Doc through AddSerializing, and the board and 9908 readers depend on
 * _CurrentControlUnit being set first.
 */
using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1 : IDocumentSerializer
    {
        #region Load methods ...

        #region Load IO Matrix Boards ...
        /// <summary>
        /// Builds an MCP9911 from the lines after its START header up to END9911; NAME and ID may
        /// come in either order. The ALARMPOINTS block is read into the unit's own collection, and
        /// only after the whole block has been consumed does every alarm point get the unit as
        /// Parent.
        /// </summary>
        private LoopUnit Read9911()
        {
            string strName = string.Empty;
            uint id = 0; 

            MCP9911 mio = new MCP9911();

            string[] Words = NextLine();
            // A null or empty word array ends the block as well as the terminator, so reading
            // stops at the end of input and returns the unit with whatever fields were read so
            // far.
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "END9911"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    mio.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    mio.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "ALARMPOINTS")
                {
                    ReadAlarmPoints(mio.GetAlarmPoints());
                    foreach (var item in mio.GetAlarmPoints())
                        item.Parent = mio;
                }
                Words = NextLine();
            }

            return mio;
        }

        /// <summary>
        /// Same pattern as Read9911, but the nested block is OUTPUTS, read straight into the
        /// collection returned by GetOutputs; no Parent is assigned to the outputs here.
        /// </summary>
        private LoopUnit Read9912()
        {
            string strName = string.Empty;
            uint id = 0; 

            FourOutputs9912 mio = new FourOutputs9912();

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "END9912"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    mio.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    mio.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    ReadOutputs(mio.GetOutputs());
                }
                Words = NextLine();
            }

            return mio;
        }

        /// <summary>
        /// Reads an EightInputs9913 whose INPUTS block goes through ReadInputs with false; every
        /// ReadInputs call in this file passes false except the one in ReadGFBP4583.
        /// </summary>
        private LoopUnit Read9913()
        {
            string strName = string.Empty;
            uint id = 0;

            EightInputs9913 mio = new EightInputs9913();

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "END9913"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    mio.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    mio.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "INPUTS")
                {
                    ReadInputs(mio.GetInputs(), false);
                }
                Words = NextLine();
            }

            return mio;
        }

        /// <summary>
        /// Handles a unit that carries both an OUTPUTS and an INPUTS block. Each nested reader
        /// consumes its own block up to its terminator, so the two blocks may appear in either
        /// order and this loop resumes on the line after each.
        /// </summary>
        private LoopUnit Read9915()
        {
            string strName = string.Empty;
            uint id = 0;

            TwoOutputsTwoInputs9915 mio = new TwoOutputsTwoInputs9915();

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "END9915"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    mio.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    mio.Id = id;
                }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "OUTPUTS")
                    {
                        ReadOutputs(mio.GetOutputs());
                    }
                    else if (Words[1] == "INPUTS")
                    {
                        ReadInputs(mio.GetInputs(), false);
                    }
                }
                Words = NextLine();
            }

            return mio;
        }
        #endregion

        /// <summary>
        /// Reads every unit inside a LOOPUNITS block. The second word of each START line names the
        /// unit type and picks the matching reader, which consumes the unit's block up to its own
        /// terminator. A type not in the chain leaves LU null, so nothing is built, and the block's
        /// inner lines are then seen by this loop, where only START lines act.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDLOOPUNITS"))
            {
                if (Words[0] == "START")
                {
                    LoopUnit LU = null; 
                    if (Words[1] == "AAFC") LU = ReadAAFC();
                    else if (Words[1] == "OPT4301") LU = ReadOPT4301();
                    else if (Words[1] == "AHD3308") LU = ReadAHD3308();
                    else if (Words[1] == "AMD4300") LU = ReadAMD4300();
                    else if (Words[1] == "MCP3333") LU = ReadMCP3333();
                    else if (Words[1] == "ZI12821") LU = ReadZI12821();
                    else if (Words[1] == "SCI4370") LU = ReadSCI4370();
                    else if (Words[1] == "EPS3366") LU = ReadEPS3366();
                    else if (Words[1] == "SU23364") LU = ReadSU23364();
                    else if (Words[1] == "ASI3377") LU = ReadASI3377();
                    else if (Words[1] == "ASB3378") LU = ReadASB3378();
                    else if (Words[1] == "MIO3361") LU = ReadMIO3361();
                    else if (Words[1] == "MIO3361FORFANCONTROL") LU = ReadMIO3361ForFanControl(); 
                    else if (Words[1] == "AB4380") LU = ReadAddressableBeacon4380();
                    else if (Words[1] == "9901") LU = Read9901();
                    else if (Words[1] == "9902") LU = Read9902();
                    else if (Words[1] == "9903") LU = Read9903();
                    else if (Words[1] == "9904")LU = Read9904();
                    else if (Words[1] == "9905") LU = Read9905();
                    else if (Words[1] == "9906") LU = Read9906();
                    else if (Words[1] == "9907") LU = Read9907();
                    else if (Words[1] == "9909") LU = Read9909();
                    else if (Words[1] == "9910") LU = Read9910();
                    else if (Words[1] == "9911") LU = Read9911();
                    else if (Words[1] == "9912") LU = Read9912();
                    else if (Words[1] == "9913") LU = Read9913();
                    else if (Words[1] == "9915") LU = Read9915();
                    else if (Words[1] == "4601") LU = Read4601();
                    else if (Words[1] == "4610") LU = Read4610();
                    // The readers shown here build units with no parent, so Parent is set to the
                    // loop before _Doc.AddSerializing registers the unit with the document.
                    if (LU != null)
                    {
                        LU.Parent = theLoop;
                        _Doc.AddSerializing(this, LU);
                    }
                }

                Words = NextLine();
            }
        }
        #endregion

        #region Save methods ...        
        /// <summary>
        /// Writes one LOOP block: NAME and ID, then the loop units one tab deeper. ReadLoop reads
        /// it back and accepts NAME and ID in either order.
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
        /// Loops are written in collection order; ReadLoops pairs blocks with loops by that
        /// position, not by ID, so this order is what maps each block back to its loop on load.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach (Loop L in Loops)
            {
                WriteLoop(L, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END LOOPS");
        }
        
        /// <summary>
        /// Writes the IO-matrix boards of a loop as a separate IOM block that repeats the loop's
        /// name and ID. WriteIOMS emits one per loop in the same order as WriteLoops, so ReadIOMS
        /// can fill the same Loop objects.
        /// </summary>
        private void WriteIOM(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());

            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");

            _SW.WriteLine(Indent + "END IOM");
        }

        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            foreach (Loop L in Loops)
            {
                WriteIOM(L, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END IOMS");
        }

        
        /// <summary>
        /// Fills an existing loop from the lines after its START LOOP header up to ENDLOOP. The
        /// LOOPUNITS block is delegated to ReadLoopUnits, which receives the loop so that each unit
        /// can be parented to it.
        /// </summary>
        private void ReadLoop(Loop L)
        {
            string strName = string.Empty;
            uint id = 0;

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDLOOP"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    L.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    L.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "LOOPUNITS")
                {
                    ReadLoopUnits(L.LoopUnits, L);
                }
                Words = NextLine();
            }
        }

        /// <summary>
        /// Every line read here other than the terminator is taken as a loop header, and the next
        /// loop in the collection is filled from the lines that follow. The collection must
        /// therefore already hold at least as many loops as there are blocks; three LOOP blocks
        /// fill Loops[0], Loops[1] and Loops[2]. The header's own words are not checked.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int iLevel = 0;
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDLOOPS"))
            {                
                // ReadLoop returns after consuming its END line, so the next NextLine call yields
                // the following header or ENDLOOPS.
                ReadLoop(Loops[iLevel++]);

                Words = NextLine();
            }
        }

        /// <summary>
        /// Reads an IOM block into a loop that may already have been filled by ReadLoop. NAME and
        /// ID are assigned to the loop again, so whichever of the LOOP and IOM blocks is read last
        /// decides them; for files written here they agree, since WriteIOM and WriteLoop copy them
        /// from the same loop.
        /// </summary>
        private void ReadIOM(Loop L)
        {
            string strName = string.Empty;
            uint id = 0;

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDIOM"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    L.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    L.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "IOMATRIXBOARDS")
                {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }

                Words = NextLine();
            }
        }

        /// <summary>
        /// Positional like ReadLoops: the nth IOM block fills Loops[n], so the loop collection must
        /// have the same order and at least the same size as when the file was written.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int iLevel = 0;
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDIOMS"))
            {
                ReadIOM(Loops[iLevel++]);

                Words = NextLine();
            }
        }

        /// <summary>
        /// Builds a new DETLine from its block. TYPE is parsed by enum name, which matches the
        /// ToString text that WriteDETLine emits; Enum.Parse throws when the word is neither a
        /// defined name nor a number.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine DETLine = new DETLine();

            bool b = false;

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDDETLINE"))
            {
                if (Words[0] == "TYPE")
                {
                    DETLine.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Words[1]);
                }
                else if (Words[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref b, Words);
                    DETLine.AlarmWhenShortCircuit = b;
                }
                else if (Words[0] == "START" && Words[1] == "ZONELINEALARMPOINT")
                {
                    // The alarm point is created only when its block is present, and it gets the
                    // line as Parent before its fields are read; ReadDET4580 later moves that
                    // Parent to the board.
                    DETLine.DETAlarmPoint = new ZoneLineAlarmPoint();
                    DETLine.DETAlarmPoint.Parent = DETLine;
                    ReadZoneLineAlarmPoint(DETLine.DETAlarmPoint);
                }
                Words = NextLine();
            }

            return DETLine;
        }

        /// <summary>
        /// Lines of type None are written without their zone-line alarm point, so on load
        /// ReadDETLine meets no ZONELINEALARMPOINT block and creates none for them.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            if (D.LineType != eDETLineType.eDETLineType_None)
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            _SW.WriteLine(Indent + "END DETLINE");
        }

        /// <summary>
        /// Reads a DET4580 board constructed against _CurrentControlUnit, which must be set before
        /// this call. DETLINE blocks are stored by their position in the file rather than by any
        /// stored ID.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 DET = new DET4580("", 0, _CurrentControlUnit);
            string strName = string.Empty;
            uint id = 0;

            int iLevel = 0;
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDDET4580"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    DET.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    DET.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "DETLINE")
                {
                    // The line's Id is overwritten with its index, so the third DETLINE block
                    // becomes DETLines[2] with Id 2. Any alarm point then has its Parent moved
                    // from the DETLine to the board itself.
                    DET.DETLines[iLevel] = ReadDETLine();
                    DET.DETLines[iLevel].Id = (uint)iLevel;
                    if (DET.DETLines[iLevel].DETAlarmPoint != null)
                        DET.DETLines[iLevel].DETAlarmPoint.Parent = DET;

                    iLevel++;
                }
                Words = NextLine();
            }

            return DET;
        }

        /// <summary>
        /// Every DETLine is written in collection order, which ReadDET4580 relies on to put each
        /// line back at the same index with the same Id.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id.ToString());
            foreach (DETLine DET in D.DETLines)            
            {                
                WriteDETLine(DET, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// Reads an RE4581 board built against _CurrentControlUnit. CreateOutputs runs only when an
        /// OUTPUTS block is found, immediately before ReadOutputs fills r.Outputs.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 r = new RE4581("", 0, _CurrentControlUnit);

            string strName = string.Empty;
            uint id = 0;

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDRE4581"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    r.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    r.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    r.CreateOutputs();
                    ReadOutputs(r.Outputs);
                }
                Words = NextLine();
            }

            return r;
        }

        /// <summary>
        /// Mirrors ReadRE4581: NAME, ID, then the outputs one tab deeper.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + (R.Id).ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END RE4581");
        }

        /// <summary>
        /// Like ReadRE4581 but with both inputs and outputs, each collection created just before
        /// its block is read; either block may come first.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 r = new GFBP4583("", 0, _CurrentControlUnit);

            string strName = string.Empty;
            uint id = 0;

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDGFBP4583"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    r.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    r.Id = id;
                }
                else if (Words[0] == "START" && Words[1] == "INPUTS")
                {
                    r.CreateInputs(); 
                    ReadInputs(r.Inputs, true);
                }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    r.CreateOutputs(); 
                    ReadOutputs(r.Outputs);
                }
                Words = NextLine();
            }

            return r;
        }

        /// <summary>
        /// Inputs are written before outputs, but the reader accepts the two blocks in either
        /// order.
        /// </summary>
        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            _SW.WriteLine(Indent + "START GFBP4583");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + (R.Id).ToString());
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads the board blocks of the current control unit. Recognised boards get the unit's
        /// ExpansionBoards collection as Parent and are then registered through
        /// _Doc.AddSerializing. A block of any other type is not read as a board, and its inner
        /// lines pass through this loop, where only START lines act.
        /// </summary>
        private void ReadExpansionBoards()
        {
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDEXPANSIONBOARDS"))
            {
                if (Words[0] == "START")
                {
                    if (Words[1] == "DET4580")
                    {
                        EBLObject EB = ReadDET4580();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                    else if (Words[1] == "RE4581")
                    {
                        EBLObject EB = ReadRE4581();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                    else if (Words[1] == "GFBP4583")
                    {
                        EBLObject EB = ReadGFBP4583();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                }

                Words = NextLine();
            }
        }

        /// <summary>
        /// Only DET4580, RE4581 and GFBP4583 boards are written, matching the three types
        /// ReadExpansionBoards recognises; a board of any other subtype is passed over.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard B in Boards)
            {
                if (B is DET4580)
                {
                    WriteDET4580(B as DET4580, Indent + "\t");
                }
                else if (B is RE4581)
                {
                    WriteRE4581(B as RE4581, Indent + "\t");
                }
                else if (B is GFBP4583)
                {
                    WriteGFBP4583(B as GFBP4583, Indent + "\t");
                }
            }
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }

        /// <summary>
        /// Null entries produce no block. ID is written before NAME, the reverse of the other
        /// writers, which Read9908 accepts because it matches each line by its key.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                _SW.WriteLine(Indent + "START 9908");
                _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                _SW.WriteLine(Indent + "\tNAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                _SW.WriteLine(Indent + "END 9908");
            }
        }

        /// <summary>
        /// Builds the unit with a null constructor argument and no parent; Read9908Collection
        /// assigns the parent once the block has been read.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string strName = string.Empty;
            uint id = 0;

            EightOutputsEightInputs9908 mio = new EightOutputsEightInputs9908(null);

            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "END9908"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref strName, Words);
                    mio.Name = strName;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref id, Words);
                    mio.Id = id;
                }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "OUTPUTS")
                    {
                        ReadOutputs(mio.GetOutputs());
                    }
                    else if (Words[1] == "INPUTS")
                    {
                        ReadInputs(mio.GetInputs(), false);
                    }
                }
                Words = NextLine();
            }

            return mio;
        }

        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 LU in C.Items)
            {
                Write9908Unit(LU, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Only START 9908 lines begin a unit; any other line before ENDCOLLECTION9908 is skipped.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "ENDCOLLECTION9908"))
            {
                if (Words[0] == "START" && Words[1] == "9908")
                {
                    EightOutputsEightInputs9908 unit = Read9908();
                    // The unit is attached by setting its Parent to _CurrentControlUnit, so that
                    // field must refer to the right control unit while the collection is being
                    // read.
                    unit.Parent = _CurrentControlUnit; 
                }

                Words = NextLine();
            }
        }

        /// <summary>
        /// Writes one character per control-unit slot from 0 up to MaxNumberOfControlUnits minus
        /// one: '1' where FindControlUnit finds a unit and '0' otherwise. With a maximum of 4 and
        /// units at slots 0 and 2, the line is CONTROLUNITS 1010, with no spaces between the
        /// digits.
        /// </summary>
        private void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");
            for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                if (_Doc.FindControlUnit(i) != null)
                    _SW.Write('1');
                else
                    _SW.Write('0'); 
            }
            // The digits were written with Write, so this call ends the line.
            _SW.WriteLine(); 
        }

        /// <summary>
        /// Writes the SYSTEM block of system-wide settings as KEY value lines in a fixed order,
        /// using each property's ToString text. The door closing time is formatted HH:mm, a 24-hour
        /// clock such as 07:30. The two-zone dependencies are nested last, just before END SYSTEM.
        /// </summary>
        private void WriteSystem()
        {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits(); 
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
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
            // The user text is split on Environment.NewLine, and only the first two lines are
            // written, as UD1 and UD2; any further lines are dropped. With StringSplitOptions.None
            // an empty text still yields one empty element, so UD1 is written with nothing after
            // the key.
            string[] arr = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (arr.Length > 0)
                SW.WriteLine("\tUD1 " + arr[0]);
            if (arr.Length > 1)
                SW.WriteLine("\tUD2 " + arr[1]);
            WriteTwoZoneDependencies("\t"); 
            _SW.WriteLine("END SYSTEM");
        }

        /// <summary>
        /// Each dependency string goes on its own ZONES line in list order, inside a 2ZDEP block.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");            
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Collects the dependencies in file order and returns a new list, leaving it to the caller
        /// to store it. Only the second word of each line is kept, and the first word is not
        /// checked.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> TwoZoneDependencies = new List<string>(); 
            string[] Words = NextLine();
            while (Words != null && Words.Length > 0 && !CheckEnd(Words, "END2ZDEP"))
            {
                // A line with a key but no value still adds an empty string, so the number of
                // entries matches the number of lines in the block.
                if (Words.Length > 1)
                    TwoZoneDependencies.Add(Words[1]); 
                else
                    TwoZoneDependencies.Add(string.Empty);

                Words = NextLine();
            }

            return TwoZoneDependencies;
        }
        #endregion
    }
}
