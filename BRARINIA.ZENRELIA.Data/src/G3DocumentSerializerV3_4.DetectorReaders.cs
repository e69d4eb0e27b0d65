/*
 * Reads the body of each loop-unit block from a line-based save document and returns the filled
 * unit as a LoopUnit. Every reader creates a new unit object and pulls lines with NextLine. It
 * stops when NextLine gives null or a line with no words, or when CheckEnd recognises the end
 * marker for the reader's own tag. Within a block, the first word of a line selects the property
 * to set, and Assign converts the line's words into a typed temporary; keys a reader does not test
 * for are skipped. Lines starting with START hand the same line stream to a shared sub-reader,
 * such as ReadAlarmPoints, ReadAlgorithmDataList, ReadOutputs or ReadInputs, which consumes its
 * nested section before the reader's loop continues.
 */
using System;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
namespace BRARINIA.ZENRELIA.Data {
    #region Data.G3DocumentSerializerV3_4

    public partial class G3DocumentSerializerV3_4 : IDocumentSerializer {

        #region Private Methods

        /// <summary>
        /// Parses an OPT4401 block into a new OPT4401. On return, the last line consumed is the one
        /// CheckEnd matched, or the stream is exhausted. Keys handled are NAME, ID and SERIAL, plus
        /// the nested APS and ALGORITHMDATALIST sections.
        /// </summary>
        private LoopUnit ReadOPT4401() {
            // Assign writes through a ref parameter, so one string temporary and one UInt32
            // temporary are reused by every branch instead of a local per key.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;

            OPT4401 LUnit = new OPT4401();
            // The first line is read before the loop so the loop test can check it for the end
            // marker. Each pass then reads the next line at the bottom of the body.
            string[] Words = NextLine();

            // Three exits: null from NextLine, an empty word array, or CheckEnd matching the
            // "OPT4401" end. A key that occurs twice in a block overwrites the earlier value,
            // because each branch assigns unconditionally.
            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "OPT4401"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SERIAL") {
                    Assign(ref StringTemp, Words);
                    // The serial number is filled in place through FromSaveString rather than
                    // replaced, so it relies on the new OPT4401 already holding a SerialNumber
                    // object.
                    LUnit.SerialNumber.FromSaveString(StringTemp);
                }
                else if (Words[0] == "START") {
                    // START opens a nested section, and Words[1] names which sub-reader takes
                    // over. A section name not listed here is not consumed by a sub-reader, so its
                    // inner lines come back through this loop as ordinary keys.
                    if (Words[1] == "APS") {
                        // ReadAlarmPoints consumes the whole APS section from the shared line
                        // stream and adds to the collection returned by GetAlarmPoints.
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        // Runs after the section is read, so every alarm point now in the
                        // collection gets this unit as its Parent back-reference.
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST") {
                        // The single AlgorithmData is wrapped in a one-element array because
                        // ReadAlgorithmDataList takes an array. The integers 4 and 79 are passed
                        // as they stand; other unit types pass other pairs, for example 4 and 112
                        // for OPT4401i, or 3 and 75 for ION2300.
                        ReadAlgorithmDataList(new AlgorithmData[] { LUnit.AlgorithmData }, 4, 79 );
                    }
                }
                // Advances to the next line, which the while test checks before any key is
                // dispatched.
                Words = NextLine();
            }
            return LUnit;
        }

        /// <summary>
        /// Parses an OPT4401i block. It follows the same pattern as ReadOPT4401 with one extra key,
        /// SEQUENCENUMBER, a different integer pair for the algorithm list, and the end tag
        /// "OPT4401i".
        /// </summary>
        private LoopUnit ReadOPT4401i() {
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;

            OPT4401i LUnit = new OPT4401i();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "OPT4401i"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    // UIntTemp is shared with the ID branch. Each branch assigns the temporary
                    // first and then copies it, so the sequence number comes from this line's
                    // words.
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                else if (Words[0] == "SERIAL") {
                    Assign(ref StringTemp, Words);
                    LUnit.SerialNumber.FromSaveString(StringTemp);
                }
                else if (Words[0] == "START") {
                    if (Words[1] == "APS") {
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST") {
                        // The same wrapping as in ReadOPT4401, here with the integer arguments 4
                        // and 112.
                        ReadAlgorithmDataList(new AlgorithmData[] { LUnit.AlgorithmData }, 4, 112);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadADB2330() {
            // Parses an ADB2330 block. It has no algorithm data; besides NAME, ID and the APS
            // section, it reads one boolean key, EXTLED, through its own boolTemp.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            bool boolTemp = false;
            ADB2330 LUnit = new ADB2330();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "ADB2330"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "START") {
                    // Only APS is acted on under START here. Any other START line is read past
                    // without consuming a nested section.
                    if (Words[1] == "APS") {
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                }
                else if (Words[0] == "EXTLED") {
                    // Assign turns the line's words into a bool in boolTemp, which is then copied
                    // into UseExternalLine.
                    Assign(ref boolTemp, Words);
                    LUnit.UseExternalLine = boolTemp;
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadION2300() {
            // Parses an ION2300 block: NAME, ID, APS and ALGORITHMDATALIST, with no SERIAL or
            // SEQUENCENUMBER keys.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            ION2300 LUnit = new ION2300();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "ION2300"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "START") {
                    if (Words[1] == "APS") {
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST") {
                        // Passes the integer pair 3 and 75 unchanged to the shared algorithm list
                        // reader.
                        ReadAlgorithmDataList(new AlgorithmData[] { LUnit.AlgorithmData }, 3, 75);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadOPT2304() {
            // Parses an OPT2304 block. It has the same keys and sections as ReadION2300 and passes
            // the integer pair 3 and 76 to the algorithm list reader.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            OPT2304 LUnit = new OPT2304();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "OPT2304"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "START") {
                    if (Words[1] == "APS") {
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST") {
                        ReadAlgorithmDataList(new AlgorithmData[] { LUnit.AlgorithmData }, 3, 76);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadAHD3308() {
            // Parses an AHD3308 block with NAME, ID, APS and ALGORITHMDATALIST.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;

            AHD3308 LUnit = new AHD3308();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "AHD3308"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "START") {
                    if (Words[1] == "APS") {
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST") {
                        // The integer pair passed here is 1 and 3, the smallest of the pairs used
                        // by the readers in this class.
                        ReadAlgorithmDataList(new AlgorithmData[] { LUnit.AlgorithmData }, 1, 3);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadAHD2340_2341() {
            // Parses an AHD2340_2341 block. It handles only NAME, ID and the APS section, and its
            // end tag carries the underscore exactly as written.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            AHD2340_2341 LUnit = new AHD2340_2341();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "AHD2340_2341"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "APS")) {
                    ReadAlarmPoints(LUnit.GetAlarmPoints());
                    foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                        AP.Parent = LUnit;
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadAAFC() {
            // Parses an AAFC block into an AlarmAcknowledgeFacilityControl. Besides NAME and ID,
            // it reads an enum TYPE, a zone, a repeat counter, an abort flag and a fixed block of
            // five zone/address pairs.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            bool boolTemp = false;

            AlarmAcknowledgeFacilityControl LUnit = new AlarmAcknowledgeFacilityControl();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "AAFC"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "TYPE") {
                    // Enum.Parse accepts the word as a case-sensitive member name or as numeric
                    // text. A word that is neither makes it throw, and the exception leaves this
                    // reader without returning a unit.
                    LUnit.AAFCType = (eAAFCType)Enum.Parse(typeof(eAAFCType), Words[1]);
                }
                else if (Words[0] == "AAFZONE") {
                    Assign(ref UIntTemp, Words);
                    // UIntTemp is reused here. It was last written by whichever UInt32 key came
                    // before, but Assign writes it again before the copy.
                    LUnit.AAFCZone = UIntTemp;
                }
                else if (Words[0] == "REPEATCOUNTER") {
                    Assign(ref UIntTemp, Words);
                    // The cast runs in C#'s default unchecked context, so a stored value above
                    // Int32.MaxValue wraps; for example, 4294967295 becomes -1.
                    LUnit.RepeatCounter = (Int32)UIntTemp;
                }
                else if (Words[0] == "ABORTDELAYONHEAT") {
                    Assign(ref boolTemp, Words);
                    LUnit.AbortDelayOnHeat = boolTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "ZONEADDRESSES")) {
                    // Reads exactly ten lines: five pairs, each made of a zone line then an
                    // address line. Only the first word of each line is used, and UInt32.Parse
                    // throws on text that is not an unsigned integer. The section has no end check
                    // of its own; after the tenth line, control returns to the NextLine call at
                    // the bottom of the outer loop. ZoneAddresses must have at least five entries.
                    for (int i = 0; i < 5; i++) {
                        Words = NextLine();
                        LUnit.ZoneAddresses[i].Zone = UInt32.Parse(Words[0]);
                        Words = NextLine(); LUnit.ZoneAddresses[i].Address = UInt32.Parse(Words[0]);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadWirelessAAFC() {
            // Parses a WAAFC block into a WirelessAlarmAcknowledgeFacilityControl. It matches
            // ReadAAFC except that it has no TYPE key and checks the end tag "WAAFC".
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            bool boolTemp = false;

            WirelessAlarmAcknowledgeFacilityControl LUnit = new WirelessAlarmAcknowledgeFacilityControl();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "WAAFC"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "AAFZONE") {
                    Assign(ref UIntTemp, Words);
                    LUnit.AAFCZone = UIntTemp;
                }
                else if (Words[0] == "REPEATCOUNTER") {
                    Assign(ref UIntTemp, Words);
                    // The same unchecked UInt32-to-Int32 cast as in ReadAAFC, so 4294967295 would
                    // be stored as -1.
                    LUnit.RepeatCounter = (Int32)UIntTemp;
                }
                else if (Words[0] == "ABORTDELAYONHEAT") {
                    Assign(ref boolTemp, Words);
                    LUnit.AbortDelayOnHeat = boolTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "ZONEADDRESSES")) {
                    // The same fixed ten-line read of five zone/address pairs as in ReadAAFC, with
                    // the same reliance on UInt32.Parse and on ZoneAddresses holding five entries.
                    for (int i = 0; i < 5; i++) {
                        Words = NextLine();
                        LUnit.ZoneAddresses[i].Zone = UInt32.Parse(Words[0]);
                        Words = NextLine(); LUnit.ZoneAddresses[i].Address = UInt32.Parse(Words[0]);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadAMD4300() {
            // Parses an AMD4300 block. This unit carries two AlgorithmData objects, smoke and
            // heat, and a FUNCTIONALITY value that steers how the algorithm list is read.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;

            AMD4300 LUnit = new AMD4300();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "AMD4300"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "FUNCTIONALITY") {
                    // Functionality is passed by ref straight into Assign, which requires it to be
                    // a field rather than a property, so no temporary is needed.
                    Assign(ref LUnit.Functionality, Words);
                }
                else if (Words[0] == "START") {
                    if (Words[1] == "APS") {
                        ReadAlarmPoints(LUnit.GetAlarmPoints());
                        foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                            AP.Parent = LUnit;
                        }
                    }
                    else if (Words[1] == "ALGORITHMDATALIST") {
                        // Passes the smoke and heat data in that order and uses Functionality as
                        // it stands at this moment. A FUNCTIONALITY line must therefore come
                        // before START ALGORITHMDATALIST in the block; if it comes later, the list
                        // is read with the unit's default value.
                        ReadAlgorithmDataListForMultiSensor(new AlgorithmData[] { LUnit.SmokeAlgorithmData, LUnit.HeatAlgorithmData }, LUnit.Functionality);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadMCP3333() {
            // Parses an MCP3333 block: NAME, ID and APS only. Each alarm point is also tied to a
            // document time channel.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;

            MCP3333 LUnit = new MCP3333();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "MCP3333"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "APS")) {
                    ReadAlarmPoints(LUnit.GetAlarmPoints());
                    foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                        AP.Parent = LUnit;
                        // Every alarm point is given element 0 of _Doc.InternalTimeChannels. The
                        // document must therefore already have at least one internal time channel
                        // when this reader runs, or the index throws.
                        AP.DisableTimeChannel=_Doc.InternalTimeChannels[0];
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadMCP2333() {
            // Parses an MCP2333 block in the same way as ReadMCP3333, including the time channel
            // assignment, with the end tag "MCP2333".
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;

            MCP2333 LUnit = new MCP2333();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "MCP2333"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "APS")) {
                    ReadAlarmPoints(LUnit.GetAlarmPoints());
                    foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                        AP.Parent = LUnit;
                        // Depends on _Doc.InternalTimeChannels being filled before this block is
                        // read, as in ReadMCP3333.
                        AP.DisableTimeChannel=_Doc.InternalTimeChannels[0];
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadMCP4333() {
            // The method name and end tag say MCP4333, while the object created is an MCP4433.
            // Besides NAME, ID and APS, it reads SEQUENCENUMBER, the boolean MLAR and SERIAL.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            bool BoolTemp = false;
            MCP4433 LUnit = new MCP4433();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "MCP4333"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                else if (Words[0] == "MLAR") {
                    // BoolTemp, capitalised differently from the other readers, holds the parsed
                    // MLAR flag before it is copied to the unit.
                    Assign(ref BoolTemp, Words);
                    LUnit.MLAR = BoolTemp;
                }
                else if (Words[0] == "SERIAL") {
                    Assign(ref StringTemp, Words);
                    LUnit.SerialNumber.FromSaveString(StringTemp);
                }
                else if ((Words[0] == "START") && (Words[1] == "APS")) {
                    ReadAlarmPoints(LUnit.GetAlarmPoints());
                    foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                        AP.Parent = LUnit;
                        // The same fixed assignment of the first internal time channel to each
                        // alarm point as in the other MCP readers.
                        AP.DisableTimeChannel=_Doc.InternalTimeChannels[0];
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadZI12821() {
            // Parses a ZI12821 block with NAME, ID and APS. Its alarm points get a Parent but no
            // time channel.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            ZI12821 LUnit = new ZI12821();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "ZI12821"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "APS")) {
                    ReadAlarmPoints(LUnit.GetAlarmPoints());
                    foreach (AlarmPoint AP in LUnit.GetAlarmPoints()) {
                        AP.Parent = LUnit;
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadSCI4370() {
            // Parses an SCI4370 block with only NAME, ID and SEQUENCENUMBER. With no START
            // handling, any nested section's lines are scanned here as plain keys.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            SCI4370 LUnit = new SCI4370();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "SCI4370"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadSCI4415() {
            // Parses an SCI4415 block. It uses the same three keys as ReadSCI4370 and the end tag
            // "SCI4415".
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            SCI4415 LUnit = new SCI4415();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "SCI4415"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadDalrinor1204() {
            // Builds a PowerSupply1204 from the Units.Dalrinor namespace and reads only NAME and
            // ID. The end tag it checks is the upper-case "DALRINOR1204".
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            Units.Dalrinor.PowerSupply1204 LUnit = new Units.Dalrinor.PowerSupply1204();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "DALRINOR1204"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadEPS3366() {
            // Parses an EPS3366 block. Besides NAME and ID, it reads four float keys into the
            // unit's Consumption data through one shared FloatTemp.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            float FloatTemp = 0;
            EPS3366 LUnit = new EPS3366();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "EPS3366"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "CONSUMPTIONNORMAL") {
                    Assign(ref FloatTemp, Words);
                    // The floats are written into nested objects, Consumption.VoltageOutput and
                    // Consumption.Battery, so a new EPS3366 must already create them.
                    LUnit.Consumption.VoltageOutput.QuiescentValue = FloatTemp;
                }
                else if (Words[0] == "CONSUMPTIONALARM") {
                    Assign(ref FloatTemp, Words);
                    LUnit.Consumption.VoltageOutput.ActiveValue = FloatTemp;
                }
                else if (Words[0] == "REQBATTERYBACKUPNORMAL") {
                    Assign(ref FloatTemp, Words);
                    // The NORMAL and ALARM suffixes choose between the two required backup time
                    // properties on Consumption.Battery.
                    LUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = FloatTemp;
                }
                else if (Words[0] == "REQBATTERYBACKUPALARM") {
                    Assign(ref FloatTemp, Words);
                    LUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = FloatTemp;
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadEPS4466() {
            // Parses an EPS4466 block into a PowerSupplyWithIsolator4466. It has the four
            // consumption keys of EPS3366 plus SERIAL and SEQUENCENUMBER.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            float FloatTemp = 0;
            PowerSupplyWithIsolator4466 LUnit = new PowerSupplyWithIsolator4466();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "EPS4466"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SERIAL") {
                    Assign(ref StringTemp, Words);
                    // The serial number is filled in place with FromSaveString, as in the OPT
                    // readers.
                    LUnit.SerialNumber.FromSaveString(StringTemp);
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                else if (Words[0] == "CONSUMPTIONNORMAL") {
                    Assign(ref FloatTemp, Words);
                    // Same nested consumption targets as ReadEPS3366, reached through this unit's
                    // Consumption member.
                    LUnit.Consumption.VoltageOutput.QuiescentValue = FloatTemp;
                }
                else if (Words[0] == "CONSUMPTIONALARM") {
                    Assign(ref FloatTemp, Words);
                    LUnit.Consumption.VoltageOutput.ActiveValue = FloatTemp;
                }
                else if (Words[0] == "REQBATTERYBACKUPNORMAL") {
                    Assign(ref FloatTemp, Words);
                    LUnit.Consumption.Battery.RequiredBatteryBackupTimeOnNormal = FloatTemp;
                }
                else if (Words[0] == "REQBATTERYBACKUPALARM") {
                    Assign(ref FloatTemp, Words);
                    LUnit.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm = FloatTemp;
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadIOUnit4460() {
            // Parses an IO4460 block: NAME, ID, SEQUENCENUMBER and a nested OUTPUTS section
            // instead of alarm points.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            IO4460 LUnit = new IO4460();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "IO4460"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "OUTPUTS")) {
                    // ReadOutputs consumes the OUTPUTS section from the shared stream into the
                    // collection returned by GetOutputs.
                    ReadOutputs(LUnit.GetOutputs());
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadSU14471() {
            // Parses an SU14471 block into an SU1WithSCI4471. It has one Output and an OUTPUTS
            // section.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            SU1WithSCI4471 LUnit = new SU1WithSCI4471();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "SU14471"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SEQUENCENUMBER") {
                    Assign(ref UIntTemp, Words);
                    LUnit.SequenceNumber = UIntTemp;
                }
                else if (Words[0] == "MAXCURRENT0") {
                    Assign(ref UIntTemp, Words);
                    // The 0 suffix in MAXCURRENT0 and MINVOLTAGE0 maps to the unit's single Output
                    // property, not to an array element.
                    LUnit.Output.MaxCurrent = UIntTemp;
                }
                else if (Words[0] == "MINVOLTAGE0") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Output.MinVoltage = UIntTemp;
                }
                else if ((Words[0] == "START") && (Words[1] == "OUTPUTS")) {
                    ReadOutputs(LUnit.GetOutputs());
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadSU23364() {
            // Parses an SU23364 block: NAME, ID, FDC and an OUTPUTS section.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            SU23364 LUnit = new SU23364();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "SU23364"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "FDC") {
                    // FireDoorClosing is filled by ref directly from the line's words, so it is a
                    // field on the unit.
                    Assign(ref LUnit.FireDoorClosing, Words);
                }
                else if ((Words[0] == "START") && (Words[1] == "OUTPUTS")) {
                    ReadOutputs(LUnit.GetOutputs());
                }
                Words = NextLine();
            }
            return LUnit;
        }
        //---------------------------------------------------------
        private LoopUnit ReadSU24464() {
            // Parses an SU24464 block. It has two outputs addressed by index, the FDC field,
            // SERIAL, and both OUTPUTS and INPUTS sections.
            string StringTemp = string.Empty;
            UInt32 UIntTemp = 0;
            SU24464 LUnit = new SU24464();
            string[] Words = NextLine();

            while ((Words != null) && (Words.Length > 0) && (!CheckEnd(Words, "SU24464"))) {
                if (Words[0] == "NAME") {
                    Assign(ref StringTemp, Words);
                    LUnit.Name = StringTemp;
                }
                else if (Words[0] == "ID") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Id = UIntTemp;
                }
                else if (Words[0] == "SERIAL") {
                    Assign(ref StringTemp, Words);
                    LUnit.SerialNumber.FromSaveString(StringTemp);
                }
                else if (Words[0] == "FDC") {
                    Assign(ref LUnit.FireDoorClosing, Words);
                }
                else if (Words[0] == "MAXCURRENT0") {
                    Assign(ref UIntTemp, Words);
                    // The digit at the end of MAXCURRENT0, MAXCURRENT1, MINVOLTAGE0 and
                    // MINVOLTAGE1 picks the Outputs index. Outputs must therefore have at least
                    // two elements; for example, MINVOLTAGE1 writes Outputs[1].MinVoltage.
                    LUnit.Outputs[0].MaxCurrent = UIntTemp;
                }
                else if (Words[0] == "MAXCURRENT1") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Outputs[1].MaxCurrent = UIntTemp;
                }
                else if (Words[0] == "MINVOLTAGE0") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Outputs[0].MinVoltage = UIntTemp;
                }
                else if (Words[0] == "MINVOLTAGE1") {
                    Assign(ref UIntTemp, Words);
                    LUnit.Outputs[1].MinVoltage = UIntTemp;
                }
                else if (Words[0] == "START") {
                    if (Words[1] == "OUTPUTS") {
                        ReadOutputs(LUnit.GetOutputs());
                    }
                    else if (Words[1] == "INPUTS") {
                        // ReadInputs consumes the INPUTS section into the collection returned by
                        // GetInputs; the false argument is passed unchanged.
                        ReadInputs(LUnit.GetInputs(), false);
                    }
                }
                Words = NextLine();
            }
            return LUnit;
        }
        #endregion private Methods
    }
    #endregion Data.G3DocumentSerializerV3_4
}
