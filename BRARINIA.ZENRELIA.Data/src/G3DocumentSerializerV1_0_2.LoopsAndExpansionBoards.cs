/*
 * Reads and writes the loop, loop unit, IO matrix, expansion board, 9908 collection and system
 * sections of a line-based text document. Writers emit START X / END X blocks through _SW, adding
 * one tab of indent per nesting level, with keyword and value lines inside. Readers pull lines
 * with NextLine until one is null, has no tokens, or passes CheckEnd for the section's end marker.
 * They dispatch on the first token and, for START lines, on the second. A nested section is handed
 * to its own reader, which consumes lines through its end marker before returning to the caller's
 * loop. Readers either fill objects the caller already holds, matched by position, or build new
 * units and boards, set their Parent and register them through _Doc.AddSerializing.
 */
#region

using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

#endregion

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
    {
        #region --- Loop Unit Serializing Methods ---

        /// <summary>
        /// Builds a new MCP9911 from the lines up to END9911. NAME and ID may come in any order,
        /// and a repeated key overwrites the earlier value. The START ALARMPOINTS block is consumed
        /// by ReadAlarmPoints. Other keys and other START names are ignored. The lines inside an
        /// unrecognised START block are then read by this same loop, where only further START lines
        /// are acted on.
        /// </summary>
        private LoopUnit Read9911()
        {
            // sName and nID are ref buffers for Assign, and each value is copied onto the unit as
            // soon as its line is read.
            var sName = string.Empty;
            uint nID = 0;

            var Retval = new MCP9911();

            // The loop stops on a null line, a line with no tokens, or when CheckEnd accepts
            // END9911. Input that runs out early therefore returns the unit with whatever was read
            // so far.
            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "END9911"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        Retval.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        Retval.Id = nID;
                        break;
                    case "START":
                        // A START line is switched on its second token, so it is expected to carry
                        // the section name after START.
                        switch (l[1])
                        {
                            case "ALARMPOINTS":
                                ReadAlarmPoints(Retval.GetAlarmPoints());
                                // The parents are assigned after ReadAlarmPoints returns, so every
                                // alarm point from GetAlarmPoints ends up pointing at this
                                // MCP9911, whatever Parent it held before.
                                foreach (var ap in Retval.GetAlarmPoints())
                                    ap.Parent = Retval;
                                break;
                        }
                        break;
                }

            return Retval;
        }

        /// <summary>
        /// Builds a FourOutputs9912 with the same NAME/ID handling as Read9911. The START OUTPUTS
        /// block is read into the unit's own output collection from GetOutputs.
        /// </summary>
        private LoopUnit Read9912()
        {
            var sName = string.Empty;
            uint nID = 0;

            var Retval = new FourOutputs9912();

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "END9912"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        Retval.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        Retval.Id = nID;
                        break;
                    case "START":
                        switch (l[1])
                        {
                            case "OUTPUTS":
                                ReadOutputs(Retval.GetOutputs());
                                break;
                        }
                        break;
                }

            return Retval;
        }

        /// <summary>
        /// Builds an EightInputs9913. Its START INPUTS block is read with ReadInputs and the flag
        /// false, whereas ReadGFBP4583 passes true for its inputs.
        /// </summary>
        private LoopUnit Read9913()
        {
            var sName = string.Empty;
            uint nID = 0;

            var Retval = new EightInputs9913();

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "END9913"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        Retval.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        Retval.Id = nID;
                        break;
                    case "START":
                        switch (l[1])
                        {
                            case "INPUTS":
                                ReadInputs(Retval.GetInputs(), false);
                                break;
                        }
                        break;
                }

            return Retval;
        }

        /// <summary>
        /// Builds a TwoOutputsTwoInputs9915 whose OUTPUTS and INPUTS blocks may appear in either
        /// order. A repeated block runs its reader again on the same collection.
        /// </summary>
        private LoopUnit Read9915()
        {
            var sName = string.Empty;
            uint nID = 0;

            var Retval = new TwoOutputsTwoInputs9915();

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "END9915"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        Retval.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        Retval.Id = nID;
                        break;
                    case "START":
                        switch (l[1])
                        {
                            case "OUTPUTS":
                                ReadOutputs(Retval.GetOutputs());
                                break;
                            case "INPUTS":
                                ReadInputs(Retval.GetInputs(), false);
                                break;
                        }
                        break;
                }

            return Retval;
        }

        #endregion

        #region --- Loop Serializating Methods ---

        /// <summary>
        /// Reads the LOOPUNITS section and builds one unit per START block by dispatching on the
        /// block name to that type's reader. Each reader consumes its block through its own END
        /// marker, so the next line seen here is the following block's START line. A built unit
        /// gets theLoop as Parent and is registered through _Doc.AddSerializing rather than being
        /// added to a collection here.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDLOOPUNITS"); l = NextLine())
                switch (l[0])
                {
                    case "START":
                        // newLU starts null for each START line. An unknown block name leaves it
                        // null, so nothing is registered, and that block's inner lines fall
                        // through to this loop.
                        LoopUnit newLU = null;

                        switch (l[1])
                        {
                            case "AAFC":
                                newLU = ReadAAFC();
                                break;

                            case "OPT4301":
                                newLU = ReadOPT4301();
                                break;

                            case "AHD3308":
                                newLU = ReadAHD3308();
                                break;

                            case "AMD4300":
                                newLU = ReadAMD4300();
                                break;

                            case "MCP3333":
                                newLU = ReadMCP3333();
                                break;

                            case "ZI12821":
                                newLU = ReadZI12821();
                                break;

                            case "SCI4370":
                                newLU = ReadSCI4370();
                                break;

                            case "EPS3366":
                                newLU = ReadEPS3366();
                                break;

                            case "SU23364":
                                newLU = ReadSU23364();
                                break;

                            case "ASI3377":
                                newLU = ReadASI3377();
                                break;

                            case "ASB3378":
                                newLU = ReadASB3378();
                                break;

                            case "MIO3361":
                                newLU = ReadMIO3361();
                                break;

                            case "MIO3361FORFANCONTROL":
                                newLU = ReadMIO3361ForFanControl();
                                break;

                            case "AB4380":
                                newLU = ReadAddressableBeacon4380();
                                break;

                            // The numeric tags are matched as plain strings. 9908 has no case in
                            // this switch; Read9908 is called from Read9908Collection.
                            case "9901":
                                newLU = Read9901();
                                break;

                            case "9902":
                                newLU = Read9902();
                                break;

                            case "9903":
                                newLU = Read9903();
                                break;

                            case "9904":
                                newLU = Read9904();
                                break;

                            case "9905":
                                newLU = Read9905();
                                break;

                            case "9906":
                                newLU = Read9906();
                                break;

                            case "9907":
                                newLU = Read9907();
                                break;

                            case "9909":
                                newLU = Read9909();
                                break;

                            case "9910":
                                newLU = Read9910();
                                break;

                            case "9911":
                                newLU = Read9911();
                                break;

                            case "9912":
                                newLU = Read9912();
                                break;

                            case "9913":
                                newLU = Read9913();
                                break;

                            case "9915":
                                newLU = Read9915();
                                break;

                            case "4601":
                                newLU = Read4601();
                                break;

                            case "4610":
                                newLU = Read4610();
                                break;
                        }

                        if (newLU != null)
                        {
                            // Parent is set before AddSerializing, so the unit is already attached
                            // to its loop when the document receives it.
                            newLU.Parent = theLoop;

                            _Doc.AddSerializing(this, newLU);
                        }
                        break;
                }
        }

        /// <summary>
        /// Writes one loop block: name, id, then the loop units one tab deeper. ReadLoop recognises
        /// the closing END LOOP line through CheckEnd with ENDLOOP.
        /// </summary>
        private void WriteLoop(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOP");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id);
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes the loops in collection order. ReadLoops depends on that order because it fills
        /// existing loops by position.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach (var L in Loops)
                WriteLoop(L, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes the same Loop again, this time carrying its IO matrix boards instead of loop
        /// units. Name and id are repeated, so ReadIOM assigns them a second time when reading.
        /// </summary>
        private void WriteIOM(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id);
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            _SW.WriteLine(Indent + "END IOM");
        }

        /// <summary>
        /// Walks the same loop collection as WriteLoops, so ReadIOMS reaches the same Loop objects
        /// by index. For example, with loops A and B, both the LOOPS and the IOMS section hold A
        /// first and B second, so index 1 is B in both.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            foreach (var L in Loops)
                WriteIOM(L, Indent + "\t");
            _SW.WriteLine(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing Loop rather than creating one. LOOPUNITS is the only nested section
        /// acted on.
        /// </summary>
        private void ReadLoop(Loop L)
        {
            var sName = string.Empty;
            uint nID = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDLOOP"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        L.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        L.Id = nID;
                        break;
                    case "START":
                        switch (l[1])
                        {
                            case "LOOPUNITS":
                                ReadLoopUnits(L.LoopUnits, L);
                                break;
                        }
                        break;
                }
        }

        /// <summary>
        /// Fills the loops already present in Loops by position. Every line read at this level is
        /// taken as a loop header without checking its tokens, and the next loop is handed to
        /// ReadLoop, which consumes lines through ENDLOOP. The first block fills Loops[0], the
        /// second Loops[1], and so on. The section must not hold more blocks than the collection
        /// has loops, and loops past the last block are left unchanged.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int idx = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDLOOPS"); l = NextLine())
                ReadLoop(Loops[idx++]);
        }

        /// <summary>
        /// Reads one IOM block into an existing Loop. NAME and ID here overwrite the values read
        /// from the LOOPS section. The IO matrix boards are read with the loop passed in alongside
        /// its collection.
        /// </summary>
        private void ReadIOM(Loop L)
        {
            var sName = string.Empty;
            uint nID = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDIOM"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        L.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        L.Id = nID;
                        break;
                    case "START":
                        switch (l[1])
                        {
                            case "IOMATRIXBOARDS":
                                ReadIOMatrixBoards(L.IOMatrixBoards, L);
                                break;
                        }
                        break;
                }
        }

        /// <summary>
        /// Uses the same positional rule as ReadLoops: the n-th block at this level goes to
        /// Loops[n] through ReadIOM.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int idx = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDIOMS"); l = NextLine())
                ReadIOM(Loops[idx++]);
        }
        #endregion

        #region --- ExpansionBoard Serializing Methods ---

        /// <summary>
        /// Builds a DETLine from its block. The ZONELINEALARMPOINT block gets a fresh
        /// ZoneLineAlarmPoint parented to this DETLine before ReadZoneLineAlarmPoint fills it.
        /// ReadDET4580 later re-parents that point to the board.
        /// </summary>
        private DETLine ReadDETLine()
        {
            var retval = new DETLine();

            var bTemp = false;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDDETLINE"); l = NextLine())
                switch (l[0])
                {
                    case "TYPE":
                        // Enum.Parse with this overload is case-sensitive. It accepts the member
                        // name that WriteDETLine writes through ToString and throws on a name that
                        // eDETLineType does not define.
                        retval.LineType = (eDETLineType)System.Enum.Parse(typeof(eDETLineType), l[1]);
                        break;

                    case "ALARMWHENSHORTCIRCUIT":
                        Assign(ref bTemp, l);
                        retval.AlarmWhenShortCircuit = bTemp;
                        break;

                    case "START":
                        switch (l[1])
                        {
                            case "ZONELINEALARMPOINT":
                                retval.DETAlarmPoint = new ZoneLineAlarmPoint
                                {
                                    Parent = retval
                                };
                                ReadZoneLineAlarmPoint(retval.DETAlarmPoint);
                                break;
                        }
                        break;
                }

            return retval;
        }

        /// <summary>
        /// TYPE and ALARMWHENSHORTCIRCUIT are written through ToString, giving the enum name and
        /// True or False. For NoLine the alarm point block is omitted, so on reading DETAlarmPoint
        /// stays as the DETLine constructor left it.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType);
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit);
            if (D.LineType != eDETLineType.NoLine)
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            _SW.WriteLine(Indent + "END DETLINE");
        }

        /// <summary>
        /// Builds a DET4580 bound to _CurrentControlUnit and fills DETLines slot by slot in the
        /// order its DETLINE blocks appear. Each line gets its slot index as Id. For example, the
        /// third DETLINE block lands in DETLines[2] with Id 2. There must be no more blocks than
        /// DETLines has slots, and slots past the last block keep what the constructor put there.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            var retval = new DET4580(string.Empty, 0, _CurrentControlUnit);
            var tempName = string.Empty;
            uint tempId = 0;
            var lineCount = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDDET4580"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref tempName, l);
                        retval.Name = tempName;
                        break;
                    case "ID":
                        Assign(ref tempId, l);
                        retval.Id = tempId;
                        break;

                    case "START":
                        switch (l[1])
                        {
                            case "DETLINE":
                                retval.DETLines[lineCount] = ReadDETLine();
                                retval.DETLines[lineCount].Id = (uint)lineCount;
                                // This replaces the DETLine parent set in ReadDETLine, so the
                                // alarm point refers to the board itself. Lines with no alarm
                                // point are skipped.
                                if (retval.DETLines[lineCount].DETAlarmPoint != null)
                                    retval.DETLines[lineCount].DETAlarmPoint.Parent = retval;
                                lineCount++;
                                break;
                        }
                        break;
                }

            return retval;
        }

        /// <summary>
        /// Writes every DETLines entry, NoLine ones included, so on reading each block returns to
        /// the same slot index.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id);
            foreach (var DL in D.DETLines)
                WriteDETLine(DL, Indent + "\t");
            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// Builds an RE4581 tied to _CurrentControlUnit. CreateOutputs is called only when an
        /// OUTPUTS block is present, directly before ReadOutputs fills retval.Outputs. A block
        /// without that section never calls CreateOutputs.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            var retval = new RE4581(string.Empty, 0, _CurrentControlUnit);
            var tempName = string.Empty;
            uint tempId = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDRE4581"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref tempName, l);
                        retval.Name = tempName;
                        break;

                    case "ID":
                        Assign(ref tempId, l);
                        retval.Id = tempId;
                        break;

                    case "START":
                        switch (l[1])
                        {
                            case "OUTPUTS":
                                retval.CreateOutputs();
                                ReadOutputs(retval.Outputs);
                                break;
                        }
                        break;
                }

            return retval;
        }

        /// <summary>
        /// Writes the name, the id and the Outputs collection. ReadRE4581 accepts these in any
        /// order.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id);
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END RE4581");
        }

        /// <summary>
        /// Builds a GFBP4583 tied to _CurrentControlUnit. Each of the INPUTS and OUTPUTS blocks
        /// first calls its Create method and then reads into the resulting collection. The inputs
        /// are read with the flag true, unlike the loop units, which pass false.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            var retval = new GFBP4583(string.Empty, 0, _CurrentControlUnit);
            var tempName = string.Empty;
            uint tempId = 0;

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDGFBP4583"); l = NextLine())
            {
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref tempName, l);
                        retval.Name = tempName;
                        break;

                    case "ID":
                        Assign(ref tempId, l);
                        retval.Id = tempId;
                        break;

                    case "START":
                        switch (l[1])
                        {
                            case "INPUTS":
                                retval.CreateInputs();
                                ReadInputs(retval.Inputs, true);
                                break;

                            case "OUTPUTS":
                                retval.CreateOutputs();
                                ReadOutputs(retval.Outputs);
                                break;
                        }
                        break;
                }
            }

            return retval;
        }

        /// <summary>
        /// Writes inputs before outputs. The reader does not depend on this order.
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
        /// Reads the EXPANSIONBOARDS section for the control unit held in _CurrentControlUnit,
        /// which must be set beforehand. It is passed to each board's constructor, and its
        /// ExpansionBoards collection becomes each board's Parent. New boards are registered
        /// through _Doc.AddSerializing, and unknown START names produce no board.
        /// </summary>
        private void ReadExpansionBoards()
        {
            for (string[] l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDEXPANSIONBOARDS"); l = NextLine())
                switch (l[0])
                {
                    case "START":
                        switch (l[1])
                        {
                            case "DET4580":
                                EBLObject newDET = ReadDET4580();
                                newDET.Parent = _CurrentControlUnit.ExpansionBoards;
                                _Doc.AddSerializing(this, newDET);
                                break;

                            case "RE4581":
                                EBLObject newRDB = ReadRE4581();
                                newRDB.Parent = _CurrentControlUnit.ExpansionBoards;
                                _Doc.AddSerializing(this, newRDB);
                                break;

                            case "GFBP4583":
                                EBLObject GFBP = ReadGFBP4583();
                                GFBP.Parent = _CurrentControlUnit.ExpansionBoards;
                                _Doc.AddSerializing(this, GFBP);
                                break;
                        }
                        break;
                }
        }

        /// <summary>
        /// Writes each board through the writer for its runtime type, tested in the order DET4580,
        /// RE4581, GFBP4583. A board of any other type produces no output. The three tags written
        /// here are the ones ReadExpansionBoards dispatches on.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard B in Boards)
                if (B is DET4580)
                    WriteDET4580(B as DET4580, Indent + "\t");
                else if (B is RE4581)
                    WriteRE4581(B as RE4581, Indent + "\t");
                else if (B is GFBP4583)
                    WriteGFBP4583(B as GFBP4583, Indent + "\t");
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }
        #endregion

        #region --- LoopUnit9908Collection Serializing Methods ---

        /// <summary>
        /// A null entry produces no block at all. ID is written before NAME, which Read9908 accepts
        /// because it reads keys in any order.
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
        /// Builds an EightOutputsEightInputs9908 with null passed to its constructor, and the
        /// caller sets Parent afterwards. OUTPUTS and INPUTS blocks are read into the unit's own
        /// collections in whichever order they appear.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            var sName = string.Empty;
            uint nID = 0;

            var Retval = new EightOutputsEightInputs9908(null);

            for (var l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "END9908"); l = NextLine())
                switch (l[0])
                {
                    case "NAME":
                        Assign(ref sName, l);
                        Retval.Name = sName;
                        break;
                    case "ID":
                        Assign(ref nID, l);
                        Retval.Id = nID;
                        break;
                    case "START":
                        switch (l[1])
                        {
                            case "OUTPUTS":
                                ReadOutputs(Retval.GetOutputs());
                                break;
                            case "INPUTS":
                                ReadInputs(Retval.GetInputs(), false);
                                break;
                        }
                        break;
                }

            return Retval;
        }

        /// <summary>
        /// Iterates C.Items in order. Null items are skipped by Write9908Unit, so only existing
        /// units appear in the section.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            foreach (var LU in C.Items)
                Write9908Unit(LU, Indent + "\t");
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Each START 9908 block yields a new unit from Read9908. The method links that unit to
        /// _CurrentControlUnit by setting its Parent, so _CurrentControlUnit must be set before
        /// this runs.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            for (string[] l = NextLine(); (l != null) && (l.Length != 0) && !CheckEnd(l, "ENDCOLLECTION9908"); l = NextLine())
                switch (l[0])
                {
                    case "START":
                        switch (l[1])
                        {
                            case "9908":
                                var newLU = Read9908();
                                newLU.Parent = _CurrentControlUnit;
                                break;
                        }
                        break;
                }
        }
        #endregion

        #region --- System Serializing Methods ---

        /// <summary>
        /// Writes one character per control unit slot, from index 0 up to MaxNumberOfControlUnits
        /// minus 1: '1' where FindControlUnit finds a unit and '0' where it returns null. For
        /// example, with four slots and units at 0 and 2, the line reads CONTROLUNITS 1010.
        /// </summary>
        private void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");
            for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
                if (_Doc.FindControlUnit(i) != null)
                    _SW.Write('1');
                else
                    _SW.Write('0');
            _SW.WriteLine();
        }

        /// <summary>
        /// Writes the SYSTEM block from _Doc.FireAlarmSystem in a fixed order: id and name, the
        /// control unit presence string, the setting lines, up to two user text lines and finally
        /// the 2ZDEP section. Booleans and enums are written through ToString.
        /// </summary>
        private void WriteSystem()
        {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime);
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive);
            // The HH:mm format keeps only 24-hour hours and minutes, so a time of 7:05 pm is
            // written as 19:05, with seconds and date dropped.
            _SW.WriteLine("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            _SW.WriteLine("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch);
            _SW.WriteLine("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333);
            _SW.WriteLine("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime);
            _SW.WriteLine("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime);
            _SW.WriteLine("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones);
            _SW.WriteLine("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed);
            _SW.WriteLine("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch);
            _SW.WriteLine("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime);
            _SW.WriteLine("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime);
            _SW.WriteLine("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime);
            _SW.WriteLine("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime);
            _SW.WriteLine("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod);
            _SW.WriteLine("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs);
            _SW.WriteLine("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults);
            _SW.WriteLine("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON);
            _SW.WriteLine("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving);
            _SW.WriteLine("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning);
            _SW.WriteLine("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement);
            _SW.WriteLine("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices);
            // The text is split on Environment.NewLine with empty entries kept, and only the first
            // two pieces are written, as UD1 and UD2. For example, First, Second and Third on
            // separate lines write UD1 First and UD2 Second, and Third is not written. Empty text
            // gives one empty piece, so UD1 is written with nothing after it. Line breaks that
            // differ from Environment.NewLine do not split the text.
            var userDefinedLines =_Doc.FireAlarmSystem.UserDefinableText.Split(new[] {System.Environment.NewLine}, System.StringSplitOptions.None);
            if (userDefinedLines.Length > 0)
                this.SW.WriteLine("\tUD1 " + userDefinedLines[0]);
            if (userDefinedLines.Length > 1)
                this.SW.WriteLine("\tUD2 " + userDefinedLines[1]);

            WriteTwoZoneDependencies("\t");

            _SW.WriteLine("END SYSTEM");
        }

        /// <summary>
        /// Writes one ZONES line per entry of TwoZoneDependencies, in list order, between START
        /// 2ZDEP and END 2ZDEP.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for (var rule = 0; rule < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; rule++)
            {
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[rule]);
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Collects one string per line of the 2ZDEP section, in file order. The keyword in the
        /// first token is not checked, and only the second token is kept, so any later tokens are
        /// dropped. A line with a single token adds an empty string, so every line still yields one
        /// entry. For example, the lines ZONES X and ZONES give the list X followed by an empty
        /// string.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> twoZoneDependencies = new List<string>();

            for (var l = NextLine();
                (l != null) && (l.Length != 0) && !CheckEnd(l, "END2ZDEP");
                l = NextLine())
            {
                if (l.Length > 1)
                    twoZoneDependencies.Add(l[1]);
                else
                    twoZoneDependencies.Add(string.Empty);
            }

            return twoZoneDependencies;
        }

        #endregion
    }
}
