/*
 * Turns loops, I/O matrix boards, expansion boards, 9908 units and the fire alarm system settings
 * into an indented, line-based text form, and parses that form back. Each block opens with a
 * "START name" line and closes with an "END name" line, and each nested level is indented one more
 * tab. Inside a block, each line is a keyword followed by its value. Writers send text to the
 * shared writer _SW, while readers pull lines as token arrays through NextLine. Each reader
 * therefore consumes lines up to and including its own END line, leaving the stream positioned for
 * its caller. Readers dispatch on the first token and skip keywords they do not recognise.
 */
namespace BRARINIA.ZENRELIA.Data {
    using System;
    using System.Collections.Generic;
    using BRARINIA.ZENRELIA.Data.Units;
    using BRARINIA.ZENRELIA.Types;

    public partial class G3DocumentSerializerV2_3 : IDocumentSerializer {
        /// <summary>
        /// Writes one LOOP block. Consumption values are written only when they differ from a
        /// default: the two resistances when they are not 24.5, and the lengths and LED count when
        /// they are above zero. For example, a cable resistance of 24.5 produces no CRESISTANCE
        /// line, while 30 produces "CRESISTANCE 30". When reading, ReadLoop leaves the loop's own
        /// value untouched for any line that was omitted.
        /// </summary>
        private void WriteLoop(ILoop L, string Indent) {
            _SW.WriteLine(Indent + "START LOOP");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            _SW.WriteLine(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
            if(L.Consumption.CableResistance != 24.5f)
                _SW.WriteLine(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
            if(L.Consumption.CableLengthUpperValue > 0)
                this._SW.WriteLine(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
            if(L.Consumption.CableLengthLowerValue > 0)
                this._SW.WriteLine(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
            if(L.Consumption.FeederLineResistance != 24.5f)
                _SW.WriteLine(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
            if(L.Consumption.FeederLineLength > 0)
                _SW.WriteLine(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength.ToString());
            if(L.Consumption.NumberOf2218 > 0)
                _SW.WriteLine(Indent + "\tNUMBEROFEXTLEDS " + L.Consumption.NumberOf2218.ToString());
            WriteLoopUnits(L.LoopUnits, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOP");
        }

        /// <summary>
        /// Writes every loop in collection order. ReadLoops relies on that order because it matches
        /// blocks to loops by position.
        /// </summary>
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent) {
            _SW.WriteLine(Indent + "START LOOPS");
            foreach(Loop L in Loops)
                WriteLoop(L, Indent + "\t");
            _SW.WriteLine(Indent + "END LOOPS");
        }

        /// <summary>
        /// Writes the I/O matrix side of a loop as a separate IOM block, repeating the loop's name
        /// and id so that ReadIOM sets them again on the same loop.
        /// </summary>
        private void WriteIOM(ILoop L, string Indent) {
            _SW.WriteLine(Indent + "START IOM");
            _SW.WriteLine(Indent + "\tNAME " + L.Name);
            _SW.WriteLine(Indent + "\tID " + L.Id.ToString());
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            _SW.WriteLine(Indent + "END IOM");
        }

        /// <summary>
        /// Emits one IOM block per loop in the same order as WriteLoops, so ReadIOMS can pair them
        /// by position too.
        /// </summary>
        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent) {
            _SW.WriteLine(Indent + "START IOMS");
            foreach(Loop L in Loops)
                WriteIOM(L, Indent + "\t");
            _SW.WriteLine(Indent + "END IOMS");
        }

        /// <summary>
        /// Fills an existing loop from the lines after its START LOOP line, stopping when CheckEnd
        /// reports the end line, when NextLine returns null, or when it returns an empty token
        /// array. The scratch variables s, i, b and f are reused across keywords; each is passed by
        /// ref to Assign and then copied into the loop. FLINELENGTH and NUMBEROFEXTLEDS go through
        /// the unsigned integer i, while the resistances and cable lengths go through the float f.
        /// A nested START LOOPUNITS hands control to ReadLoopUnits, which reads that sub-block
        /// before this loop carries on.
        /// </summary>
        private void ReadLoop(ILoop L) {
            string s = string.Empty;
            uint i = 0;
            bool b = false;
            float f = 0;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "LOOP") == false)) {
                if(Tokens[0] == "NAME") {
                    Assign(ref s, Tokens);
                    L.Name = s;
                }
                else if(Tokens[0] == "ID") {
                    Assign(ref i, Tokens);
                    L.Id = i;
                }
                else if(Tokens[0] == "DISABLE") {
                    Assign(ref b, Tokens);
                    L.DisableAtStartup = b;
                }
                else if(Tokens[0] == "CRESISTANCE") {
                    Assign(ref f, Tokens);
                    L.Consumption.CableResistance = f;
                }
                else if(Tokens[0] == "CLENGTHUPPER") {
                    Assign(ref f, Tokens);
                    L.Consumption.CableLengthUpperValue = f;
                }
                else if(Tokens[0] == "CLENGTHLOWER") {
                    Assign(ref f, Tokens);
                    L.Consumption.CableLengthLowerValue = f;
                }
                else if(Tokens[0] == "FLINERESISTANCE") {
                    Assign(ref f, Tokens);
                    L.Consumption.FeederLineResistance = f;
                }
                else if(Tokens[0] == "FLINELENGTH") {
                    Assign(ref i, Tokens);
                    L.Consumption.FeederLineLength = i;
                }
                else if(Tokens[0] == "NUMBEROFEXTLEDS") {
                    Assign(ref i, Tokens);
                    L.Consumption.NumberOf2218 = i;
                }
                else if(Tokens[0] == "START" && Tokens[1] == "LOOPUNITS") {
                    ReadLoopUnits(L.LoopUnits, L);
                }
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// Reads LOOP blocks by position. Each line seen here is taken as the start of the next
        /// block, so the first block fills Loops[0], the next fills Loops[1], and so on until END
        /// LOOPS. Blocks are matched by order, not by ID, so the collection must already hold the
        /// loops in the order WriteLoops wrote them.
        /// </summary>
        private void ReadLoops(EBLObjectCollection<Loop> Loops) {
            int Index = 0;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "LOOPS") == false)) {
                ReadLoop(Loops[Index++]);
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// IOM counterpart of ReadLoop. Only NAME, ID and a nested IOMATRIXBOARDS block are
        /// recognised, and the boards are read into the loop's IOMatrixBoards with the loop passed
        /// along.
        /// </summary>
        private void ReadIOM(ILoop L) {
            string s = string.Empty;
            uint i = 0;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "IOM") == false)) {
                if(Tokens[0] == "NAME") {
                    Assign(ref s, Tokens);
                    L.Name = s;
                }
                else if(Tokens[0] == "ID") {
                    Assign(ref i, Tokens);
                    L.Id = i;
                }
                else if(Tokens[0] == "START" && Tokens[1] == "IOMATRIXBOARDS") {
                    ReadIOMatrixBoards(L.IOMatrixBoards, L);
                }
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// Like ReadLoops, this pairs the n-th IOM block with Loops[n].
        /// </summary>
        private void ReadIOMS(EBLObjectCollection<Loop> Loops) {
            int Index = 0;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "IOMS") == false)) {
                ReadIOM(Loops[Index++]);
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// Builds a new DETLine from a DETLINE block. TYPE is parsed with Enum.Parse, which expects
        /// an eDETLineType member name as written by ToString in WriteDETLine and throws for any
        /// other text. An alarm point is created only when a ZONELINEALARMPOINT block appears, and
        /// its Parent is set before ReadZoneLineAlarmPoint fills it.
        /// </summary>
        private DETLine ReadDETLine() {
            DETLine Line = new DETLine();
            bool BoolValue = false;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "DETLINE") == false)) {
                if(Tokens[0] == "TYPE") {
                    Line.LineType = (eDETLineType) Enum.Parse(typeof(eDETLineType), Tokens[1]);
                }
                else if(Tokens[0] == "ALARMWHENSHORTCIRCUIT") {
                    Assign(ref BoolValue, Tokens);
                    Line.AlarmWhenShortCircuit = BoolValue;
                }
                else if(Tokens[0] == "START" && Tokens[1] == "ZONELINEALARMPOINT") {
                    Line.DETAlarmPoint = new ZoneLineAlarmPoint();
                    Line.DETAlarmPoint.Parent = Line;
                    ReadZoneLineAlarmPoint(Line.DETAlarmPoint);
                }
                Tokens = NextLine();
            }
            return Line;
        }

        /// <summary>
        /// The alarm point block is omitted for the NoAlarmPoint line type. ReadDETLine therefore
        /// creates no alarm point for such a line.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent) {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit);
            if(D.LineType != eDETLineType.NoAlarmPoint)
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            _SW.WriteLine(Indent + "END DETLINE");
        }

        /// <summary>
        /// Builds a new DET4580 for _CurrentControlUnit from its block. DETLINE blocks are stored
        /// in the order they appear, and each line's Id is set to its position, so the third
        /// DETLINE gets Id 2 whatever the file says. After each line is stored, its Parent is set
        /// to the board and its alarm point's Parent, if any, to the line.
        /// </summary>
        private DET4580 ReadDET4580() {
            DET4580 d = new DET4580("", 0, _CurrentControlUnit);
            string DETBoardName = string.Empty;
            uint a = 0;
            string[] Tokens = NextLine();
            int p = 0;
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "DET4580") == false)) {
                if(Tokens[0] == "NAME") {
                    Assign(ref DETBoardName, Tokens);
                    d.Name = DETBoardName;
                }
                else if(Tokens[0] == "ID") {
                    Assign(ref a, Tokens);
                    d.Id = a;
                }
                else if(Tokens[0] == "START" && Tokens[1] == "DETLINE") {
                    d.DETLines[p] = ReadDETLine();
                    d.DETLines[p].Id = (uint) p;
                    d.DETLines[p].Parent = d;
                    if(d.DETLines[p].DETAlarmPoint != null)
                        d.DETLines[p].DETAlarmPoint.Parent = d.DETLines[p];
                    p++;
                }
                Tokens = NextLine();
            }
            return d;
        }

        /// <summary>
        /// Writes every DETLine of the board in array order, which is the order ReadDET4580 uses to
        /// rebuild their Ids.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent) {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id.ToString());
            foreach(DETLine DL in D.DETLines)
                WriteDETLine(DL, Indent + "\t");
            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// Builds a new RE4581 for _CurrentControlUnit. CreateOutputs runs before d.Outputs is
        /// passed to ReadOutputs, so the outputs read go into the collection it has just set up.
        /// </summary>
        private RE4581 ReadRE4581() {
            RE4581 d = new RE4581("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            uint i = 0;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "RE4581") == false)) {
                if(Tokens[0] == "NAME") {
                    Assign(ref Name, Tokens);
                    d.Name = Name;
                }
                else if(Tokens[0] == "ID") {
                    Assign(ref i, Tokens);
                    d.Id = i;
                }
                else if(Tokens[0] == "START" && Tokens[1] == "OUTPUTS") {
                    d.CreateOutputs();
                    ReadOutputs(d.Outputs);
                }
                Tokens = NextLine();
            }
            return d;
        }

        private void WriteRE4581(RE4581 R, string Indent) {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END RE4581");
        }

        /// <summary>
        /// Follows the same pattern as ReadRE4581, but with both inputs and outputs. Each
        /// collection is created only when its block appears in the file.
        /// </summary>
        private GFBP4583 ReadGFBP4583() {
            GFBP4583 d = new GFBP4583("", 0, _CurrentControlUnit);
            string Name = string.Empty;
            uint i = 0;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "GFBP4583") == false)) {
                if(Tokens[0] == "NAME") {
                    Assign(ref Name, Tokens);
                    d.Name = Name;
                }
                else if(Tokens[0] == "ID") {
                    Assign(ref i, Tokens);
                    d.Id = i;
                }
                else if(Tokens[0] == "START" && Tokens[1] == "INPUTS") {
                    d.CreateInputs();
                    ReadInputs(d.Inputs, true);
                }
                else if(Tokens[0] == "START" && Tokens[1] == "OUTPUTS") {
                    d.CreateOutputs();
                    ReadOutputs(d.Outputs);
                }
                Tokens = NextLine();
            }
            return d;
        }

        private void WriteGFBP4583(GFBP4583 R, string Indent) {
            _SW.WriteLine(Indent + "START GFBP4583");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            _SW.WriteLine(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads the EXPANSIONBOARDS section, building one board for each START line naming
        /// DET4580, RE4581 or GFBP4583. Each new board gets the current control unit's
        /// ExpansionBoards as its Parent and is then handed to the document through AddSerializing.
        /// Lines that are not START lines, and START lines naming other blocks, produce no board.
        /// </summary>
        private void ReadExpansionBoards() {
            EBLObject Obj = null;
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "EXPANSIONBOARDS") == false)) {
                if(Tokens[0] == "START") {
                    if(Tokens[1] == "DET4580") {
                        Obj = ReadDET4580();
                        Obj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, Obj);
                    }
                    else if(Tokens[1] == "RE4581") {
                        Obj = ReadRE4581();
                        Obj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, Obj);
                    }
                    else if(Tokens[1] == "GFBP4583") {
                        Obj = ReadGFBP4583();
                        Obj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, Obj);
                    }
                }
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// Writes boards according to their runtime type; a board that is none of the three handled
        /// types is left out of the file.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent) {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            foreach(ExpansionBoard EB in Boards) {
                if(EB is DET4580)
                    WriteDET4580(EB as DET4580, Indent + "\t");
                else if(EB is RE4581)
                    WriteRE4581(EB as RE4581, Indent + "\t");
                else if(EB is GFBP4583)
                    WriteGFBP4583(EB as GFBP4583, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }

        /// <summary>
        /// Null units write nothing. ID is written before NAME and outputs before inputs, although
        /// Read9908 accepts these in any order.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent) {
            if(LU != null) {
                _SW.WriteLine(Indent + "START 9908");
                _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                _SW.WriteLine(Indent + "\tNAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                _SW.WriteLine(Indent + "END 9908");
            }
        }

        /// <summary>
        /// Builds a new 9908 unit, constructed with null, and fills its name, id, outputs and
        /// inputs. Its Parent is assigned by the caller, Read9908Collection.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908() {
            string s = string.Empty;
            uint i = 0;
            EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);
            string[] Tokens = NextLine();
            while((Tokens != null && Tokens.Length > 0 && CheckEnd(Tokens, "9908") == false)) {
                if(Tokens[0] == "NAME") {
                    Assign(ref s, Tokens);
                    LU.Name = s;
                }
                else if(Tokens[0] == "ID") {
                    Assign(ref i, Tokens);
                    LU.Id = i;
                }
                else if(Tokens[0] == "START") {
                    if(Tokens[1] == "OUTPUTS")
                        ReadOutputs(LU.GetOutputs());
                    else if(Tokens[1] == "INPUTS")
                        ReadInputs(LU.GetInputs(), false);
                }
                Tokens = NextLine();
            }
            return LU;
        }

        /// <summary>
        /// Walks C.Items by index, so every slot, including null ones, is offered to Write9908Unit.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent) {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            for(int p = 0; p < C.Items.Count; p++) {
                EightOutputsEightInputs9908 EOU9908 = C.Items[p];
                Write9908Unit(EOU9908, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Each 9908 block read is given the current control unit as its Parent; other lines in the
        /// section are passed over.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C) {
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "COLLECTION9908") == false)) {
                if(Tokens[0] == "START" && Tokens[1] == "9908") {
                    Read9908().Parent = _CurrentControlUnit;
                }
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// Writes one character per possible control unit slot: '1' when FindControlUnit finds a
        /// unit at that index and '0' otherwise. For example, with four slots where only units 0
        /// and 2 exist, the line is "CONTROLUNITS 1010". The leading tab places the line inside the
        /// SYSTEM block.
        /// </summary>
        private void WriteExistingControlUnits() {
            _SW.Write("\tCONTROLUNITS ");
            for(uint p = 0; p < _Doc.Constants.MaxNumberOfControlUnits; p++) {
                ControlUnit C = _Doc.FindControlUnit(p);
                if(C != null)
                    _SW.Write('1');
                else
                    _SW.Write('0');
            }
            _SW.WriteLine();
        }

        /// <summary>
        /// Writes the SYSTEM block holding the fire alarm system's settings, each as a keyword
        /// followed by its ToString value. Booleans therefore appear as True or False and enum
        /// values by member name. The nested 2ZDEP, ZONEGROUPS and UDATA sections follow the flat
        /// settings.
        /// </summary>
        private void WriteSystem() {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            _SW.WriteLine("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // The door closing time uses the 24-hour "HH:mm" pattern, for example 18:30, so only
            // hours and minutes are stored.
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

            // The user text is split on the platform's Environment.NewLine, and only its first two
            // lines are written, as UD1 and UD2; any further lines are not stored. Split with
            // StringSplitOptions.None always returns at least one element, so the first branch
            // runs even for an empty text.
            string[] Lines = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if(Lines.Length > 0) {
                SW.WriteLine("\tUD1 " + Lines[0]);
            }
            if(Lines.Length > 1){ 
                SW.WriteLine("\tUD2 " + Lines[1]);
            }
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");
            _SW.WriteLine("END SYSTEM");
        }

        /// <summary>
        /// Writes each dependency string on its own line after the ZONES keyword.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent) {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for(int p = 0; p < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; p++) {
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[p]);
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Collects the second token of every line until the 2ZDEP end line, ignoring the keyword.
        /// A line with only one token adds an empty string, so the list keeps one entry per line.
        /// </summary>
        private List<string> ReadTwoZoneDependencies() {
            List<string> D = new List<string>();
            string[] Tokens = NextLine();
            while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "2ZDEP") == false)) {
                if(Tokens.Length > 1)
                    D.Add(Tokens[1]);
                else {
                    D.Add(string.Empty);
                }
                Tokens = NextLine();
            }
            return D;
        }

        /// <summary>
        /// Writes each group as a nested ZONEGROUP block containing ID, NAME and ZONES lines.
        /// </summary>
        private void WriteZoneGroups(string Indent) {
            _SW.WriteLine(Indent + "START ZONEGROUPS");
            foreach(ZoneGroup Group in _Doc.FireAlarmSystem.ZoneGroups) {
                _SW.WriteLine(Indent + "\tSTART ZONEGROUP");
                _SW.WriteLine(Indent + "\t\tID " + Group.Id);
                _SW.WriteLine(Indent + "\t\tNAME " + Group.Name);
                _SW.WriteLine(Indent + "\t\tZONES " + Group.Zones);
                _SW.WriteLine(Indent + "\tEND ZONEGROUP");
            }
            _SW.WriteLine(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// Returns true only for a line of at least two tokens whose first token is START and whose
        /// second equals cat; a null line gives false.
        /// </summary>
        private bool IsStart(string[] S, string cat) {
            return S != null &&
				S.Length > 1 &&
				S[0] == "START" &&
				S[1] == cat;
        }

        /// <summary>
        /// Applies the same test as IsStart, but for an END line.
        /// </summary>
        private bool IsEnd(string[] S, string cat) {
            return S != null &&
				S.Length > 1 &&
				S[0] == "END" &&
				S[1] == cat;
        }

        /// <summary>
        /// Replaces the current zone groups with those in the file. The list is cleared first, then
        /// one ZoneGroup is added for each nested ZONEGROUP block before END ZONEGROUPS.
        /// </summary>
        private void ReadZoneGroups() {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();
            string[] Tokens = NextLine();
            while(!IsEnd(Tokens, "ZONEGROUPS")) {
                if(IsStart(Tokens, "ZONEGROUP"))
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                Tokens = NextLine();
            }
        }

        /// <summary>
        /// ID is parsed with uint.Parse, which throws on a non-numeric value. NAME and ZONES are
        /// applied only when a value token follows them, so an empty value leaves the new group's
        /// own value in place.
        /// </summary>
        private ZoneGroup ReadZoneGroup() {
            ZoneGroup G = new ZoneGroup();
            string[] Tokens = NextLine();
            while(!IsEnd(Tokens, "ZONEGROUP")) {
                if(Tokens[0] == "ID") {
                    G.Id = uint.Parse(Tokens[1]);
                }
                else if(Tokens.Length > 1) {
                    if(Tokens[0] == "NAME")
                        G.Name = Tokens[1];
                    else if(Tokens[0] == "ZONES")
                        G.Zones = Tokens[1];
                }
                Tokens = NextLine();
            }
            return G;
        }


        /// <summary>
        /// Writes each user as a block numbered by its list index, UDATA0, UDATA1 and so on, which
        /// are the labels ReadUserData looks for. The password is stored through
        /// Tools.EncryptString with the same key string that ReadUserData passes to DecryptString.
        /// </summary>
        private void WriteUserData(string Indent) {
            _SW.WriteLine(Indent + "START UDATA");
            for(int p = 0; p < _Doc.FireAlarmSystem.UserDataList.Count; p++) {
                _SW.WriteLine(Indent + "\tSTART UDATA" + p.ToString());
                _SW.WriteLine(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[p].UserName);
                _SW.WriteLine(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[p].UserInitials);
                _SW.WriteLine(Indent + "\tPASS " + BRARINIA.ZENRELIA.Common.Tools.Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[p].Password, "<encryption-key>"));
                _SW.WriteLine(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[p].AccessLevel.ToString());
                _SW.WriteLine(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[p].AccessEBL.ToString());
                _SW.WriteLine(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[p].AccessWEB.ToString());
                _SW.WriteLine(Indent + "\tEND UDATA" + p.ToString());
            }
            _SW.WriteLine(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads exactly ten user blocks, labelled UDATA0 to UDATA9, and adds one UserData per
        /// block whether or not any fields were found in it. Each inner loop ends at the block's
        /// END UDATAn line, as judged by CheckEnd. LEVEL is parsed by enum member name, and EBL and
        /// WEB with bool.Parse, matching the ToString output of WriteUserData.
        /// </summary>
        private List<UserData> ReadUserData() {
            List<UserData> D = new List<UserData>();
            for(int p = 0; p < 10; p++) {
                UserData User = new UserData();
                string[] Tokens = NextLine();
                while(Tokens != null && (Tokens.Length > 0 && CheckEnd(Tokens, "UDATA" + p.ToString()) == false)) {

                    if(Tokens[0] == "NAME") {
                        if(Tokens.Length > 1)
                            User.UserName = Tokens[1];
                        else
                            User.UserName = string.Empty;
                    }
                    if(Tokens[0] == "INIT") {
                        if(Tokens.Length > 1)
                            User.UserInitials = Tokens[1];
                        else
                            User.UserInitials = string.Empty;
                    }
                    // If DecryptString throws for the stored value, the catch gives the user a
                    // fixed fallback password instead of letting the exception leave this method.
                    if(Tokens[0] == "PASS") {
                        string EncPassword = string.Empty;
                        try {
                            EncPassword = BRARINIA.ZENRELIA.Common.Tools.Tools.DecryptString(Tokens[1], "<encryption-key>");
                        }
                        catch {
                            EncPassword = "12345678";
                        }
                        User.Password = EncPassword;
                    }
                    if(Tokens[0] == "LEVEL") {
                        User.AccessLevel = (UserData.AccessType) Enum.Parse(typeof(UserData.AccessType), Tokens[1]);
                    }
                    if(Tokens[0] == "EBL") {
                        User.AccessEBL = bool.Parse(Tokens[1]);
                    }
                    if(Tokens[0] == "WEB") {
                        User.AccessWEB = bool.Parse(Tokens[1]);
                    }
                    Tokens = NextLine();
                }
                D.Add(User);
            }
            return D;
        }
    }
}
