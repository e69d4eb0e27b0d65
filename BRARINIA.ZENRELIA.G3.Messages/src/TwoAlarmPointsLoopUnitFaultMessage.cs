/*
 * Represents a loop unit fault that involves two alarm points, each given by a zone and an
 * address, besides the unit's technical number. The reader constructor and Put share one byte
 * layout after the base fault fields. The plain zone and address accessors expose the first point,
 * and the numbered ones expose the second. FaultEventDescription chooses between zone-only and
 * zone-and-address patterns from the two addresses. GetEventLogRecord reports only the first
 * point.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class TwoAlarmPointsLoopUnitFaultMessage: FaultMessage
    {
        /// <summary>
        /// Passed to the base as the message id by the value constructor.
        /// </summary>
        public const ushort MessageId = 1720;

        public eTwoAlarmPointsLoopUnitFaultType FaultType { get; set; }

        public TechnicalNumber TechNo { get; set; }

        [Browsable(true)]
        [Category("Location")]
        [Description("The zone of the first alarmpoint.")]
        public ushort Zone1 { get; set; }

        [Browsable(true)]
        [Category("Location")]
        [Description("The address of the first alarmpoint.")]
        public byte Address1 { get; set; }

        [Browsable(true)]
        [Category("Location")]
        [Description("The zone of the second alarmpoint.")]
        public ushort Zone2 { get; set; }

        [Browsable(true)]
        [Category("Location")]
        [Description("The address of the second alarmpoint.")]
        public byte Address2 { get; set; }

        public override TechnicalNumber GetTechnicalNumberParameter()
        {
            return TechNo;
        }

        /// <summary>
        /// The first point answers the plain zone and address accessors; the second point has its
        /// own numbered accessors.
        /// </summary>
        public override int GetZoneParameter()
        {
            return Zone1;
        }

        public override int GetAddressParameter()
        {
            return Address1;
        }

        public override int GetZone2Parameter()
        {
            return Zone2;
        }

        public override int GetAddress2Parameter()
        {
            return Address2;
        }

        public override eTwoAlarmPointsLoopUnitFaultType GetTwoAlarmPointsLoopUnitFaultTypeParameter()
        {
            return FaultType;
        }


        /// <summary>
        /// Read order, matching Put: technical number, a one-byte fault type, then a 16-bit zone
        /// and a one-byte address for the first point, and the same pair again for the second.
        /// </summary>
        public TwoAlarmPointsLoopUnitFaultMessage(ByteArrayReader theData, FaultState theState) : base(theData, theState)
        {
            TechNo = new TechnicalNumber();
            TechNo.FromByteArrayReader(theData);
            FaultType = (eTwoAlarmPointsLoopUnitFaultType)theData.NextByte();
            Zone1 = theData.NextWord();
            Address1 = theData.NextByte();
            Zone2 = theData.NextWord();
            Address2 = theData.NextByte();
        }

        /// <summary>
        /// Stores the given technical number as passed in; the state goes straight to the base.
        /// </summary>
        public TwoAlarmPointsLoopUnitFaultMessage(TechnicalNumber techno, eTwoAlarmPointsLoopUnitFaultType faulttype, ushort zone1, byte address1, ushort zone2, byte address2, byte state) : base(MessageId, state)
        {
            TechNo = techno;
            FaultType = faulttype;
            Zone1 = zone1;
            Address1 = address1;
            Zone2 = zone2;
            Address2 = address2;
        }

        /// <summary>
        /// No device type byte is written here. The layout is the technical number, the type byte,
        /// then two zone-address pairs.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            TechNo.ToByteArrayWriter(B);
            B.NextByte = (byte) FaultType;
            B.NextWord = Zone1;
            B.NextByte = Address1;
            B.NextWord = Zone2;
            B.NextByte = Address2; 
        }

        /// <summary>
        /// The record holds a single zone and address, so the second point is left out.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            var result = base.GetEventLogRecord();

            result.Zone = Zone1;
            result.Address = Address1;

            return result;
        }

        public override string FaultEventDescription
        {
            get
            {
                // Zone-only text is chosen only when both addresses equal ePoint.None. With
                // address 1 equal to None and address 2 set to 5, the full pattern is used and
                // prints the None value for the first point.
                if ((Address1 == (int)ePoint.None) && (Address2 == (int)ePoint.None))
                {
                    switch(FaultType)
                    {
                        case eTwoAlarmPointsLoopUnitFaultType.AspectNotCalibrated:
                            // Zone-only patterns get Zone1 and Zone2 as {0} and {1}; the empty
                            // third argument fills {2}, and Trim drops whitespace at either end.
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AspectNotCalibratedDoubleAddressOnlyZoneFault, Zone1, Zone2, "").Trim();
                        
                        case eTwoAlarmPointsLoopUnitFaultType.GeneralAspectFault:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralAspectDoubleAddressOnlyZoneFault, Zone1, Zone2, "").Trim();

                        case eTwoAlarmPointsLoopUnitFaultType.GeneralSensorFault:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralSensorLoopUnitDoubleAddressOnlyZoneFault, Zone1, Zone2, "").Trim();

                        case eTwoAlarmPointsLoopUnitFaultType.WrongType:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.LoopUnitWrongTypeDoubleAddressOnlyZoneFault, Zone1, Zone2, "").Trim();

                        case eTwoAlarmPointsLoopUnitFaultType.NoReply:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.NoReplyLoopUnitDoubleAddressOnlyZoneFault, Zone1, Zone2, "").Trim();

                        // Fault types without a zone-only pattern give an empty description rather
                        // than an error.
                        default:
                            return string.Empty;
                    }
                }
                else
                {
                    switch (FaultType)
                    {
                        case eTwoAlarmPointsLoopUnitFaultType.AspectNotCalibrated:
                            // Full patterns take the pairs in order, Zone1, Address1, Zone2,
                            // Address2, then an empty fifth argument.
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AspectNotCalibratedDoubleAddressFault, Zone1, Address1, Zone2, Address2, "").Trim();
                        case eTwoAlarmPointsLoopUnitFaultType.GeneralAspectFault:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralAspectDoubleAddressFault, Zone1, Address1, Zone2, Address2, "").Trim();
                        case eTwoAlarmPointsLoopUnitFaultType.GeneralSensorFault:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.GeneralSensorLoopUnitDoubleAddressFault, Zone1, Address1, Zone2, Address2, "").Trim();
                        case eTwoAlarmPointsLoopUnitFaultType.WrongType:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.LoopUnitWrongTypeDoubleAddressFault, Zone1, Address1, Zone2, Address2, "").Trim();

                        case eTwoAlarmPointsLoopUnitFaultType.NoReply:
                            return string.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.NoReplyLoopUnitDoubleAddressFault, Zone1, Address1, Zone2, Address2, "").Trim();

                        // As in the zone-only branch, unlisted fault types give an empty
                        // description.
                        default:
                            return string.Empty;
                    }
                }


            }
        }
    }
}
