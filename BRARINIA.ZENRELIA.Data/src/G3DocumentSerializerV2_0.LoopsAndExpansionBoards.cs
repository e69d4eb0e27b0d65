/*
 * Reads and writes the loop, loop-unit, I/O-matrix and expansion-board sections of a line-based
 * text format. In that format each block opens with a "START <tag>" line, ends with an END line
 * that CheckEnd recognises, and holds keyword lines such as NAME and ID in between. Every reader
 * pulls lines from NextLine until its block ends and fills either a new object or one that already
 * exists. Nested blocks go to further readers, so the line stream is shared state that each nested
 * call advances past its own block. Writers mirror the readers through _SW, adding one tab of
 * indent per nesting level. Where objects go to _Doc.AddSerializing, their Parent is set first,
 * and the expansion-board and 9908 readers rely on _CurrentControlUnit already being set.
 */
using System;
using System.Linq;
using BRARINIA.ZENRELIA.Data;
using ICSharpCode.SharpZipLib.Zip;
using BRARINIA.ZENRELIA.Data.Units;
using System.Windows.Forms;
using Constants = BRARINIA.ZENRELIA.Constants;
using Resources = BRARINIA.ZENRELIA.Resources;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_0 : IDocumentSerializer
    {
        /// <summary>
        /// Builds a four-zone interface unit from its block. Keywords may come in any order, except
        /// that the USED flags must appear before the START ZONELINEALARMPOINTS block, because
        /// zones are nulled from ZoneIsUsed right after that block is read.
        /// </summary>
        LoopUnit Read9905()
        {
            string Name = string.Empty;
            uint ID = 0;
            // One local serves all four USED lines, so each flag gets whatever value Assign leaves
            // in it for that line.
            bool Used = false;

            ZoneInterfaceFor4Zones9905 L = new ZoneInterfaceFor4Zones9905();

            string[] Words = NextLine();
            // The loop also stops on a null or empty line, so a truncated stream returns the unit
            // as filled so far.
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9905")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "USED0") { Assign(ref Used, Words); L.ZoneIsUsed[0] = Used; }
                else if (Words[0] == "USED1") { Assign(ref Used, Words); L.ZoneIsUsed[1] = Used; }
                else if (Words[0] == "USED2") { Assign(ref Used, Words); L.ZoneIsUsed[2] = Used; }
                else if (Words[0] == "USED3") { Assign(ref Used, Words); L.ZoneIsUsed[3] = Used; }
                else if (Words[0] == "START" && Words[1] == "ZONELINEALARMPOINTS")
                {
                    // Every slot gets a new point whose Parent is the unit, so
                    // ReadZoneLineAlarmPoints writes into existing objects rather than allocating
                    // them.
                    for (int nZone = 0; nZone < L.ZoneLineAlarmPoints.Length; nZone++)
                    {
                        L.ZoneLineAlarmPoints[nZone] = new ZoneLineAlarmPoint() { Parent = L };
                    }
                    ReadZoneLineAlarmPoints(L.ZoneLineAlarmPoints);

                    // We remove items from the list if its used flag is set to false.
                    for (int i = 0; i < L.ZoneLineAlarmPoints.Length; i++)
                    {
                        // Example: USED0 True, USED1 False, USED2 True, USED3 False leaves points
                        // at slots 0 and 2 and null at 1 and 3. The loop assumes ZoneIsUsed is at
                        // least as long as ZoneLineAlarmPoints.
                        if (L.ZoneIsUsed[i] == false)
                            L.ZoneLineAlarmPoints[i] = null;
                    }
                }
                Words = NextLine();
            }

            return L;
        } // Read9905()


        /// <summary>
        /// Reads NAME, ID and an OUTPUTS block; ReadOutputs fills, in place, the collection the
        /// unit returns from GetOutputs.
        /// </summary>
        LoopUnit Read9906()
        {
            string Name = string.Empty;
            uint ID = 0;

            AlarmDeviceUnit9906 L = new AlarmDeviceUnit9906();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9906")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    ReadOutputs(L.GetOutputs());
                }
                Words = NextLine();
            }

            return L;
        } // Read9906()


        /// <summary>
        /// Only NAME and ID are taken from this block; any other line inside it is passed over.
        /// </summary>
        LoopUnit Read9907()
        {
            string Name = string.Empty;
            uint ID = 0;

            IsolatorForPowerSupply9907 L = new IsolatorForPowerSupply9907();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9907")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                Words = NextLine();
            }

            return L;
        } // Read9907()


        LoopUnit Read9909()
        {
            string Name = string.Empty;
            uint ID = 0;

            OpticalSmokeDetector9909 L = new OpticalSmokeDetector9909();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9909")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "ALARMPOINTS")
                    {
                        // ReadAlarmPoints fills the unit's own collection, and the loop after it
                        // makes the unit the Parent of every point in it.
                        ReadAlarmPoints(L.GetAlarmPoints());
                        foreach (AlarmPoint AP in L.GetAlarmPoints()) { AP.Parent = L; }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST")
                    {
                        // The one-element array wraps the unit's existing AlgorithmData object, so
                        // changes the reader makes to that object land on the unit, while
                        // replacing the array slot would not. The two casts pass the data type and
                        // device kind as plain uint codes.
                        ReadAlgorithmDataList(new AlgorithmData[] { L.AlgorithmData }, (uint)eAlgorithmDataType.Smoke, (uint)eGenericDevice.OpticalSmokeDetector9909);
                    }
                }
                Words = NextLine();
            }


            return L;
        } // Read9909()


        LoopUnit Read9910()
        {
            string Name = string.Empty;
            uint ID = 0;

            AHD9910 L = new AHD9910();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9910")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "ALARMPOINTS")
                    {
                        ReadAlarmPoints(L.GetAlarmPoints());
                        foreach (AlarmPoint AP in L.GetAlarmPoints()) { AP.Parent = L; }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST")
                    {
                        // Same pattern as the smoke reader above, but it fills HeatAlgorithmData
                        // and passes the heat type code.
                        ReadAlgorithmDataList(new AlgorithmData[] { L.HeatAlgorithmData }, (uint)eAlgorithmDataType.Heat, (uint)eGenericDevice.AHD9910);
                    }
                }
                Words = NextLine();
            }

            return L;
        } // Read9910()


        LoopUnit Read9911()
        {
            string Name = string.Empty;
            uint ID = 0;

            MCP9911 L = new MCP9911();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9911")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START" && Words[1] == "ALARMPOINTS") 
                { 
                    // The alarm points are parented to the unit only after the whole collection
                    // has been read.
                    ReadAlarmPoints(L.GetAlarmPoints()); 
                    foreach (AlarmPoint AP in L.GetAlarmPoints()) { AP.Parent = L; } 
                }
                Words = NextLine();
            }

            return L;
        } // Read9911()

        
        LoopUnit Read9912()
        {
            string Name = string.Empty;
            uint ID = 0;

            FourOutputs9912 L = new FourOutputs9912();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9912")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    ReadOutputs(L.GetOutputs());
                }
                Words = NextLine();
            }

            return L;
        } // Read9912()


        LoopUnit Read9913()
        {
            string Name = string.Empty;
            uint ID = 0;

            EightInputs9913 L = new EightInputs9913();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9913")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START" && Words[1] == "INPUTS")
                {
                    // Loop-unit inputs are read with the flag false, while the GFBP4583 board
                    // reader passes true.
                    ReadInputs(L.GetInputs(), false);
                }
                Words = NextLine();
            }

            return L;
        } // Read9913()


        LoopUnit Read9915()
        {
            string Name = string.Empty;
            uint ID = 0;

            TwoOutputsTwoInputs9915 L = new TwoOutputsTwoInputs9915();

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9915")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START")
                {
                    // OUTPUTS and INPUTS blocks can come in either order, and each fills the
                    // unit's own collection.
                    if (Words[1] == "OUTPUTS") { ReadOutputs(L.GetOutputs()); }
                    else if (Words[1] == "INPUTS") { ReadInputs(L.GetInputs(), false); }
                }
                Words = NextLine();
            }

            return L;
        } // Read9915()


        /// <summary>
        /// Dispatches every START line inside a LOOPUNITS block to the reader for its tag. Each
        /// reader consumes lines up to its own END, so control returns here at the line after that
        /// block.
        /// </summary>
        void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, Loop theLoop)
        {
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "LOOPUNITS")))
            {
                if (Words[0] == "START")
                {
                    LoopUnit L = null;
                    // A tag not listed here leaves L null, so nothing is parented or added and the
                    // loop moves on to the following lines.
                    if (Words[1] == "AAFC") { L = ReadAAFC(); }
                    else if (Words[1] == "OPT4301") { L = ReadOPT4301(); }
                    else if (Words[1] == "AMD4400") { L = ReadAMD4400(); }
                    else if (Words[1] == "OPT4401") { L = ReadOPT4401(); }
                    else if (Words[1] == "ADB2330") { L = ReadADB2330(); }
                    else if (Words[1] == "ION2300") { L = ReadION2300(); }
                    else if (Words[1] == "OPT2304") { L = ReadOPT2304(); }
                    else if (Words[1] == "AHD3308") { L = ReadAHD3308(); }
                    else if (Words[1] == "AHD2340_2341") { L = ReadAHD2340_2341(); }
                    else if (Words[1] == "AMD4300") { L = ReadAMD4300(); }
                    else if (Words[1] == "MCP3333") { L = ReadMCP3333(); }
                    else if (Words[1] == "MCP2333") { L = ReadMCP2333(); }
                    else if (Words[1] == "MCP4333") { L = ReadMCP4333(); }
                    else if (Words[1] == "ZI12821") { L = ReadZI12821(); }
                    else if (Words[1] == "SCI4370") { L = ReadSCI4370(); }
                    else if (Words[1] == "EPS3366") { L = ReadEPS3366(); }
                    else if (Words[1] == "SU23364") { L = ReadSU23364(); }
                    else if (Words[1] == "ASI3377") { L = ReadASI3377(); }
                    else if (Words[1] == "ASI4477") { L = ReadASI4477(); }
                    else if (Words[1] == "ASB3378") { L = ReadASB3378(); }
                    else if (Words[1] == "ASB3379") { L = ReadASB3379(); }
                    else if (Words[1] == "MIO3361") { L = ReadMIO3361(); }
                    else if (Words[1] == "MIO3361FORFANCONTROL") { L = ReadMIO3361ForFanControl(); }
                    else if (Words[1] == "AB4380") { L = ReadAddressableBeacon4380(); }
                    else if (Words[1] == "LI4383") { L = ReadEnhancedLightIndicator4383(); }
                    else if (Words[1] == "9901") { L = Read9901(); }
                    else if (Words[1] == "9902") { L = Read9902(); }
                    else if (Words[1] == "9903") { L = Read9903(); }
                    else if (Words[1] == "9904") { L = Read9904(); }
                    else if (Words[1] == "9905") { L = Read9905(); }
                    else if (Words[1] == "9906") { L = Read9906(); }
                    else if (Words[1] == "9907") { L = Read9907(); }
                    else if (Words[1] == "9909") { L = Read9909(); }
                    else if (Words[1] == "9910") { L = Read9910(); }
                    else if (Words[1] == "9911") { L = Read9911(); }
                    else if (Words[1] == "9912") { L = Read9912(); }
                    else if (Words[1] == "9913") { L = Read9913(); }
                    else if (Words[1] == "9915") { L = Read9915(); }
                    else if (Words[1] == "4601") { L = Read4601(); }
                    else if (Words[1] == "4610") { L = Read4610(); }

                    // Parent is set to the owning loop before the unit reaches
                    // _Doc.AddSerializing, so the document receives it already attached.
                    if (L != null) 
                    { 
                        L.Parent = theLoop;
                        _Doc.AddSerializing(this, L);
                    }
                }
                Words = NextLine();
            }

        } // ReadLoopUnits()


        /// <summary>
        /// Output is START LOOP, then tab-indented NAME, ID and DISABLE lines, then the units one
        /// tab deeper, then END LOOP. DISABLE is written with the bool's ToString, as True or
        /// False.
        /// </summary>
        void WriteLoop(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOP");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            _SW.WriteLine(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOP");
        } // WriteLoop()


        /// <summary>
        /// Loops are written in collection order, which ReadLoops relies on to map blocks back by
        /// position.
        /// </summary>
        void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach (Loop L in Loops) { WriteLoop(L, Indent + "\t"); }
            _SW.WriteLine(Indent + "END LOOPS");
        } // WriteLoops()


        /// <summary>
        /// Writes the same loop objects a second time under IOM tags, this time with only NAME, ID
        /// and the I/O matrix boards; WriteIOMS keeps the same loop order as WriteLoops.
        /// </summary>
        void WriteIOM(Loop L, string Indent)
        {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            _SW.WriteLine(Indent + "END IOM");
        } // WriteIOM()


        void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            _SW.WriteLine(Indent + "START IOMS");
            foreach (Loop L in Loops) { WriteIOM(L, Indent + "\t"); }
            _SW.WriteLine(Indent + "END IOMS");
        } // WriteIOMS()

        
        /// <summary>
        /// Fills an existing loop rather than creating one. Keywords may come in any order, and the
        /// LOOPUNITS block is read with this loop as the units' Parent.
        /// </summary>
        void ReadLoop(Loop L)
        {
            string Name = string.Empty;
            uint ID = 0;
            bool Disable = false;

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "LOOP")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "DISABLE") { Assign(ref Disable, Words); L.DisableAtStartup = Disable; }
                else if (Words[0] == "START" && Words[1] == "LOOPUNITS") { ReadLoopUnits(L.LoopUnits, L); }
                Words = NextLine();
            }
        } // ReadLoop()


        /// <summary>
        /// Each line read here is taken as the start of one loop block, and ReadLoop consumes that
        /// block up to its END. Blocks therefore map in order to Loops[0], Loops[1] and so on, and
        /// Loops must already hold at least as many entries as there are blocks.
        /// </summary>
        void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int nLoop = 0;
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "LOOPS")))
            {
                ReadLoop(Loops[nLoop++]);
                Words = NextLine();
            }
        } // ReadLoops()


        /// <summary>
        /// Assigns Name and Id to the same loop object that ReadLoop fills, so whichever of the two
        /// blocks is read later sets the final values.
        /// </summary>
        void ReadIOM(Loop L)
        {
            string Name = string.Empty;
            uint ID = 0;

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "IOM")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START" && Words[1] == "IOMATRIXBOARDS") { ReadIOMatrixBoards(L.IOMatrixBoards, L); }
                Words = NextLine();
            }
        } // ReadIOM()

        
        /// <summary>
        /// Like ReadLoops, this matches IOM blocks to existing loops by their position.
        /// </summary>
        void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int nLoop = 0;
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "IOMS")))
            {
                ReadIOM(Loops[nLoop++]);
                Words = NextLine();
            }
        } // ReadIOMS()


        DETLine ReadDETLine() 
        {
            DETLine D = new DETLine();

            // Defaults
            bool AWS = false;

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "DETLINE")))
            {
                // Enum.Parse reads back the name that WriteDETLine writes with ToString, and it
                // throws if the word is not a member name of eDETLineType.
                if (Words[0] == "TYPE") { D.LineType = (eDETLineType)System.Enum.Parse(typeof(eDETLineType), Words[1]); }
                else if (Words[0] == "ALARMWHENSHORTCIRCUIT") { Assign(ref AWS, Words); D.AlarmWhenShortCircuit = AWS; }
                else if (Words[0] == "START" && Words[1] == "ZONELINEALARMPOINT") 
                {
                    // A new alarm point, with the line as its Parent, is made only when the block
                    // holds one; otherwise DETAlarmPoint stays as the new DETLine left it.
                    D.DETAlarmPoint = new ZoneLineAlarmPoint() { Parent = D };
                    ReadZoneLineAlarmPoint(D.DETAlarmPoint); 
                }
                Words = NextLine();
            }

            return D; 
        } // ReadDETLine()


        void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            // An Unused line writes no alarm point, which matches the reader: it creates one only
            // when the block contains it.
            if (D.LineType != eDETLineType.Unused) { WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t"); }
            _SW.WriteLine(Indent + "END DETLINE");
        } // WriteDETLine()


        DET4580 ReadDET4580()
        {
            // The board is built with an empty name and a zero ID, which the NAME and ID lines
            // then replace; _CurrentControlUnit must already be set.
            DET4580 D = new DET4580("", 0, _CurrentControlUnit);

            // Defaults
            string Name = string.Empty;
            uint ID = 0;

            // nLine counts DETLINE blocks in file order and indexes DETLines, so the constructor
            // must already have sized that array for every block in the file.
            int nLine = 0;
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "DET4580")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); D.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); D.Id = ID; }
                else
                {
                    if (Words[0] == "START" && Words[1] == "DETLINE")
                    {
                        D.DETLines[nLine] = ReadDETLine();
                        // The line's Id is its position, not a value from the file: the first
                        // block gets 0 and the second gets 1.
                        D.DETLines[nLine].Id = (uint)nLine;
                        D.DETLines[nLine].Parent = D;
                        // ReadDETLine may leave no alarm point, hence the null check before the
                        // point is re-parented to its line.
                        if (D.DETLines[nLine].DETAlarmPoint != null) { D.DETLines[nLine].DETAlarmPoint.Parent = D.DETLines[nLine]; }
                        nLine++;
                    }
                }
                Words = NextLine();
            }

            return D;
        } // ReadDET4580()


        void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id);
            foreach (DETLine DL in D.DETLines) { WriteDETLine(DL, Indent + "\t"); }
            _SW.WriteLine(Indent + "END DET4580");
        } // WriteDET4580()


        RE4581 ReadRE4581()
        {
            RE4581 R = new RE4581("", 0, _CurrentControlUnit);

            // Defaults
            string Name = string.Empty;
            uint ID = 0;

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "RE4581")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); R.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); R.Id = ID; }
                else 
                {
                    if (Words[0] == "START" && Words[1] == "OUTPUTS") 
                    { 
                        // CreateOutputs runs before ReadOutputs, so the reader fills a fresh
                        // Outputs collection on the board.
                        R.CreateOutputs(); 
                        ReadOutputs(R.Outputs); 
                    } 
                }

                Words = NextLine();
            }

            return R;
        } // ReadRE4581()


        void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id);
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END RE4581");
        } // WriteRE4581()


        GFBP4583 ReadGFBP4583()
        {
            GFBP4583 G = new GFBP4583("", 0, _CurrentControlUnit);

            // Defaults
            string Name = string.Empty;
            uint ID = 0;

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "GFBP4583")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); G.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); G.Id = ID; }
                else 
                {
                    if (Words[0] == "START")
                    {
                        // Inputs and outputs are each created just before they are read, in
                        // whichever order the blocks come; a block absent from the file leaves
                        // that collection uncreated here.
                        if (Words[1] == "INPUTS") { G.CreateInputs(); ReadInputs(G.Inputs, true); }
                        else if (Words[1] == "OUTPUTS") { G.CreateOutputs(); ReadOutputs(G.Outputs); }
                    }
                }

                Words = NextLine();
            }

            return G;
        } // ReadGFBP4583()


        void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            _SW.WriteLine(Indent + "START GFBP4583");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id);
            // Inputs are written before outputs; the reader accepts either order.
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END GFBP4583");
        } // WriteGFBP4583()


        /// <summary>
        /// Reads each known board block, makes the current control unit's ExpansionBoards
        /// collection its Parent, then hands it to _Doc.AddSerializing. START tags it does not know
        /// are passed over, the same way as in ReadLoopUnits.
        /// </summary>
        void ReadExpansionBoards()
        {
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "EXPANSIONBOARDS")))
            {
                if (Words[0] == "START")
                {
                    if (Words[1] == "DET4580") 
                    { 
                        EBLObject Obj = ReadDET4580(); 
                        Obj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, Obj);
                    }
                    else if (Words[1] == "RE4581") 
                    {
                        EBLObject Obj = ReadRE4581();
                        Obj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, Obj);             
                    }
                    else if (Words[1] == "GFBP4583")
                    {
                        EBLObject Obj = ReadGFBP4583();
                        Obj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, Obj);
                    }
                }
                Words = NextLine();
            }

        } // ReadExpansionBoards()


        /// <summary>
        /// Boards are written in collection order; a board whose type is not one of the three
        /// handled here writes nothing, so it is not read back.
        /// </summary>
        void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard EB in Boards)
            {
                if (EB is DET4580) { WriteDET4580(EB as DET4580, Indent + "\t"); }
                else if (EB is RE4581) { WriteRE4581(EB as RE4581, Indent + "\t"); }
                else if (EB is GFBP4583) { WriteGFBP4583(EB as GFBP4583, Indent + "\t"); }
            }
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        } // WriteExpansionBoards()


        /// <summary>
        /// A null unit writes nothing. ID comes before NAME here, which Read9908 accepts because it
        /// takes keywords in any order.
        /// </summary>
        void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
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
        } // Write9908Unit()
        

        EightOutputsEightInputs9908 Read9908()
        {
            string Name = string.Empty;
            uint ID = 0;

            // The unit is created with null; Read9908Collection sets its Parent to the current
            // control unit afterwards.
            EightOutputsEightInputs9908 L = new EightOutputsEightInputs9908(null);

            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "9908")))
            {
                if (Words[0] == "NAME") { Assign(ref Name, Words); L.Name = Name; }
                else if (Words[0] == "ID") { Assign(ref ID, Words); L.Id = ID; }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "OUTPUTS") { ReadOutputs(L.GetOutputs()); }
                    else if (Words[1] == "INPUTS") { ReadInputs(L.GetInputs(), false); }
                }
                Words = NextLine();
            }

            return L;
        } // Read9908()


        void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            // Walks C.Items in order, and Write9908Unit skips any null entries.
            foreach (EightOutputsEightInputs9908 LU in C.Items) { Write9908Unit(LU, Indent + "\t"); }
            _SW.WriteLine(Indent + "END COLLECTION9908");

        } // Write9908Collection()


        void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] Words = NextLine();
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "COLLECTION9908")))
            {
                if (Words[0] == "START" && Words[1] == "9908") 
                { 
                    // The unit is read, its Parent is set to the current control unit, and it is
                    // then added to C.
                    EightOutputsEightInputs9908 M = Read9908(); 
                    M.Parent = _CurrentControlUnit; 
                    // C.Add appends, so any units already in C stay ahead of those read here.
                    C.Add(M);
                }
                Words = NextLine();
            }
        } // Read9908Collection()


        /// <summary>
        /// Writes a single CONTROLUNITS line with one digit per possible slot: 1 where
        /// FindControlUnit finds a unit and 0 otherwise. For example, with four slots and units at
        /// 0 and 2, the line ends 1010.
        /// </summary>
        void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");
            for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                if (_Doc.FindControlUnit(i) != null) { _SW.Write('1'); } else { _SW.Write('0'); }
            }
            // Write keeps all the digits on one line, and this WriteLine ends it.
            _SW.WriteLine();

        } // WriteExistingControlUnits()

    } // class G3DocumentSerializerV2_0
}
