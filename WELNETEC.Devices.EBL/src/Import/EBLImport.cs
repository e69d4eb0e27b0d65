/*
 * Parses a line-based text export into a tree of configuration objects whose root is an
 * EBL512System. Every node type derives from EBLImport, whose Read loop takes lines until the
 * node's own END marker. Read passes each "KEY value" line to the virtual SetParam. A bare word
 * opens a nested block, which CreateObject creates, Read fills recursively and the parent's
 * AddChild stores. Subclasses override SetParam and AddChild to claim their own keys and child
 * types, and pass anything else down to the base, which throws, so an unexpected key or child
 * stops the whole import. The three public entry points wrap a file, string or reader and start
 * with an ImportRoot, which accepts only the EBL512System block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace WELNETEC.Devices.EBL.Import
{
    /// <summary>
    /// Base of every node in the imported tree. It holds the recursive reader and the two virtual
    /// hooks, SetParam and AddChild, that subclasses chain through.
    /// </summary>
    public class EBLImport
    {
        /// <summary>
        /// Decodes the file with code page 1252. The using block disposes the reader after parsing,
        /// including when parsing throws.
        /// </summary>
        public static EBL512System ImportFromFile(string strFile)
        {
            using (StreamReader pReader = new StreamReader(strFile, Encoding.GetEncoding(1252)))
            {
                return ImportFromStream(pReader);
            }
        }

        /// <summary>
        /// Same parse as ImportFromFile, but reads the lines from an in-memory string.
        /// </summary>
        public static EBL512System ImportFromText(string strData)
        {
            using (StringReader pReader = new StringReader(strData))
            {
                return ImportFromStream(pReader);
            }
        }

        /// <summary>
        /// This method does not dispose the reader, so the caller keeps ownership of it. Parsing
        /// starts at whatever line the reader is currently on.
        /// </summary>
        public static EBL512System ImportFromStream(TextReader pReader)
        {            
            ImportRoot pRoot = new ImportRoot();
            // The root reads with type "root", so it stops at a line "ENDroot" or at the end of
            // the input, whichever comes first.
            pRoot.Read(pReader, "root");

            // Reached when the input had no EBL512SYSTEM block at top level. If there were several
            // such blocks, ImportRoot keeps only the last one.
            if (pRoot.Root == null)
                throw new Exception("Invalid Win512 export file - no root found");

            return pRoot.Root;
        }

        /// <summary>
        /// Reads the lines that belong to this node and stops at "END" + strType. Nested blocks are
        /// read by recursive calls on the child, which use the same reader, so each call resumes
        /// right after the child's END line.
        /// </summary>
        protected void Read(TextReader pReader, string strType)
        {
            // For example, strType "INPUT" makes the loop stop at a line reading exactly
            // "ENDINPUT".
            string strEndMarker = "END" + strType;

            while (true)
            {
                string strLine = pReader.ReadLine();

                // End of input ends this level without an error. Every enclosing Read then also
                // gets null, so a block with no END marker is closed silently rather than
                // reported.
                if (strLine == null)
                    break;

                // Trimming lets nested blocks be indented. A line with only whitespace becomes
                // empty and is skipped.
                strLine = strLine.Trim();
                if (strLine.Length == 0)
                    continue;

                if (strLine.StartsWith("//"))
                    continue;

                // The match is exact and case-sensitive, and it is made after trimming. A
                // differently cased END line is split or treated as a child block instead.
                if (strLine == strEndMarker)
                    break;

                // Splits at the first space only. "TEXT Stairs east" gives key "TEXT" and value
                // "Stairs east". A line with two spaces after the key keeps a leading space in the
                // value.
                int nSpacePos = strLine.IndexOf(' ');
                if (nSpacePos > -1)
                {
                    string strParam = strLine.Substring(0, nSpacePos);
                    string strValue = strLine.Substring(nSpacePos + 1, (strLine.Length - (nSpacePos + 1)));

                    // TRUE and FALSE are rewritten for every key, text keys included, so "NAME
                    // TRUE" stores "True". Quotes are stripped only when the value starts and ends
                    // with one. Trim('"') then removes every leading and trailing quote, so a
                    // value that is a lone quote character becomes an empty string.
                    if (strValue == "TRUE")
                        strValue = bool.TrueString;
                    else if (strValue == "FALSE")
                        strValue = bool.FalseString;
                    else if (strValue.StartsWith("\"") && strValue.EndsWith("\""))
                        strValue = strValue.Trim('\"');

                    // Goes to the most derived override, which handles its own keys or passes the
                    // pair down toward the base. The base throws.
                    SetParam(strParam, strValue);
                }
                else
                {
                    // A line with no space names a child block. "PREWARNING TRUE" is a key of
                    // ControlUnit, but "PREWARNING" alone opens a PreWarning block. The child
                    // reads up to its own END line before AddChild sees it, so the child is fully
                    // filled when it is stored.
                    EBLImport pNewObject = CreateObject(strLine);
                    pNewObject.Read(pReader, strLine);
                    AddChild(pNewObject);
                }
            }
        }

        /// <summary>
        /// Maps a block name to a new node without checking the parent. The parent's AddChild
        /// decides whether that child is allowed. An unknown name throws, and the message names the
        /// parent's class, because GetType runs on the parent.
        /// </summary>
        private EBLImport CreateObject(string strType)
        {
            switch (strType)
            {
                case "INPUT":
                    return new Input();
                case "RELAYOUTPUT":
                    return new RelayOutput();
                case "VOLTAGEOUTPUT":
                    return new VoltageOutput();
                case "SOUNDEROUTPUT":
                    return new SounderOutput();
                case "LOOPUNIT":
                    return new LoopUnit();
                case "ALARMPOINT":
                    return new AlarmPoint();
                case "AAFZONE":
                    return new AAFZone();
                case "LOOP":
                    return new Loop();
                case "EXPANSIONBOARD":
                    return new ExpansionBoard();
                case "FBP_1587_UNIT":
                    return new FBP1587Unit();
                case "INTERLOCKINGCOMBINATION":
                    return new InterlockingCombination();
                case "ZONECONTROL":
                    return new ZoneControl();
                case "ZONEADDRESS":
                    return new ZoneAddress();
                case "IOMATRIXBOARD":
                    return new IOMatrixBoard();
                case "CONTROLUNIT":
                    return new ControlUnit();
                case "EBL512SYSTEM":
                    return new EBL512System();
                case "FANCONTROL":
                    return new FanControl();
                case "PREWARNING":
                    return new PreWarning();
                default:
                    throw new Exception(string.Format("Unhandled Object {0} in {1}", strType, GetType().Name));
            }
        }

        /// <summary>
        /// End of the SetParam chain. A key that no class in the hierarchy claims lands here, so
        /// unknown keys fail the import instead of being ignored.
        /// </summary>
        protected virtual void SetParam(string strParam, string strValue)
        {
            throw new Exception(string.Format("Unhandled Parameter {0}={1} in {2}", strParam, strValue, GetType().Name));
        }

        /// <summary>
        /// End of the AddChild chain. A child block that no class in the parent's hierarchy accepts
        /// fails the import.
        /// </summary>
        protected virtual void AddChild(EBLImport pObject)
        {
            throw new Exception(string.Format("Unhandled Child {0} in {1}", pObject.GetType().Name, GetType().Name));
        }

        /// <summary>
        /// Top-level holder used only by ImportFromStream. It does not override SetParam, so any
        /// key line outside a block throws.
        /// </summary>
        class ImportRoot : EBLImport
        {
            public EBL512System Root { get; private set; }

            /// <summary>
            /// Each EBL512System child replaces the previous one, so the last top-level system
            /// block wins. Any other top-level block throws.
            /// </summary>
            protected override void AddChild(EBLImport pObject)
            {
                if (pObject is EBL512System)
                    Root = pObject as EBL512System;
                else
                    base.AddChild(pObject);
            }
        }
    }

    /// <summary>
    /// Adds the NAME key. Classes that derive from this one inherit it, while AlarmPoint, AAFZone
    /// and ZoneAddress do not and reject NAME.
    /// </summary>
    public class NameBase : EBLImport
    {
        public string Name { get; private set; }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "NAME")
                Name = strValue;
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Returns null when the block had no NAME line.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Adds the ID key on top of NAME. The Id setter is public because ControlUnit and LoopUnit
    /// rewrite Id after it is parsed.
    /// </summary>
    public class IdNameBase : NameBase
    {
        public int Id { get; set; }

        public IdNameBase()
        {
            // -1 marks "no ID line seen". A value that is not an integer makes int.Parse throw.
            Id = -1;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ID")
                Id = int.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }
    }

    /// <summary>
    /// Adds the keys common to inputs and outputs. ActiveHigh stays false without an ACTIVEHIGH
    /// line.
    /// </summary>
    public class IOBase : IdNameBase
    {
        public bool ActiveHigh { get; private set; }

        public int InterlockingId { get; private set; }

        public IOBase()
        {
            // -1 means no INTERLOCKINGID line was read.
            InterlockingId = -1;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ACTIVEHIGH")
                ActiveHigh = bool.Parse(strValue);
            else if (strParam == "INTERLOCKINGID")
                InterlockingId = int.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }
    }


    /// <summary>
    /// Adds the output TYPE and the control expression text. Without a TYPE line, Type keeps the
    /// enum's default value.
    /// </summary>
    public class OutputBase : IOBase
    {
        public EBLG3OutputType Type { get; private set; }

        public string ControlExpression { get; private set; }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "TYPE")
                Type = ParseType(strValue);
            else if (strParam == "CONTROLEXPRESSION")
                ControlExpression = strValue;
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Turns the export's upper-case type words into enum values. ROUTINGEQUIPMENT maps to
        /// FaultlAlarmTransmitter. Any word not listed throws.
        /// </summary>
        private EBLG3OutputType ParseType(string strValue)
        {
            switch (strValue)
            {
                case "INTERLOCKING":
                    return EBLG3OutputType.Interlocking;
                case "CONTROL":
                    return EBLG3OutputType.Control;
                case "EXTINGUISHING":
                    return EBLG3OutputType.Extinguishing;
                case "ALARMDEVICE":
                    return EBLG3OutputType.AlarmDevice;
                case "ROUTINGEQUIPMENT":
                    return EBLG3OutputType.FaultlAlarmTransmitter;
                case "CONTROLNEUTRAL":
                    return EBLG3OutputType.ControlNeutral;
                case "FIREVENTILATION":
                    return EBLG3OutputType.FireVentilation;
                default:
                    throw new Exception(string.Format("No OutputType for {0}", strValue));
            }
        }
    }

    /// <summary>
    /// Top of the imported tree. It holds system-wide options plus every ControlUnit block, kept in
    /// file order.
    /// </summary>
    public class EBL512System : NameBase
    {
        public bool PointAlarmPresentation { get; private set; }

        public DoorType DoorSwitchLED { get; private set; }

        public DoorType DisablementOfRoutingEquipment { get; private set; }

        public ResetMethodType ResetMethod { get; private set; }

        public List<ControlUnit> ControlUnits { get; private set; }

        /// <summary>
        /// Created empty, so ControlUnits is never null, even when the system block has no control
        /// units.
        /// </summary>
        public EBL512System()
        {
            ControlUnits = new List<ControlUnit>();
        }

        /// <summary>
        /// Enum keys go through strict parsers that throw on unknown words. The others are left at
        /// their defaults when absent.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "POINTALARMPRESENTATION")
                PointAlarmPresentation = bool.Parse(strValue);
            else if (strParam == "DOORSWITCHLED")
                DoorSwitchLED = ParseDoorType(strValue);
            else if (strParam == "DISABLEMENTOFROUTINGEQUIPMENT")
                DisablementOfRoutingEquipment = ParseDoorType(strValue);
            else if (strParam == "RESETMETHOD")
                ResetMethod = ParseResetMethod(strValue);
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Only ControlUnit blocks may sit directly under the system. Any other child throws.
        /// </summary>
        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is ControlUnit)
                ControlUnits.Add((ControlUnit)pObject);
            else
                base.AddChild(pObject);
        }

        /// <summary>
        /// Accepts both MULTIPLE and MUTLIPLE and maps each to Multiple.
        /// </summary>
        private ResetMethodType ParseResetMethod(string strValue)
        {
            switch (strValue)
            {
                case "SINGLE":
                    return ResetMethodType.Single;
                case "SINGLE_ENCAPSULATED":
                    return ResetMethodType.SingleEncapsulated;
                case "MULTIPLE":
                    return ResetMethodType.Multiple;
                case "MUTLIPLE":
                    return ResetMethodType.Multiple;
                default:
                    throw new Exception(string.Format("Unhandled ResetMethod {0}!", strValue));
            }
        }

        /// <summary>
        /// Used for both DOORSWITCHLED and DISABLEMENTOFROUTINGEQUIPMENT, so both keys accept the
        /// same five words.
        /// </summary>
        private DoorType ParseDoorType(string strValue)
        {
            switch (strValue)
            {
                case "NONE":
                    return DoorType.None;
                case "ANYDOOR":
                    return DoorType.AnyDoor;
                case "CONTROLUNITDOOR":
                    return DoorType.ControlUnitDoor;
                case "ANYCONTROLUNITDOOR":
                    return DoorType.AnyControlUnitDoor;
                case "CONTROLUNITDOOROROWNFBP":
                    return DoorType.ControlUnitDoorOrOwnFBP;
                default:
                    throw new Exception(string.Format("Unhandled DoorType {0}!", strValue));
            }
        }
    }    

    /// <summary>
    /// One control unit with its board-level inputs, outputs, loops, expansion boards and alarm
    /// points. Each child kind goes into its own list in file order.
    /// </summary>
    public class ControlUnit : IdNameBase
    {
        public bool LEDIndicationFireVentilationInput { get; private set; }

        public bool LEDIndicationExtinguisherSystemInput { get; private set; }

        public bool LEDIndiciationATRInput { get; private set; }

        public bool FaultLatching { get; private set; }

        /// <summary>
        /// A flag set by the PREWARNING key line. It is separate from the PreWarning child block,
        /// which this class does not accept.
        /// </summary>
        public bool PreWarning { get; private set; }
        
        /// <summary>
        /// Unlike the other TYPE keys, this one is parsed as a plain integer, not as an enum.
        /// </summary>
        public int Type { get; private set; }

        public List<Input> Inputs { get; private set; }

        public List<RelayOutput> RelayOuputs { get; private set; }

        public List<VoltageOutput> VoltageOutputs { get; private set; }
        
        public List<Loop> Loops { get; private set; }

        public List<ExpansionBoard> ExpansionBoards { get; private set; }

        public List<IOMatrixBoard> IOMatrixBoards { get; private set; }
        
        public List<InterlockingCombination> InterlockingCombinations { get; private set; }

        public List<AlarmPoint> AlarmPoints { get; private set; }


        /// <summary>
        /// Every list is created here, so callers can enumerate them without null checks.
        /// </summary>
        public ControlUnit()
        {
            Inputs = new List<Input>();
            RelayOuputs = new List<RelayOutput>();
            VoltageOutputs = new List<VoltageOutput>();
            Loops = new List<Loop>();
            ExpansionBoards = new List<ExpansionBoard>();
            IOMatrixBoards = new List<IOMatrixBoard>();
            InterlockingCombinations = new List<InterlockingCombination>();
            AlarmPoints = new List<AlarmPoint>();
        }  

        /// <summary>
        /// Claims TYPE and the LED and latching flags. NAME and ID fall through to IdNameBase.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "TYPE")
                Type = int.Parse(strValue);
            else if (strParam == "LEDINDICATIONFIREVENTILATIONINPUT")
                LEDIndicationFireVentilationInput = bool.Parse(strValue);
            else if (strParam == "LEDINDICATIONEXTINGUISHERSYSTEMINPUT")
                LEDIndicationExtinguisherSystemInput = bool.Parse(strValue);
            else if (strParam == "LEDINDICATIONATRINPUT")
                LEDIndiciationATRInput = bool.Parse(strValue);
            else if (strParam == "FAULTLATCHING")
                FaultLatching = bool.Parse(strValue);
            else if (strParam == "PREWARNING")
                this.PreWarning = bool.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Type tests run in order and also match subclasses. SounderOutput has no branch of its
        /// own, so a SOUNDEROUTPUT block here is stored in VoltageOutputs.
        /// </summary>
        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is Input)
                Inputs.Add(pObject as Input);
            else if (pObject is RelayOutput)
                RelayOuputs.Add(pObject as RelayOutput);
            else if (pObject is VoltageOutput)
            {
                // Each voltage output stored here has its Id raised by 2, so ID 1 is kept as 3 and
                // an output without an ID line goes from -1 to 1. A SounderOutput is adjusted the
                // same way. Outputs under a LoopUnit are not adjusted.
                VoltageOutput pVoltageOutput = pObject as VoltageOutput;
                pVoltageOutput.Id += 2; // HACK: for Win512 DN file export bug
                VoltageOutputs.Add(pVoltageOutput);
            }
            else if (pObject is Loop)
                Loops.Add(pObject as Loop);
            else if (pObject is ExpansionBoard)
                ExpansionBoards.Add(pObject as ExpansionBoard);
            else if (pObject is IOMatrixBoard)
                IOMatrixBoards.Add(pObject as IOMatrixBoard);
            else if (pObject is InterlockingCombination)
                InterlockingCombinations.Add(pObject as InterlockingCombination);
            else if (pObject is AlarmPoint)
                AlarmPoints.Add(pObject as AlarmPoint);
            else
                base.AddChild(pObject);
        }
    }

    /// <summary>
    /// An input line or point, with its own TYPE. It may contain one AlarmPoint block and one
    /// PreWarning block.
    /// </summary>
    public class Input : IOBase
    {
        public EBLInputType Type { get; private set; }

        public int KeyCabinetControlUnitId { get; private set; }

        public int ExternalTimeChannelId { get; private set; }

        public int TechnicalNumber { get; private set; }

        public int OutputNumber { get; private set; }

        public int Zone { get; private set; }

        public int ExternalFaultId { get; private set; }

        public string ExternalFaultText { get; private set; }

        public AlarmPoint AlarmPoint { get; private set; }

        public PreWarning PreWarning { get; private set; }

        public Input()
        {
            // -1 marks each numeric key as "not present in the block".
            KeyCabinetControlUnitId = -1;
            ExternalTimeChannelId = -1;
            TechnicalNumber = -1;
            OutputNumber = -1;
            Zone = -1;
            ExternalFaultId = -1;
        }

        /// <summary>
        /// Claims the input-specific keys, and ACTIVEHIGH, INTERLOCKINGID, ID and NAME flow down
        /// the chain.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "TYPE")
                Type = ParseType(strValue);
            else if (strParam == "KEYCABINETCONTROLUNITID")
                KeyCabinetControlUnitId = int.Parse(strValue);
            else if (strParam == "EXTERNALTIMECHANNELID")
                ExternalTimeChannelId = int.Parse(strValue);
            else if (strParam == "TECHNICALNUMBER")
                TechnicalNumber = int.Parse(strValue);
            else if (strParam == "OUTPUTNUMBER")
                OutputNumber = int.Parse(strValue);
            else if (strParam == "ZONE")
                Zone = int.Parse(strValue);
            else if (strParam == "EXTERNALFAULTID")
                ExternalFaultId = int.Parse(strValue);
            else if (strParam == "EXTERNALFAULTTEXT")
                ExternalFaultText = strValue;
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// KEYCABINET maps to KeyCabinetAlarm and LOSSOFBATTERYCHARGERTOEXTERNALPOWERSUPPLY maps to
        /// LossOfBatteryChargeToExternalPowerSupply. A word not listed throws.
        /// </summary>
        private EBLInputType ParseType(string strValue)
        {
            switch (strValue)
            {
                case "UNUSED":
                    return EBLInputType.Unused;
                case "KEYCABINET":
                    return EBLInputType.KeyCabinetAlarm;
                case "ALERTANNUNCIATIONACKNOWLEDGE":
                    return EBLInputType.AlertAnnunciationAcknowledge;
                case "ALERTANNUNCIATIONRESET":
                    return EBLInputType.AlertAnnounciationReset;
                case "INTERLOCKING":
                    return EBLInputType.Interlocking;
                case "FIREDOORCLOSINGTEST":
                    return EBLInputType.FireDoorClosingTest;
                case "ALARMPOINT":
                    return EBLInputType.AlarmPoint;
                case "FAULTSIGNALEXTERNALPOWERSUPPLY":
                    return EBLInputType.FaultSignalExternalPowerSupply;
                case "EXTERNALTIMECHANNEL":
                    return EBLInputType.ExternalTimeChannel;
                case "ACTIVATEDFIREVENTILATION":
                    return EBLInputType.ActivatedFireVentilation;
                case "ACTIVATEDROUTINGEQUIPMENT":
                    return EBLInputType.ActivatedRoutingEquipment;
                case "ACTIVATEDEXTINGUISHER":
                    return EBLInputType.ActivatedExtinguisher;
                case "EXTERNALFAULT":
                    return EBLInputType.ExternalFault;
                case "EXTINGUISHERSTART":
                    return EBLInputType.ExtinguisherStart;
                case "EXTINGUISHERSTOP":
                    return EBLInputType.ExtinguisherStop;
                case "LOSSOFMAINPOWERSOURCETOEXTERNALPOWERSUPPLY":
                    return EBLInputType.LossOfMainPowerSourceToExternalPowerSupply;
                case "LOSSOFBATTERYCHARGERTOEXTERNALPOWERSUPPLY":
                    return EBLInputType.LossOfBatteryChargeToExternalPowerSupply;
                case "PREWARNING":
                    return EBLInputType.PreWarning;
                case "EVACUATE":
                    return EBLInputType.Evacuate;
                case "ACTIVATEOUTPUT":
                    return EBLInputType.ActivateOutput;
                case "EXTINGUISHINGALARM":
                    return EBLInputType.ExtinguishingAlarm;
                case "SILENCEALARMS":
                    return EBLInputType.SilenceAlarms;
                case "FAULTSIGNALEXTERNALFUSES":
                    return EBLInputType.FaultSignalExternalFuses;
                default:
                    throw new Exception(string.Format("No InputType for {0}", strValue));
            }
        }

        /// <summary>
        /// At most one AlarmPoint and one PreWarning are allowed, and a second block of either kind
        /// throws. The message uses Name as read so far, so it is null when NAME comes after the
        /// child block.
        /// </summary>
        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is AlarmPoint)
            {
                if (AlarmPoint != null)
                    throw new Exception(string.Format("Input {0} has multiple AlarmPoints", Name));

                AlarmPoint = pObject as AlarmPoint;
            }
            else if (pObject is PreWarning)
            {
                if (PreWarning != null)
                    throw new Exception(string.Format("Input {0} has multiple PreWarnings", Name));

                PreWarning = pObject as PreWarning;
            }
            else
                base.AddChild(pObject);
        }
    }

    /// <summary>
    /// Has no keys of its own and takes everything from OutputBase. Because it derives from
    /// OutputBase, not VoltageOutput, it never matches the VoltageOutput type tests.
    /// </summary>
    public class RelayOutput : OutputBase
    {
    }

    /// <summary>
    /// Adds the SUPERVISED flag, which defaults to false.
    /// </summary>
    public class VoltageOutput : OutputBase
    {
        public bool Supervised { get; private set; }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "SUPERVISED")
                Supervised = bool.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }
    }

    /// <summary>
    /// Derives from VoltageOutput, so every type test for VoltageOutput also matches it. SOUNDTYPE
    /// is parsed as a bool.
    /// </summary>
    public class SounderOutput : VoltageOutput
    {
        public bool SoundType { get; private set; }

        public int Priority { get; private set; }

        public SounderOutput()
        {
            // -1 means no PRIORITY line was read.
            Priority = -1;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "SOUNDTYPE")
                SoundType = bool.Parse(strValue);
            else if (strParam == "PRIORITY")
                Priority = int.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }
    }    

    /// <summary>
    /// A detector loop. Its only allowed children are LoopUnit blocks, kept in file order.
    /// </summary>
    public class Loop : IdNameBase
    {
        public List<LoopUnit> LoopUnits { get; private set; }

        public Loop()
        {
            LoopUnits = new List<LoopUnit>();
        }

        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is LoopUnit)
                LoopUnits.Add(pObject as LoopUnit);
            else
                base.AddChild(pObject);
        }
    }

    /// <summary>
    /// A unit on a loop. Its Id is not read directly from the ID key but is derived from the ID and
    /// TYPE lines together.
    /// </summary>
    public class LoopUnit : IdNameBase
    {
        public LoopUnitType Type { get; private set; }

        public int FanNumber { get; private set; }

        /// <summary>
        /// Holds the ID value as a six-digit, zero-padded string, set by the ID key.
        /// </summary>
        public string TechNumber { get; private set; }

        public int SequenceNumber { get; private set; }

        public List<Input> Inputs { get; private set; }

        public List<RelayOutput> RelayOutputs { get; private set; }

        public List<VoltageOutput> VoltageOutputs { get; private set; }

        public List<SounderOutput> SounderOutputs { get; private set; }

        public List<AlarmPoint> AlarmPoints { get; private set; }

        public List<AAFZone> AAFZones { get; private set; }

        public LoopUnit()
        {
            Inputs = new List<Input>();
            RelayOutputs = new List<RelayOutput>();
            VoltageOutputs = new List<VoltageOutput>();
            SounderOutputs = new List<SounderOutput>();
            AlarmPoints = new List<AlarmPoint>();
            AAFZones = new List<AAFZone>();

            // -1 means no FANNUMBER line was read.
            FanNumber = -1;
        }

        /// <summary>
        /// The check runs before TYPE is assigned, so the TYPE line that makes a unit a beacon is
        /// still handled in full. Every line after it, including NAME, ID and a second TYPE, is
        /// then dropped without error.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            // relay is buggy - it exports the beacon param after output
            if (Type == LoopUnitType.BEACON_4380_4480)
                return;

            if (strParam == "TYPE")
            {
                // HACK: parse DN file bug
                Type = ParseType(strValue);
                // Id is set only when the ID line came before TYPE. With the reverse order,
                // TechNumber is still empty here and Id stays -1, because the ID branch only fills
                // TechNumber.
                if (!string.IsNullOrEmpty(TechNumber))
                {
                    switch (Type)
                    {
                        case LoopUnitType.ADB_2330:
                        case LoopUnitType.AHD_2340:
                        case LoopUnitType.AHD_3308:
                        case LoopUnitType.EPS_3366:
                        case LoopUnitType.AAFC:
                            // For these types Id is the last two digits. ID 12345 gives TechNumber
                            // "012345", and TYPE AHD_2340 then sets Id to 45.
                            strValue = TechNumber.Substring(TechNumber.Length - 2, 2);
                            break;
                        case LoopUnitType.BEACON_4380_4480:
                            // Beacons take the last three digits, so "012345" gives Id 345.
                            strValue = TechNumber.Substring(TechNumber.Length - 3, 3);
                            break;
                        default:
                            // Every other type also takes the last three digits. OPT_2210 with ID
                            // 7 gives "000007" and Id 7.
                            strValue = TechNumber.Substring(TechNumber.Length - 3, 3);
                            break;
                    }
                    this.Id = int.Parse(strValue);
                }
            }
            else if (strParam == "FANNUMBER")
                FanNumber = int.Parse(strValue);                        
            else if (strParam == "SEQUENCENUMBER")
                SequenceNumber = int.Parse(strValue);
            else if (strParam == "ID")
                TechNumber = string.Format("{0:000000}", int.Parse(strValue));
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// BEACON_4380 maps to the combined BEACON_4380_4480 type, and the AUTRONICA_ words map to
        /// the AUT_ types. An unlisted word throws.
        /// </summary>
        private LoopUnitType ParseType(string strValue)
        {
            switch (strValue)
            {
                case "OPT_2210":
                    return LoopUnitType.OPT_2210;
                case "OPT_2304":
                    return LoopUnitType.OPT_2304;
                case "OPT_3304":
                    return LoopUnitType.OPT_3304;
                case "AHD_2340":
                    return LoopUnitType.AHD_2340;
                case "AHD_3308":
                    return LoopUnitType.AHD_3308;
                case "AMD_3316":
                    return LoopUnitType.AMD_3316;
                case "ION_2210":
                    return LoopUnitType.ION_2210;
                case "ION_2300":
                    return LoopUnitType.ION_2300;
                case "MCP_2333":
                    return LoopUnitType.MCP_2333;
                case "MCP_3333":
                    return LoopUnitType.MCP_3333;
                case "IO_3361":
                    return LoopUnitType.IO_3361;
                case "IO_3361_FAN":
                    return LoopUnitType.IO_3361_FAN;
                case "ASI_3377":
                    return LoopUnitType.ASI_3377;
                case "ASB_3378":
                    return LoopUnitType.ASB_3378;
                case "AOU_3364":
                    return LoopUnitType.AOU_3364;
                case "EPS_3366":
                    return LoopUnitType.EPS_3366;
                case "SCI_2370":
                    return LoopUnitType.SCI_2370;
                case "ZI1_2226":
                    return LoopUnitType.ZI1_2226;
                case "AAFC":
                    return LoopUnitType.AAFC;
                case "BEACON_4380":
                    return LoopUnitType.BEACON_4380_4480;
                case "RU4_2265":
                    return LoopUnitType.RU4_2265;
                case "SU4_2262":
                    return LoopUnitType.SU4_2262;
                case "ADB_2330":
                    return LoopUnitType.ADB_2330;
                case "UPI_2276":
                    return LoopUnitType.UPI_2276;
                case "DU_2235":
                    return LoopUnitType.DU_2235;
                case "AUTRONICA_SENSOR":
                    return LoopUnitType.AUT_SENSOR;
                case "AUTRONICA_ZI":
                    return LoopUnitType.AUT_ZI;
                case "AUTRONICA_MCP":
                    return LoopUnitType.AUT_MCP;
                default:
                    throw new Exception(string.Format("No LoopUnitType for {0}", strValue));
            }
        }

        /// <summary>
        /// Checks run in order, and the first matching type wins. A type test matches subclasses
        /// too, so SounderOutput is tested before VoltageOutput and a SounderOutput is stored in
        /// SounderOutputs.
        /// </summary>
        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is Input)
                Inputs.Add(pObject as Input);
            else if (pObject is RelayOutput)
                RelayOutputs.Add(pObject as RelayOutput);
            else if (pObject is SounderOutput)
                SounderOutputs.Add(pObject as SounderOutput);
            else if (pObject is VoltageOutput)
                VoltageOutputs.Add(pObject as VoltageOutput);
            else if (pObject is AlarmPoint)
                AlarmPoints.Add(pObject as AlarmPoint);
            else if (pObject is AAFZone)
                AAFZones.Add(pObject as AAFZone);
            else
                base.AddChild(pObject);
        }
    }

    /// <summary>
    /// Derives straight from EBLImport, so an ALARMPOINT block rejects NAME and ID lines. Its place
    /// is set by ZONE and ADDRESS instead.
    /// </summary>
    public class AlarmPoint : EBLImport
    {
        public int Zone { get; private set; }

        public int Address { get; private set; }

        public bool Dependent { get; private set; }

        public bool Delayed { get; private set; }

        public bool AlwaysAlertAnnounciation { get; private set; }

        public int AlertAnnounciationTimeChannel { get; private set; }

        public int BlockTimeChannel { get; private set; }

        public string Text { get; private set; }

        public AlarmPoint()
        {
            // -1 marks zone, address and both time channels as unset. The bool flags default to
            // false.
            Zone = -1;
            Address = -1;
            AlertAnnounciationTimeChannel = -1;
            BlockTimeChannel = -1;
        }

        /// <summary>
        /// Only the keys listed here are accepted. Any other key reaches the base class and throws.
        /// </summary>
        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ZONE")
                Zone = int.Parse(strValue);
            else if (strParam == "ADDRESS")
                Address = int.Parse(strValue);
            else if (strParam == "DEPENDENT")
                Dependent = bool.Parse(strValue);
            else if (strParam == "DELAYED")
                Delayed = bool.Parse(strValue);
            else if (strParam == "ALWAYSALERTANNUNCIATION")
                AlwaysAlertAnnounciation = bool.Parse(strValue);
            else if (strParam == "ALERTANNUNCIATIONTIMECHANNEL")
                AlertAnnounciationTimeChannel = int.Parse(strValue);
            else if (strParam == "BLOCKTIMECHANNEL")
                BlockTimeChannel = int.Parse(strValue);
            else if (strParam == "TEXT")
                Text = strValue;
            else
                base.SetParam(strParam, strValue);
        }
    }

    /// <summary>
    /// A zone block under a loop unit. It has a NUMBER key and a list of ZoneAddress children.
    /// </summary>
    public class AAFZone : EBLImport
    {
        public int Number { get; private set; }

        public List<ZoneAddress> ZoneAddresses { get; private set; }

        public AAFZone()
        {
            ZoneAddresses = new List<ZoneAddress>();
            // -1 means no NUMBER line was read. The list starts empty.
            Number = -1;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "NUMBER")
                Number = int.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Only ZoneAddress children are accepted. Any other block inside an AAFZONE throws.
        /// </summary>
        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is ZoneAddress)
                ZoneAddresses.Add(pObject as ZoneAddress);
            else
                base.AddChild(pObject);
        }
    }

    /// <summary>
    /// A single zone and address pair inside an AAFZone. Both values stay -1 when their lines are
    /// missing.
    /// </summary>
    public class ZoneAddress : EBLImport
    {
        public int Zone { get; private set; }

        public int Address { get; private set; }

        public ZoneAddress()
        {
            Zone = -1;
            Address = -1;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "ZONE")
                Zone = int.Parse(strValue);
            else if (strParam == "ADDRESS")
                Address = int.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }
    }
    
    /// <summary>
    /// A board fitted to a control unit. It has a board TYPE, an FBP number and its own inputs,
    /// loops, relay outputs and FBP1587Unit children.
    /// </summary>
    public class ExpansionBoard : IdNameBase
    {
        public ExpansionBoardType Type { get; private set; }

        public int FBP { get; private set; }

        public List<Input> Inputs { get; private set; }

        public List<Loop> Loops { get; private set; }

        public List<RelayOutput> RelayOutputs { get; private set; }

        public List<FBP1587Unit> FBP1587Units { get; private set; }

        public ExpansionBoard()
        {
            Inputs = new List<Input>();
            Loops = new List<Loop>();
            RelayOutputs = new List<RelayOutput>();
            FBP1587Units = new List<FBP1587Unit>();

            // -1 means no FBP line was read.
            FBP = -1;
        }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "TYPE")
                Type = ParseType(strValue);
            else if (strParam == "FBP")
                FBP = int.Parse(strValue);
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Maps the six board words to ExpansionBoardType. Any other word throws.
        /// </summary>
        private ExpansionBoardType ParseType(string strValue)
        {
            switch (strValue)
            {
                case "DET8_1580":
                    return ExpansionBoardType.DET8_1580;
                case "RE8_1581":
                    return ExpansionBoardType.RE8_1581;
                case "BS4_1584":
                    return ExpansionBoardType.BS4_1584;
                case "FBP_1582":
                    return ExpansionBoardType.FBP_1582;
                case "FBP_1587":
                    return ExpansionBoardType.FBP_1587;
                case "GFBP_1583":
                    return ExpansionBoardType.GFBP_1583;
                default:
                    throw new Exception(string.Format("No ExpansionBoardType for {0}", strValue));
            }
        }

        /// <summary>
        /// Voltage and sounder outputs are not accepted here and throw. FBP1587Unit is not an
        /// Input, Loop or RelayOutput, so the order of the tests does not change where it lands.
        /// </summary>
        protected override void AddChild(EBLImport pObject)
        {
            if (pObject is Input)
                Inputs.Add(pObject as Input);
            else if (pObject is Loop)
                Loops.Add(pObject as Loop);
            else if (pObject is RelayOutput)
                RelayOutputs.Add(pObject as RelayOutput);
            else if (pObject is FBP1587Unit)
                FBP1587Units.Add(pObject as FBP1587Unit);
            else
                base.AddChild(pObject);
        }
    }


    /// <summary>
    /// A unit attached to an expansion board. It adds only a TYPE key to ID and NAME.
    /// </summary>
    public class FBP1587Unit : IdNameBase
    {
        public FBP1587UnitType Type { get; private set; }

        protected override void SetParam(string strParam, string strValue)
        {
            if (strParam == "TYPE")
                Type = ParseType(strValue);
            else
                base.SetParam(strParam, strValue);
        }

        /// <summary>
        /// Accepts exactly three type words. Anything else throws, naming the unmatched value.
        /// </summary>
        private FBP1587UnitType ParseType(string strValue)
        {
            switch (strValue)
            {
                case "FBP_1826_1828":
                    return FBP1587UnitType.FBP_1826_1828;
                case "AAU_1735_1736":
                    return FBP1587UnitType.AAU_1735_1736;
                case "EPU_1728":
                    return FBP1587UnitType.EPU_1728;
                default:
                    throw new Exception(string.Format("No FBP1587UnitType for {0}", strValue));
            }
        }
    }
}
