using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3211, comment = rs485 unit information reply, message direction = cu to pc.
    /// </summary>
    public class RS485UnitInformationReply : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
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
        /// backing variable for property SSIVersion
        /// </summary>
        private ushort _SSIVersion;

        /// <summary>
        /// backing variable for property SSDChecksum
        /// </summary>
        private ushort _SSDChecksum;

        /// <summary>
        /// backing variable for property TextVersion
        /// </summary>
        private ushort _TextVersion;

        /// <summary>
        /// Property MainVersion.
        /// </summary>
        public byte MainVersion 
        {
            get { return this._MainVersion; } 
        }

        /// <summary>
        /// Property SubVersion.
        /// </summary>
        public byte SubVersion 
        {
            get { return this._SubVersion; } 
        }

        /// <summary>
        /// Property SubSubVersion.
        /// </summary>
        public byte SubSubVersion 
        {
            get { return this._SubSubVersion; } 
        }

        /// <summary>
        /// Property SpecialVersion.
        /// </summary>
        public byte SpecialVersion 
        {
            get { return this._SpecialVersion; } 
        }

        /// <summary>
        /// Property SSDVersion.
        /// </summary>
        public ushort SSDVersion 
        {
            get { return this._SSDVersion; } 
        }

        /// <summary>
        /// Property SSIVersion.
        /// </summary>
        public ushort SSIVersion 
        {
            get { return this._SSIVersion; } 
        }

        /// <summary>
        /// Property SSDChecksum.
        /// </summary>
        public ushort SSDChecksum 
        {
            get { return this._SSDChecksum; } 
        }

        /// <summary>
        /// Property TextVersion.
        /// </summary>
        public ushort TextVersion 
        {
            get { return this._TextVersion; } 
        }

        /// <summary>
        /// Message Constructor for message RS485UnitInformationReply.
        /// </summary>
        public RS485UnitInformationReply() : base((ushort) 3211, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
		    this._MainVersion = System.Convert.ToByte( 0);
		    this._SubVersion = System.Convert.ToByte( 0);
		    this._SubSubVersion = System.Convert.ToByte( 0);
		    this._SpecialVersion = System.Convert.ToByte( 0);
		    this._SSDVersion = System.Convert.ToUInt16( 0);
		    this._SSIVersion = System.Convert.ToUInt16( 0);
		    this._SSDChecksum = System.Convert.ToUInt16( 0);
		    this._TextVersion = System.Convert.ToUInt16( 0);
        }

        /// <summary>
        /// Message Constructor for message RS485UnitInformationReply.
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public RS485UnitInformationReply(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
		    // This reply holds four words after the version bytes, with no SSW version, loop count
		    // or text struct version.
		    this._MainVersion = theData.NextByte();
		    this._SubVersion = theData.NextByte();
		    this._SubSubVersion = theData.NextByte();
		    this._SpecialVersion = theData.NextByte();
		    this._SSDVersion = theData.NextWord();
		    this._SSIVersion = theData.NextWord();
		    this._SSDChecksum = theData.NextWord();
		    this._TextVersion = theData.NextWord();
        }
        public override string EventDescription 
        {
             get
            { 
    			// The version bytes are combined into one text first; the display unit and control
    			// unit lead the arguments, then SSD version, checksum, SSI version and text
    			// version.
    			return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternDisplayUnitInformationReply, this.DisplayUnit, this.ControlUnit, BRARINIA.ZENRELIA.Common.Tools.Tools.BRARINIAVersionString((int) this._MainVersion, (int) this._SubVersion, (int) this._SubSubVersion, (int) this._SpecialVersion), this._SSDVersion, this._SSDChecksum, this._SSIVersion, this._TextVersion);
			}
        }
    }	
}
