/*
 * Request with number 1852 that sets the automatic addressing state of one loop on one control
 * unit. It writes the loop fields of NMASTLoopMessage and then one mode byte. The byte-array
 * constructor reads that byte back last.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    public class AutoAddressLoopRequest : NMASTLoopMessage
    {
        #region Fields

        /// <summary>
        /// Sent as a single byte, so the enum values used must fit 0 to 255.
        /// </summary>
        private eAutoAddressState _Mode;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public AutoAddressLoopRequest() :
            base((ushort)1852, 0, 0)
        {
            _Mode = 0;
        }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public AutoAddressLoopRequest(byte ControlUnit, byte Loop, eAutoAddressState Mode) :
            base((ushort)1852, ControlUnit, Loop)
        {
            _Mode = Mode;
        }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        public AutoAddressLoopRequest(ByteArrayReader theData) : base(theData)
        {
            // Any byte value is accepted and cast to the enum, even one without a named member.
            _Mode = (eAutoAddressState)theData.NextByte();
        }

        #endregion Constructors

        #region Properties

        public override string EventDescription
        {
            get { return string.Format("AutoAddressLoopRequest CU:{0}, LOOP:{1}, MODE:{2}", ControlUnit, Loop, _Mode); }
        }

        #endregion Properties

        /// <summary>
        /// The mode byte follows the base loop fields, matching the read order of the byte-array
        /// constructor.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = (byte)_Mode;
        }


        #region Overwrites

        // From Interface IMessage
        public override bool IsLoggedByFireAlarm { get { return false; } }

        #endregion
    }
}
