/*
 * Holds a display unit's reply about its software versions, read from a byte stream in a fixed
 * order after the display unit header. The values are read-only once parsed, and the default
 * constructor leaves them all zero. EventDescription and ProgramVersion turn the version bytes and
 * words into display text.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;
using System.ComponentModel;
using BRARINIA.ZENRELIA.DotNetResources;


namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class RS485UnitInformationReply : DisplayUnitMessage
	{
        byte _MainVersion;
        byte _SubVersion;
        byte _SubSubVersion;
        byte _SpecialVersion;
        ushort _SSDVersion;
        ushort _SSIVersion;
        ushort _SSDChecksum;
        ushort _TextVersion;

		public byte MainVersion
		{
			get{return _MainVersion;}
		}

		public byte SubVersion
		{
			get{return _SubVersion;}
		}

		public byte SubSubVersion
		{
			get{return _SubSubVersion;}
		}

		public byte SpecialVersion
		{
			get{return _SpecialVersion;}
		}

		public ushort SSDVersion
		{
			get{return _SSDVersion;}
		}

		public ushort SSIVersion
		{
			get{return _SSIVersion;}
		}

		public ushort SSDChecksum
		{
			get{return _SSDChecksum;}
		}

		public ushort TextVersion
		{
			get{return _TextVersion;}
		}

		public RS485UnitInformationReply()
			: base( (ushort)Messages.eCode.RS485UnitInformationReply, 0, 0 )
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
		/// Order on the wire is four single bytes (main, sub, subsub, special) followed by four
		/// words (SSD version, SSI version, SSD checksum, text version).
		/// </summary>
		public RS485UnitInformationReply( ByteArrayReader theData )
			: base( theData )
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



		public override string EventDescription
		{
            get 
			{
                // Arguments go to the pattern as display unit, control unit, combined version, SSD
                // version, checksum, SSI version and text version, which differs from the read
                // order. The checksum comes before the SSI version here.
                return string.Format(
					ResManager.EventPatternDisplayUnitInformationReply,
                    DisplayUnit,
                    ControlUnit,
					Common.Tools.Tools.BRARINIAVersionString( _MainVersion, _SubVersion, _SubSubVersion, _SpecialVersion ),
					_SSDVersion,
					_SSDChecksum,
					_SSIVersion,
					_TextVersion );
			}
		}


        /// <summary>
        /// The attributes make this property show in a property grid under "Version Info".
        /// </summary>
        [Description( "Program version" )]
        [Category( "Version Info" )]
        [Browsable( true )]
        public string ProgramVersion
        {
            get
            {
                string text = string.Format(
                    "{0}.{1}.{2}",
                    _MainVersion,
                    _SubVersion,
                    _SubSubVersion );
                // Special 0 adds no suffix, 1 to 99 shows as Alfa with the number unchanged, and
                // 100 and above show as Beta less 100. For example, 7 gives " Alfa 7" and 105
                // gives " Beta 5".
                if ( _SpecialVersion != 0 )
                {
                    if ( _SpecialVersion < 100 )
                    {
                        text += string.Format( " Alfa {0}", _SpecialVersion );
                    }
                    else
                    {
                        text += string.Format( " Beta {0}", _SpecialVersion - 100 );
                    }
                }
                return text;
            }
        }

	}
}
