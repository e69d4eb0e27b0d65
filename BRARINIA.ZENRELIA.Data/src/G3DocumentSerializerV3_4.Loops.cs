using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data
{
    // The 3.4 format writes its loops, I/O matrix sections and expansion boards as the 3.3 format
    // does; the 3.4 reader and writer call these sections (the same members as the 3.3 ones).
    public partial class G3DocumentSerializerV3_4
    {

        #region Generic

        /// <summary>
        /// Reads one GENERIC eight-in/eight-out unit. Child blocks are added to Items in file
        /// order, and each child's Parent is set to the unit. Unknown START tags inside the block
        /// are ignored.
        /// </summary>
        private LoopUnit ReadGeneric()
        {
            // These scratch values are reused for every key. A key whose value Assign leaves
            // untouched would inherit the previous key's value.
            string theString = string.Empty;
            uint theUInt = 0;
            GenericEightInEightOut G = new GenericEightInEightOut();
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "GENERIC")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    G.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    G.Id = theUInt;
                }
                else if (s[0] == "SEQUENCENUMBER")
                {
                    Assign(ref theUInt, s);
                    G.SequenceNumber = theUInt;
                }
                else if (s[0] == "TEMPLATE")
                {
                    Assign(ref theString, s);
                    G.TemplateName = theString;
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "SUPINPUT")
                    {
                        SupervisedInput SupI = new SupervisedInput();
                        // The false flag here matches the one passed to ReadInputs for 9908 units.
                        // GFBP4583 passes true instead.
                        ReadSupervisedInput(SupI, false);
                        SupI.Parent = G;
                        G.Items.Add(SupI);
                    }
                    else if (s[1] == "INPUT")
                    {
                        Input I = new Input();
                        ReadInput(I, false);
                        I.Parent = G;
                        G.Items.Add(I);
                    }
                    else if (s[1] == "RELAYOUTPUT")
                    {
                        RelayOutput RO = new RelayOutput();
                        ReadOutput(RO);
                        RO.Parent = G;
                        G.Items.Add(RO);
                    }
                    else if (s[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput SVO = new SupervisedVoltageOutput();
                        ReadOutput(SVO);
                        SVO.Parent = G;
                        G.Items.Add(SVO);
                    }
                }
            }
            return G;
        }

        #endregion

        #region LoopUnits

        /// <summary>
        /// Reads the units of one loop or repeater sub-loop. Every unit read gets theLoop as its
        /// Parent and is handed to the document. The LoopUnits argument itself is never written to
        /// here.
        /// </summary>
        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "LOOPUNITS")) break;
                if (s[0] == "START")
                {
                    LoopUnit theLU = null;
                    // The four numeric tags are mapped to LED and IO unit kinds through
                    // GetStartEndTag. Each number is passed on so the reader builds the matching
                    // variant.
                    if (s[1] == GetStartEndTag(105)) theLU = ReadDalrinorKeyLEDUnit(105);
                    else if (s[1] == GetStartEndTag(106)) theLU = ReadDalrinorKeyLEDUnit(106);
                    else if (s[1] == GetStartEndTag(107)) theLU = ReadDalrinorKeyLEDUnit(107);
                    else if (s[1] == GetStartEndTag(108)) theLU = ReadDalrinorKeyLEDUnit(108);
                    else if (s[1] == GetStartEndTag(104)) theLU = ReadDalrinorIOUnit(104);
                    else if (s[1] == GetStartEndTag(103)) theLU = ReadDalrinorIOUnit(103);
                    else if (s[1] == GetStartEndTag(102)) theLU = ReadDalrinorIOUnit(102);
                    else if (s[1] == GetStartEndTag(101)) theLU = ReadDalrinorIOUnit(101);
                    else if (s[1] == "GENERIC") theLU = ReadGeneric();
                    // This second chain starts with a plain "if", so it is tested even after a tag
                    // in the first chain matched. No string in it equals "GENERIC" or is built
                    // through GetStartEndTag.
                    if (s[1] == "EXITLIGHT") theLU = ReadExitLight();
                    else if (s[1] == "VAD4480") theLU = ReadVAD4480();
                    else if (s[1] == "4487") theLU = Read4487();
                    else if (s[1] == "4479") theLU = Read4479();
                    else if (s[1] == "VAD4482") theLU = ReadVAD4482();
                    else if (s[1] == "IO4460") theLU = ReadIOUnit4460();
                    else if (s[1] == "SU14471") theLU = ReadSU14471();
                    else if (s[1] == "CODETECTOR") theLU = ReadCODetector();
                    else if (s[1] == "AAFC") theLU = ReadAAFC();
                    else if (s[1] == "WAAFC") theLU = ReadWirelessAAFC();
                    else if (s[1] == "OPT4301") theLU = ReadOPT4301();
                    else if (s[1] == "AMD4400") theLU = ReadAMD4400();
                    else if (s[1] == "AMD4400i") theLU = ReadAMD4400i();
                    else if (s[1] == "OPT4401") theLU = ReadOPT4401();
                    else if (s[1] == "OPT4401i") theLU = ReadOPT4401i();
                    else if (s[1] == "ADB2330") theLU = ReadADB2330();
                    else if (s[1] == "ION2300") theLU = ReadION2300();
                    else if (s[1] == "OPT2304") theLU = ReadOPT2304();
                    else if (s[1] == "AHD3308") theLU = ReadAHD3308();
                    else if (s[1] == "AHD2340_2341") theLU = ReadAHD2340_2341();
                    else if (s[1] == "AMD4300") theLU = ReadAMD4300();
                    else if (s[1] == "MCP3333") theLU = ReadMCP3333();
                    else if (s[1] == "MCP2333") theLU = ReadMCP2333();
                    else if (s[1] == "MCP4333") theLU = ReadMCP4333();
                    else if (s[1] == "ZI12821") theLU = ReadZI12821();
                    else if (s[1] == "SCI4370") theLU = ReadSCI4370();
                    else if (s[1] == "SCI4415") theLU = ReadSCI4415();
                    else if (s[1] == "DALRINOR1204") theLU = ReadDalrinor1204();
                    else if (s[1] == "EPS3366") theLU = ReadEPS3366();
                    else if (s[1] == "EPS4466") theLU = ReadEPS4466();
                    else if (s[1] == "SU23364") theLU = ReadSU23364();
                    else if (s[1] == "SU24464") theLU = ReadSU24464();
                    else if (s[1] == "ASI3377") theLU = ReadASI3377();
                    else if (s[1] == "ASI4477") theLU = ReadASI4477();
                    else if (s[1] == "ASB3378") theLU = ReadASB3378();
                    else if (s[1] == "ASB3379") theLU = ReadASB3379();
                    else if (s[1] == "MIO3361") theLU = ReadMIO3361();
                    else if (s[1] == "IO4462") theLU = ReadIO4462();
                    else if (s[1] == "MIO4461") theLU = ReadMIO4461();
                    else if (s[1] == "MIO3361FORFANCONTROL") theLU = ReadMIO3361ForFanControl();
                    else if (s[1] == "MIO4461FORFANCONTROL") theLU = ReadMIO4461ForFanControl();
                    else if (s[1] == "AB4380") theLU = ReadAddressableBeacon4380();
                    else if (s[1] == "VAD4381") theLU = ReadVisualAlarmDevice4381();
                    else if (s[1] == "LI4383") theLU = ReadEnhancedLightIndicator4383();
                    else if (s[1] == "VAD4483") theLU = ReadVAD4483();
                    else if (s[1] == "LI4418") theLU = ReadLI4418();
                    else if (s[1] == "4601") theLU = Read4601();
                    else if (s[1] == "4610") theLU = Read4610();
                    else if (s[1] == "4614") theLU = Read4614();
                    else if (s[1] == "ASPECTLAZEER") theLU = ReadAspectLazeer();
                    else if (s[1] == "ASPECTNITROGRIZZLE") theLU = ReadAspectNitroGrizzle();
                    else if (s[1] == "REPEATER4585") theLU = ReadRepeater4585(theLoop);
                    // A tag that matches nothing leaves theLU null, and nothing is added to the
                    // document for it.
                    if (theLU != null)
                    {
                        // Parent is assigned before AddSerializing, so the document receives the
                        // unit already attached to its loop.
                        theLU.Parent = (EBLObject)theLoop;
                        _Doc.AddSerializing(this, theLU);
                    }
                }
            }
        }

        /// <summary>
        /// A repeater carries its own sub-loop. The nested LOOP block is read into the repeater
        /// itself, which serves as the ILoop. Units on the sub-loop therefore get the repeater as
        /// their Parent.
        /// </summary>
        private LoopUnit ReadRepeater4585(ILoop loop)
        {
            string theString = string.Empty;
            uint theUInt = 0;
            // Parent is set at construction, before any nested block is read, so the sub-loop
            // reader already sees the repeater attached to its host loop.
            Repeater4585 Rep = new Repeater4585(_Doc) { Parent = (EBLObject)loop };
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "REPEATER4585")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    Rep.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    Rep.Id = theUInt;
                }
                else if (s[0] == "SEQUENCENUMBER")
                {
                    // The value is parsed to consume the line, but it is not stored on the
                    // repeater.
                    Assign(ref theUInt, s);
                }
                else if (s[0] == "SERIAL")
                {
                    Assign(ref theString, s);
                    // The serial number parses its own save format, so the text is passed through
                    // unchanged.
                    Rep.SerialNumber.FromSaveString(theString);
                }
                else if (s[0] == "SUBLOOPNUMBER")
                {
                    Assign(ref theUInt, s);
                    Rep.SubLoopNumber = theUInt;
                }
                else if (s[0] == "START" && s[1] == "LOOP")
                {
                    ReadLoop(Rep);
                }
            }
            return Rep;
        }

        /// <summary>
        /// Writes the loop header, the consumption settings and the units. Key order must stay
        /// within what ReadLoop recognises, though ReadLoop accepts the keys in any order.
        /// </summary>
        private void WriteLoop(ILoop L, string Indent)
        {
            WL(Indent + "START LOOP");
            WL(Indent + "\t" + "NAME" + " " + L.Name);
            WL(Indent + "\t" + "ID" + " " + L.Id.ToString());
            WL(Indent + "\t" + "DISABLE" + " " + L.DisableAtStartup.ToString());
            WL(Indent + "\t" + "USEMANUALMAXCONSUMPTION" + " " + L.Consumption.UseManualTotalMaxConsumption.ToString());
            WL(Indent + "\t" + "MANUALMAXCONSUMPTION" + " " + L.Consumption.ManualTotalMaxConsumption.ToString());
            WL(Indent + "\t" + "MONITORLOOPRESISTANCE" + " " + L.MonitorLoopResistance.ToString());
            // 24.5 is omitted as the default value. On reading, a missing CRESISTANCE leaves the
            // property as the loop already holds it. This only round-trips if 24.5 is also the
            // loop's initial value.
            if (L.Consumption.CableResistance != 24.5F) WL(Indent + "\t" + "CRESISTANCE" + " " + L.Consumption.CableResistance.ToString());
            // Zero or negative lengths and counts are not written, so on reading these keep the
            // loop's existing values.
            if (L.Consumption.CableLengthUpperValue > 0) WL(Indent + "\t" + "CLENGTHUPPER" + " " + L.Consumption.CableLengthUpperValue.ToString());
            if (L.Consumption.CableLengthLowerValue > 0) WL(Indent + "\t" + "CLENGTHLOWER" + " " + L.Consumption.CableLengthLowerValue.ToString());
            // The same 24.5 default rule as cable resistance applies to the feeder line.
            if (L.Consumption.FeederLineResistance != 24.5F) WL(Indent + "\t" + "FLINERESISTANCE" + " " + L.Consumption.FeederLineResistance.ToString());
            if (L.Consumption.FeederLineLength > 0) WL(Indent + "\t" + "FLINELENGTH" + " " + L.Consumption.FeederLineLength.ToString());
            if (L.Consumption.NumberOf2218 > 0) WL(Indent + "\t" + "NUMBEROF2218" + " " + L.Consumption.NumberOf2218.ToString());
            if (L.Consumption.NumberOf4418 > 0) WL(Indent + "\t" + "NUMBEROF4418" + " " + L.Consumption.NumberOf4418.ToString());
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            WL(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes every loop, in collection order. ReadLoops maps blocks back by position, not by
        /// Id.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");
            foreach (Loop L in Loops)
            {
                WriteLoop(L, Indent + "\t");
            }
            WL(Indent + "END LOOPS");
        }

        /// <summary>
        /// An IOM block holds only the name, Id and matrix boards of a loop. The loop's devices are
        /// saved separately under LOOPS.
        /// </summary>
        private void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\t" + "NAME" + " " + L.Name);
            WL(Indent + "\t" + "ID" + " " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }

        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            foreach (Loop L in Loops)
            {
                WriteIOM(L, Indent + "\t");
            }
            WL(Indent + "END IOMS");
        }

        /// <summary>
        /// Updates an existing loop in place. Keys absent from the file leave the loop's current
        /// values.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string theString = string.Empty;
            uint theUInt = 0;
            bool theBool = false;
            float theFloat = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "LOOP")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString , s);
                    L.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    L.Id = theUInt;
                }
                else if (s[0] == "DISABLE")
                {
                    Assign(ref theBool, s);
                    L.DisableAtStartup = theBool;
                }
                else if (s[0] == "USEMANUALMAXCONSUMPTION")
                {
                    Assign(ref theBool, s);
                    L.Consumption.UseManualTotalMaxConsumption = theBool;
                }
                else if (s[0] == "MANUALMAXCONSUMPTION")
                {
                    Assign(ref theUInt, s);
                    L.Consumption.ManualTotalMaxConsumption = theUInt;
                }
                else if (s[0] == "CRESISTANCE")
                {
                    Assign(ref theFloat, s);
                    L.Consumption.CableResistance = theFloat;
                }
                else if (s[0] == "CLENGTHUPPER")
                {
                    Assign(ref theFloat, s);
                    L.Consumption.CableLengthUpperValue = theFloat;
                }
                else if (s[0] == "CLENGTHLOWER")
                {
                    Assign(ref theFloat, s);
                    L.Consumption.CableLengthLowerValue = theFloat;
                }
                else if (s[0] == "FLINERESISTANCE")
                {
                    Assign(ref theFloat, s);
                    L.Consumption.FeederLineResistance = theFloat;
                }
                else if (s[0] == "FLINELENGTH")
                {
                    Assign(ref theUInt, s);
                    L.Consumption.FeederLineLength = theUInt;
                }
                else if (s[0] == "NUMBEROF2218")
                {
                    Assign(ref theUInt, s);
                    L.Consumption.NumberOf2218 = theUInt;
                }
                else if (s[0] == "NUMBEROF4418")
                {
                    Assign(ref theUInt, s);
                    L.Consumption.NumberOf4418 = theUInt;
                }
                else if (s[0] == "MONITORLOOPRESISTANCE")
                {
                    Assign(ref theBool, s);
                    L.MonitorLoopResistance = theBool;
                }
                else if (s[0] == "START" && s[1] == "LOOPUNITS")
                {
                    ReadLoopUnits(L.LoopUnits, L);
                }
            }
        }

        /// <summary>
        /// Loops must already contain as many entries as there are LOOP blocks. The Nth block fills
        /// Loops[N]. Every non-end line is treated as the start of a loop block, and its tag is not
        /// checked.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            int I = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "LOOPS")) break;
                ReadLoop(Loops[I++]);
            }
        }

        private void ReadIOM(ILoop L)
        {
            string theString = string.Empty;
            uint theUInt = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "IOM")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    L.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    L.Id = theUInt;
                }
                else if (s[0] == "START" && s[1] == "IOMATRIXBOARDS")
                {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }
            }
        }

        /// <summary>
        /// Same positional rule as ReadLoops: the Nth IOM block fills Loops[N].
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            int I = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "IOMS")) break;
                ReadIOM(Loops[I++]);
            }
        }
        
        #endregion

        #region 4580

        /// <summary>
        /// Reads one detection line. For a Dual8Pulse line the writer emits no ZAP block, so
        /// DETAlarmPoint stays as the new DETLine holds it.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine D = new DETLine();
            bool theBool = false;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "DETLINE")) break;
                if (s[0] == "TYPE")
                {
                    // Enum.Parse is case-sensitive here and throws on a name that is not an
                    // eDETLineType member.
                    D.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), s[1]);
                }
                else if (s[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref theBool, s);
                    D.AlarmWhenShortCircuit = theBool;
                }
                else if (s[0] == "START" && s[1] == "ZAP")
                {
                    D.DETAlarmPoint = new ZoneLineAlarmPoint();
                    D.DETAlarmPoint.Parent = D;
                    ReadZoneLineAlarmPoint(D.DETAlarmPoint);
                }
            }
            return D;
        }

        private void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\t" + "TYPE" + " " + D.LineType.ToString());
            WL(Indent + "\t" + "ALARMWHENSHORTCIRCUIT" + " " + D.AlarmWhenShortCircuit.ToString());
            // Dual8Pulse lines are written without an alarm point. Their reader must not expect
            // one.
            if (D.LineType != eDETLineType.Dual8Pulse) WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            WL(Indent + "END DETLINE");
        }

        /// <summary>
        /// DET lines fill DETLines by position, 0, 1, 2 and so on. Each line's Id is reset to its
        /// index, whatever the file held. For example, the third DETLINE block becomes DETLines[2]
        /// with Id 2. DETLines must have room for every block.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 D = new DET4580("", 0, _CurrentControlUnit);
            string theString = string.Empty;
            uint theUInt = 0;
            int I = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "DET4580")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    D.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    D.Id = theUInt;
                }
                else if (s[0] == "START" && s[1] == "DETLINE")
                {
                    D.DETLines[I] = ReadDETLine();
                    D.DETLines[I].Id = (uint)I;
                    D.DETLines[I].Parent = D;
                    // Parent is set again here so the alarm point points at the line object stored
                    // in the array.
                    if (D.DETLines[I].DETAlarmPoint != null) D.DETLines[I].DETAlarmPoint.Parent = D.DETLines[I];
                    ++I;
                }
            }
            return D;
        }

        private void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\t" + "NAME" + " " + D.Name);
            WL(Indent + "\t" + "ID" + " " + D.Id.ToString());
            foreach (DETLine DL in D.DETLines)
            {
                WriteDETLine(DL, Indent + "\t");
            }
            WL(Indent + "END DET4580");
        }

        #endregion

        #region 4581

        private RE4581 ReadRE4581()
        {
            RE4581 R = new RE4581("", 0, _CurrentControlUnit);
            string theString = string.Empty;
            uint theUInt = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "RE4581")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    R.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    R.Id = theUInt;
                }
                else if (s[0] == "START" && s[1] == "OUTPUTS")
                {
                    // Outputs are created just before they are read, so ReadOutputs fills a
                    // freshly made collection.
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }
            }
            return R;
        }

        private void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\t" + "NAME" + " " + R.Name);
            WL(Indent + "\t" + "ID" + " " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END RE4581");
        }

        #endregion

        #region 4583

        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);
            string theString = string.Empty;
            uint theUInt = 0;
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "GFBP4583")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    R.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    R.Id = theUInt;
                }
                else if (s[0] == "START" && s[1] == "INPUTS")
                {
                    // Inputs and outputs are each created only when their block appears. A board
                    // saved without one of the blocks keeps whatever its constructor left.
                    R.CreateInputs();
                    ReadInputs(R.Inputs, true);
                }
                else if (s[0] == "START" && s[1] == "OUTPUTS")
                {
                    R.CreateOutputs();
                    ReadOutputs(R.Outputs);
                }
            }
            return R;
        }

        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            WL(Indent + "START GFBP4583");
            WL(Indent + "\t" + "NAME" + " " + R.Name);
            WL(Indent + "\t" + "ID" + " " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END GFBP4583");
        }

        #endregion

        #region ExpansionBoards

        /// <summary>
        /// Boards are parented to the current control unit's board collection, then handed to the
        /// document. Unknown board tags are skipped.
        /// </summary>
        private void ReadExpansionBoards()
        {
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "EXPANSIONBOARDS")) break;
                if (s[0] == "START")
                {
                    if (s[1] == "DET4580")
                    {
                        EBLObject EB = ReadDET4580();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                    else if (s[1] == "RE4581")
                    {
                        EBLObject EB = ReadRE4581();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                    else if (s[1] == "GFBP4583")
                    {
                        EBLObject EB = ReadGFBP4583();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                }
            }
        }

        /// <summary>
        /// Only the three known board types are written. Any other ExpansionBoard subtype is
        /// dropped from the file.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard EB in Boards)
            {
                if (EB is DET4580) WriteDET4580(EB as DET4580, Indent + "\t");
                else if (EB is RE4581) WriteRE4581(EB as RE4581, Indent + "\t");
                else if (EB is GFBP4583) WriteGFBP4583(EB as GFBP4583, Indent + "\t");
            }
            WL(Indent + "END EXPANSIONBOARDS");
        }
        #endregion

        #region 9908

        /// <summary>
        /// A null entry writes nothing at all, not even an empty block.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START 9908");
                WL(Indent + "\t" + "ID" + " " + LU.Id.ToString());
                WL(Indent + "\t" + "NAME" + " " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                WL(Indent + "END 9908");
            }
        }

        private EightOutputsEightInputs9908 Read9908()
        {
            string theString = string.Empty;
            uint theUInt = 0;
            // The unit is built without an owner. Read9908Collection sets its Parent after the
            // block has been read.
            EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "9908")) break;
                if (s[0] == "NAME")
                {
                    Assign(ref theString, s);
                    LU.Name = theString;
                }
                else if (s[0] == "ID")
                {
                    Assign(ref theUInt, s);
                    LU.Id = theUInt;
                }
                else if (s[0] == "START")
                {
                    if (s[1] == "OUTPUTS") ReadOutputs(LU.GetOutputs());
                    else if (s[1] == "INPUTS") ReadInputs(LU.GetInputs(), false);
                }
            }
            return LU;
        }

        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 LU in C.Items)
            {
                Write9908Unit(LU, Indent + "\t");
            }
            WL(Indent + "END COLLECTION9908");
        }

        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            for (string[] s = NextLine(); s != null && s.Length != 0; s = NextLine())
            {
                if (CheckEnd(s, "COLLECTION9908")) break;
                else if (s[0] == "START")
                {
                    // The collection argument is not filled here. Each unit is attached only
                    // through its Parent, and it is not passed to AddSerializing.
                    if (s[1] == "9908") Read9908().Parent = _CurrentControlUnit;
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes one character per possible control unit index: '1' if that unit exists, '0' if
        /// not. For example, with MaxNumberOfControlUnits 4 and units 0 and 2 present, the line
        /// reads "CONTROLUNITS 1010".
        /// </summary>
        private void WriteExistingControlUnits()
        {
            W("\t" + "CONTROLUNITS" + " ");
            for (uint I = 0; I < _Doc.Constants.MaxNumberOfControlUnits; I++)
            {
                if (_Doc.FindControlUnit(I) == null) W('0');
                else W('1');
            }
            WL();
        }

        /// <summary>
        /// Reads a 4479 block. Its end tag is the bare string "4479", and the sound types are ints.
        /// </summary>
        LoopUnit Read4479()
        {
            string s = string.Empty;
            int i = 0;
            uint u = 0;
            bool b = false;
            ASB4479 vad = new ASB4479();
            for (string[] items = NextLine(); items != null && items.Length > 0 && !CheckEnd(items, "4479"); items = NextLine())
            {
                if (items[0] == "NAME")
                {
                    Assign(ref s, items);
                    vad.Name = s;
                }
                else if (items[0] == "ID")
                {
                    Assign(ref u, items);
                    vad.Id = u;
                }
                else if (items[0] == "HIGHPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.HighPrioritySoundType = i;
                }
                else if (items[0] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.LowPrioritySoundType = i;
                }
                else if (items[0] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, items);
                    vad.MediumPrioritySoundType = i;
                }
                else if (items[0] == "START")
                {
                    if (items[1] == "OUTPUTS") ReadOutputs(vad.GetOutputs());
                }
                else if (items[0] == "HIGHSOUND")
                {
                    Assign(ref b, items);
                    vad.LowPowerMode = b;
                }
            }
            return vad;
        }
    }
}
