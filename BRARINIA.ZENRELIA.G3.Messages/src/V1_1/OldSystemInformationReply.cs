namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 7202, comment = SYSTEM INFORMATION REPLY, message direction = um com up.
    /// </summary>
    public class OldSystemInformationReply : BRARINIA.ZENRELIA.G3.Messages.V1_1.ControlUnitMessage
    {
        /// <summary>
        /// invisible property for property MainVersion
        /// </summary>
        private byte mainVersion;

        /// <summary>
        /// invisible property for property SubVersion
        /// </summary>
        private byte subVersion;

        /// <summary>
        /// invisible property for property SubSubVersion
        /// </summary>
        private byte subSubVersion;

        /// <summary>
        /// invisible property for property SpecialVersion
        /// </summary>
        private byte specialVersion;

        /// <summary>
        /// invisible property for property SSDVersion
        /// </summary>
        private ushort ssdVersion;

        /// <summary>
        /// invisible property for property SSWVersion
        /// </summary>
        private ushort sswVersion;

        /// <summary>
        /// invisible property for property SSIVersion
        /// </summary>
        private ushort ssiVersion;

        /// <summary>
        /// invisible property for property MaxLoopUnits
        /// </summary>
        private ushort maxLoopUnits;

        /// <summary>
        /// invisible property for property SSDChecksum
        /// </summary>
        private ushort ssdChecksum;

        /// <summary>
        /// invisible property for property TextStructVersion
        /// </summary>
        private ushort textStructVersion;

        /// <summary>
        /// invisible property for property TextVersion
        /// </summary>
        private ushort textVersion;

        /// <summary>
        /// Property MainVersion.
        /// </summary>
        public byte MainVersion 
        {
            get { return this.mainVersion; } 
        }

        /// <summary>
        /// Property SubVersion.
        /// </summary>
        public byte SubVersion 
        {
            get { return this.subVersion; } 
        }

        /// <summary>
        /// Property SubSubVersion.
        /// </summary>
        public byte SubSubVersion 
        {
            get { return this.subSubVersion; } 
        }

        /// <summary>
        /// Property SpecialVersion.
        /// </summary>
        public byte SpecialVersion 
        {
            get { return this.specialVersion; } 
        }

        /// <summary>
        /// Property SSDVersion.
        /// </summary>
        public ushort SSDVersion 
        {
            get { return this.ssdVersion; } 
        }

        /// <summary>
        /// Property SSWVersion.
        /// </summary>
        public ushort SSWVersion 
        {
            get { return this.sswVersion; } 
        }

        /// <summary>
        /// Property SSIVersion.
        /// </summary>
        public ushort SSIVersion 
        {
            get { return this.ssiVersion; } 
        }

        /// <summary>
        /// Property MaxLoopUnits.
        /// </summary>
        public ushort MaxLoopUnits 
        {
            get { return this.maxLoopUnits; } 
        }

        /// <summary>
        /// Property SSDChecksum.
        /// </summary>
        public ushort SSDChecksum 
        {
            get { return this.ssdChecksum; } 
        }

        /// <summary>
        /// Property TextStructVersion.
        /// </summary>
        public ushort TextStructVersion 
        {
            get { return this.textStructVersion; } 
        }

        /// <summary>
        /// Property TextVersion.
        /// </summary>
        public ushort TextVersion 
        {
            get { return this.textVersion; } 
        }


        /// <summary>
        /// Message Constructor for message OldSystemInformationReply.
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public OldSystemInformationReply(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
		    // The layout matches the newer system information reply field for field, so the same
		    // byte stream decodes with either class.
		    this.mainVersion = theData.NextByte();
		    this.subVersion = theData.NextByte();
		    this.subSubVersion = theData.NextByte();
		    this.specialVersion = theData.NextByte();
		    this.ssdVersion = theData.NextWord();
		    this.sswVersion = theData.NextWord();
		    this.ssiVersion = theData.NextWord();
		    this.maxLoopUnits = theData.NextWord();
		    this.ssdChecksum = theData.NextWord();
		    this.textStructVersion = theData.NextWord();
		    this.textVersion = theData.NextWord();
		}
        public override string EventDescription 
        {
             get
            { 
    			// The same version and checksum pattern is used as for the newer reply, with the
    			// main version not masked.
    			return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.Win128String_VERSION0123SSDCHECKSUM4X, this.MainVersion, this.SubVersion, this.SubSubVersion, this.SpecialVersion, this.SSDChecksum);
			}
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
			// The write order mirrors the reading constructor so a written message decodes back to
			// the same values.
			B.NextByte = this.mainVersion;
			B.NextByte = this.subVersion;
			B.NextByte = this.subSubVersion;
			B.NextByte = this.specialVersion;
			B.NextWord = this.ssdVersion;
			B.NextWord = this.sswVersion;
			B.NextWord = this.ssiVersion;
			B.NextWord = this.maxLoopUnits;
			B.NextWord = this.ssdChecksum;
			B.NextWord = this.textStructVersion;
			B.NextWord = this.textVersion;
        }
    }
}
