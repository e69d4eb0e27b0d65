/*
 * Reply carrying a display unit's version data. The reading constructor pulls four version bytes
 * and four 16-bit words from the stream after the base fields, and the getters and
 * version-parameter overrides expose them unchanged. ProgramVersion joins the four bytes into one
 * string, which the event description uses.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class DisplayUnitInformationReply : DisplayUnitMessage
	{
		private byte _MainVersion;
		private byte _SubVersion;
		private byte _SubSubVersion;
		private byte _SpecialVersion;
		private UInt16 _SSDVersion;
		private UInt16 _SSIVersion;
		private UInt16 _SSDChecksum;
		private UInt16 _TextVersion;

        public byte MainVersion
        {
			get { return _MainVersion; }
		}

        public byte SubVersion
        {
			get { return _SubVersion; }
		}

        public byte SubSubVersion
        {
			get { return _SubSubVersion; }
		}

        public byte SpecialVersion
        {
			get { return _SpecialVersion; }
		}

        public UInt16 SSDVersion
        {
			get { return _SSDVersion; }
		}

        public UInt16 SSIVersion
        {
			get { return _SSIVersion; }
		}

        public UInt16 SSDChecksum
        {
			get { return _SSDChecksum; }
		}

        public UInt16 TextVersion
        {
			get { return _TextVersion; }
		}

		/// <summary>
		/// Default instance with identifier 3311, unit numbers 0 and every version field 0.
		/// </summary>
		public DisplayUnitInformationReply() : base(3311, 0, 0)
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
		/// Fields must be read in exactly this order: bytes for the four program-version parts,
		/// then words for SSD version, SSI version, SSD checksum and text version. The base
		/// constructor has already consumed the header and the display-unit byte.
		/// </summary>
		public DisplayUnitInformationReply(ByteArrayReader theData) : base(theData)
		{
			_MainVersion = theData.NextByte();
			_SubVersion = theData.NextByte();
			_SubSubVersion = theData.NextByte();
			_SpecialVersion = theData.NextByte();
			_SSDVersion = theData.NextWord();
			_SSIVersion = theData.NextWord();
			_SSDChecksum = theData.NextWord();
			_TextVersion = theData.NextWord();			
        }

		public override string EventDescription {
			// The pattern arguments are display unit, control unit, program version, SSD version,
			// SSD checksum, SSI version and text version, so the checksum comes before the SSI
			// version here, unlike the read order.
			get {return string.Format(ResManager.EventPatternDisplayUnitInformationReply, DisplayUnit, ControlUnit, ProgramVersion, SSDVersion, SSDChecksum, SSIVersion, TextVersion);}
		}

        [Description("Program version")]
        [Category("Version Info")]
        [Browsable(true)]
		public string ProgramVersion
		{
			get { return Tools.BRARINIAVersionString(_MainVersion, _SubVersion, _SubSubVersion, _SpecialVersion); }            
		}

		/// <summary>
		/// The version-parameter overrides return the raw program-version bytes and the checksum,
		/// widened to int.
		/// </summary>
		public override int GetMajorVersionParameter()
		{
			return _MainVersion;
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
		
    	public override bool IsLoggedByFireAlarm
		{
		    get
		    {
                return false;
			}
		}
	}
}
