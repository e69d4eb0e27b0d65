using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    /// <summary>
    /// Asks a control unit for its EBLWin data block, with message id 1922. The parameterless
    /// constructor targets control unit 0.
    /// </summary>
    public class GetEBLWinDataRequest : ControlUnitMessage
    {
        #region Constructors

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public GetEBLWinDataRequest() : base((ushort)1922, 0) { }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public GetEBLWinDataRequest(byte theControlUnit) :
            base((ushort)1922, theControlUnit) { }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        public GetEBLWinDataRequest(ByteArrayReader D) : base(D)
        { }

        #endregion Constructors

        #region Properties

        public override string EventDescription
        {
            get { return "GetEBLWinDataRequest"; }
        }

        #endregion
    }
}
