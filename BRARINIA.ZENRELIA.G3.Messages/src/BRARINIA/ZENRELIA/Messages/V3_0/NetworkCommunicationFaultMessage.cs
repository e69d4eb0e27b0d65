/*
 * Describes a fault on the network link between two control units, as reported by a unit and
 * tagged with the channel it occurred on. The base fault message handles the type and fault state;
 * four bytes follow for channel, sender, receiver and reporting unit, which Put writes in the
 * order the reader consumes them. The descriptions, the event log record and the parameter
 * accessors all read these four fields, and GetFaultPattern picks the text by channel.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// Network communication fault message V3.0.0
    /// </summary>
    public class NetworkCommunicationFaultMessage : FaultMessage
    {
        /// <summary>
        /// Channel the fault occurred on. 0 = Main, 1 = Backup.
        /// </summary>
        public byte Channel { get; set; }

        /// <summary>
        /// From control unit.
        /// </summary>
        public byte FromCU { get; set; }

        /// <summary>
        /// Destination control unit.
        /// </summary>
        public byte ToCU { get; set; }

        /// <summary>
        /// Kontrolenhet som rapporterar felet.
        /// </summary>
        public byte UnitNumber { get; set; }
        
        /// <summary>
        /// The fault state goes to the base reader, which decodes the header before the four
        /// payload bytes read here.
        /// </summary>
        public NetworkCommunicationFaultMessage(ByteArrayReader data, FaultState state)
            : base(data, state)
        {
            Channel   = data.NextByte();
            FromCU    = data.NextByte();
            ToCU      = data.NextByte();
            UnitNumber = data.NextByte();
        }

        public NetworkCommunicationFaultMessage(byte channel, byte fromCU, byte toCU, byte controlunit, FaultState state)
            : base(MessageType.NetworkCommunicationFault, (byte)state)
        {
            Channel     = channel;
            FromCU      = fromCU;
            ToCU        = toCU;
            UnitNumber  = controlunit;
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = Channel;
            B.NextByte = FromCU;
            B.NextByte = ToCU;
            B.NextByte = UnitNumber;
        }

        /// <summary>
        /// Channels 0 and 1 use localized patterns. Any other value gets an English pattern in
        /// which the channel number is formatted at once, while the four placeholders stay literal
        /// for the caller's later string.Format.
        /// </summary>
        public static string GetFaultPattern(byte channel)
        {
            switch (channel)
            {
                case 0:
                    return ControlUnitTexts.Latest.Texts.NetworkCommunicationFaultPattern;

                case 1:
                    return ControlUnitTexts.Latest.Texts.NetworkCommunicationBackupChannelFaultPattern;
                
                default:
                    // Example: channel 2 with FromCU 3, ToCU 7 and unit 1 ends up as "...Channel =
                    // 2, FromCU = 03, ToCU = 07, Detected by UnitNumber = 01 " after the second
                    // format.
                    return string.Format("The new network comm. fault msg, Channel = {0}," , channel) +
                           " FromCU = {0:00}, ToCU = {1:00}, Detected by UnitNumber = {2:00} {3}";
            }
        }

        public override string FaultEventDescription
        {
            get
            {
                // Both descriptions pass an empty string as the fourth argument to fill the {3}
                // slot.
                return string.Format(GetFaultPattern(Channel), FromCU, ToCU, UnitNumber, "");
            }
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(GetFaultPattern(Channel), FromCU, ToCU, UnitNumber, "");
            }
        }
        public override EventLogRecord GetEventLogRecord()
          {
              EventLogRecord record = base.GetEventLogRecord();
              // Replaces the base description so the stored log record carries the
              // channel-specific text.
              record.Description = this.FaultEventDescription;
              return record;
          }

        /// <summary>
        /// These overrides expose the payload fields as integers through the base fault type's
        /// parameter methods.
        /// </summary>
        public override int GetFromControlUnitParameter()
        {
            return this.FromCU;
        }

        public override int GetToControlUnitParameter()
        {
            return this.ToCU;
        }

        public override int GetChannelParameter()
        {
            return this.Channel;
        }

        public override int GetControlUnitParameter()
        {
            return this.UnitNumber;
        }
    }
}
