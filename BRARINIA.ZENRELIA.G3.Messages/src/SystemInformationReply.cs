/*
 * Holds a control unit's answer to a version query: four version bytes and a set of 16-bit
 * version, loop capacity and checksum words. The fields are filled from a received byte stream,
 * from explicit values, or left at zero. The top bit of the main version byte is kept raw in the
 * field. MainVersion, GetMajorVersionParameter and EventDescription see it masked off, while
 * ProgramVersion and GetIsG3OrUnitedParameter see the raw byte. Put writes the fields after the
 * base control unit header, and BuildString adds nothing to the base text.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Reply to a system information request, carrying the control unit's version numbers and SSD
	/// checksum.
	/// </summary>
	public class SystemInformationReply : ControlUnitMessage
	{
		/// <summary>
		/// Stored raw with its top flag bit; each reader decides whether to mask it.
		/// </summary>
		private byte _MainVersion;
		private byte _SubVersion;
		private byte _SubSubVersion;
		private byte _SpecialVersion;
		private UInt16 _SSDVersion;
		private UInt16 _SSWVersion;
		private UInt16 _SSIVersion;
		private UInt16 _MaxLoopUnits;
		private UInt16 _SSDChecksum;
		private UInt16 _TextStructVersion;
		private UInt16 _TextVersion;
		/// <summary>
		/// Only the reading constructor sets this. The other constructors leave it at the enum's
		/// zero value.
		/// </summary>
		private eControlUnitType _ControlUnitType;

    	/// <summary>
    	/// Hidden from property grids; the combined ProgramVersion string is shown instead.
    	/// </summary>
    	[Browsable(false)]
        public byte MainVersion
        {
            // The top bit of the main version byte is a flag, so it is masked off. A raw 0x83
            // gives version 3.
            get { return (byte)(_MainVersion & 0x7F); }
        }

        [Browsable(false)]
        public byte SubVersion
        {
            get { return _SubVersion; }
        }

        [Browsable(false)]
        public byte SubSubVersion
        {
            get { return _SubSubVersion; }
        }

        [Browsable(false)]
        public byte SpecialVersion
        {
            get { return _SpecialVersion; }
        }

		[Description("SSD version")]
        [Category("Version Info")]
        [Browsable(true)]
        public UInt16 SSDVersion
		{
			get { return _SSDVersion; }
		}
        
        [Description("SSW version")]
        [Category("Version Info")]
        [Browsable(true)]
        public UInt16 SSWVersion
		{
			get { return _SSWVersion; }
		}

        [Description("SSI version")]
        [Category("Version Info")]
        [Browsable(true)]
        public ushort SSIVersion
        {
            get { return _SSIVersion; }
        }

        /// <summary>
        /// Read from the wire right after the SSI version word and before the checksum.
        /// </summary>
        public UInt16 MaxLoopUnits
		{
			get { return _MaxLoopUnits; }
		}

        public UInt16 SSDChecksum
        {
			get { return _SSDChecksum; }
		}

        [Description("Text format version")]
        [Category("Version Info")]
        [Browsable(true)]
        public UInt16 TextStructVersion
		{
			get { return _TextStructVersion; }
		}

        [Description("Text data version")]
        [Category("Version Info")]
        [Browsable(true)]
        public UInt16 TextVersion
		{
			get { return _TextVersion; }
		}

        [Description("Program version")]
        [Category("Version Info")]
        [Browsable(true)]
		public string ProgramVersion
		{
			// Passes the raw main version byte with its flag bit, unlike MainVersion.
			get { return Tools.BRARINIAVersionString(_MainVersion, _SubVersion, _SubSubVersion, _SpecialVersion); }            
		}

        public eControlUnitType ControlUnitType
        {
            get
            {
                return _ControlUnitType;
            }
        }

		/// <summary>
		/// Masks the same way as MainVersion, so a raw 0x83 gives 3 here while
		/// GetIsG3OrUnitedParameter still reports true.
		/// </summary>
		public override int GetMajorVersionParameter()
		{
			return _MainVersion & 0x7F;
		}

		public override int GetMinorVersionParameter()
		{
			return _SubVersion;
		}

		public override int GetSubVersionParameter()
		{
			return _SubSubVersion;
		}

		public override int GetSpecialVersionParameter()
		{
			return _SpecialVersion;
		}

		public override int GetSSDChecksumParameter()
		{
			return _SSDChecksum;
		}
		
		/// <summary>
		/// The top bit of the raw main version byte carries this flag. 0x83 gives true, 0x03 gives
		/// false.
		/// </summary>
		public override bool GetIsG3OrUnitedParameter()
		{
			return (_MainVersion & 0x80) == 0x80;
		}

		/// <summary>
		/// Every numeric field starts at zero under message id 7202.
		/// </summary>
		public SystemInformationReply() : base(7202, 0)
		{
			_MainVersion = 0;
			_SubVersion = 0;
			_SubSubVersion = 0;
			_SpecialVersion = 0;
			_SSDVersion = 0;
			_SSWVersion = 0;
			_SSIVersion = 0;
			_MaxLoopUnits = 0;
			_SSDChecksum = 0;
			_TextStructVersion = 0;
			_TextVersion = 0;
		}
		
		public SystemInformationReply(ByteArrayReader theData) : base(theData)
		{
			// Fields are read in wire order. The final byte is taken as the control unit type.
			_MainVersion = theData.NextByte();
			_SubVersion = theData.NextByte();
			_SubSubVersion = theData.NextByte();
			_SpecialVersion = theData.NextByte();
			_SSDVersion = theData.NextWord();
			_SSWVersion = theData.NextWord();
			_SSIVersion = theData.NextWord();
			_MaxLoopUnits = theData.NextWord();
			_SSDChecksum = theData.NextWord();
            _ControlUnitType = (eControlUnitType)theData.NextByte();
		}
		
        /// <summary>
        /// mainVersion is stored unmasked, so a caller must include the flag bit in it if
        /// GetIsG3OrUnitedParameter should report true.
        /// </summary>
        public SystemInformationReply(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit, 
                                      byte mainVersion, byte subVersion, byte subSubVersion, byte specialVersion, 
                                      UInt16 ssdVersion, UInt16 sswVersion, UInt16 ssiVersion, UInt16 maxLoopUnits, 
                                      UInt16 ssdChecksum, UInt16 textStructVersion, UInt16 textVersion)
            : base(origin, 7202, dt, isSyncMessage, theControlUnit)
        {
			_MainVersion = mainVersion;
			_SubVersion = subVersion;
			_SubSubVersion = subSubVersion;
			_SpecialVersion = specialVersion;
			_SSDVersion = ssdVersion;
			_SSWVersion = sswVersion;
			_SSIVersion = ssiVersion;
			_MaxLoopUnits = maxLoopUnits;
			_SSDChecksum = ssdChecksum;
			_TextStructVersion = textStructVersion;
			_TextVersion = textVersion;		
        }

		public override string EventDescription {
			get 
			{
				// Uses the masked MainVersion, so a raw 0x83 shows as version 3 in the event text.
				// The checksum is the fifth argument.
				return string.Format(ResManager.Win128String_VERSION0123SSDCHECKSUM4X, MainVersion, 
                                    SubVersion, SubSubVersion, SpecialVersion, SSDChecksum);
			}
		}

		/// <summary>
		/// The text version words come after the checksum, in this order.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _MainVersion;
			B.NextByte = _SubVersion;
			B.NextByte = _SubSubVersion;
			B.NextByte = _SpecialVersion;
			B.NextWord = _SSDVersion;
			B.NextWord = _SSWVersion;
			B.NextWord = _SSIVersion;
			B.NextWord = _MaxLoopUnits;
			B.NextWord = _SSDChecksum;
			B.NextWord = _TextStructVersion;
			B.NextWord = _TextVersion;			
		}
		
		/// <summary>
		/// Adds no event label, unlike the request, so the text is the base header alone.
		/// </summary>
		protected override string BuildString() 
		{
			return base.BuildString();		
		}				
		
    	/// <summary>
    	/// Version replies are not recorded by the fire alarm.
    	/// </summary>
    	public override bool IsLoggedByFireAlarm
		{
		    // Always false, whatever the reply contains.
		    get
		    {
                return false;
			}
		}
	}
}
