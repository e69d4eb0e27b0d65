/*
 * Writes loop units out as indented text blocks through WL, and reads several detector and
 * wireless unit types back from tokenized lines. WriteLoopUnits walks a collection and hands each
 * unit to WriteLoopUnit. That method picks a type-specific writer through a chain of `as` tests;
 * the generic eight-in/eight-out unit has its own block writer. Each ReadXxx method builds a new
 * unit and pulls lines from NextLine until CheckEnd sees that unit's end tag. It applies the
 * commands it recognizes and hands nested START blocks to shared readers for alarm points,
 * outputs, inputs or algorithm data. Because writers share WL and readers share NextLine, nested
 * readers consume lines from the same position as the caller.
 */
using System;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Data.Units.Dalrinor;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Version 3.7: Serializes to Loops and Channels with GENERIC function
    /// </summary>
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        /// <summary>
        /// Tries `as` casts in a fixed sequence to find the writer for LU's concrete type, and the
        /// first matching branch that returns ends the search. An `as` cast also succeeds for any
        /// subclass, so a derived type has to be tested above its base, or the base's writer would
        /// emit it. A null LU fails every cast. A unit that matches no test produces no output and
        /// no error.
        /// </summary>
        void WriteLoopUnit(LoopUnit LU, string Indent)
        {
            //Base class for KeyLED
            KeyLEDUnit keyLed = LU as KeyLEDUnit;
            // Unlike the branches below, this one has no return. After the KeyLEDUnit writer runs,
            // the remaining tests still run on the same unit, and any later match writes it a
            // second time.
            if (keyLed != null)
            {
                // Overload resolution uses the declared type of the cast local, not LU's runtime
                // type. So each call in this method selects the WriteLoopUnit overload whose
                // parameter best fits that local's type.
                WriteLoopUnit(keyLed, Indent);
            }

            //Base class
            Units.Dalrinor.IOUnitBase iou = LU as Units.Dalrinor.IOUnitBase;
            if (iou != null)
            {
                WriteLoopUnit(iou, Indent);
                return;
            }

            Repeater4585 rp4585 = LU as Repeater4585;
            if (rp4585 != null)
            {
                WriteLoopUnit(rp4585, Indent);
                return;
            }

            //Base class
            VisualAlarmDevice4480 vad4480 = LU as VisualAlarmDevice4480;
            if (vad4480 != null)
            {
                WriteLoopUnit(vad4480, Indent);
                return;
            }

            VisualAlarmDeviceWithSiren4482 vadsiren = LU as VisualAlarmDeviceWithSiren4482;
            if (vadsiren != null)
            {
                WriteLoopUnit(vadsiren, Indent);
                return;
            }

            SirenWithIsolator4487 siren4480 = LU as SirenWithIsolator4487;
            if (siren4480 != null)
            {
                WriteLoopUnit(siren4480, Indent);
                return;
            }
            ASB4479 asb4479 = LU as ASB4479;
            if (asb4479 != null)
            {
                WriteLoopUnit(asb4479, Indent);
                return;
            }

            SU1WithSCI4471 su1WithSci = LU as SU1WithSCI4471;
            if (su1WithSci != null)
            {
                WriteLoopUnit(su1WithSci, Indent);
                return;
            }

            //Basis IO4460 class
            IO4460 io4460 = LU as IO4460;
            if (io4460 != null)
            {
                WriteLoopUnit(io4460, Indent);
                return;
            }

            ExitLight exl = LU as ExitLight;
            if (exl != null)
            {
                WriteLoopUnit(exl, Indent);
                return;
            }

            //Basis class
            MultiDetectorWithCO4402 md = LU as MultiDetectorWithCO4402;
            if (md != null)
            {
                WriteLoopUnit(md, Indent);
                return;
            }

            //IS/ATEX units need to be serialized before the base class
            OPT4301 opt4301 = LU as OPT4301;
            if (opt4301 != null)
            {
                WriteLoopUnit(opt4301, Indent);
                return;
            }
            // The OPT and AMD variants from here down to OPT5401i are each tested separately.
            // Where one of them derives from another, the derived type must stay above its base
            // for the reason given at OPT4301.
            AMD4400 amd4400 = LU as AMD4400;
            if (amd4400 != null)
            {
                WriteLoopUnit(amd4400, Indent);
                return;
            }
            AMD4400i amd4400i = LU as AMD4400i;
            if (amd4400i != null)
            {
                WriteLoopUnit(amd4400i, Indent);
                return;
            }
            AMD5400i amd5400i = LU as AMD5400i;
            if (amd5400i != null)
            {
                WriteLoopUnit(amd5400i, Indent);
                return;
            }
            OPT4401 opt4401 = LU as OPT4401;
            if (opt4401 != null)
            {
                WriteLoopUnit(opt4401, Indent);
                return;
            }
            OPT4401i opt4401i = LU as OPT4401i;
            if (opt4401i != null)
            {
                WriteLoopUnit(opt4401i, Indent);
                return;
            }
            OPT5401i opt5401i = LU as OPT5401i;
            if (opt5401i != null)
            {
                WriteLoopUnit(opt5401i, Indent);
                return;
            }

            ADB2330 adb2330 = LU as ADB2330;
            if (adb2330 != null)
            {
                WriteLoopUnit(adb2330, Indent);
                return;
            }

            ION2300 ion2300 = LU as ION2300;
            if (ion2300 != null)
            {
                WriteLoopUnit(ion2300, Indent);
                return;
            }

            OPT2304 opt2304 = LU as OPT2304;
            if (opt2304 != null)
            {
                WriteLoopUnit(opt2304, Indent);
                return;
            }

            AHD3308 ahd3308 = LU as AHD3308;
            if (ahd3308 != null)
            {
                WriteLoopUnit(ahd3308, Indent);
                return;
            }

            AHD2340_2341 ahd = LU as AHD2340_2341;
            if (ahd != null)
            {
                WriteLoopUnit(ahd, Indent);
                return;
            }

            AMD4300 amd4300 = LU as AMD4300;
            if (amd4300 != null)
            {
                WriteLoopUnit(amd4300, Indent);
                return;
            }

            MCP3333 mcp3333 = LU as MCP3333;
            if (mcp3333 != null)
            {
                WriteLoopUnit(mcp3333, Indent);
                return;
            }

            MCP2333 mcp2333 = LU as MCP2333;
            if (mcp2333 != null)
            {
                WriteLoopUnit(mcp2333, Indent);
                return;
            }

            MCP4433 mcp4433 = LU as MCP4433;
            if (mcp4433 != null)
            {
                WriteLoopUnit(mcp4433, Indent);
                return;
            }

            ZI12821 zi12821 = LU as ZI12821;
            if (zi12821 != null)
            {
                WriteLoopUnit(zi12821, Indent);
                return;
            }

            SCI4415 sci4415 = LU as SCI4415;
            if (sci4415 != null)
            {
                WriteLoopUnit(sci4415, Indent);
                return;
            }
            SCI4370 sci4370 = LU as SCI4370;
            if (sci4370 != null)
            {
                WriteLoopUnit(sci4370, Indent);
                return;
            }

            EPS3366 eps3366 = LU as EPS3366;
            if (eps3366 != null)
            {
                WriteLoopUnit(eps3366, Indent);
                return;
            }

            PowerSupply1204 ps1204 = LU as PowerSupply1204;
            if (ps1204 != null)
            {
                WriteLoopUnit(ps1204, Indent);
                return;
            }

            PowerSupplyWithIsolator4466 ps4466 = LU as PowerSupplyWithIsolator4466;
            if (ps4466 != null)
            {
                WriteLoopUnit(ps4466, Indent);
                return;
            }

            SU23364 su23364 = LU as SU23364;
            if (su23364 != null)
            {
                WriteLoopUnit(su23364, Indent);
                return;
            }

            SU24464 su24464 = LU as SU24464;
            if (su24464 != null)
            {
                WriteLoopUnit(su24464, Indent);
                return;
            }
            ASI3377 asi3377 = LU as ASI3377;
            if (asi3377 != null)
            {
                WriteLoopUnit(asi3377, Indent);
                return;
            }

            ASI4477 asi4477  = LU as ASI4477;
            if (asi4477 != null)
            {
                WriteLoopUnit(asi4477, Indent);
                return;
            }

            ASB3378 asb3378 = LU as ASB3378;
            if (asb3378 != null)
            {
                WriteLoopUnit(asb3378, Indent);
                return;
            }
            ASB3379 asb3379 = LU as ASB3379;
            if (asb3379 != null)
            {
                WriteLoopUnit(asb3379, Indent);
                return;
            }
            MIO3361 mio3361 = LU as MIO3361;
            if (mio3361 != null)
            {
                WriteLoopUnit(mio3361, Indent);
                return;
            }

            MIO4461 mio4461 = LU as MIO4461;
            if (mio4461 != null)
            {
                WriteLoopUnit(mio4461, Indent);
                return;
            }
            IOUnit4462 iou4462 = LU as IOUnit4462;
            if (iou4462 != null)
            {
                WriteLoopUnit(iou4462, Indent);
                return;
            }

            MIO4461ForFanControl mioff = LU as MIO4461ForFanControl;
            if (mioff != null)
            {
                WriteLoopUnit(mioff, Indent);
                return;
            }

            MIO3361ForFanControl mio3ff = LU as MIO3361ForFanControl;
            if (mio3ff != null)
            {
                WriteLoopUnit(mio3ff, Indent);
                return;
            }

            AddressableBeacon4380 ab4380 = LU as AddressableBeacon4380;
            if (ab4380 != null)
            {
                WriteLoopUnit(ab4380, Indent);
                return;
            }

            //base-class
            VisualAlarmDevice4381 vad4381 = LU as VisualAlarmDevice4381;
            if (vad4381 != null)
            {
                WriteLoopUnit(vad4381, Indent);
                return;
            }
            EnhancedLightIndicator4383 eli4383 = LU as EnhancedLightIndicator4383;
            if (eli4383 != null)
            {
                WriteLoopUnit(eli4383, Indent);
                return;
            }
            VAD4483 vad = LU as VAD4483;
            if (vad != null)
            {
                WriteLoopUnit(vad, Indent);
                return;
            }



            LI4418 li4418 = LU as LI4418;
            if (li4418 != null)
            {
                WriteLoopUnit(li4418, Indent);
                return;
            }
            
            AddressableBaseStationForWirelessUnits4610 basestation = LU as AddressableBaseStationForWirelessUnits4610;
            if (basestation != null)
            {
                WriteLoopUnit(basestation, Indent);
                return;
            }
            WirelessPhotoelectricSmokeDetector4601 wirelessSmokeDetector = LU as WirelessPhotoelectricSmokeDetector4601;
            if (wirelessSmokeDetector != null)
            {
                WriteLoopUnit(wirelessSmokeDetector, Indent);
                return;
            }

            WirelessMCP4614 mcp = LU as WirelessMCP4614;
            if (mcp != null)
            {
                WriteLoopUnit(mcp, Indent);
                return;
            }

            AlarmAcknowledgeFacilityControl alarmControl = LU as AlarmAcknowledgeFacilityControl;
            if (alarmControl != null)
            {
                WriteLoopUnit(alarmControl, Indent);
                return;
            }
            WirelessAlarmAcknowledgeFacilityControl wirelessAlarmControl = LU as WirelessAlarmAcknowledgeFacilityControl;
            if (wirelessAlarmControl != null)
            {
                WriteLoopUnit(wirelessAlarmControl, Indent);
                return;
            }

            AspectLazeer laser = LU as AspectLazeer;
            if (laser != null)
            {
                WriteLoopUnit(laser, Indent);
                return;
            }
            AspectNitroGrizzle grizzle = LU as AspectNitroGrizzle;
            if (grizzle != null)
            {
                WriteLoopUnit(grizzle, Indent);
                return;
            }

            // Generic8_8
            GenericEightInEightOut gen = LU as GenericEightInEightOut;
            if (gen != null)
            {
                // This type goes to a separately named writer instead of a WriteLoopUnit overload,
                // so it is emitted as a GENERIC block rather than a unit-specific one.
                WriteGenericEightInEightOut(gen, Indent);
                return;
            }

            AddressableBaseStationForWirelessUnits4630 basestation4630 = LU as AddressableBaseStationForWirelessUnits4630;
            if (basestation4630 != null)
            {
                WriteLoopUnit(basestation4630, Indent);
                return;
            }
            WirelessMultiDetector4621 md4621 = LU as WirelessMultiDetector4621;
            if (md4621 != null)
            {
                // Last test in the chain, so no return is needed; the method ends either way.
                WriteLoopUnit(md4621, Indent);
            }
        }

        /// <summary>
        /// Emits a START GENERIC ... END GENERIC block whose header fields and child items both sit
        /// one tab deeper than the markers. For example, with Indent "\t" and Id 12, the output
        /// begins "\tSTART GENERIC" then "\t\tID 12" and ends "\tEND GENERIC". Child writers
        /// receive Indent + "\t" and add their own deeper nesting.
        /// </summary>
        void WriteGenericEightInEightOut(GenericEightInEightOut LU, string Indent)
        {
            WL(Indent + "START GENERIC");

            WL(Indent + "\tID " + LU.Id);
            WL(Indent + "\tNAME " + LU.Name);
            WL(Indent + "\tTEMPLATE " + LU.TemplateName);
            WL(Indent + "\tSEQUENCENUMBER " + LU.SequenceNumber);

            // An item whose type matches none of the four tests is skipped silently. Tests run in
            // order, so an item that passes both the SupervisedInput and Input tests goes only to
            // WriteSupervisedInput. The two output kinds share the WriteOutput name and are told
            // apart by the cast's type.
            foreach (EBLObject o in LU.Items)
            {
                if (o is SupervisedInput)
                {
                    WriteSupervisedInput((SupervisedInput)o, Indent + "\t");
                }
                else if (o is Input)
                {
                    WriteInput((Input)o, Indent + "\t");
                }
                else if (o is RelayOutput)
                {
                    WriteOutput((RelayOutput)o, Indent + "\t");
                }
                else if (o is SupervisedVoltageOutput)
                {
                    WriteOutput((SupervisedVoltageOutput)o, Indent + "\t");
                }
            }
            WL(Indent + "END GENERIC");
        }

        /// <summary>
        /// Wraps all units in START LOOPUNITS / END LOOPUNITS, with each unit one tab deeper than
        /// the markers. Units are written in the collection's enumeration order. An empty
        /// collection still writes both marker lines and nothing between them.
        /// </summary>
        void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
        {
            WL(Indent + "START LOOPUNITS");

            foreach (LoopUnit lu in LoopUnits)
            {
                WriteLoopUnit(lu, Indent + "\t");
            }
            WL(Indent + "END LOOPUNITS");
        }

        /// <summary>
        /// Fills a new 4601 detector from the lines that follow. Reading stops when CheckEnd
        /// matches the tag "4601", when NextLine returns null, or when a line yields no tokens; in
        /// the last two cases the partly filled unit is still returned. Unrecognized commands are
        /// ignored. A command that appears twice keeps its later value.
        /// </summary>
        LoopUnit Read4601()
        {
            string sName = string.Empty;
            uint u32 = 0;

            WirelessPhotoelectricSmokeDetector4601 wpsd = new WirelessPhotoelectricSmokeDetector4601();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4601"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    // Assign receives the local by ref, and the value is then copied into the
                    // property, because a property cannot be passed by ref.
                    Assign(ref sName, tokens);
                    wpsd.Name = sName;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    wpsd.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Enum.Parse takes a case-sensitive member name or a numeric string and throws
                    // ArgumentException for an unknown name, which aborts the whole read. Unlike
                    // Read4621, this unit keeps its sound types as eSoundType values.
                    wpsd.HighPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[TOKEN_PARAMETER]);
                }
                else if (tokens[TOKEN_COMMAND] == "LOWPRIORITYSOUNDTYPE")
                {
                    wpsd.LowPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[TOKEN_PARAMETER]);
                }
                else if (tokens[TOKEN_COMMAND] == "MEDPRIORITYSOUNDTYPE")
                {
                    wpsd.MediumPrioritySoundType = (eSoundType)Enum.Parse(typeof(eSoundType), tokens[TOKEN_PARAMETER]);
                }
                else if (tokens[TOKEN_COMMAND] == "START")
                {
                    // A START line opens a nested block. The reader called here consumes that
                    // block's lines, so this loop resumes after it. A START with any other
                    // parameter matches no branch and is ignored.
                    if (tokens[TOKEN_PARAMETER] == "OUTPUTS")
                    {
                        ReadOutputs(wpsd.GetOutputs());
                    }
                    else if (tokens[TOKEN_PARAMETER] == "APS")
                    {
                        // Once the block is read, every point that GetAlarmPoints returns gets
                        // this detector as its Parent. The back-links are therefore set before the
                        // unit is returned.
                        ReadAlarmPoints(wpsd.GetAlarmPoints());
                        foreach (AlarmPoint ap in wpsd.GetAlarmPoints())
                        {
                            ap.Parent = wpsd;
                        }
                    }

                }

            }

            return wpsd;
        }

        /// <summary>
        /// Reads a 4621 wireless multi-detector section in the same token loop as Read4601. This
        /// unit adds a detection mode, a serial number, a disable time channel and an optional
        /// algorithm data block.
        /// </summary>
        LoopUnit Read4621()
        {
            string s = string.Empty;
            int i = 0;

            uint u32 = 0;
            WirelessMultiDetector4621 wmd = new WirelessMultiDetector4621();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4621"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    wmd.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    wmd.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "DETECTIONMODE")
                {
                    // The string local s is reused here after NAME. Each branch copies its value
                    // out at once, so the reuse does not mix values between commands.
                    Assign(ref s, tokens);
                    wmd.DetectorMode = (eDetectionMode)Enum.Parse(typeof(eDetectionMode), s);

                }
                else if (tokens[TOKEN_COMMAND] == "HIGHPRIORITYSOUNDTYPE")
                {
                    // Sound types are stored here as plain ints through Assign, with no enum
                    // parsing, unlike the 4601 reader.
                    Assign(ref i, tokens);
                    wmd.HighPrioritySoundType = i;
                }
                else if (tokens[TOKEN_COMMAND] == "LOWPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, tokens);
                    wmd.LowPrioritySoundType = i;
                }
                else if (tokens[TOKEN_COMMAND] == "MEDPRIORITYSOUNDTYPE")
                {
                    Assign(ref i, tokens);
                    wmd.MediumPrioritySoundType = i;
                }
                else if (tokens[TOKEN_COMMAND] == "SERIAL")
                {
                    Assign(ref s, tokens);
                    // The text is loaded into the SerialNumber object the unit already holds,
                    // through FromSaveString; the object itself is not replaced.
                    wmd.SerialNumber.FromSaveString(s);
                }
                else if (tokens[TOKEN_COMMAND] == "SDDISTC")
                {
                    // A fresh null local on each SDDISTC line means no earlier value can carry
                    // over into AssignTimeChannel. Going through a local also lets the result be
                    // stored whether the target member is a field or a property.
                    EBLObject tc = null;
                    AssignTimeChannel(ref tc, tokens);
                    wmd.SmokeDetectorDisableTimeChannel = tc;
                }
                else if (tokens[TOKEN_COMMAND] == "START")
                {
                    if (tokens[TOKEN_PARAMETER] == "ALGDAT")
                    {
                        // The mode is checked at the moment the START ALGDAT line is met, so
                        // DETECTIONMODE must come earlier in the section. If DETECTIONMODE comes
                        // later or names another mode, this block is not passed to
                        // ReadAlgorithmData.
                        if (wmd.DetectorMode == eDetectionMode.Algorithm1)
                        {
                            // The fixed arguments 4 and 119 are specific to this unit.
                            // ReadAlgorithmDataList is given 4 and 78 for AMD4400 and 0 and 2 for
                            // OPT4301.
                            ReadAlgorithmData(wmd.AlgorithmData, 4, 119);
                        }
                    }
                    else if (tokens[TOKEN_PARAMETER] == "OUTPUTS")
                    {
                        ReadOutputs(wmd.GetOutputs());
                    }
                    else if (tokens[TOKEN_PARAMETER] == "APS")
                    {
                        ReadAlarmPoints(wmd.GetAlarmPoints());
                        foreach (AlarmPoint ap in wmd.GetAlarmPoints())
                        {
                            ap.Parent = wmd;
                        }
                    }

                }
            }

            return wmd;
        }

        /// <summary>
        /// Reads only NAME, ID and SEQUENCENUMBER for a 4610 base station. Every other command,
        /// including START lines, falls through and is ignored until the "4610" end tag.
        /// </summary>
        LoopUnit Read4610()
        {
            string sName = string.Empty;
            uint u32 = 0;

            AddressableBaseStationForWirelessUnits4610 bs4610 = new AddressableBaseStationForWirelessUnits4610();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4610"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref sName, tokens);
                    bs4610.Name = sName;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    bs4610.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "SEQUENCENUMBER")
                {
                    // u32 is shared by ID and SEQUENCENUMBER. Each value is copied into the unit
                    // straight away, so a later line cannot change the earlier one.
                    Assign(ref u32, tokens);
                    bs4610.SequenceNumber = u32;
                }
            }

            return bs4610;
        }

        /// <summary>
        /// Like Read4610, but it also reads CHANNEL as an int and MULTIHOP as a bool into the 4630
        /// base station. Fields whose command never appears keep whatever the constructor set.
        /// </summary>
        LoopUnit Read4630()
        {
            string s = string.Empty;
            uint u32 = 0;
            int i32 = 0;

            AddressableBaseStationForWirelessUnits4630 bs4630 = new AddressableBaseStationForWirelessUnits4630();
            bool b = false;

            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4630"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    bs4630.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    bs4630.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "SEQUENCENUMBER")
                {
                    Assign(ref u32, tokens);
                    bs4630.SequenceNumber = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "CHANNEL")
                {
                    Assign(ref i32, tokens);
                    bs4630.Channel = i32;
                }
                else if (tokens[TOKEN_COMMAND] == "MULTIHOP")
                {
                    // b starts at false, and after each MULTIHOP line it holds the value Assign
                    // wrote into it.
                    Assign(ref b, tokens);
                    bs4630.Multihop = b;
                }
            }

            return bs4630;
        }

        /// <summary>
        /// Reads the wireless call point's NAME and ID and its alarm points. Only a START APS line
        /// is handed on to a nested reader.
        /// </summary>
        LoopUnit Read4614()
        {
            string s = string.Empty;
            uint u32 = 0;

            WirelessMCP4614 mcp4614 = new WirelessMCP4614();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "4614"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    mcp4614.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    mcp4614.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "START")
                {
                    if (tokens[TOKEN_PARAMETER] == "APS")
                    {
                        ReadAlarmPoints(mcp4614.GetAlarmPoints());
                        foreach (AlarmPoint ap in mcp4614.GetAlarmPoints())
                        {
                            ap.Parent = mcp4614;
                        }
                    }

                }
            }

            return mcp4614;
        }

        /// <summary>
        /// Reads an OPT4301 section, ending at the "OPT4301" tag. This unit accepts an
        /// ALGORITHMDATALIST block rather than the ALGDAT block used by Read4621.
        /// </summary>
        LoopUnit ReadOPT4301()
        {
            string s = string.Empty;
            uint u32 = 0;

            OPT4301 opt4301 = new OPT4301();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "OPT4301"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    opt4301.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    opt4301.Id = u32;
                }

                else if (tokens[TOKEN_COMMAND] == "START")
                {
                    if (tokens[TOKEN_PARAMETER] == "APS")
                    {
                        ReadAlarmPoints(opt4301.GetAlarmPoints());
                        foreach (AlarmPoint ap in opt4301.GetAlarmPoints())
                        {
                            ap.Parent = opt4301;
                        }
                    }
                    else if (tokens[TOKEN_PARAMETER] == "ALGORITHMDATALIST")
                    {
                        // The unit's single AlgorithmData is wrapped in a one-element array to fit
                        // ReadAlgorithmDataList's array parameter, with the arguments 0 and 2 for
                        // this unit.
                        ReadAlgorithmDataList(new AlgorithmData[] { opt4301.AlgorithmData }, 0, 2);
                    }
                }
            }

            return opt4301;
        }

        /// <summary>
        /// Reads an Aspect Lazeer section. Most of its settings go into SpecificInformation rather
        /// than onto the unit itself, and two detection types are mapped through
        /// Application.Instance.
        /// </summary>
        LoopUnit ReadAspectLazeer()
        {
            string s = string.Empty;
            uint u32 = 0;
            // Unlike Read4621's per-line local, this time-channel variable lives for the whole
            // loop and is shared by every ALTERNATIVETYPETIMECHANNEL line.
            EBLObject tc = null; //temp variable for handling time channels

            AspectLazeer asl = new AspectLazeer();

            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASPECTLAZEER"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    asl.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    asl.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "DISABLETIME")
                {
                    Assign(ref u32, tokens);
                    // The uint is cast to int, so in an unchecked context a value above
                    // int.MaxValue wraps around. For example, 4294967295 becomes -1, while
                    // ordinary values such as 30 stay the same.
                    asl.SpecificInformation.DisableTime = (int)u32;
                }
                else if (tokens[TOKEN_COMMAND] == "DETECTIONTYPE")
                {
                    // The token is first parsed as an eAspectDetectionType, and an unknown name
                    // throws. The parsed value is then mapped through Application.Instance, so
                    // that singleton must be usable whenever a document is being read.
                    asl.SpecificInformation.DetectionType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), tokens[TOKEN_PARAMETER]));
                }
                else if (tokens[TOKEN_COMMAND] == "ALTERNATIVETYPE")
                {
                    asl.SpecificInformation.AlternativeType = Application.Instance.GetAspectLazeerDetectionType((eAspectDetectionType)Enum.Parse(typeof(eAspectDetectionType), tokens[TOKEN_PARAMETER]));
                }
                else if (tokens[TOKEN_COMMAND] == "ALTERNATIVETYPETIMECHANNEL")
                {
                    AssignTimeChannel(ref tc, tokens);
                    asl.SpecificInformation.AlternativeTypeTimeChannel = tc;
                }
                else if (tokens[TOKEN_COMMAND] == "START" && tokens[TOKEN_PARAMETER] == "APS")
                {

                    ReadAlarmPoints(asl.GetAlarmPoints());
                    foreach (AlarmPoint ap in asl.GetAlarmPoints())
                    {
                        ap.Parent = asl;
                    }
                }
            }

            return asl;
        }

        /// <summary>
        /// Reads an Aspect Nitro Grizzle section, which carries alarm points and inputs.
        /// DisableTime is stored directly on the unit, not in a SpecificInformation object as in
        /// ReadAspectLazeer, with the same uint-to-int cast.
        /// </summary>
        LoopUnit ReadAspectNitroGrizzle()
        {
            string s = string.Empty;
            uint u32 = 0;

            AspectNitroGrizzle ang = new AspectNitroGrizzle();

            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "ASPECTNITROGRIZZLE"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    ang.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    ang.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "DISABLETIME")
                {
                    Assign(ref u32, tokens);
                    ang.DisableTime = (int)u32;
                }
                else if (tokens[TOKEN_COMMAND] == "START")
                {
                    if (tokens[TOKEN_PARAMETER] == "APS")
                    {
                        ReadAlarmPoints(ang.GetAlarmPoints());
                        foreach (AlarmPoint ap in ang.GetAlarmPoints())
                        {
                            ap.Parent = ang;
                        }
                    }
                    else if (tokens[TOKEN_PARAMETER] == "INPUTS")
                    {
                        // Inputs are read straight into the collection GetInputs returns. Unlike
                        // alarm points, no Parent links are set here afterwards.
                        ReadInputs(ang.GetInputs(), false);
                    }
                }
            }

            return ang;
        }

        /// <summary>
        /// Reads an AMD4400 section, ending at the "AMD4400" tag. It handles name, id, disable time
        /// channel, serial number, alarm points and an algorithm data list.
        /// </summary>
        LoopUnit ReadAMD4400()
        {
            string s = string.Empty;
            uint u32 = 0;

            AMD4400 amd4400 = new AMD4400();
            for (string[] tokens = NextLine(); tokens != null && tokens.Length > 0 && !CheckEnd(tokens, "AMD4400"); tokens = NextLine())
            {
                if (tokens[TOKEN_COMMAND] == "NAME")
                {
                    Assign(ref s, tokens);
                    amd4400.Name = s;
                }
                else if (tokens[TOKEN_COMMAND] == "ID")
                {
                    Assign(ref u32, tokens);
                    amd4400.Id = u32;
                }
                else if (tokens[TOKEN_COMMAND] == "SDDISTC")
                {
                    // C# allows a ref argument only on a variable, so
                    // SmokeDetectorDisableTimeChannel here must be a field (or a ref-returning
                    // property) that AssignTimeChannel writes in place, with no local in between.
                    AssignTimeChannel(ref amd4400.SmokeDetectorDisableTimeChannel, tokens);
                }

                else if (tokens[TOKEN_COMMAND] == "SERIAL")
                {
                    Assign(ref s, tokens);
                    amd4400.SerialNumber.FromSaveString(s);
                }

                else if (tokens[TOKEN_COMMAND] == "START")
                {
                    if (tokens[TOKEN_PARAMETER] == "APS")
                    {

                        ReadAlarmPoints(amd4400.GetAlarmPoints());
                        foreach (AlarmPoint ap in amd4400.GetAlarmPoints())
                        {
                            ap.Parent = amd4400;
                        }
                    }
                    else if (tokens[TOKEN_PARAMETER] == "ALGORITHMDATALIST")
                    {
                        // As in ReadOPT4301, the one AlgorithmData is wrapped in an array; this
                        // unit uses the arguments 4 and 78.
                        ReadAlgorithmDataList(new AlgorithmData[] { amd4400.AlgorithmData }, 4, 78);
                    }
                }
            }

            return amd4400;
        }
    }
}
