using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3305, comment = end rs485 unit ssd data reply, message direction = pc to cu.
    /// </summary>
    public class EndRS485UnitSSDDataReply : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// backing variable for property Status
        /// </summary>
        private ushort _Status;

        /// <summary>
        /// Property Status, 0=OK, 1=error.
        /// </summary>
        public ushort Status 
        {
			get { return this._Status; } 
        }

        /// <summary>
        /// Message Constructor for message EndRS485UnitSSDDataReply.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        public EndRS485UnitSSDDataReply(byte theDisplayUnit, byte theControlUnit) : base((ushort) 3305, theDisplayUnit, theControlUnit)
        {
        }

        /// <summary>
        /// Message Constructor for message EndRS485UnitSSDDataReply
        /// </summary>
        public EndRS485UnitSSDDataReply() : base((ushort) 3305, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
        }

        /// <summary>
        /// Message Constructor for message EndRS485UnitSSDDataReply
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public EndRS485UnitSSDDataReply(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
		    // The status word follows the display unit byte read by the base constructor.
		    this._Status = theData.NextWord();
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // Instances built without a reader write a status of zero, which reads back as OK.
            B.NextWord = this._Status;
        }
        public override string EventDescription 
        {
             get
            { 
				// Only zero counts as success; any other status value gives the checksum fault
				// text.
				if (this._Status == 0)
                {
                    return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternEndSSDDownloadToDUChecksumOK, this.DisplayUnit, this.ControlUnit);
				}
                else
                {
                    return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternEndSSDDownloadToDUChecksumFault, this.DisplayUnit, this.ControlUnit);
				}
			}
        }
    }
}
