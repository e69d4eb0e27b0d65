/*
 * Reads and writes the loop, expansion-board, 9908 and system sections of a line-based text
 * configuration format. Writers emit nested "START tag" / "END tag" blocks through _SW, one
 * "KEYWORD value" line per property, indented one more tab per nesting level. Readers pull
 * tokenized lines with NextLine, dispatch on the first token, and stop when CheckEnd sees the
 * block's end tag. Each nested reader consumes its own lines from the shared stream position, so
 * it must be called right after its START line has been consumed. Parsed units and boards are
 * linked to parents and registered through _Doc.AddSerializing, and loops are matched to an
 * existing collection by position.
 */
using BRARINIA.ZENRELIA.Data.Units;
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_2 : IDocumentSerializer
    {
        /// <summary>
        /// Builds an AddressableBeacon4380 from an AB4380 block whose START line the caller has
        /// already consumed. NAME and ID are parsed into locals by Assign and copied onto the unit
        /// at once. Keywords it does not know are ignored. The block ends at END AB4380, at an
        /// empty token array, or at end of input.
        /// </summary>
        private LoopUnit ReadAddressableBeacon4380()
        {
            string Name = string.Empty;
            uint Id = 0;

            var LU = new AddressableBeacon4380();
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "AB4380"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    LU.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    LU.Id = Id;
                }
                else if (data[0] == "START" && data[1] == "OUTPUTS")
                {
                    // ReadOutputs fills the unit's own output collection in place and consumes
                    // every line of the nested OUTPUTS block, so this loop resumes on the line
                    // after that block.
                    ReadOutputs((LU as LoopUnit).GetOutputs());
                }
            }

            return LU;
        }

        /// <summary>
        /// Uses the same pattern as the beacon reader, for an LI4383 block that produces an
        /// EnhancedLightIndicator4383. Only NAME, ID and an OUTPUTS sub-block are taken.
        /// </summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            string Name = string.Empty;
            uint Id = 0;

            var LU = new EnhancedLightIndicator4383();
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "LI4383"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    LU.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    LU.Id = Id;
                }
                else if (data[0] == "START" && data[1] == "OUTPUTS")
                {
                    ReadOutputs((LU as LoopUnit).GetOutputs());
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads a VAD4480 block into a VisualAlarmDevice4480. FREQ and VOL both pass through the
        /// one bool local, and SEQUENCENUMBER uses the same uint local as ID. The locals are only
        /// scratch space: each property is set right after its own Assign call, before another
        /// keyword can reuse the local.
        /// </summary>
        private LoopUnit ReadVAD4480()
        {
            string Name = string.Empty;
            uint Id = 0;
            bool Logic = false;

            var LU = new VisualAlarmDevice4480();
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "VAD4480"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    LU.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    LU.Id = Id;
                }
                else if (data[0] == "FREQ")
                {
                    Assign(ref Logic, data);
                    LU.Frequency = Logic;
                }
                else if (data[0] == "VOL")
                {
                    Assign(ref Logic, data);
                    LU.VolumeCoverage = Logic;
                }
                else if (data[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Id, data);
                    LU.SequenceNumber = Id;
                }
                else if (data[0] == "START" && data[1] == "OUTPUTS")
                {
                    ReadOutputs((LU as LoopUnit).GetOutputs());
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads a VAD4482 block into a VisualAlarmDeviceWithSiren4482. It accepts the VAD4480 keys
        /// plus three integer sound types, one each for high, medium and low priority. All three go
        /// through the ToneCode local and are copied to their own property at once. Keys may come
        /// in any order, since each line is dispatched on its own.
        /// </summary>
        private LoopUnit ReadVAD4482()
        {
            string Name = string.Empty;
            int ToneCode = 0;
            uint Id = 0;
            bool Logic = false;

            var LU = new VisualAlarmDeviceWithSiren4482();
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "VAD4482"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    LU.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    LU.Id = Id;
                }
                else if (data[0] == "FREQ")
                {
                    Assign(ref Logic, data);
                    LU.Frequency = Logic;
                }
                else if (data[0] == "VOL")
                {
                    Assign(ref Logic, data);
                    LU.VolumeCoverage = Logic;
                }
                else if (data[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Id, data);
                    LU.SequenceNumber = Id;
                }
                else if (data[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref ToneCode, data);
                    LU.HighPrioritySoundType = ToneCode;
                }
                else if (data[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref ToneCode, data);
                    LU.LowPrioritySoundType = ToneCode;
                }
                else if (data[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref ToneCode, data);
                    LU.MediumPrioritySoundType = ToneCode;
                }
                else if (data[0] == "START" && data[1] == "OUTPUTS")
                {
                    ReadOutputs((LU as LoopUnit).GetOutputs());
                }
            }

            return LU;
        }

        /// <summary>
        /// Reads a LOOPUNITS block. For each START line whose second token names a known unit type,
        /// it calls the matching reader, which consumes that unit's lines up to and including its
        /// end line. Lines other than START are skipped. When the tag is unknown, LU stays null and
        /// nothing is registered. The unknown block's inner lines are then scanned by this same
        /// loop, so only further START lines inside it have any effect.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "LOOPUNITS"); data = NextLine())
            {
                // A START line must carry a second token, because data[1] is read without a length
                // check.
                if (data[0] == "START")
                {
                    LoopUnit LU = null;

                    // Tags are compared with ==, which is exact and case-sensitive, so MIO3361 and
                    // MIO3361FORFANCONTROL are separate cases. Only the repeater reader receives
                    // the loop, because it parents itself before reading its own nested units.
                    if (data[1] == "EXITLIGHT")
                        LU = ReadExitLight();
                    else if (data[1] == "VAD4480")
                        LU = this.ReadVAD4480();
                    else if (data[1] == "VAD4482")
                        LU = this.ReadVAD4482();
                    else if (data[1] == "SU14471")
                        LU = ReadSU14471();
                    else if (data[1] == "CODETECTOR")
                        LU = ReadCODetector();
                    else if (data[1] == "AAFC")
                        LU = ReadAAFC();
                    else if (data[1] == "OPT4301")
                        LU = ReadOPT4301();
                    else if (data[1] == "AMD4400")
                        LU = ReadAMD4400();
                    else if (data[1] == "OPT4401")
                        LU = ReadOPT4401();
                    else if (data[1] == "ADB2330")
                        LU = ReadADB2330();
                    else if (data[1] == "ION2300")
                        LU = ReadION2300();
                    else if (data[1] == "OPT2304")
                        LU = ReadOPT2304();
                    else if (data[1] == "AHD3308")
                        LU = ReadAHD3308();
                    else if (data[1] == "AHD2340_2341")
                        LU = ReadAHD2340_2341();
                    else if (data[1] == "AMD4300")
                        LU = ReadAMD4300();
                    else if (data[1] == "MCP3333")
                        LU = ReadMCP3333();
                    else if (data[1] == "MCP2333")
                        LU = ReadMCP2333();
                    else if (data[1] == "MCP4333")
                        LU = ReadMCP4333();
                    else if (data[1] == "ZI12821")
                        LU = ReadZI12821();
                    else if (data[1] == "SCI4370")
                        LU = ReadSCI4370();
                    else if (data[1] == "SCI4415")
                        LU = ReadSCI4415();
                    else if (data[1] == "EPS3366")
                        LU = ReadEPS3366();
                    else if (data[1] == "SU23364")
                        LU = ReadSU23364();
                    else if (data[1] == "ASI3377")
                        LU = ReadASI3377();
                    else if (data[1] == "ASI4477")
                        LU = ReadASI4477();
                    else if (data[1] == "ASB3378")
                        LU = ReadASB3378();
                    else if (data[1] == "ASB3379")
                        LU = ReadASB3379();
                    else if (data[1] == "MIO3361")
                        LU = ReadMIO3361();
                    else if (data[1] == "MIO3361FORFANCONTROL")
                        LU = ReadMIO3361ForFanControl();
                    else if (data[1] == "AB4380")
                        LU = ReadAddressableBeacon4380();
                    else if (data[1] == "LI4383")
                        LU = this.ReadEnhancedLightIndicator4383();
                    else if (data[1] == "4601")
                        LU = Read4601();
                    else if (data[1] == "4610")
                        LU = Read4610();
                    else if (data[1] == "ASPECTLAZEER")
                        LU = ReadAspectLazeer();
                    else if (data[1] == "ASPECTNITROGRIZZLE")
                        LU = ReadAspectNitroGrizzle();
                    else if (data[1] == "REPEATER4585")
                        LU = ReadRepeater4585(theLoop);

                    // Only recognised units are parented and registered.
                    if (LU != null)
                    {
                        // The as cast gives null when the loop object is not an EBLObject, and the
                        // unit is then left without a parent.
                        LU.Parent = theLoop as EBLObject;
                        // Registration happens only after the unit's whole block, including nested
                        // outputs, has been read and its Parent has been set.
                        _Doc.AddSerializing(this, LU);
                    }
                }
            }
        }

        /// <summary>
        /// Reads a REPEATER4585 block. The repeater is itself passed to ReadLoop as an ILoop, so
        /// its nested LOOP block fills its name, ID, disable flag and loop units. Units inside that
        /// block get the repeater as their Parent. Parent is set at construction, so the repeater
        /// is already linked to the outer loop when its nested units are parented to it and
        /// registered.
        /// </summary>
        private LoopUnit ReadRepeater4585(ILoop loop)
        {
            var Name = string.Empty;
            uint Id = 0;
            var LU = new Repeater4585(_Doc) { Parent = loop as EBLObject };
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "REPEATER4585"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    LU.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    LU.Id = Id;
                }
                else if (data[0] == "SEQUENCENUMBER")
                {
                    Assign(ref Id, data);
                }
                else if (data[0] == "START" && data[1] == "LOOP")
                {
                    // ReadLoop writes NAME and ID onto this same object, so values inside the
                    // nested LOOP block overwrite those read earlier in the repeater block.
                    ReadLoop(LU);
                }
            }

            return LU;
        }

        /// <summary>
        /// Writes one loop as a LOOP block. NAME, ID and DISABLE go one tab deeper, followed by the
        /// units through WriteLoopUnits at that same depth. ReadLoop parses these three keys back
        /// onto an existing loop.
        /// </summary>
        private void WriteLoop(ILoop L, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOP");
            {
                _SW.WriteLine(Indent + "\tNAME " + L.Name);
                _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
                _SW.WriteLine(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());

                WriteLoopUnits(L.LoopUnits, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes every loop of the collection in order inside a LOOPS block. ReadLoops relies on
        /// this order, because it matches blocks to loops by position.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            {
                foreach (Loop Loop in Loops)
                    WriteLoop(Loop, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes an IOM block for a loop, holding only its name, ID and IO matrix boards. Loop
        /// data is therefore split over two sections, and ReadLoops and ReadIOMS both map those
        /// sections back to loops by position.
        /// </summary>
        private void WriteIOM(ILoop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            {
                _SW.WriteLine(Indent + "\tNAME " + L.Name);
                _SW.WriteLine(Indent + "\tID " + L.Id.ToString());

                WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END IOM");
        }

        /// <summary>
        /// Emits one IOM block per loop, in collection order, inside an IOMS block.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            {
                foreach (Loop L in Loops)
                    WriteIOM(L, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing loop from a LOOP block; no loop is created here. The loop is passed on
        /// together with its LoopUnits collection, so the units read from the nested block get this
        /// loop as their parent.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string Name = string.Empty;
            UInt32 Id = 0;
            bool Bool = false;

            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "LOOP"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    L.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    L.Id = Id;
                }
                else if (data[0] == "DISABLE")
                {
                    Assign(ref Bool, data);
                    L.DisableAtStartup = Bool;
                }
                else if (data[0] == "START" && data[1] == "LOOPUNITS")
                {
                    ReadLoopUnits(L.LoopUnits, L);
                }
            }
        }

        /// <summary>
        /// Reads a LOOPS block into loops that already exist. Each line seen at this level is taken
        /// as a loop header and hands the next loop to ReadLoop, which consumes that loop's lines
        /// through its end; the header itself is not checked. With three LOOP blocks, Loops[0], [1]
        /// and [2] are filled in turn. The collection must therefore hold at least as many loops as
        /// the file has blocks, or the indexer is called past its end.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int LoopCounter = 0;
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "LOOPS"); data = NextLine())
            {
                ReadLoop(Loops[LoopCounter++]);
            }
        }

        /// <summary>
        /// Applies the same scheme as ReadLoop to an IOM block. It sets the given loop's name and
        /// ID and reads its IO matrix boards, passing the loop as their owner. Because it also
        /// writes NAME and ID, values in an IOM block replace those from the LOOP block when the
        /// IOMS section is read later.
        /// </summary>
        private void ReadIOM(ILoop L)
        {
            string Name = string.Empty;
            UInt32 Id = 0;

            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "IOM"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    L.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    L.Id = Id;
                }
                else if (data[0] == "START" && data[1] == "IOMATRIXBOARDS")
                {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }
            }
        }

        /// <summary>
        /// Mirrors ReadLoops for an IOMS block: the n-th IOM block fills Loops[n], counting from
        /// zero.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int LoopCounter = 0;
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "IOMS"); data = NextLine())
            {
                ReadIOM(Loops[LoopCounter++]);
            }
        }

        /// <summary>
        /// Parses one DETLINE block into a new DETLine. The line's ID and parent are left for
        /// ReadDET4580 to set.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine TheLine = new DETLine();
            bool Bool = false;
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "DETLINE"); data = NextLine())
            {
                if (data[0] == "TYPE")
                {
                    // Enum.Parse, called this way, is case-sensitive and throws on a name that is
                    // not a member of eDETLineType. WriteDETLine writes the name with ToString, so
                    // written values parse back. The TYPE line also needs a second token.
                    TheLine.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), data[1]);
                }
                else if (data[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref Bool, data);
                    TheLine.AlarmWhenShortCircuit = Bool;
                }
                else if (data[0] == "START" && data[1] == "ZONELINEALARMPOINT")
                {
                    // The alarm point is created only when its sub-block is present. It is
                    // parented to the line before ReadZoneLineAlarmPoint fills it.
                    TheLine.DETAlarmPoint = new ZoneLineAlarmPoint() { Parent = TheLine };

                    ReadZoneLineAlarmPoint(TheLine.DETAlarmPoint);
                }
            }

            return TheLine;
        }

        /// <summary>
        /// Writes a DETLINE block with the line type and the short-circuit flag. The alarm-point
        /// sub-block is left out for NotUsed lines, so reading such a line back creates no
        /// ZoneLineAlarmPoint.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            {
                _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
                _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
                if (D.LineType != eDETLineType.NotUsed)
                    WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DETLINE");
        }

        /// <summary>
        /// Reads a DET4580 board. DETLINE blocks carry no ID, so position alone decides each line's
        /// slot and ID. The n-th block replaces slot n of DETLines and gets Id n, counting from
        /// zero: the third block becomes DETLines[2] with Id 2. DETLines must already have a slot
        /// for every block in the file.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            // The board starts with an empty name and ID zero, which NAME and ID lines replace. It
            // is given _CurrentControlUnit, which must be set before this reader runs.
            DET4580 TheDET = new DET4580("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            UInt32 Id = 0;
            int LineCounter = 0;
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "DET4580"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    TheDET.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    TheDET.Id = Id;
                }
                else if (data[0] == "START" && data[1] == "DETLINE")
                {
                    TheDET.DETLines[LineCounter] = ReadDETLine();
                    TheDET.DETLines[LineCounter].Id = (uint)LineCounter;
                    // The parent links are set here, after the line has been stored in its slot,
                    // because ReadDETLine leaves the line's parent unset.
                    TheDET.DETLines[LineCounter].Parent = TheDET;
                    // The null check covers lines whose block had no alarm-point sub-block, such
                    // as NotUsed lines.
                    if (TheDET.DETLines[LineCounter].DETAlarmPoint != null)
                    {
                        TheDET.DETLines[LineCounter].DETAlarmPoint.Parent = TheDET.DETLines[LineCounter];
                    }
                    LineCounter++;
                }
            }

            return TheDET;
        }

        /// <summary>
        /// Writes all DETLines in collection order. ReadDET4580 uses that order to restore each
        /// line's slot and ID.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            {
                _SW.WriteLine(Indent + "\tNAME " + D.Name);
                _SW.WriteLine(Indent + "\tID " + D.Id.ToString());

                foreach (DETLine Line in D.DETLines)
                    WriteDETLine(Line, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DET4580");
        }
        
        /// <summary>
        /// Reads an RE4581 board. Its output collection is created only when an OUTPUTS block is
        /// present, just before ReadOutputs fills it.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 NewRE = new RE4581("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            UInt32 Id = 0;

            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "RE4581"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    NewRE.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    NewRE.Id = Id;
                }
                else if (data[0] == "START" && data[1] == "OUTPUTS")
                {
                    NewRE.CreateOutputs();

                    ReadOutputs(NewRE.Outputs);
                }
            }

            return NewRE;
        }

        /// <summary>
        /// Writes name, ID and outputs in the layout that ReadRE4581 parses.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            {
                _SW.WriteLine(Indent + "\tNAME " + R.Name);
                _SW.WriteLine(Indent + "\tID " + R.Id.ToString());

                WriteOutputs(R.Outputs, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END RE4581");
        }

        /// <summary>
        /// Reads a GFBP4583 board. Inputs and outputs are each created just before their sub-block
        /// is read, as for RE4581. Inputs are read with the flag set to true, while the 9908 reader
        /// passes false.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 NewRE = new GFBP4583("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            UInt32 Id = 0;

            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "GFBP4583"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    NewRE.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    NewRE.Id = Id;
                }
                else if (data[0] == "START" && data[1] == "INPUTS")
                {
                    NewRE.CreateInputs();

                    ReadInputs(NewRE.Inputs, true);
                }
                else if (data[0] == "START" && data[1] == "OUTPUTS")
                {
                    NewRE.CreateOutputs();

                    ReadOutputs(NewRE.Outputs);
                }
            }

            return NewRE;
        }

        /// <summary>
        /// Writes inputs before outputs. The reader accepts either order, because it dispatches on
        /// each START line.
        /// </summary>
        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            _SW.WriteLine(Indent + "START GFBP4583");
            {
                _SW.WriteLine(Indent + "\tNAME " + R.Name);
                _SW.WriteLine(Indent + "\tID " + R.Id.ToString());

                WriteInputs(R.Inputs, Indent + "\t");
                WriteOutputs(R.Outputs, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads an EXPANSIONBOARDS block for the current control unit. Each recognised board is
        /// read whole, parented to that unit's ExpansionBoards collection, and then registered with
        /// the document. Other START tags are ignored, and their inner lines are left to this loop.
        /// </summary>
        private void ReadExpansionBoards()
        {
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "EXPANSIONBOARDS"); data = NextLine())
            {
                if (data[0] == "START")
                {
                    if (data[1] == "DET4580")
                    {
                        var TestBoard = ReadDET4580();
                        TestBoard.Parent = _CurrentControlUnit.ExpansionBoards;

                        _Doc.AddSerializing(this, TestBoard);
                    }
                    else if (data[1] == "RE4581")
                    {
                        var TestBoard = ReadRE4581();
                        TestBoard.Parent = _CurrentControlUnit.ExpansionBoards;

                        _Doc.AddSerializing(this, TestBoard);
                    }
                    else if (data[1] == "GFBP4583")
                    {
                        var TestBoard = ReadGFBP4583();
                        TestBoard.Parent = _CurrentControlUnit.ExpansionBoards;

                        _Doc.AddSerializing(this, TestBoard);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each board whose runtime type is one of the three known kinds. Any other
        /// ExpansionBoard in the collection does not appear in the file.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            {
                foreach (ExpansionBoard EB in Boards)
                {
                    if (EB is DET4580)
                        WriteDET4580(EB as DET4580, Indent + "\t");
                    else if (EB is RE4581)
                        WriteRE4581(EB as RE4581, Indent + "\t");
                    else if (EB is GFBP4583)
                        WriteGFBP4583(EB as GFBP4583, Indent + "\t");
                }
            }
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }

        /// <summary>
        /// Writes a 9908 block with ID before NAME, then outputs, then inputs. A null unit writes
        /// nothing.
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
        /// Reads a 9908 block into a new unit constructed with null. The caller sets its Parent.
        /// Outputs and inputs are read in place into the unit's own collections, with the input
        /// flag false.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string Name = string.Empty;
            uint Id = 0;

            var LU = new EightOutputsEightInputs9908(null);
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "9908"); data = NextLine())
            {
                if (data[0] == "NAME")
                {
                    Assign(ref Name, data);
                    LU.Name = Name;
                }
                else if (data[0] == "ID")
                {
                    Assign(ref Id, data);
                    LU.Id = Id;
                }
                else if (data[0] == "START")
                {
                    if (data[1] == "OUTPUTS")
                        ReadOutputs(LU.GetOutputs());
                    else if (data[1] == "INPUTS")
                        ReadInputs(LU.GetInputs(), false);
                }
            }

            return LU;
        }

        /// <summary>
        /// Writes each unit in C.Items inside a COLLECTION9908 block.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            {
                foreach (EightOutputsEightInputs9908 LU in C.Items)
                {
                    Write9908Unit(LU, Indent + "\t");
                }
            }
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Reads a COLLECTION9908 block. Each 9908 unit is linked only by setting its Parent to the
        /// current control unit; other START lines are ignored.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "COLLECTION9908"); data = NextLine())
            {
                if (data[0] == "START" && data[1] == "9908")
                {
                    var test = Read9908();

                    test.Parent = this._CurrentControlUnit;
                }
            }

        }

        /// <summary>
        /// Writes a CONTROLUNITS line with one digit for each control-unit index from zero up to
        /// MaxNumberOfControlUnits minus one. A digit is 1 when FindControlUnit finds that index
        /// and 0 otherwise, with no separators. With a maximum of 4 and units at indices 0 and 2,
        /// the line reads "CONTROLUNITS 1010" after its tab.
        /// </summary>
        private void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");
            for (uint C = 0; C < _Doc.Constants.MaxNumberOfControlUnits; C++)
            {
                if (_Doc.FindControlUnit(C) != null)
                    _SW.Write('1');
                else
                    _SW.Write('0');
            }
            // Ends the line begun with Write, since the digits themselves were written without a
            // newline.
            _SW.WriteLine();
        }

        /// <summary>
        /// Writes the SYSTEM block in a fixed order. It starts with ID, NAME and the control-unit
        /// map, then one KEYWORD value line per system setting and up to two user text lines. The
        /// two-zone dependency, zone group and user data sub-blocks come last, at one tab of
        /// indentation. Bool settings appear through ToString as True or False.
        /// </summary>
        private void WriteSystem()
        {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            _SW.WriteLine("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // The "HH:mm" format gives a 24-hour time with two-digit hours and minutes, so 7:05 in
            // the evening is written as 19:05. The date part is dropped.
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
            _SW.WriteLine("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            // The text is split on the platform newline with empty entries kept. Split returns at
            // least one element, so UD1 is written even for empty text. Only the first two lines
            // are written: text with lines A, B and C gives UD1 A and UD2 B, and C is not written.
            string[] UserDefinedTextLines = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            if (UserDefinedTextLines.Length > 0)
                SW.WriteLine("\tUD1 " + UserDefinedTextLines[0]);
            if (UserDefinedTextLines.Length > 1)
                SW.WriteLine("\tUD2 " + UserDefinedTextLines[1]);
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");
            _SW.WriteLine("END SYSTEM");
        }


        /// <summary>
        /// Writes each dependency string on its own ZONES line inside a 2ZDEP block, in list order.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            {
                for (int I = 0; I < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; I++)
                {
                    _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[I]);
                }
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Reads a 2ZDEP block into a new list, one entry per line. The keyword is not checked, so
        /// any line inside the block adds its second token. A line with only one token adds an
        /// empty string.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            var TwoZoneDependencies = new List<string>();
            for (var data = NextLine(); data != null && data.Length > 0 && !CheckEnd(data, "2ZDEP"); data = NextLine())
            {
                if (data.Length > 1)
                    TwoZoneDependencies.Add(data[1]);
                else
                    TwoZoneDependencies.Add(string.Empty);
            }
            return TwoZoneDependencies;
        }
    }
}
