/*
 * Reads and writes loops, loop units, repeaters, I/O matrix blocks, expansion boards, 9908 units
 * and the control-unit presence line, all in a line-based text format of nested START tag / END
 * tag blocks holding keyword-value lines. Every Read method is called after its caller has
 * consumed the START line, then pulls lines with NextLine until CheckEnd matches its own tag, a
 * null or an empty line, so the END line is consumed inside the callee. Nested START lines are
 * dispatched on their second word to more specific readers. Each reader then sets Parent and, for
 * loop units and expansion boards, registers the object with _Doc.AddSerializing. The Write
 * methods emit the same tags with one tab of indent per nesting level, so a written block can be
 * read back by the matching reader.
 */
using System;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>This class serializes an IDocument object to a file</summary>
    public partial class G3DocumentSerializerV3_1 : IDocumentSerializer
    {

        /// <summary>
        /// Builds a GenericEightInEightOut from a GENERIC block. Str and U are shared scratch
        /// values, refilled by Assign for each key before being copied to the unit. Nested SUPINPUT
        /// and INPUT blocks are read with false as the second argument. Every child read here gets
        /// GEN as Parent and is appended to GEN.Items in file order. START lines with any other tag
        /// are ignored and their inner lines are scanned by this same loop.
        /// </summary>
        private LoopUnit ReadGeneric()
        {
            string Str = string.Empty;
            uint U = 0;

            GenericEightInEightOut GEN = new GenericEightInEightOut();

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "GENERIC"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    GEN.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    GEN.Id = U;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    Assign(ref U, words);
                    GEN.SequenceNumber = U;
                }
                else if (words[0] == "TEMPLATE")
                {
                    Assign(ref Str, words);
                    GEN.TemplateName = Str;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "SUPINPUT")
                    {
                        SupervisedInput INP = new SupervisedInput();
                        // The child is read fully before Parent is set and it is added, so the
                        // reader sees an unparented object.
                        ReadSupervisedInput(INP, false);
                        INP.Parent = GEN;
                        GEN.Items.Add(INP);
                    }
                    else if (words[1] == "INPUT")
                    {
                        Input INP = new Input();
                        ReadInput(INP, false);
                        INP.Parent = GEN;
                        GEN.Items.Add(INP);
                    }
                    else if (words[1] == "RELAYOUTPUT")
                    {
                        RelayOutput OUT = new RelayOutput();
                        ReadOutput(OUT);
                        OUT.Parent = GEN;
                        GEN.Items.Add(OUT);
                    }
                    else if (words[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput OUT = new SupervisedVoltageOutput();
                        ReadOutput(OUT);
                        OUT.Parent = GEN;
                        GEN.Items.Add(OUT);
                    }
                }

                words = NextLine();

            }
            return GEN;
        }



        /// <summary>
        /// Reads a LOOPUNITS block, creating one loop unit per START line. Each unit is parented to
        /// theLoop and registered through _Doc.AddSerializing rather than added to a collection
        /// here. theLoop can also be a Repeater4585, because ReadRepeater4585 calls ReadLoop on
        /// itself.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "LOOPUNITS"))
            {
                if (words[0] == "START")
                {
                    // newLU stays null for an unrecognised tag, and the null check further down
                    // then skips parenting and registration.
                    LoopUnit newLU = null;

                    // DALRINOR KEYED 4 LED
                    if (words[1] == GetStartEndTag(105u))
                        newLU = ReadDalrinorKeyLEDUnit(105u);
                    else if (words[1] == GetStartEndTag(106u))
                        newLU = ReadDalrinorKeyLEDUnit(106u);
                    else if (words[1] == GetStartEndTag(107u))
                        newLU = ReadDalrinorKeyLEDUnit(107u);
                    else if (words[1] == GetStartEndTag(108u))
                        newLU = ReadDalrinorKeyLEDUnit(108u);
                    else if (words[1] == GetStartEndTag(104u))
                        newLU = ReadDalrinorIOUnit(104u);
                    else if (words[1] == GetStartEndTag(103u))
                        newLU = ReadDalrinorIOUnit(103u);
                    else if (words[1] == GetStartEndTag(102u))
                        newLU = ReadDalrinorIOUnit(102u);
                    else if (words[1] == GetStartEndTag(101u))
                        newLU = ReadDalrinorIOUnit(101u);
                    else if (words[1] == "GENERIC")
                    {
                        newLU = ReadGeneric();
                    }

                    // This chain starts with a new if rather than else if, so it is tested even
                    // after the tag chain above has matched. newLU is overwritten only when
                    // words[1] equals one of the literals below.
                    if (words[1] == "EXITLIGHT")
                    {
                        newLU = ReadExitLight();
                    }
                    else if (words[1] == "VAD4480")
                    {
                        newLU = ReadVAD4480();
                    }
                    else if (words[1] == "4487")
                    {
                        newLU = Read4487();
                    }
                    else if (words[1] == "4479")
                    {
                        newLU = Read4479();
                    }
                    else if (words[1] == "VAD4482")
                    {
                        newLU = ReadVAD4482();
                    }
                    else if (words[1] == "IO4460")  // I/O
                    {
                        newLU = ReadIOUnit4460();
                    }
                    else if (words[1] == "SU14471")
                    {
                        newLU = ReadSU14471();
                    }
                    else if (words[1] == "CODETECTOR")  // CO/TEMP/SMOKE
                    {
                        newLU = ReadCODetector();
                    }
                    else if (words[1] == "AAFC")
                    {
                        newLU = ReadAAFC();
                    }
                    else if (words[1] == "WAAFC")
                    {
                        newLU = ReadWirelessAAFC();
                    }
                    else if (words[1] == "OPT4301")
                    {
                        newLU = ReadOPT4301();
                    }
                    else if (words[1] == "AMD4400")
                    {
                        newLU = ReadAMD4400();
                    }
                    else if (words[1] == "AMD4400i")
                    {
                        newLU = ReadAMD4400i();
                    }
                    else if (words[1] == "OPT4401")
                    {
                        newLU = ReadOPT4401();
                    }
                    else if (words[1] == "OPT4401i")
                    {
                        newLU = ReadOPT4401i();
                    }
                    else if (words[1] == "ADB2330")
                    {
                        newLU = ReadADB2330();
                    }
                    else if (words[1] == "ION2300")
                    {
                        newLU = ReadION2300();
                    }
                    else if (words[1] == "OPT2304")
                    {
                        newLU = ReadOPT2304();
                    }
                    else if (words[1] == "AHD3308")
                    {
                        newLU = ReadAHD3308();
                    }
                    else if (words[1] == "AHD2340_2341")
                    {
                        newLU = ReadAHD2340_2341();
                    }
                    else if (words[1] == "AMD4300")
                    {
                        newLU = ReadAMD4300();
                    }
                    else if (words[1] == "MCP3333")
                    {
                        newLU = ReadMCP3333();
                    }
                    else if (words[1] == "MCP2333")
                    {
                        newLU = ReadMCP2333();
                    }
                    else if (words[1] == "MCP4333")
                    {
                        newLU = ReadMCP4333();
                    }
                    else if (words[1] == "ZI12821")
                    {
                        newLU = ReadZI12821();
                    }
                    else if (words[1] == "SCI4370")
                    {
                        newLU = ReadSCI4370();
                    }
                    else if (words[1] == "SCI4415")
                    {
                        newLU = ReadSCI4415();
                    }
                    else if (words[1] == "DALRINOR1204")
                    {
                        newLU = ReadDalrinor1204();
                    }
                    else if (words[1] == "EPS3366")
                    {
                        newLU = ReadEPS3366();
                    }
                    else if (words[1] == "EPS4466")
                    {
                        newLU = ReadEPS4466();
                    }
                    else if (words[1] == "SU23364")
                    {
                        newLU = ReadSU23364();
                    }
                    else if (words[1] == "SU24464")
                    {
                        newLU = ReadSU24464();
                    }
                    else if (words[1] == "ASI3377")
                    {
                        newLU = ReadASI3377();
                    }
                    else if (words[1] == "ASI4477")
                    {
                        newLU = ReadASI4477();
                    }
                    else if (words[1] == "ASB3378")
                    {
                        newLU = ReadASB3378();
                    }
                    else if (words[1] == "ASB3379")
                    {
                        newLU = ReadASB3379();
                    }
                    else if (words[1] == "MIO3361")
                    {
                        newLU = ReadMIO3361();
                    }
                    else if (words[1] == "IO4462")
                    {
                        newLU = ReadIO4462();
                    }
                    else if (words[1] == "MIO4461")
                    {
                        newLU = ReadMIO4461();
                    }
                    else if (words[1] == "MIO3361FORFANCONTROL")
                    {
                        newLU = ReadMIO3361ForFanControl();
                    }
                    else if (words[1] == "MIO4461FORFANCONTROL")
                    {
                        newLU = ReadMIO4461ForFanControl();
                    }
                    else if (words[1] == "AB4380")
                    {
                        newLU = ReadAddressableBeacon4380();
                    }
                    else if (words[1] == "VAD4381")
                    {
                        newLU = ReadVisualAlarmDevice4381();
                    }
                    else if (words[1] == "LI4383")
                    {
                        newLU = ReadEnhancedLightIndicator4383();
                    }
                    else if (words[1] == "VAD4483")
                    {
                        newLU = ReadVAD4483();
                    }
                    else if (words[1] == "LI4418")
                    {
                        newLU = ReadLI4418();
                    }
                    else if (words[1] == "4601")
                    {
                        newLU = Read4601();
                    }
                    else if (words[1] == "4610")
                    {
                        newLU = Read4610();
                    }
                    else if (words[1] == "4614")
                    {
                        newLU = Read4614();
                    }
                    else if (words[1] == "ASPECTLAZEER")
                    {
                        newLU = ReadAspectLazeer();
                    }
                    else if (words[1] == "ASPECTNITROGRIZZLE")
                    {
                        newLU = ReadAspectNitroGrizzle();
                    }
                    else if (words[1] == "REPEATER4585")
                    {
                        // Only this reader receives the loop, so the repeater has its Parent
                        // before its own nested LOOP block is read.
                        newLU = ReadRepeater4585(theLoop);
                    }
                    if (newLU != null)
                    {
                        // The cast requires theLoop to be an EBLObject at run time, otherwise an
                        // InvalidCastException is thrown.
                        newLU.Parent = (EBLObject)theLoop;
                        _Doc.AddSerializing(this, newLU);
                    }
                }

                words = NextLine();
            }
        }

        /// <summary>Reads a repeater 4585</summary>
        /// <returns>Repeater4585</returns>
        LoopUnit ReadRepeater4585(ILoop loop)
        {
            // Reads a REPEATER4585 block. Parent is set to the enclosing loop before any line is
            // read. A nested START LOOP block is read into the repeater itself, through ReadLoop,
            // because the repeater is passed as the ILoop. Its own loop units therefore get the
            // repeater as Parent, and repeaters can nest to any depth the file holds.
            string Str = string.Empty;
            uint U = 0;

            Repeater4585 R = new Repeater4585(_Doc);
            R.Parent = (EBLObject)loop;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "REPEATER4585"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    R.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    R.Id = U;
                }
                else if (words[0] == "SEQUENCENUMBER")
                {
                    // The value is parsed but not stored on the repeater.
                    Assign(ref U, words);
                }
                else if (words[0] == "SERIAL")
                {
                    Assign(ref Str, words);
                    // The serial number is not assigned directly; the existing SerialNumber object
                    // parses the saved string.
                    R.SerialNumber.FromSaveString(Str);
                }
                else if (words[0] == "SUBLOOPNUMBER")
                {
                    Assign(ref U, words);
                    R.SubLoopNumber = U;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "LOOP")
                    {
                        ReadLoop(R);
                    }
                }

                words = NextLine();
            }
            return (LoopUnit)R;
        }

        /// <summary>
        /// Writes one LOOP block. NAME, ID, DISABLE and both manual-consumption lines are always
        /// written. The cable, feeder and device-count lines are written only when they differ from
        /// 24.5 or are above zero. An omitted line is never seen by ReadLoop, so the loaded
        /// property keeps whatever value the loop object held before reading.
        /// </summary>
        private void WriteLoop(ILoop L, string Indent)
        {
            WL(Indent + "START LOOP");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
            WL(Indent + "\tUSEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption.ToString());
            WL(Indent + "\tMANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption.ToString());
            // The comparison is exact. For example, 24.5 is skipped, while 24.4 or 25 is written
            // as CRESISTANCE.
            if (L.Consumption.CableResistance != 24.5f)
                WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
            if (L.Consumption.CableLengthUpperValue > 0.0f)
                WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
            if (L.Consumption.CableLengthLowerValue > 0.0f)
                WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
            if (L.Consumption.FeederLineResistance != 24.5f)
                WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
            if (L.Consumption.FeederLineLength > 0)
                WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength.ToString());
            if (L.Consumption.NumberOf2218 > 0)
                WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218.ToString());
            if (L.Consumption.NumberOf4418 > 0)
                WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418.ToString());
            // Loop units are written after the loop's own keys, one tab deeper, inside the LOOP
            // block.
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes every loop in collection order. ReadLoops depends on this order, because it maps
        /// blocks to loops by position.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");

            foreach (Loop L in Loops)
                WriteLoop(L, Indent + "\t");

            WL(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes the same loop's NAME and ID again in an IOM block, followed by its I/O matrix
        /// boards. ReadIOM sets those properties a second time from this copy.
        /// </summary>
        private void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }

        /// <summary>
        /// Written as a separate IOMS block that walks the same loop collection in the same order
        /// as WriteLoops, so each IOM block lines up with one LOOP block by position.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            foreach (Loop L in Loops)
                WriteIOM(L, Indent + "\t");
            WL(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing loop from a LOOP block. Keys may appear in any order, and a repeated
        /// key overwrites the earlier value. The four scratch variables are reused across keys, so
        /// each must be refilled by Assign before it is copied. A LOOPUNITS block is passed L as
        /// both the collection owner and the parent for the new units.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string Str = string.Empty;
            uint U = 0;
            bool B = false;
            float F = 0.0f;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "LOOP"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    L.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    L.Id = U;
                }
                else if (words[0] == "DISABLE")
                {
                    Assign(ref B, words);
                    L.DisableAtStartup = B;
                }
                else if (words[0] == "USEMANUALMAXCONSUMPTION")
                {
                    Assign(ref B, words);
                    L.Consumption.UseManualTotalMaxConsumption = B;
                }
                else if (words[0] == "MANUALMAXCONSUMPTION")
                {
                    // MANUALMAXCONSUMPTION and FLINELENGTH are read as uint, while the cable and
                    // feeder-resistance values are read as float.
                    Assign(ref U, words);
                    L.Consumption.ManualTotalMaxConsumption = U;
                }
                else if (words[0] == "CRESISTANCE")
                {
                    Assign(ref F, words);
                    L.Consumption.CableResistance = F;
                }
                else if (words[0] == "CLENGTHUPPER")
                {
                    Assign(ref F, words);
                    L.Consumption.CableLengthUpperValue = F;
                }
                else if (words[0] == "CLENGTHLOWER")
                {
                    Assign(ref F, words);
                    L.Consumption.CableLengthLowerValue = F;
                }
                else if (words[0] == "FLINERESISTANCE")
                {
                    Assign(ref F, words);
                    L.Consumption.FeederLineResistance = F;
                }
                else if (words[0] == "FLINELENGTH")
                {
                    Assign(ref U, words);
                    L.Consumption.FeederLineLength = U;
                }
                else if (words[0] == "NUMBEROF2218")
                {
                    Assign(ref U, words);
                    L.Consumption.NumberOf2218 = U;
                }
                else if (words[0] == "NUMBEROF4418")
                {
                    Assign(ref U, words);
                    L.Consumption.NumberOf4418 = U;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "LOOPUNITS")
                    {
                        ReadLoopUnits(L.LoopUnits, L);
                    }
                }

                words = NextLine();

            }
        }

        /// <summary>
        /// Reads a LOOPS block into loops that already exist in the collection; no loop is created
        /// here. Every line other than END LOOPS is treated as the START LOOP line of the next
        /// loop, without checking its words. For example, three LOOP blocks fill Loops[0], Loops[1]
        /// and Loops[2]. The collection must hold at least as many loops as there are blocks.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int loopindex = 0;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "LOOPS"))
            {
                // ReadLoop consumes everything up to and including END LOOP, so the next NextLine
                // returns either the next START LOOP or END LOOPS.
                ReadLoop(Loops[loopindex++]);
                words = NextLine();
            }
        }

        /// <summary>
        /// Fills an existing loop from an IOM block: name, id and its I/O matrix boards. It does
        /// not touch the consumption or loop-unit data set by ReadLoop.
        /// </summary>
        private void ReadIOM(ILoop L)
        {
            string Str = string.Empty;
            uint U = 0;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "IOM"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    L.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    L.Id = U;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "IOMATRIXBOARDS")
                    {
                        ReadIOMatrixBoards(L.IOMatrixBoards, L);
                    }
                }

                words = NextLine();

            }
        }

        /// <summary>
        /// Same positional pairing as ReadLoops. The nth IOM block is read into Loops[n], and each
        /// line other than END IOMS is taken as a START IOM line.
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int loopindex = 0;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "IOMS"))
            {
                ReadIOM(Loops[loopindex++]);
                words = NextLine();
            }
        }

        /// <summary>
        /// Builds a new DETLine from a DETLINE block. Parent and Id are set by the caller,
        /// ReadDET4580. DETAlarmPoint is created only when a ZAP block is present, so a line
        /// written with type None comes back without one from this reader.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine D = new DETLine();
            bool B = false;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "DETLINE"))
            {
                if (words[0] == "TYPE")
                {
                    // Enum.Parse throws an ArgumentException when words[1] is not an eDETLineType
                    // member name. It matches case-sensitively, which suits WriteDETLine writing
                    // the name with ToString.
                    D.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), words[1]);
                }
                else if (words[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref B, words);
                    D.AlarmWhenShortCircuit = B;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "ZAP")
                    {
                        // The alarm point is created and given its Parent before it is read, so
                        // ReadZoneLineAlarmPoint fills an already attached object.
                        D.DETAlarmPoint = new ZoneLineAlarmPoint();
                        D.DETAlarmPoint.Parent = D;
                        ReadZoneLineAlarmPoint(D.DETAlarmPoint);
                    }
                }

                words = NextLine();

            }

            return D;

        }

        private void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            // No ZAP block is written for a line of type None, whatever DETAlarmPoint holds.
            if (D.LineType != eDETLineType.None)
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            WL(Indent + "END DETLINE");
        }

        /// <summary>
        /// Builds a DET4580 tied to _CurrentControlUnit, so that field must be set before this is
        /// called. The index counts DETLINE blocks in file order and doubles as each line's Id; for
        /// example, the third DETLINE block is stored at DETLines[2] with Id 2. The number of
        /// DETLINE blocks must not exceed the slots in DETLines.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 D = new DET4580("", 0, _CurrentControlUnit);

            string Str = string.Empty;
            uint U = 0;

            int index = 0;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "DET4580"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    D.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    D.Id = U;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "DETLINE")
                    {
                        D.DETLines[index] = ReadDETLine();
                        D.DETLines[index].Id = (uint)index;
                        D.DETLines[index].Parent = D;
                        // The alarm point already has this DETLine as Parent from ReadDETLine.
                        // Setting it again keeps the link pointing at the object that is now
                        // stored in DETLines.
                        if (D.DETLines[index].DETAlarmPoint != null)
                            D.DETLines[index].DETAlarmPoint.Parent = D.DETLines[index];
                        index++;
                    }
                }

                words = NextLine();

            }

            return D;
        }

        /// <summary>
        /// Writes every entry of DETLines in order, so reading the block back assigns the same slot
        /// positions and Ids.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());

            foreach (DETLine DL in D.DETLines)
                WriteDETLine(DL, Indent + "\t");

            WL(Indent + "END DET4580");
        }

        private RE4581 ReadRE4581()
        {
            // Builds an RE4581 tied to _CurrentControlUnit from its NAME, ID and OUTPUTS lines.
            RE4581 R = new RE4581("", 0, _CurrentControlUnit);
            string Str = string.Empty;
            uint U = 0;
            
            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "RE4581"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    R.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    R.Id = U;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        // CreateOutputs runs before ReadOutputs so the Outputs collection exists
                        // to be filled.
                        R.CreateOutputs();
                        ReadOutputs(R.Outputs);
                    }
                }

                words = NextLine();

            }

            return R;
        }

        private void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END RE4581");
        }

        /// <summary>
        /// Builds a GFBP4583 tied to _CurrentControlUnit. Its Inputs and Outputs are created only
        /// when their blocks appear, each just before it is read. INPUTS are read with true, unlike
        /// the false passed for 9908 units and generic inputs.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);
            string Str = string.Empty;
            uint U = 0;

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "GFBP4583"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Str, words);
                    R.Name = Str;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref U, words);
                    R.Id = U;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "INPUTS")
                    {
                        R.CreateInputs();
                        ReadInputs(R.Inputs, true);
                    }
                    else if (words[1] == "OUTPUTS")
                    {
                        R.CreateOutputs();
                        ReadOutputs(R.Outputs);
                    }
                }

                words = NextLine();

            }

            return R;
        }

        /// <summary>
        /// INPUTS is written before OUTPUTS. The reader accepts either order, because each is
        /// chosen from its own START tag.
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
        /// Reads an EXPANSIONBOARDS block for the current control unit. Each recognised board gets
        /// the control unit's ExpansionBoards as Parent and is registered with _Doc.AddSerializing.
        /// Boards with other tags are neither built nor registered.
        /// </summary>
        private void ReadExpansionBoards()
        {

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "EXPANSIONBOARDS"))
            {
                if (words[0] == "START")
                {
                    if (words[1] == "DET4580")
                    {
                        EBLObject o = ReadDET4580();
                        o.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, o);
                    }
                    else if (words[1] == "RE4581")
                    {
                        EBLObject o = ReadRE4581();
                        o.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, o);
                    }
                    else if (words[1] == "GFBP4583")
                    {
                        EBLObject o = ReadGFBP4583();
                        o.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, o);
                    }
                }
                words = NextLine();

            }
        }

        /// <summary>
        /// Only DET4580, RE4581 and GFBP4583 boards are written. A board of any other type in the
        /// collection produces no lines, so it is absent when the file is read back.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");

            foreach (ExpansionBoard Board in Boards)
            {
                if(Board is DET4580 )
                    WriteDET4580(Board as DET4580, Indent + "\t");
                else if ( Board is RE4581 )
                    WriteRE4581(Board as RE4581, Indent + "\t");
                else if ( Board is GFBP4583 )
                    WriteGFBP4583(Board as GFBP4583, Indent + "\t");
            }

            WL(Indent + "END EXPANSIONBOARDS");

        }

        /// <summary>
        /// A null unit writes nothing. OUTPUTS is written before INPUTS, and Read9908 accepts them
        /// in either order.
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
        /// Builds a 9908 unit, passing null to its constructor, and reads OUTPUTS and INPUTS into
        /// the collections returned by GetOutputs and GetInputs. Those collections must already
        /// exist on the new unit, because nothing here creates them.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {

            string Name = string.Empty;
            uint ID = 0;

            EightOutputsEightInputs9908 Unit = new EightOutputsEightInputs9908(null);

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "9908"))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref Name, words);
                    Unit.Name = Name;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref ID, words);
                    Unit.Id = ID;
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "OUTPUTS")
                    {
                        ReadOutputs(Unit.GetOutputs());
                    }
                    else if (words[1] == "INPUTS")
                    {
                        ReadInputs(Unit.GetInputs(), false);
                    }
                }
                words = NextLine();

            }

            return Unit;
        }

        /// <summary>
        /// Iterates C.Items. Null entries are passed on and skipped by Write9908Unit, so they leave
        /// no block.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 Unit in C.Items)
                Write9908Unit(Unit, Indent + "\t");
            WL(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Reads a COLLECTION9908 block. The only link this method gives each new unit is its
        /// Parent, set to _CurrentControlUnit; the unit is not added to C or registered with _Doc
        /// here.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {

            string[] words = NextLine();

            while (words != null && words.Length != 0 && !CheckEnd(words, "COLLECTION9908"))
            {
                if (words[0] == "START")
                {
                    if (words[1] == "9908")
                        Read9908().Parent = _CurrentControlUnit;
                }
                words = NextLine();

            }
        }

        /// <summary>
        /// Writes one CONTROLUNITS line with a '1' or '0' for each index from 0 up to
        /// MaxNumberOfControlUnits minus one, depending on whether FindControlUnit finds a unit at
        /// that index. For example, with a maximum of 4 and units at 0 and 2, the line is
        /// CONTROLUNITS 1010.
        /// </summary>
        private void WriteExistingControlUnits()
        {
            // W writes without ending the line, so the flag characters follow on the same line
            // after the trailing space.
            W("\tCONTROLUNITS ");

            uint constants_cuunits = _Doc.Constants.MaxNumberOfControlUnits;
            for (uint i = 0; i < constants_cuunits; i++)
            {
                if (_Doc.FindControlUnit(i) != null)
                    W('1');
                else
                    W('0');
            }
            // Ends the line only after all flags are written. With a maximum of zero, the line
            // holds just the keyword.
            WL();
        }

    }
}
