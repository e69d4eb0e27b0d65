using System;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 7202, comment = SYSTEM INFORMATION REPLY, message direction = cu to pc.
    /// </summary>
    public class SystemInformationReply : BRARINIA.ZENRELIA.G3.Messages.V1_1.ControlUnitMessage
    {
        /// <summary>
        /// backing variable for property MainVersion
        /// </summary>
        private byte _MainVersion;

        /// <summary>
        /// backing variable for property SubVersion
        /// </summary>
        private byte _SubVersion;

        /// <summary>
        /// backing variable for property SubSubVersion
        /// </summary>
        private byte _SubSubVersion;

        /// <summary>
        /// backing variable for property SpecialVersion
        /// </summary>
        private byte _SpecialVersion;

        /// <summary>
        /// backing variable for property SSDVersion
        /// </summary>
        private ushort _SSDVersion;

        /// <summary>
        /// backing variable for property SSWVersion
        /// </summary>
        private ushort _SSWVersion;

        /// <summary>
        /// backing variable for property SSIVersion
        /// </summary>
        private ushort _SSIVersion;

        /// <summary>
        /// backing variable for property MaxLoopUnits
        /// </summary>
        private ushort _MaxLoopUnits;

        /// <summary>
        /// backing variable for property SSDChecksum
        /// </summary>
        private ushort _SSDChecksum;

        /// <summary>
        /// backing variable for property TextStructVersion
        /// </summary>
        private ushort _TextStructVersion;

        /// <summary>
        /// backing variable for property TextVersion
        /// </summary>
        private ushort _TextVersion;

        /// <summary>
        /// Property MainVersion.
        /// </summary>
        [Browsable(false)]
        public byte MainVersion 
        {
            get { return this._MainVersion; } 
        }

        /// <summary>
        /// Property SubVersion.
        /// </summary>
        [Browsable(false)]
        public byte SubVersion 
        {
            get { return this._SubVersion; } 
        }

        /// <summary>
        /// Property SubSubVersion.
        /// </summary>
        [Browsable(false)]
        public byte SubSubVersion 
        {
            get { return this._SubSubVersion; } 
        }

        /// <summary>
        /// Property SpecialVersion.
        /// </summary>
        [Browsable(false)]
        public byte SpecialVersion 
        {
            get { return this._SpecialVersion; } 
        }

        /// <summary>
        /// Property SSDVersion.
        /// </summary>
        [Description("SSD version")]
        [Category("Version Info")]
        [Browsable(true)]
        public ushort SSDVersion 
        {
            get { return this._SSDVersion; } 
        }

        /// <summary>
        /// Property SSWVersion.
        /// </summary>
        [Description("SSW version")]
        [Category("Version Info")]
        [Browsable(true)]
        public ushort SSWVersion 
        {
            get { return this._SSWVersion; } 
        }

        /// <summary>
        /// Property SSIVersion.
        /// </summary>
        [Description("SSI version")]
        [Category("Version Info")]
        [Browsable(true)]
        public ushort SSIVersion 
        {
            get { return this._SSIVersion; } 
        }

        /// <summary>
        /// Property MaxLoopUnits.
        /// </summary>
        public ushort MaxLoopUnits 
        {
            get { return this._MaxLoopUnits; } 
        }

        /// <summary>
        /// Property SSDChecksum.
        /// </summary>
        public ushort SSDChecksum 
        {
            get { return this._SSDChecksum; } 
        }

        /// <summary>
        /// Property TextStructVersion.
        /// </summary>
		[Description("Text format version")]
        [Category("Version Info")]
        [Browsable(true)]
        public ushort TextStructVersion 
        {
			get { return this._TextStructVersion; } 
		}

        /// <summary>
        /// Property TextVersion.
        /// </summary>
		[Description("Text data version")]
        [Category("Version Info")]
        [Browsable(true)]
        public ushort TextVersion 
        {
            get { return this._TextVersion; } 
        }

		/// <summary>
        /// Property ProgramVersion
        /// </summary>
		[Description("Program version")]
        [Category("Version Info")]
        [Browsable(true)]
        public string ProgramVersion
        {
            get
            {
				// Versions 3, 1 and 0 give "3.1.0"; a zero special version adds nothing more.
				string Res = string.Format("{0}.{1}.{2}", this._MainVersion, this._SubVersion, this._SubSubVersion);
				if (this._SpecialVersion != 0)
				{
					// Values 1 to 99 are shown as alpha numbers as they are.
					if (this._SpecialVersion < 100)
					{
						Res += string.Format(" Alfa {0}",this._SpecialVersion);
					}
					else
					{
						// Values from 100 upwards have 100 subtracted, so 103 is shown as "Beta
						// 3".
						Res += string.Format(" Beta {0}",this._SpecialVersion-100);
					}
				}
                return Res;
            }
        }

		public override int GetMajorVersionParameter()
		{
            // The top bit of the main version is masked off, so 0x83 gives major version 3.
            return (int) (this._MainVersion & 0x7F);
		}

		public override int GetMinorVersionParameter()
		{
            return (int) this._SubVersion;
		}
		
		public override int GetSubVersionParameter()
		{
            return (int) this._SubSubVersion;
		}

		public override int GetSpecialVersionParameter()
		{
            // The special version is returned raw, without the alpha and beta split used by the
            // program version text.
            return (int) this._SpecialVersion;
		}

		public override int GetSSDChecksumParameter()
		{
            return this._SSDChecksum;
		}

		/// <summary>
        /// Message Constructor for message SystemInformationReply.
        /// </summary>
        public SystemInformationReply() : base((ushort) 7202, System.Convert.ToByte( 0))
        {
		    this._MainVersion = System.Convert.ToByte( 0);
		    this._SubVersion = System.Convert.ToByte( 0);
		    this._SubSubVersion = System.Convert.ToByte( 0);
		    this._SpecialVersion = System.Convert.ToByte( 0);
		    this._SSDVersion = System.Convert.ToUInt16( 0);
		    this._SSWVersion = System.Convert.ToUInt16( 0);
		    this._SSIVersion = System.Convert.ToUInt16( 0);
		    this._MaxLoopUnits = System.Convert.ToUInt16( 0);
		    this._SSDChecksum = System.Convert.ToUInt16( 0);
		    this._TextStructVersion = System.Convert.ToUInt16( 0);
		    this._TextVersion = System.Convert.ToUInt16( 0);
        }

        /// <summary>
        /// Message Constructor for message SystemInformationReply.
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public SystemInformationReply(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
		    // The four version bytes come first, then seven words; the writer uses the same order
		    // and the two must change together.
		    this._MainVersion = theData.NextByte();
		    this._SubVersion = theData.NextByte();
		    this._SubSubVersion = theData.NextByte();
		    this._SpecialVersion = theData.NextByte();
		    this._SSDVersion = theData.NextWord();
		    this._SSWVersion = theData.NextWord();
		    this._SSIVersion = theData.NextWord();
		    this._MaxLoopUnits = theData.NextWord();
		    this._SSDChecksum = theData.NextWord();
		    this._TextStructVersion = theData.NextWord();
		    this._TextVersion = theData.NextWord();
        }

        /// <summary>
        /// Message Constructor for message SystemInformationReply.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="origin">Option value</param>
        /// <param name="dt">Option value</param>
        /// <param name="isSyncMessage">Option value</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="mainVersion">Option value</param>
        /// <param name="subVersion">Option value</param>
        /// <param name="subSubVersion">Option value</param>
        /// <param name="specialVersion">Option value</param>
        /// <param name="ssdVersion">Option value</param>
        /// <param name="sswVersion">Option value</param>
        /// <param name="ssiVersion">Option value</param>
        /// <param name="maxLoopUnits">Option value</param>
        /// <param name="ssdChecksum">Option value</param>
        /// <param name="textStructVersion">Option value</param>
        /// <param name="textVersion">Option value</param>
        public SystemInformationReply(byte origin, System.DateTime dt, bool isSyncMessage, byte theControlUnit, byte mainVersion, byte subVersion, byte subSubVersion, byte specialVersion, ushort ssdVersion, ushort sswVersion, ushort ssiVersion, ushort maxLoopUnits, ushort ssdChecksum, ushort textStructVersion, ushort textVersion) : base(origin, (ushort) 7202, dt, isSyncMessage, theControlUnit)
        {
		    this._MainVersion = mainVersion;
		    this._SubVersion = subVersion;
		    this._SubSubVersion = subSubVersion;
		    this._SpecialVersion = specialVersion;
		    this._SSDVersion = ssdVersion;
		    this._SSWVersion = sswVersion;
		    this._SSIVersion = ssiVersion;
		    this._MaxLoopUnits = maxLoopUnits;
		    this._SSDChecksum = ssdChecksum;
		    this._TextStructVersion = textStructVersion;
		    this._TextVersion = textVersion;
        }
        public override string EventDescription 
        {
             get
            { 
                // The pattern gets main, sub, sub sub and special version and then the checksum,
                // all unmasked.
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
            // The field order must mirror the reading constructor exactly, or the receiver will
            // shift every later field.
            B.NextByte = this._MainVersion;
            B.NextByte = this._SubVersion;
            B.NextByte = this._SubSubVersion;
            B.NextByte = this._SpecialVersion;
            B.NextWord = this._SSDVersion;
            B.NextWord = this._SSWVersion;
            B.NextWord = this._SSIVersion;
            B.NextWord = this._MaxLoopUnits;
            B.NextWord = this._SSDChecksum;
            B.NextWord = this._TextStructVersion;
            B.NextWord = this._TextVersion;
        }
        protected override string BuildString()
        {
            string T = base.BuildString();
            // The system details are added before the event label, both on top of the base text.
            BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetSystemInformationReply(ref T, this);
            BRARINIA.ZENRELIA.G3.Messages.V1_1.BuildStringHelper.SetEvent(ref T, "CU INFO REPLY");
            return T;
        }
    }
}
