using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{

    /// <summary>
    /// message class used for DU faults and requested information from the display units
    /// </summary>
    public class DUFaultMessageV2 : FaultMessage
    {
        /// <summary>
        /// Type of fault
        /// </summary>
        public eDUFaultType FaultType { get; private set; }
        /// <summary>
        /// The address of the control unit
        /// </summary>
        public byte ControlUnit { get; private set; }
        /// <summary>
        /// The address of the display unit
        /// </summary>
        public byte DisplayUnit { get; private set; }
        /// <summary>
        /// the communication channel to the display unit
        /// </summary>
        public byte Channel { get; private set; }

        /// <summary>
        /// Returns the control unit
        /// </summary>
        /// <returns></returns>
        public override int GetControlUnitParameter()
        {
            return ControlUnit;
        }
        /// <summary>
        /// Returns the display unit
        /// </summary>
        /// <returns></returns>
        public override int GetDisplayUnitParameter()
        {
            return DisplayUnit;
        }
        /// <summary>
        /// Returns the channel on which the display unit is connected
        /// </summary>
        /// <returns></returns>
        public override int GetChannelParameter()
        {
            return Channel;
        }
        /// <summary>
        /// Returns the type of display unitfault
        /// </summary>
        /// <returns></returns>
        public override eDUFaultType GetDisplayUnitFaultTypeParameter()
        {
            return FaultType;
        }

        /// <summary>
        /// default constructor used for SREC communication
        /// </summary>
        public DUFaultMessageV2()
            : base((ushort)1680, 0)
        {
            // Channel 3 is the value every method here treats as a unit with no channel, so the
            // default formats with the patterns that have no channel.
            ControlUnit = 0;
            DisplayUnit = 0;
            Channel = 3;
            FaultType = eDUFaultType.eFAULT_AAU_COMM;
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="theData"></param>
        /// <param name="theState"></param>
        public DUFaultMessageV2(ByteArrayReader theData, FaultState theState)
            : base(theData, theState)
        {
            // Field order on the wire is control unit, display unit, channel, fault type, one byte
            // each; Put writes the same order.
            ControlUnit = theData.NextByte();
            DisplayUnit = theData.NextByte();
            Channel = theData.NextByte();
            FaultType = (eDUFaultType)theData.NextByte();
        }

        /// <summary>
        /// Constructor used when creating messages to transmit to LCD
        /// </summary>
        /// <param name="theControlUnit"></param>
        /// <param name="theDU"></param>
        /// <param name="theChannel"></param>
        /// <param name="theFaultType"></param>
        /// <param name="theState"></param>
        public DUFaultMessageV2(byte theControlUnit, byte theDU, byte theChannel, eDUFaultType theFaultType, byte theState) :
            base((ushort)1680, theState)
        {
            ControlUnit = theControlUnit;
            DisplayUnit = theDU;
            Channel = theChannel;
            FaultType = theFaultType;
        }

        /// <summary>
        /// Constructor used when decoding a fault message from SFA over the USB driver
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theDU"></param>
        /// <param name="theChannel"></param>
        /// <param name="theFaultType"></param>
        /// <param name="theState"></param>
        public DUFaultMessageV2(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDU, byte theChannel, eDUFaultType theFaultType, byte theState) :
            base(origin, (ushort)1680, dt, isSyncMessage, theState)
        {
            ControlUnit = theControlUnit;
            DisplayUnit = theDU;
            Channel = theChannel;
            FaultType = theFaultType;
        }

        /// <summary>
        /// Method that calls the base class method an fill in the data for this message 
        /// </summary>
        /// <param name="B">place to store the message</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            // Same byte order as the reading constructor; changing one side alone breaks the round
            // trip.
            B.NextByte = ControlUnit;
            B.NextByte = DisplayUnit;
            B.NextByte = Channel;
            B.NextByte = (byte)FaultType;
        }

        /// <summary>
        /// Translates the FSE enum format to string.
        /// </summary>
        /// <param name="faulttype"></param>
        /// <param name="channel"></param>
        /// <returns></returns>
        public static string GetFaultPattern(eDUFaultType faulttype, byte channel)
        {
            string errString;
            // Channel 3 picks the patterns without a channel argument; any other channel picks the
            // patterns with a channel.
            if (channel == 3)
            {
                switch (faulttype)
                {
                    case eDUFaultType.eFAULT_FBP: errString = Texts.FBPFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_COMM: errString = Texts.FBPCommFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_SSD: errString = Texts.FBPSSDFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU: errString = Texts.AAUFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_COMM: errString = Texts.AAUCommFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_SSD: errString = Texts.AAUSSDFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU: errString = Texts.EPUFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_COMM: errString = Texts.EPUCommFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_SSD: errString = Texts.EPUSSDFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP: errString = Texts.GCPFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_COMM: errString = Texts.GCPCommFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_SSD: errString = Texts.GCPSSDFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_COMM_PRI: errString = Texts.AAUCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_COMM_SEC: errString = Texts.AAUCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_COMM_PRI: errString = Texts.FBPCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_COMM_SEC: errString = Texts.FBPCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_COMM_PRI: errString = Texts.EPUCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_COMM_SEC: errString = Texts.EPUCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_COMM_PRI: errString = Texts.GCPCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_COMM_SEC: errString = Texts.GCPCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_SUP_VOL_PRI: errString = Texts.AAUSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_SUP_VOL_SEC: errString = Texts.AAUSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_SUP_VOL_PRI: errString = Texts.FBPSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_SUP_VOL_SEC: errString = Texts.FBPSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_SUP_VOL_PRI: errString = Texts.EPUSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_SUP_VOL_SEC: errString = Texts.EPUSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_SUP_VOL_PRI: errString = Texts.GCPSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_SUP_VOL_SEC: errString = Texts.GCPSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_MISMATCH_SSD: errString = Texts.GCPMismatchSSDFaultPattern; break;
                    // Unknown types get a fallback with three placeholders, display unit, channel
                    // and control unit, even though callers pass other arguments in this branch.
                    default: errString = "No string for new DU fault type " + faulttype + ", DU {0}, CH: {1} CU {2:00}"; break;
                }
            }
            else
            {
                switch (faulttype)
                {
                    case eDUFaultType.eFAULT_FBP: errString = Texts.FBPFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_FBP_COMM: errString = Texts.FBPCommFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_FBP_SSD: errString = Texts.FBPSSDFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_AAU: errString = Texts.AAUFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_AAU_COMM: errString = Texts.AAUCommFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_AAU_SSD: errString = Texts.AAUSSDFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_EPU: errString = Texts.EPUFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_EPU_COMM: errString = Texts.EPUCommFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_EPU_SSD: errString = Texts.EPUSSDFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_GCP: errString = Texts.GCPFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_GCP_COMM: errString = Texts.GCPCommFaultWithChannelPattern; break;
                    case eDUFaultType.eFAULT_GCP_SSD: errString = Texts.GCPSSDFaultWithChannelPattern; break;
                    // Primary, secondary and supply faults use the same patterns as in the channel
                    // 3 branch, so their text never shows a channel.
                    case eDUFaultType.eFAULT_AAU_COMM_PRI: errString = Texts.AAUCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_COMM_SEC: errString = Texts.AAUCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_COMM_PRI: errString = Texts.FBPCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_COMM_SEC: errString = Texts.FBPCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_COMM_PRI: errString = Texts.EPUCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_COMM_SEC: errString = Texts.EPUCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_COMM_PRI: errString = Texts.GCPCommPriFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_COMM_SEC: errString = Texts.GCPCommSecFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_SUP_VOL_PRI: errString = Texts.AAUSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_AAU_SUP_VOL_SEC: errString = Texts.AAUSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_SUP_VOL_PRI: errString = Texts.FBPSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_FBP_SUP_VOL_SEC: errString = Texts.FBPSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_SUP_VOL_PRI: errString = Texts.EPUSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_EPU_SUP_VOL_SEC: errString = Texts.EPUSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_SUP_VOL_PRI: errString = Texts.GCPSupplyPriFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_SUP_VOL_SEC: errString = Texts.GCPSupplySecFaultPattern; break;
                    case eDUFaultType.eFAULT_GCP_MISMATCH_SSD: errString = Texts.GCPMismatchSSDFaultWithChannelPattern; break;
                    // Same fallback text as the channel 3 branch.
                    default: errString = "No string for new DU fault type " + faulttype + ", DU {0}, CH: {1} CU {2:00}"; break;
                }
            }
            return errString;
        }

        /// <summary>
        /// Returns a string that shows the data in the class. The string is parsed into
        /// descriptive text according to the language on the pc.
        /// Primary/secondary communication and supply faults have no channel in their pattern.
        /// </summary>
        public override string FaultEventDescription
        {
            get
            {
                // For channel 3 the arguments are display unit then control unit; the trailing
                // empty string fills any spare placeholder.
                if (Channel == 3)
                    return string.Format(GetFaultPattern(FaultType, Channel), DisplayUnit, ControlUnit, "");

                // These range tests depend on the enum order: all primary and secondary comm
                // values must lie between AAU_COMM_PRI and GCP_COMM_SEC, and all supply values
                // between AAU_SUP_VOL_PRI and GCP_SUP_VOL_SEC. A new value placed inside a range
                // changes how it is formatted.
                bool isPriSecFault =
                    (FaultType >= eDUFaultType.eFAULT_AAU_COMM_PRI && FaultType <= eDUFaultType.eFAULT_GCP_COMM_SEC) ||
                    (FaultType >= eDUFaultType.eFAULT_AAU_SUP_VOL_PRI && FaultType <= eDUFaultType.eFAULT_GCP_SUP_VOL_SEC);
                // These faults use patterns without a channel, so the arguments match the channel
                // 3 call.
                if (isPriSecFault)
                    return string.Format(GetFaultPattern(FaultType, Channel), DisplayUnit, ControlUnit, "");

                // The channel patterns expect display unit, channel and control unit in that
                // order, e.g. DU 5, channel 1, CU 2 gives the arguments 5, 1, 2.
                return string.Format(GetFaultPattern(FaultType, Channel), DisplayUnit, Channel, ControlUnit, "");
            }
        }
    }

    /// <summary>
    /// A class for message used when communicating with a display unit.
    /// This class cannot be instansiated and is here to use as a base
    /// for the particular message classes
    /// </summary>
    public abstract class DisplayUnitMessageV2 : ControlUnitMessage
    {
        private byte _DisplayUnit;	    // the address of the display unit
        /// <summary>
        /// The address of the display unit
        /// </summary>
        public byte DisplayUnit => _DisplayUnit;

        private byte _Channel;		        // the communication channel to the display unit
        /// <summary>
        /// The communication channel to the display unit
        /// </summary>
        public byte Channel => _Channel;

        /// <summary>
        /// Returns  the display unit
        /// </summary>
        /// <returns></returns>
        public override int GetDisplayUnitParameter()
        {
            return _DisplayUnit;
        }

        /// <summary>
        /// Returns the channel on which the display unit is connected
        /// </summary>
        /// <returns></returns>
        public override int GetChannelParameter()
        {
            return _Channel;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="MessageId"></param>
        public DisplayUnitMessageV2(ushort MessageId)
            : base(MessageId, 0)
        {
            // Channel 3 is the no-channel value the subclasses test for when choosing a log
            // pattern.
            _DisplayUnit = 0;
            _Channel = 3;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="MessageId"></param>
        /// <param name="theDisplayUnit"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theChannel"></param>
        public DisplayUnitMessageV2(ushort MessageId, byte theDisplayUnit, byte theControlUnit, byte theChannel)
            : base(MessageId, theControlUnit)
        {
            _DisplayUnit = theDisplayUnit;
            _Channel = theChannel;
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="D"></param>
        public DisplayUnitMessageV2(ByteArrayReader D)
            : base(D)
        {
            // On the wire the channel comes before the display unit, the reverse of the
            // constructor parameter order; Put keeps the same channel then display unit order.
            _Channel = D.NextByte();
            _DisplayUnit = D.NextByte();
        }

        /// <summary>
        /// Constructor used when decoding a fault message from SFA over the USB driver
        /// </summary>
        /// <param name="origin"></param>
        /// <param name="Id"></param>
        /// <param name="dt"></param>
        /// <param name="isSyncMessage"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theDisplayUnit"></param>
        /// <param name="theChannel"></param>
        public DisplayUnitMessageV2(byte origin, ushort Id, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theDisplayUnit, byte theChannel)
            : base(origin, Id, dt, isSyncMessage, theControlUnit)
        {
            _DisplayUnit = theDisplayUnit;
            _Channel = theChannel;
        }

        /// <summary>
        /// Method for transmitting a message, that calls the base class
        /// to write the necessary data in to the class.
        /// </summary>
        /// <param name="B">place to store the message</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Must match the reading order in the ByteArrayReader constructor: channel, then
            // display unit.
            B.NextByte = _Channel;
            B.NextByte = _DisplayUnit;
        }
    }

    /// <summary>
    /// This class is used when a zone control unit requests information about an attached
    /// display unit from the FSE system
    ///  
    /// It is sent by the SFA to all SFA attached to a service tool when a display unit with a
    /// specified address has been located in the fire system. The serivce tool will acknowledge
    /// this message with a  DisplayUnitInformationReply message.
    /// </summary>
    public class DisplayUnitInformationRequest : DisplayUnitMessageV2
    {
        /// <summary>
        /// Default constructor 
        /// </summary>
        public DisplayUnitInformationRequest()
            : base(3310)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theDisplayUnit"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theChannel"></param>
        public DisplayUnitInformationRequest(byte theDisplayUnit, byte theControlUnit, byte theChannel)
            : base(3310, theDisplayUnit, theControlUnit, theChannel)
        {
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="D"></param>
        public DisplayUnitInformationRequest(ByteArrayReader D)
            : base(D)
        {
        }

        /// <summary>
        /// Method for transmitting a message, that calls the base class
        /// to write the necessary data in to the class.
        /// </summary>
        /// <param name="B">place to store the message</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            // No fields beyond the display unit header; the override only forwards to the base.
            base.Put(B);
        }

        /// <summary>
        /// Method that generates the a log string for this message.
        /// </summary>
        public override string EventDescription => string.Format(Resources.EventPatternDisplayUnitInformationRequest, DisplayUnit, ControlUnit);

        /// <summary>
        /// Kept out of the fire alarm log.
        /// </summary>
        public override bool IsLoggedByFireAlarm => false;
    }


    /// <summary>
    /// This class is used when sending information about a display unit
    /// in the system (such as version etc). 
    /// 
    /// It is sent to the status panel as a reply to a DisplayUnitInformationRequest
    /// message
    /// </summary>
    public class DisplayUnitInformationReply : DisplayUnitMessageV2
    {
        private byte _MainVersion;		    // Program Version Main
        /// <summary>
        /// Program Version Main
        /// </summary>
        public byte MainVersion => _MainVersion;

        private byte _SubVersion;		    // Program Version Sub
        /// <summary>
        /// Program Version Sub
        /// </summary>
        public byte SubVersion => _SubVersion;

        private byte _SubSubVersion;	    // Program Version Sub Sub
        /// <summary>
        /// Program Version Sub Sub
        /// </summary>
        public byte SubSubVersion => _SubSubVersion;

        private byte _SpecialVersion;	    // Program Version Special
        /// <summary>
        /// Program Version Special
        /// </summary>
        public byte SpecialVersion => _SpecialVersion;

        private ushort _SSDVersion;		    // Object System Data identification, the part that 
        /// <summary>
        /// Object System Data identification, the part that 
        /// </summary>
        public ushort SSDVersion => _SSDVersion;

        private ushort _SSIVersion;         // New in 1.8: SSI version for
        public ushort SSIVersion => _SSIVersion;

        private ushort _SSDChecksum;	    // the checksum of the displayunit ssd file
        /// <summary>
        /// the checksum of the displayunit ssd file
        /// </summary>
        public ushort SSDChecksum => _SSDChecksum;

        private ushort _TextVersion;       // Object System Texts (changed for 1.8)
        public ushort TextVersion => _TextVersion;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DisplayUnitInformationReply()
            : base(3311)
        {
            _MainVersion = 0;
            _SubVersion = 0;
            _SubSubVersion = 0;
            _SpecialVersion = 0;

            _SSDVersion = 0;
            _SSIVersion = 0;
            _SSDChecksum = 0;

            _TextVersion = 0;
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="theData"></param>
        public DisplayUnitInformationReply(ByteArrayReader theData)
            : base(theData)
        {
            // The four version bytes come first, then four words in the order SSD version, SSI
            // version, SSD checksum, text version; no Put override is shown, so this order is only
            // used when reading.
            _MainVersion = theData.NextByte();
            _SubVersion = theData.NextByte();
            _SubSubVersion = theData.NextByte();
            _SpecialVersion = theData.NextByte();

            _SSDVersion = theData.NextWord();
            _SSIVersion = theData.NextWord();
            _SSDChecksum = theData.NextWord();
            _TextVersion = theData.NextWord();
        }

        /// <summary>
        /// Method that generates the a log string for this message.
        /// </summary>
        /// <returns></returns>
        public override string EventDescription => string.Format(Resources.EventPatternDisplayUnitInformationReply, DisplayUnit, ControlUnit, 
            Common.Tools.Tools.BRARINIAVersionString(_MainVersion, _SubVersion, _SubSubVersion, _SpecialVersion), _SSDVersion, _SSDChecksum, _SSIVersion, _TextVersion);

        /// <summary>
        /// Returns the program version of the control unit
        /// </summary>
        public string ProgramVersion => Common.Tools.Tools.BRARINIAVersionString(_MainVersion, _SubVersion, _SubSubVersion, _SpecialVersion);

        /// <summary>
        /// Returns the MajorVersion
        /// </summary>
        /// <returns></returns>
        public override int GetMajorVersionParameter()
        {
            // Reports the main version byte as the major version.
            return _MainVersion;
        }

        /// <summary>
        /// Returns the MinorVersion
        /// </summary>
        /// <returns></returns>
        public override int GetMinorVersionParameter()
        {
            // Reports the sub version byte as the minor version.
            return _SubVersion;
        }

        /// <summary>
        /// Returns the SubVersion
        /// </summary>
        /// <returns></returns>
        public override int GetSubVersionParameter()
        {
            // Reports the sub sub version byte as the sub version, so the names shift by one
            // level.
            return _SubSubVersion;
        }

        /// <summary>
        /// Returns the SpecialVersion
        /// </summary>
        /// <returns></returns>
        public override int GetSpecialVersionParameter()
        {
            return _SpecialVersion;
        }

        /// <summary>
        /// Returns the SSDChecksum
        /// </summary>
        /// <returns></returns>
        public override int GetSSDChecksumParameter()
        {
            return _SSDChecksum;
        }
        /// <summary>
        /// Kept out of the fire alarm log.
        /// </summary>
        public override bool IsLoggedByFireAlarm => false;
    }
}
