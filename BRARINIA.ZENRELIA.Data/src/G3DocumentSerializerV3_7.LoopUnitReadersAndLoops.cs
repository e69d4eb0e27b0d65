/*
 * Reads and writes the loop-related sections of a line-based text format: per-model loop unit
 * blocks, loops with their consumption settings, IOM blocks and DET4580 boards with their DET
 * lines. Every reader follows one pattern: it pulls token arrays from NextLine, matches the first
 * token against known keys, and stops at a null or empty line or when CheckEnd sees its own
 * section tag. A START line is handed to a nested reader, and the outer loop goes on from wherever
 * that reader stopped. ReadLoops and ReadIOMS fill loops that already exist, matched by position,
 * while ReadLoopUnits builds new units, parents them to the loop and registers them with _Doc.
 * Writers emit matching START/END pairs, and each nested level is indented one more tab than its
 * parent.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Compiling;

namespace BRARINIA.ZENRELIA.Data
{
    #region G3DocumentSerializerV3_7
    /// <summary>
    /// File format for the G3 software v3.7
    /// </summary>
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        ///<summary>
        ///Reads in an ENHANCED LIGHT INDICATOR
        ///</summary>
        private LoopUnit ReadEnhancedLightIndicator4383()
        {
            // Assign writes the line's value into these typed temporaries by ref, and the value is
            // then copied to the unit. One temporary per type is reused for every key of that
            // type.
            string TempString = string.Empty;
            uint TempUint = 0;

            // A fresh unit is built for each block. Any key missing from the block leaves the
            // property as the constructor set it.
            EnhancedLightIndicator4383 LoopUnit = new EnhancedLightIndicator4383();

            // Keys can come in any order because each line is matched on its own. If a key appears
            // twice, the later line wins. Lines with unknown keys are skipped.
            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "LI4383")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if ((SL[0] == "START") && (SL[1] == "OUTPUTS")) ReadOutputs(LoopUnit.GetOutputs());
                // Reading resumes at whatever line ReadOutputs left the reader on, so a nested
                // OUTPUTS block is not scanned again here.
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit ReadEnhancedLightIndicator4383()


        ///<summary>
        ///Reads in a VAD4483 EBLObject
        ///</summary>
		private LoopUnit ReadVAD4483()
        {
            string TempString = string.Empty;
            uint TempUint = 0;

            // Same loop shape as the light indicator reader, with one extra VOL key whose value is
            // an enum member name.
            VAD4483 LoopUnit = new VAD4483();

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "VAD4483")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "VOL") LoopUnit.Coverage = (VolumeCoverage)Enum.Parse(typeof(VolumeCoverage), SL[1]);
                else if ((SL[0] == "START") && (SL[1] == "OUTPUTS")) ReadOutputs(LoopUnit.GetOutputs());
                // A START line must carry a second token, because SL[1] is read as soon as SL[0]
                // is "START".
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit ReadVAD4483()
		
		
		///<summary>
        ///Reads in a LI4418 EBLObject
        ///</summary>
        private LoopUnit ReadLI4418()
        {
            string TempString = string.Empty;
            uint TempUint = 0;

            LI4418 LoopUnit = new LI4418();

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "LI4418")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "SERIAL") { Assign(ref TempString, SL); LoopUnit.SerialNumber.FromSaveString(TempString); }
                else if ((SL[0] == "START") && (SL[1] == "OUTPUTS")) ReadOutputs(LoopUnit.GetOutputs());
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit ReadLI4418()
		
		

		///<summary>
		///Reads in a VAD4480 EBLObject
		///</summary>
		private LoopUnit ReadVAD4480()
		{
			string TempString = string.Empty;
			uint TempUint = 0;
			// TempBool is shared by FREQ, VOL and MLAR. Unlike VAD4483, VOL here is a true/false
			// value and not an enum name.
			bool TempBool = false;
			VisualAlarmDevice4480 LoopUnit = new VisualAlarmDevice4480();
			
			string[] SL = NextLine();
			while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "VAD4480")))
			{
				if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
				else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
				else if (SL[0] == "FREQ") { Assign(ref TempBool, SL); LoopUnit.Frequency = TempBool; }
				else if (SL[0] == "VOL") { Assign(ref TempBool, SL); LoopUnit.VolumeCoverage = TempBool; }
				else if (SL[0] == "SEQUENCENUMBER") { Assign(ref TempUint, SL); LoopUnit.SequenceNumber = TempUint; }
				else if (SL[0] == "MLAR") { Assign(ref TempBool, SL); LoopUnit.MLAR = TempBool; }
				else if (SL[0] == "SERIAL") { Assign(ref TempString, SL); LoopUnit.SerialNumber.FromSaveString(TempString); }
				else if ((SL[0] == "START") && (SL[1] == "OUTPUTS")) ReadOutputs(LoopUnit.GetOutputs());
				SL = NextLine();
			}
			return LoopUnit;
		}//BRARINIA.ZENRELIA.Data.LoopUnit ReadVAD4480()

        
        
        ///<summary>
        ///Reads in a VAD4482 EBLObject
        ///</summary>
        private LoopUnit ReadVAD4482()
        {
            string TempString = string.Empty;
            int TempInt = 0;
            uint TempUint = 0;
            bool TempBool = false;
            // Keys match VAD4480, plus three priority sound type integers.
            VisualAlarmDeviceWithSiren4482 LoopUnit = new VisualAlarmDeviceWithSiren4482();

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "VAD4482")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "FREQ") { Assign(ref TempBool, SL); LoopUnit.Frequency = TempBool; }
                else if (SL[0] == "VOL") { Assign(ref TempBool, SL); LoopUnit.VolumeCoverage = TempBool; }
                else if (SL[0] == "SEQUENCENUMBER") { Assign(ref TempUint, SL); LoopUnit.SequenceNumber = TempUint; }
                else if (SL[0] == "HIGHPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.HighPrioritySoundType = TempInt; }
                else if (SL[0] == "LOWPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.LowPrioritySoundType = TempInt; }
                else if (SL[0] == "MEDPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.MediumPrioritySoundType = TempInt; }
                else if (SL[0] == "MLAR") { Assign(ref TempBool, SL); LoopUnit.MLAR = TempBool; }
                else if (SL[0] == "SERIAL") { Assign(ref TempString, SL); LoopUnit.SerialNumber.FromSaveString(TempString); }
                else if ((SL[0] == "START") && (SL[1] == "OUTPUTS")) ReadOutputs(LoopUnit.GetOutputs());
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit ReadVAD4482()


        ///<summary>
        ///Reads in a 4487 EBLObject
        ///</summary>
        private LoopUnit Read4487()
        {
            string TempString = string.Empty;
            int TempInt = 0;
            uint TempUint = 0;
            bool TempBool = false;
            // Takes the same sound type and MLAR keys as VAD4482, but no FREQ or VOL.
            SirenWithIsolator4487 LoopUnit = new SirenWithIsolator4487();

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "4487")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "SEQUENCENUMBER") { Assign(ref TempUint, SL); LoopUnit.SequenceNumber = TempUint; }
                else if (SL[0] == "MLAR") { Assign(ref TempBool, SL); LoopUnit.MLAR = TempBool; }
                else if (SL[0] == "SERIAL") { Assign(ref TempString, SL); LoopUnit.SerialNumber.FromSaveString(TempString); }
                else if (SL[0] == "HIGHPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.HighPrioritySoundType = TempInt; }
                else if (SL[0] == "LOWPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.LowPrioritySoundType = TempInt; }
                else if (SL[0] == "MEDPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.MediumPrioritySoundType = TempInt; }
                else if ((SL[0] == "START") && (SL[1] == "OUTPUTS")) ReadOutputs(LoopUnit.GetOutputs());
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit Read4487()


        ///<summary>
        ///Reads in a 4479 EBLObject
        ///</summary>
        private LoopUnit Read4479()
        {
            string TempString = string.Empty;
            int TempInt = 0;
            uint TempUint = 0;
            bool TempBool = false;
            // No SERIAL, SEQUENCENUMBER or MLAR keys are read for this unit.
            ASB4479 LoopUnit = new ASB4479();

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "4479")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "HIGHPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.HighPrioritySoundType = TempInt; }
                else if (SL[0] == "LOWPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.LowPrioritySoundType = TempInt; }
                else if (SL[0] == "MEDPRIORITYSOUNDTYPE") { Assign(ref TempInt, SL); LoopUnit.MediumPrioritySoundType = TempInt; }
                else if (SL[0] == "START")
                {
                    // A START line with any second token other than OUTPUTS is ignored by this
                    // reader.
                    if (SL[1] == "OUTPUTS") ReadOutputs(LoopUnit.GetOutputs());
                }
                else if (SL[0] == "HIGHSOUND") { Assign(ref TempBool, SL); LoopUnit.LowPowerMode = TempBool; }
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit Read4479()


        ///<summary>
        ///Reads in a GenericEightInEightOut EBLObject
        ///</summary>
        private LoopUnit ReadGeneric()
        {
            string TempString = string.Empty;
            uint TempUint = 0;

            // The generic unit's children are built from the nested blocks in file order and
            // appended to Items, so the order in the file becomes the order in Items.
            GenericEightInEightOut LoopUnit = new GenericEightInEightOut();

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "GENERIC")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "SEQUENCENUMBER") { Assign(ref TempUint, SL); LoopUnit.SequenceNumber = TempUint; }
                else if (SL[0] == "TEMPLATE") { Assign(ref TempString, SL); LoopUnit.TemplateName = TempString; }
                else if (SL[0] == "START")
                {
                    if (SL[1] == "SUPINPUT")
                    {
                        // Each child is read first and then given LoopUnit as its parent before it
                        // is added. The four kinds differ only in the object created and the
                        // reader called.
                        SupervisedInput SI = new SupervisedInput();
                        ReadSupervisedInput(SI, false);
                        SI.Parent = LoopUnit;
                        LoopUnit.Items.Add(SI);
                    }
                    else if (SL[1] == "INPUT")
                    {
                        Input I = new Input();
                        ReadInput(I, false);
                        I.Parent = LoopUnit;
                        LoopUnit.Items.Add(I);
                    }
                    else if (SL[1] == "RELAYOUTPUT")
                    {
                        // Relay and supervised voltage outputs both go through ReadOutput, and
                        // they are told apart only by the START tag.
                        RelayOutput RO = new RelayOutput();
                        ReadOutput(RO);
                        RO.Parent = LoopUnit;
                        LoopUnit.Items.Add(RO);
                    }
                    else if (SL[1] == "SUPERVISEDVOLTAGEOUTPUT")
                    {
                        SupervisedVoltageOutput SVO = new SupervisedVoltageOutput();
                        ReadOutput(SVO);
                        SVO.Parent = LoopUnit;
                        LoopUnit.Items.Add(SVO);
                    }
                }
                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit ReadGeneric()


        private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
        {
            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "LOOPUNITS")))
            {
                if (SL[0] == "START")
                {
                    // LN stays null for a tag neither chain knows. In that case nothing is
                    // attached or registered, and the block's lines are scanned by this loop
                    // instead.
                    LoopUnit LN = null;

                    // Tags for codes 101 to 108 come from GetStartEndTag. Codes 105 to 108 go to
                    // the key/LED reader and 101 to 104 to the IO reader, each getting the code.
                    if (SL[1] == GetStartEndTag(105)) LN = ReadDalrinorKeyLEDUnit(105);
                    else if (SL[1] == GetStartEndTag(106)) LN = ReadDalrinorKeyLEDUnit(106);
                    else if (SL[1] == GetStartEndTag(107)) LN = ReadDalrinorKeyLEDUnit(107);
                    else if (SL[1] == GetStartEndTag(108)) LN = ReadDalrinorKeyLEDUnit(108);
                    else if (SL[1] == GetStartEndTag(104)) LN = ReadDalrinorIOUnit(104);
                    else if (SL[1] == GetStartEndTag(103)) LN = ReadDalrinorIOUnit(103);
                    else if (SL[1] == GetStartEndTag(102)) LN = ReadDalrinorIOUnit(102);
                    else if (SL[1] == GetStartEndTag(101)) LN = ReadDalrinorIOUnit(101);
                    else if (SL[1] == "GENERIC") LN = ReadGeneric();
                    // This starts a second, separate if chain, so it is tested even after the
                    // first chain matched. For "GENERIC" or a GetStartEndTag tag, LN keeps the
                    // first result only while no literal below equals that tag.
                    if (SL[1] == "EXITLIGHT") LN = ReadExitLight();
                    else if (SL[1] == "VAD4480") LN = ReadVAD4480();
                    else if (SL[1] == "4487") LN = Read4487();
                    else if (SL[1] == "4479") LN = Read4479();
                    else if (SL[1] == "VAD4482") LN = ReadVAD4482();
                    else if (SL[1] == "IO4460") LN = ReadIOUnit4460();
                    else if (SL[1] == "SU14471") LN = ReadSU14471();
                    else if (SL[1] == "CODETECTOR") LN = ReadCODetector();
                    else if (SL[1] == "AAFC") LN = ReadAAFC();
                    else if (SL[1] == "WAAFC") LN = ReadWirelessAAFC();
                    else if (SL[1] == "OPT4301") LN = ReadOPT4301();
                    else if (SL[1] == "AMD4400") LN = ReadAMD4400();
                    else if (SL[1] == "AMD4400i") LN = ReadAMD4400i();
                    else if (SL[1] == "AMD5400i") LN = ReadAMD5400i();
                    else if (SL[1] == "OPT4401") LN = ReadOPT4401();
                    else if (SL[1] == "OPT4401i") LN = ReadOPT4401i();
                    else if (SL[1] == "OPT5401i") LN = ReadOPT5401i();
                    else if (SL[1] == "ADB2330") LN = ReadADB2330();
                    else if (SL[1] == "ION2300") LN = ReadION2300();
                    else if (SL[1] == "OPT2304") LN = ReadOPT2304();
                    else if (SL[1] == "AHD3308") LN = ReadAHD3308();
                    else if (SL[1] == "AHD2340_2341") LN = ReadAHD2340_2341();
                    else if (SL[1] == "AMD4300") LN = ReadAMD4300();
                    else if (SL[1] == "MCP3333") LN = ReadMCP3333();
                    else if (SL[1] == "MCP2333") LN = ReadMCP2333();
                    else if (SL[1] == "MCP4333") LN = ReadMCP4333();
                    else if (SL[1] == "ZI12821") LN = ReadZI12821();
                    else if (SL[1] == "SCI4370") LN = ReadSCI4370();
                    else if (SL[1] == "SCI4415") LN = ReadSCI4415();
                    else if (SL[1] == "DALRINOR1204") LN = ReadDalrinor1204();
                    else if (SL[1] == "EPS3366") LN = ReadEPS3366();
                    else if (SL[1] == "EPS4466") LN = ReadEPS4466();
                    else if (SL[1] == "SU23364") LN = ReadSU23364();
                    else if (SL[1] == "SU24464") LN = ReadSU24464();
                    else if (SL[1] == "ASI3377") LN = ReadASI3377();
                    else if (SL[1] == "ASI4477") LN = ReadASI4477();
                    else if (SL[1] == "ASB3378") LN = ReadASB3378();
                    else if (SL[1] == "ASB3379") LN = ReadASB3379();
                    else if (SL[1] == "MIO3361") LN = ReadMIO3361();
                    else if (SL[1] == "IO4462") LN = ReadIO4462();
                    else if (SL[1] == "MIO4461") LN = ReadMIO4461();
                    else if (SL[1] == "MIO3361FORFANCONTROL") LN = ReadMIO3361ForFanControl();
                    else if (SL[1] == "MIO4461FORFANCONTROL") LN = ReadMIO4461ForFanControl();
                    else if (SL[1] == "AB4380") LN = ReadAddressableBeacon4380();
                    else if (SL[1] == "VAD4381") LN = ReadVisualAlarmDevice4381();
                    else if (SL[1] == "LI4383") LN = ReadEnhancedLightIndicator4383();
                    else if (SL[1] == "VAD4483") LN = ReadVAD4483();
                    else if (SL[1] == "LI4418") LN = ReadLI4418();
                    else if (SL[1] == "4601") LN = Read4601();
                    else if (SL[1] == "4610") LN = Read4610();
                    else if (SL[1] == "4630") LN = Read4630();
                    else if (SL[1] == "4614") LN = Read4614();
                    else if (SL[1] == "ASPECTLAZEER") LN = ReadAspectLazeer();
                    else if (SL[1] == "ASPECTNITROGRIZZLE") LN = ReadAspectNitroGrizzle();
                    else if (SL[1] == "REPEATER4585") LN = ReadRepeater4585(theLoop);
                    else if (SL[1] == "4621") LN = Read4621();

                    if (LN != null)
                    {
                        // The cast requires theLoop to be an EBLObject, or an InvalidCastException
                        // is thrown. The parent is set before AddSerializing, so the unit is
                        // registered already attached.
                        LN.Parent = (EBLObject)theLoop;
                        _Doc.AddSerializing(this, LN);
                    }
                }
                SL = NextLine();
            }
        }//void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits)
        
        #region Repeater 

        /// <summary>
        /// A repeater acts as a loop unit that also holds its own loop.
        /// </summary>
        private LoopUnit ReadRepeater4585(ILoop loop)
        {
            string TempString = string.Empty;
            uint TempUint = 0;

            // The parent is set right away, so the repeater is already attached when its nested
            // LOOP block and sub-units are read.
            Repeater4585 LoopUnit = new Repeater4585(_Doc);
            LoopUnit.Parent = (EBLObject)loop;

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "REPEATER4585")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); LoopUnit.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); LoopUnit.Id = TempUint; }
                else if (SL[0] == "SEQUENCENUMBER") { Assign(ref TempUint, SL); }
                else if (SL[0] == "SERIAL") { Assign(ref TempString, SL); LoopUnit.SerialNumber.FromSaveString(TempString); }
                else if (SL[0] == "SUBLOOPNUMBER") { Assign(ref TempUint, SL); LoopUnit.SubLoopNumber = TempUint; }
                else if ((SL[0] == "START") && (SL[1] == "LOOP")) ReadLoop(LoopUnit);

                SL = NextLine();
            }
            return LoopUnit;
        }//BRARINIA.ZENRELIA.Data.LoopUnit ReadRepeater4585()
        #endregion Repeater



        private void WriteLoop(ILoop L, string Indent)
        {
            // The keys written here match those ReadLoop accepts. The first five fields are always
            // written.
            WL(Indent + "START LOOP");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
            WL(Indent + "\tUSEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption.ToString());
            WL(Indent + "\tMANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption.ToString());
            WL(Indent + "\tMONITORLOOPRESISTANCE " + L.MonitorLoopResistance.ToString());

            // CableResistance is written only when it differs from exactly 24.5f. ReadLoop sets it
            // only when the key is present, so an omitted value keeps whatever Consumption already
            // holds.
            if (L.Consumption.CableResistance != 24.5f)
            {
                // float.ToString formats with the current culture, so the decimal separator
                // depends on the machine that writes the file.
                WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
            }

            // Cable lengths, feeder length and both device counts are written only when greater
            // than zero. A file without them leaves those properties unchanged on read.
            if (L.Consumption.CableLengthUpperValue > 0)
            {
                WL(Indent + "\tCLENGTHUPPER " + L.Consumption.CableLengthUpperValue.ToString());
            }
            
            if (L.Consumption.CableLengthLowerValue > 0)
            {
                WL(Indent + "\tCLENGTHLOWER " + L.Consumption.CableLengthLowerValue.ToString());
            }

            // FeederLineResistance follows the same rule against 24.5f as CableResistance.
            if (L.Consumption.FeederLineResistance != 24.5f)
            {
                WL(Indent + "\tFLINERESISTANCE " + L.Consumption.FeederLineResistance.ToString());
            }

            if (L.Consumption.FeederLineLength > 0)
            {
                WL(Indent + "\tFLINELENGTH " + L.Consumption.FeederLineLength.ToString());
            }

            if (L.Consumption.NumberOf2218 > 0)
            {
                WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218.ToString());
            }

            if (L.Consumption.NumberOf4418 > 0)
            {
                WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418.ToString());
            }

            // SCAN is written only when scan data exists, and the stored string is added to the
            // line as it is.
            if (L.LatestScanData != null)
            {
                WL(Indent + "\tSCAN " + L.LatestScanData);
            }

            // Loop units are nested one tab deeper and written after all loop fields, before END
            // LOOP.
            WriteLoopUnits(L.LoopUnits, Indent + "\t");

            WL(Indent + "END LOOP");
        }//void WriteLoop(Loop L, string Indent)
        
        private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START LOOPS");
            // Loops are written in collection order. ReadLoops relies on that order to match each
            // LOOP block to the loop at the same index.
            for (int I = 0; I < Loops.Count; I++)
            {
                WriteLoop(Loops[I], Indent + "\t");
            }
            WL(Indent + "END LOOPS");
        }//void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)

        private void WriteIOM(ILoop L, string Indent)
        {
            WL(Indent + "START IOM");
            WL(Indent + "\tNAME " + L.Name);
            WL(Indent + "\tID " + L.Id.ToString());
            // The IOM block carries the loop's name and ID again, followed by its matrix boards.
            WriteIOMatrixBoards(L.IOMatrixBoards, Indent + "\t");
            WL(Indent + "END IOM");
        }//void WriteIOM(ILoop L, string Indent)

        private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
        {
            WL(Indent + "START IOMS");
            // One IOM block is written per loop, in the same order as WriteLoops, so ReadIOMS can
            // pair them by index.
            for (int I = 0; I < Loops.Count; I++)
            {
                WriteIOM(Loops[I], Indent + "\t");
            }
            WL(Indent + "END IOMS");
        }//void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)

        /// <summary>
        /// Fills an existing loop in place and creates nothing. Keys absent from the block leave
        /// the loop's current values unchanged.
        /// </summary>
        private void ReadLoop(ILoop L)
        {
            string TempString = string.Empty;

            uint TempUint = 0;
            bool TempBool = false;
            // Cable lengths and resistances are parsed as floats, while FLINELENGTH and both
            // device counts are parsed as unsigned integers.
            float TempFloat = 0;

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "LOOP")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); L.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); L.Id = TempUint; }
                else if (SL[0] == "DISABLE") { Assign(ref TempBool, SL); L.DisableAtStartup = TempBool; }
                else if (SL[0] == "USEMANUALMAXCONSUMPTION") { Assign(ref TempBool, SL); L.Consumption.UseManualTotalMaxConsumption = TempBool; }
                else if (SL[0] == "MANUALMAXCONSUMPTION") { Assign(ref TempUint, SL); L.Consumption.ManualTotalMaxConsumption = TempUint; }
                else if (SL[0] == "CRESISTANCE") { Assign(ref TempFloat, SL); L.Consumption.CableResistance = TempFloat; }
                else if (SL[0] == "CLENGTHUPPER") { Assign(ref TempFloat, SL); L.Consumption.CableLengthUpperValue = TempFloat; }
                else if (SL[0] == "CLENGTHLOWER") { Assign(ref TempFloat, SL); L.Consumption.CableLengthLowerValue = TempFloat; }
                else if (SL[0] == "FLINERESISTANCE") { Assign(ref TempFloat, SL); L.Consumption.FeederLineResistance = TempFloat; }
                else if (SL[0] == "FLINELENGTH") { Assign(ref TempUint, SL); L.Consumption.FeederLineLength = TempUint; }
                else if (SL[0] == "NUMBEROF2218") { Assign(ref TempUint, SL); L.Consumption.NumberOf2218 = TempUint; }
                else if (SL[0] == "NUMBEROF4418") { Assign(ref TempUint, SL); L.Consumption.NumberOf4418 = TempUint; }
                else if (SL[0] == "MONITORLOOPRESISTANCE") { Assign(ref TempBool, SL); L.MonitorLoopResistance = TempBool; }
                else if (SL[0] == "SCAN") { Assign(ref TempString, SL); L.LatestScanData = TempString; }
                else if ((SL[0] == "START") && (SL[1] == "LOOPUNITS")) ReadLoopUnits(L.LoopUnits, L);
               
                SL = NextLine();
            }
        }//void ReadLoop(Loop L)
        
        private void ReadLoops(EBLObjectCollection<Loop> Loops)
        {
            // Each line inside LOOPS other than its end tag is taken as the start of the next loop
            // and used for the next index. The line's tokens are not checked.
            int LoopIndex = 0;

            //START LOOPS
            //\tSTART LOOP
            //\tEND LOOP
            //END LOOPS
            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "LOOPS")))
            {
                //We can count on the order of loops here so we can just set the loop's name and ID
                ReadLoop(Loops[LoopIndex++]);
                // ReadLoop reads on to its own end tag, so this line is either the next loop's
                // START or the end of LOOPS.
                SL = NextLine();
            }
        }//void ReadLoops(EBLObjectCollection<Loop> Loops)
		


        /// <summary>
        /// Works like ReadLoop, but only for the name, ID and matrix boards of an existing loop.
        /// </summary>
        private void ReadIOM(ILoop L)
        {
            string TempString = string.Empty;

            uint TempUint = 0;

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "IOM")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); L.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); L.Id = TempUint; }
                else if ((SL[0] == "START") && (SL[1] == "IOMATRIXBOARDS")) ReadIOMatrixBoards(L.IOMatrixBoards, L);

                SL = NextLine();
            }
        }//void ReadIOM(ILoop L)
        
        private void ReadIOMS(EBLObjectCollection<Loop> Loops)
        {
            // Pairs IOM blocks with loops by position, with the same index rule and limits as
            // ReadLoops.
            int LoopIndex = 0;

            //START IOMS
            //\tSTART IOM
            //\tEND IOM
            //END IOMS
            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "IOMS")))
            {
                //We can count on the order of loops here so we can just set the loop's name and ID
                ReadIOM(Loops[LoopIndex++]);
                SL = NextLine();
            }
        }//void ReadIOMS(EBLObjectCollection<Loop> Loops)

        private DETLine ReadDETLine()
        {
            // A DETLine without a ZAP block keeps whatever alarm point the constructor gives it.
            DETLine D = new DETLine();
            bool TempBool = false;

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "DETLINE")))
            {
                // TYPE must be an eDETLineType member name or number, or Enum.Parse throws.
                if (SL[0] == "TYPE") D.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), SL[1]);
                else if (SL[0] == "ALARMWHENSHORTCIRCUIT") { Assign(ref TempBool, SL); D.AlarmWhenShortCircuit = TempBool; }
                else if ((SL[0] == "START") && (SL[1] == "ZAP")) { D.DETAlarmPoint = new ZoneLineAlarmPoint() { Parent = D }; ReadZoneLineAlarmPoint(D.DETAlarmPoint); }
                SL = NextLine();
            }
            return D;
        }//DETLine ReadDETLine()

        private void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            // TYPE and ALARMWHENSHORTCIRCUIT are always written, so the reader always sees both.
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            // The ZAP block is written only when LineType is not None, so a None line has no ZAP
            // block in the file.
            if (D.LineType != eDETLineType.None) WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            WL(Indent + "END DETLINE");
        }//void WriteDETLine(DETLine D, string Indent)

        private DET4580 ReadDET4580()
        {
            // The board is built with an empty name and zero ID, and NAME and ID lines then
            // overwrite them. _CurrentControlUnit must already be set when this runs.
            DET4580 D = new DET4580("", 0, _CurrentControlUnit);

            string TempString = string.Empty;
            uint TempUint = 0;
            // Counts DETLINE blocks in file order. Each block replaces the DETLines slot at that
            // index, and more blocks than slots would index past the array.
            int DETLineIndex = 0;

            string[] SL = NextLine();
            while ((SL != null) && (SL.Length > 0) && (!CheckEnd(SL, "DET4580")))
            {
                if (SL[0] == "NAME") { Assign(ref TempString, SL); D.Name = TempString; }
                else if (SL[0] == "ID") { Assign(ref TempUint, SL); D.Id = TempUint; }
                else if ((SL[0] == "START") && (SL[1] == "DETLINE"))
                {
                    D.DETLines[DETLineIndex] = ReadDETLine();
                    // A line's ID comes from its position and is not read from the file. For
                    // example, the third DETLINE block gets slot 2 and ID 2.
                    D.DETLines[DETLineIndex].Id = (uint)DETLineIndex;
                    D.DETLines[DETLineIndex].Parent = D;
                    // The alarm point's parent is set to the line now stored in the slot, so both
                    // levels link to the objects held by D.
                    if (D.DETLines[DETLineIndex].DETAlarmPoint != null)
                    {
                        D.DETLines[DETLineIndex].DETAlarmPoint.Parent = D.DETLines[DETLineIndex];
                    }
                    DETLineIndex++;
                }
                SL = NextLine();
            }
            return D;
        }//DET4580 ReadDET4580()

        private void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());

            // Every slot is written in array order, which matches the index order ReadDET4580 uses
            // to put them back.
            foreach (DETLine L in D.DETLines)
            {
                WriteDETLine(L, Indent + "\t");
            }

            WL(Indent + "END DET4580");
        }//void WriteDET4580(DET4580 D, string Indent)
        #endregion G3DocumentSerializerV3_7
    }
}
