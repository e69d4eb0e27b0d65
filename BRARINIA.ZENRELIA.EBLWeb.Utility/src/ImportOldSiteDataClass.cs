/*
 * Reads a line-based KEY=VALUE site configuration file in the older format into a SiteData object,
 * then copies selected values into the INI and XML settings files under
 * MyGlobal.CurrentSettingDir. LoadConfigurationFile is the entry point. It checks the version on
 * the second line, then handles each later line by its key. Some keys read their data from the
 * following lines: USERS, CUNAME, CUCHECK, and the START/END and STARTWEBLINK blocks. The SiteData
 * constructor creates five user slots and thirty control-unit slots, and those counts fix how many
 * lines the USERS, CUNAME and CUCHECK sections read. Once the whole file has been parsed,
 * LoadSiteDataIntoEBLWebData writes the values through IniFileClass and XMLFileClass.
 */
using System.ComponentModel;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections;

namespace BRARINIA.ZENRELIA.EBLWeb.Utility
{
	/// <summary>
	/// Code for reading and navigating the old EBLWeb Site configuration file
	/// as well as importing it into the new EBLWebtool
	/// </summary>
	public static class ImportOldSiteDataClass
	{
		/// <summary>
		/// Holds every value the parser recognises, as public fields that LoadConfigurationFile
		/// assigns directly; the initial values are what gets written when a key never appears in
		/// the file.
		/// </summary>
		[Serializable]
			public class SiteData{

			public bool     _EBLNet;
			/// <summary>
			/// Default used when the file has no EBLNETPORT line; it is written as the EBLNET PORT
			/// key in CHIP.INI.
			/// </summary>
			public int      _EBLNetPort = 49152;

            public string   _EBLNetLicense = "";

			public string 	_DeviceName = "";
			public bool   	_DHCP;
			public string 	myIPAddress = "";
			public string 	myGateway = "";
			public string 	myMask = "";
			public string 	myCustomHelp = "";
			public string 	myCustomLogo = "";
			/// <summary>
			/// Defaults to one empty line, so a file without a CUSTOMTEXT block still produces a
			/// custom text of just "\r\n" when the lines are joined for PROJECT.XML.
			/// </summary>
			public string[]	myCustomText = { "" };
			/// <summary>
			/// Raw gateway code from TYPEOFGATEWAY, translated into a protocol number when
			/// PROJECT.XML is written; code 4 also sets EBLTALKTYPE to "1".
			/// </summary>
			public int 		myTypeOfGateway;

			public string 	mySenderEMailAddress = "";
			public string 	mySMTPServer = "";
			/// <summary>
			/// Parsed with Convert.ToUInt32, so a negative or non-numeric SMTPPORT value throws
			/// instead of being stored.
			/// </summary>
			public uint 	mySMTPPort = 25;

			public string 	myFireAlarmEMailReceivers = "";
			public string 	myFireSubject = "";
			public string[] myFireBody = { "" };

			public string 	myFaultEMailReceivers = "";
			public string 	myFaultSubject = "";
			public string[] myFaultBody = { "" };

			public string 	myBlockEMailReceivers = "";
			public string 	myBlockSubject = "";
			public string[] myBlockBody = { "" };

			public string 	myServiceEMailReceivers = "";
			public string 	myServiceSubject = "";
			public string[] myServiceBody = { "" };

			public string 	myTatecoFile = "";
			public bool   	myfIncludeTestPage;
			public bool   	myfSendEMailWhenNoConnectionToEBL;

			public string 	myPreWarningEMailReceivers = "";
			public string 	myPreWarningSubject = "";
			public string[] myPreWarningBody = { "" };

			public int 		myLanguage;

			public bool   	myAlarmSoundEnable;
			public string 	myCustomAlarmSound = "";

			/// <summary>
			/// The comport fields hold setting codes, not literal values: baud codes 4 to 7 become
			/// 4800, 9600, 19200 and 38400 when PROJECT.XML is written.
			/// </summary>
			public int 		myComportBaudrate;
			public int 		myComportDatabits;
			public int 		myComportParity;
			public int 		myComportStopbits;

			public string 	myTestModeAlarmMailReceivers = "";
			public string 	myTestModeAlarmSubject = "";

			public string 	myWebLogMailReceivers = "";
			public string 	myWebLogSubject = "";

			public bool   	myfNTPDST;
			public string 	myNTPAddress = "";

			public string 	mySIAIPAddress = "";
			public string 	mySIASender = "";

			public bool   	myfProtect;

			public bool   	myfUserLockout;
			public bool   	myfUserOverride;
			/// <summary>
			/// Always holds the five entries created by the constructor; the USERS section
			/// overwrites them in place and never adds or removes any.
			/// </summary>
			public BindingList<WebUserData> 	myWebUserDataArray;

			public bool   	myfUseSSL;
			public string 	mySSLCACert = "";
			public string 	mySSLKeyFile = "";
			public string mySSLServerCert = "";

			public bool   	myfUseExtendLog;
			public bool   	myfDailySaveLog;

			public string 	myWeblinkPrefix1 = "";
			public string 	myWeblinkPrefix2 = "";
			/// <summary>
			/// Starts empty; a STARTWEBLINK block clears it and refills it with one entry per
			/// record read.
			/// </summary>
			public BindingList<WebLinkData> 	myWebLinkDataArray;

			/// <summary>
			/// Thirty entries numbered "00" to "29" by the constructor; the CUNAME and CUCHECK
			/// sections overwrite them in order.
			/// </summary>
			public BindingList<WebCUNameData> 	myControlUnitNameArray;

			public bool   	myfSevenbitChecksum;
			public string 	myKeepAliveTime = "";
			public string 	myEtalkIPPort = "";

			public string  	myFTPUser = "";
			public string 	myFTPPwd = "";

			public bool   	myfEnableTelnet;
			public string 	myTelnetUser = "";
			public string 	myTelnetPwd = "";

			public SiteData ()
			{
				int		myit;
				WebUserData		tempWebUserData;
				WebCUNameData	tempControlUnitData;

				// The lists are created before any parsing, so the USERS, CUNAME, CUCHECK and
				// STARTWEBLINK handlers can iterate or clear them without null checks.
				myWebUserDataArray = new BindingList<WebUserData>();
				myWebLinkDataArray = new BindingList<WebLinkData>();
				myControlUnitNameArray = new BindingList<WebCUNameData>();

				// Five separate instances are needed because the USERS handler assigns each item's
				// properties individually; sharing one instance would leave all five slots holding
				// the last user read.
				tempWebUserData = new WebUserData( "", "", "0" );
				myWebUserDataArray.Add( tempWebUserData );
				tempWebUserData = new WebUserData( "", "", "0" );
				myWebUserDataArray.Add( tempWebUserData );
				tempWebUserData = new WebUserData( "", "", "0" );
				myWebUserDataArray.Add( tempWebUserData );
				tempWebUserData = new WebUserData( "", "", "0" );
				myWebUserDataArray.Add( tempWebUserData );
				tempWebUserData = new WebUserData( "", "", "0" );
				myWebUserDataArray.Add( tempWebUserData );

				// Each number is zero-padded to two digits by the {0:00} format: 5 becomes "05"
				// and 29 stays "29".
				for( myit = 0; myit < 30; myit++ ) {
					tempControlUnitData = new WebCUNameData( string.Format( "{0:00}", myit ), "" );
					myControlUnitNameArray.Add( tempControlUnitData );
				}

				// These codes match the fallbacks used when PROJECT.XML is written: baud code 4
				// gives "4800", databits 7 gives "7", parity 2 gives "2" and stopbits 2 gives "2".
				myComportBaudrate = 4;
				myComportDatabits = 7;
				myComportParity = 2;
				myComportStopbits = 2;

				// True by default, so SEVENBITCHECKSUM is written as "1" unless the file has that
				// key with a value other than exactly "True".
				myfSevenbitChecksum = true;
			}
		}

		/// <summary>
		/// One web link record from a STARTWEBLINK block: an ID, two link strings and two prefix
		/// flags, with both flags false when the file does not supply them.
		/// </summary>
		[Serializable]
			public class WebLinkData{
			private string 	_LinkID;
			private string 	_Link1;
			private string 	_Link2;
			private bool   	_Prefix1;
			private bool   	_Prefix2;

			public WebLinkData()
			{
				_LinkID = "";
				_Link1 = "";
				_Link2 = "";
				_Prefix1 = false;
				_Prefix2 = false;
			}
			public WebLinkData( string theLinkID,
			                    string theLink1,
			                    string theLink2,
			                    bool   thePrefix1,
			                    bool   thePrefix2 )
			{
				_LinkID = theLinkID;
				_Link1 = theLink1;
				_Link2 = theLink2;
				_Prefix1 = thePrefix1;
				_Prefix2 = thePrefix2;
			}

			public string LinkID {
				get { return _LinkID; }
				set { _LinkID = value; }
			}
			public string Link1
			{
				get{return _Link1;}
				set { _Link1 = value;}
			}
			public string Link2
			{
				get{return _Link2;}
				set { _Link2 = value;}
			}
			public bool Prefix1
			{
				get{return _Prefix1;}
				set { _Prefix1 = value;}
			}
			public bool Prefix2
			{
				get{return _Prefix2;}
				set { _Prefix2 = value;}
			}
		}

		/// <summary>
		/// One web user entry; the level is kept as a string and defaults to "0".
		/// </summary>
		[Serializable]
			public class WebUserData{
			private string _Username;
			private string _Password;
			private string _UserLevel;

			public WebUserData()
			{
				_Username = "";
				_Password = "";
				_UserLevel = "0";
			}
			public WebUserData(	string user,
			                    string pwd,
			                    string level )
			{
				_Username = user;
				_Password = pwd;
				_UserLevel = level;
			}

			public string Username
			{
				get{return _Username;}
				set { _Username = value;}
			}

			public string Password
			{
				get{return _Password;}
				set { _Password = value;}
			}

			public string UserLevel
			{
				get{return _UserLevel;}
				set { _UserLevel = value;}
			}

		}

		/// <summary>
		/// One control unit entry with its number, name and presence flag; both constructors
		/// without a presence argument set CheckPresence to true.
		/// </summary>
		[Serializable]
			public class WebCUNameData{
			private string _CUNumber;
			private string _CUName;
			private bool _CheckPresence;

			public WebCUNameData()
			{
				_CUNumber = "";
				_CUName = "";
				_CheckPresence = true;
			}
			public WebCUNameData( string theNumber, string theName )
			{
				_CUNumber = theNumber;
				_CUName = theName;
				_CheckPresence = true;
			}
			public WebCUNameData( string theNumber, string theName,
			bool presence)
			{
				_CUNumber = theNumber;
				_CUName = theName;
				_CheckPresence = presence;
			}

			public string CUNumber
			{
				get{return _CUNumber;}
				set { _CUNumber = value;}
			}
			public string CUName
			{
				get{return _CUName;}
				set { _CUName = value;}
			}
			public bool CheckPresence
			{
				get { return _CheckPresence; }
				set { _CheckPresence = value; }
			}
		}

		/// <summary>
		/// Requires an existing file, because FileMode.Open throws when the path does not exist. An
		/// unsupported version shows a message and returns before anything is written. Malformed
		/// values that reach bool.Parse or Convert throw out of this method, so
		/// LoadSiteDataIntoEBLWebData runs only after the whole file has been parsed.
		/// </summary>
		public static void LoadConfigurationFile( string thePathName )
		{
			var siteConfigData = new SiteData();

			// The file is decoded as UTF-8.
			var fparse = new StreamReader( File.Open( thePathName, FileMode.Open ), Encoding.UTF8 );

			// An empty file is reported as corrupted, and the method returns without reading
			// anything further.
			if( !fparse.EndOfStream ) {
				// The first line is read and discarded; the version is expected as the second
				// line, in the form VERSION=<value>.
				string line = fparse.ReadLine();

				line = fparse.ReadLine();
				// Split('=') cuts at every '=', so values[1] holds only the text between the first
				// and second '='; for example "SMTPSERVER=a=b" yields "a".
				string[] values = line.Split( '=' );

				bool correctVersion = false;
				// The comparison is exact and case-sensitive, and only the two listed version
				// strings are accepted.
				if( values[0] == "VERSION" ) {
					if( ( values[1] == "WebG3 1.1" ) || ( values[1] == "WebG3 1.0" ) ) {
						correctVersion = true;
					}
				}
				if( !correctVersion ) {
					MessageBox.Show( "Unsupported version of site" );
					fparse.Close();
					return;
				}
			}
			else {
				MessageBox.Show( "Corrupted version of webG3site" );
				fparse.Close();
				return;
			}

			if( true ) {
				// Lines whose key matches no branch are skipped. When a key appears more than
				// once, the last occurrence wins because each branch simply overwrites the field.
				while( !fparse.EndOfStream ) {
					string line = fparse.ReadLine();

					string[] values = line.Split( '=' );
					if( values[0] == "FTPUSER" ) {
                        siteConfigData.myFTPUser = Decrypt( values[1] ) ;
                    }
					else if( values[0] == "FTPPWD" ) {
                        siteConfigData.myFTPPwd = Decrypt( values[1] );
                    }
					else if( values[0] == "DHCP" ){
						// bool.Parse accepts "True" or "False" in any letter case and throws on
						// anything else. This differs from keys such as PROTECT, where only the
						// exact text "True" counts as true.
						siteConfigData._DHCP = bool.Parse( values[1] );
					}
					else if( values[0] == "EBLNETACTIVE" ){
						siteConfigData._EBLNet = bool.Parse( values[1] );
					}
					else if( values[0] == "EBLNETPORT" ){
						// Convert.ToInt32 throws on non-numeric text, which aborts the whole
						// import.
						siteConfigData._EBLNetPort = Convert.ToInt32( values[1] );
					}
					else if( values[0] == "DEVICENAME" ){
						siteConfigData._DeviceName = values[1];
					}
					else if( values[0] == "IPADDRESS" ){
						siteConfigData.myIPAddress = values[1];
					}
					else if( values[0] == "GATEWAY" ){
						siteConfigData.myGateway = values[1];
					}
					else if( values[0] == "MASK" ){
						siteConfigData.myMask = values[1];
					}
					else if( values[0] == "SIAIP" ){
						siteConfigData.mySIAIPAddress = values[1];
					}
					else if( values[0] == "SIASENDER" ){
						siteConfigData.mySIASender = values[1];
					}
					else if( values[0] == "NTPADDRESS" ){
						siteConfigData.myNTPAddress = values[1];
					}

					else if( values[0] == "PROTECT" ) {
						// Only the exact text "True" sets the flag, so "true" or "1" store false.
						if( values[1] == "True" ) {
							siteConfigData.myfProtect = true;
						}
						else {
							siteConfigData.myfProtect = false;
						}
					}

					else if( values[0] == "LOCKOUT" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfUserLockout = true;
						}
						else {
							siteConfigData.myfUserLockout = false;
						}
					}

					else if( values[0] == "OVERRIDE" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfUserOverride = true;
						}
						else {
							siteConfigData.myfUserOverride = false;
						}
					}

					else if( values[0] == "USERS" ) {
						// The value after USERS= is ignored. The next fifteen lines are read three
						// at a time, as username, password and level, into the five fixed slots.
						// If the file ends early, ReadLine returns null and the remaining
						// properties become null.
						foreach( var item in siteConfigData.myWebUserDataArray ) {
							item.Username = fparse.ReadLine();
							item.Password = fparse.ReadLine();
							item.UserLevel = fparse.ReadLine();
						}
					}

					else if( values[0] == "CUNAME" ) {
						// Reads sixty lines, a number and then a name for each of the thirty
						// slots, replacing the numbers set by the constructor with the text from
						// the file.
						foreach( var item in siteConfigData.myControlUnitNameArray ) {
							item.CUNumber = fparse.ReadLine();
							item.CUName = fparse.ReadLine();
						}
					}

					else if( values[0] == "CUCHECK" ) {
						// Reads sixty lines, a number and then a boolean for each slot; bool.Parse
						// throws if a flag line is missing or is not "True" or "False".
						foreach( var item in siteConfigData.myControlUnitNameArray ) {
							item.CUNumber = fparse.ReadLine();
							item.CheckPresence = bool.Parse( fparse.ReadLine() );
						}
					}

					else if( values[0] == "WEBLINKPRE1" ) {
						siteConfigData.myWeblinkPrefix1 = values[1];
					}

					else if( values[0] == "WEBLINKPRE2" ) {
						siteConfigData.myWeblinkPrefix2 = values[1];
					}

					else if( values[0] == "STARTWEBLINK" ) {
						// Records are read until a line equal to "ENDWEBLINK" or the end of the
						// file. Each record is an ID, two link lines, and optionally two boolean
						// prefix lines.
						line = fparse.ReadLine();
						siteConfigData.myWebLinkDataArray.Clear();
						while( line != null && line != "ENDWEBLINK" ) {
							string linkid = line;
							string link1 = fparse.ReadLine();
							string link2 = fparse.ReadLine();
							bool linkprefix1 = false;
							bool linkprefix2 = false;
							// If the line after the two links is not a boolean, the record is
							// added with both prefixes false, and that line becomes the next
							// record's ID, because continue skips the final ReadLine. Example:
							// "ID1", "a", "b", "ID2" adds ID1 and then continues with "ID2" as the
							// next ID.
							try {
								line = fparse.ReadLine();
								linkprefix1 = bool.Parse( line );
							}
							catch {
								siteConfigData.myWebLinkDataArray.Add( new WebLinkData( linkid, link1, link2, linkprefix1, linkprefix2 ) );
								continue;
							}
							// Same fallback for the second flag: the record keeps the parsed first
							// prefix, the second stays false, and the unparsed line is reused as
							// the next ID or as ENDWEBLINK.
							try {
								line = fparse.ReadLine();
								linkprefix2 = bool.Parse( line );
							}
							catch {
								siteConfigData.myWebLinkDataArray.Add( new WebLinkData( linkid, link1, link2, linkprefix1, linkprefix2 ) );
								continue;
							}
							siteConfigData.myWebLinkDataArray.Add( new WebLinkData( linkid, link1, link2, linkprefix1, linkprefix2 ) );

							// A complete five-line record was consumed, so the next line is read
							// as the following record's ID or as the terminator.
							line = fparse.ReadLine();
						}
					}
					else if( values[0] == "CUSTOMHELP" ) {
						siteConfigData.myCustomHelp = values[1];
					}
					else if( values[0] == "CUSTOMLOGO" ) {
						siteConfigData.myCustomLogo = values[1];
					}
					else if( values[0] == "START" && values[1] == "CUSTOMTEXT" ) {
						// Lines are stored whole, including any '=' in them, until a line whose
						// first two '='-separated parts are END and CUSTOMTEXT; an immediately
						// closed block stores an empty array.
						var temp = new ArrayList();
						line = fparse.ReadLine();
						values = line.Split( '=' );
						// The loop stops only when both parts match, so a line such as
						// "END=FIREBODY" inside this block is kept as ordinary text.
						while( ( values[0] != "END" ) || ( values[1] != "CUSTOMTEXT" ) ) {
							temp.Add( line );
							line = fparse.ReadLine();
							values = line.Split( '=' );
						}
						siteConfigData.myCustomText = (string[])temp.ToArray( typeof( string ) );
					}

					else if( values[0] == "SENDEREMAILADDRESS" ) {
						siteConfigData.mySenderEMailAddress = values[1];
					}
					else if( values[0] == "SMTPSERVER" ) {
						siteConfigData.mySMTPServer = values[1];
					}
					else if( values[0] == "SMTPPORT" ) {
						siteConfigData.mySMTPPort = Convert.ToUInt32( values[1] );
					}

					else if( values[0] == "FIREALARMEMAILRECEIVERS" ) {
						siteConfigData.myFireAlarmEMailReceivers = values[1];
					}
					else if( values[0] == "FIRESUBJECT" ) {
						siteConfigData.myFireSubject = values[1];
					}
					else if( values[0] == "START" && values[1] == "FIREBODY" ) {
						// Same block pattern as CUSTOMTEXT, terminated by END=FIREBODY; the
						// FAULTBODY, BLOCKBODY, SERVICEBODY and PREWARNINGBODY blocks below follow
						// it with their own terminators.
						var temp = new ArrayList();
						line = fparse.ReadLine();
						values = line.Split( '=' );
						while( ( values[0] != "END" ) || ( values[1] != "FIREBODY" ) ) {
							temp.Add( line );
							line = fparse.ReadLine();
							values = line.Split( '=' );
						}
						siteConfigData.myFireBody = (string[])temp.ToArray( typeof( string ) );
					}

					else if( values[0] == "FAULTEMAILRECEIVERS" ) {
						siteConfigData.myFaultEMailReceivers = values[1];
					}
					else if( values[0] == "FAULTSUBJECT" ) {
						siteConfigData.myFaultSubject = values[1];
					}
					else if( values[0] == "START" && values[1] == "FAULTBODY" ) {
						var temp = new ArrayList();
						line = fparse.ReadLine();
						values = line.Split( '=' );
						while( ( values[0] != "END" ) || ( values[1] != "FAULTBODY" ) ) {
							temp.Add( line );
							line = fparse.ReadLine();
							values = line.Split( '=' );
						}
						siteConfigData.myFaultBody = (string[])temp.ToArray( typeof( string ) );
					}

					else if( values[0] == "BLOCKEMAILRECEIVERS" ) {
						siteConfigData.myBlockEMailReceivers = values[1];
					}
					else if( values[0] == "BLOCKSUBJECT" ) {
						siteConfigData.myBlockSubject = values[1];
					}
					else if( values[0] == "START" && values[1] == "BLOCKBODY" ) {
						var temp = new ArrayList();
						line = fparse.ReadLine();
						values = line.Split( '=' );
						while( ( values[0] != "END" ) || ( values[1] != "BLOCKBODY" ) ) {
							temp.Add( line );
							line = fparse.ReadLine();
							values = line.Split( '=' );
						}
						siteConfigData.myBlockBody = (string[])temp.ToArray( typeof( string ) );
					}

					else if( values[0] == "SERVICEEMAILRECEIVERS" ) {
						siteConfigData.myServiceEMailReceivers = values[1];
					}
					else if( values[0] == "SERVICESUBJECT" ) {
						siteConfigData.myServiceSubject = values[1];
					}
					else if( values[0] == "START" && values[1] == "SERVICEBODY" ) {
						var temp = new ArrayList();
						line = fparse.ReadLine();
						values = line.Split( '=' );
						while( ( values[0] != "END" ) || ( values[1] != "SERVICEBODY" ) ) {
							temp.Add( line );
							line = fparse.ReadLine();
							values = line.Split( '=' );
						}
						siteConfigData.myServiceBody = (string[])temp.ToArray( typeof( string ) );
					}

					else if( values[0] == "PREWARNINGEMAILRECEIVERS" ) {
						siteConfigData.myPreWarningEMailReceivers = values[1];
					}
					else if( values[0] == "PREWARNINGSUBJECT" ) {
						siteConfigData.myPreWarningSubject = values[1];
					}
					else if( values[0] == "START" && values[1] == "PREWARNINGBODY" ) {
						var temp = new ArrayList();
						line = fparse.ReadLine();
						values = line.Split( '=' );
						while( ( values[0] != "END" ) || ( values[1] != "PREWARNINGBODY" ) ) {
							temp.Add( line );
							line = fparse.ReadLine();
							values = line.Split( '=' );
						}
						siteConfigData.myPreWarningBody = (string[])temp.ToArray( typeof( string ) );
					}

					else if( values[0] == "TESTMODEALARMMAILRECEIVERS" ) {
						siteConfigData.myTestModeAlarmMailReceivers = values[1];
					}
					else if( values[0] == "TESTMODEALARMSUBJECT" ) {
						siteConfigData.myTestModeAlarmSubject = values[1];
					}
					else if( values[0] == "WEBLOGMAILRECEIVERS" ) {
						siteConfigData.myWebLogMailReceivers = values[1];
					}
					else if( values[0] == "WEBLOGSUBJECT" ) {
						siteConfigData.myWebLogSubject = values[1];
					}

					else if( values[0] == "TYPEOFGATEWAY" ) {
						// Convert.ToInt16 throws OverflowException for values outside -32768 to
						// 32767 before the result is widened to int; the same applies to LANGUAGE
						// and the comport keys.
						siteConfigData.myTypeOfGateway = Convert.ToInt16( values[1] );
					}
					else if( values[0] == "TATECOFILE" ) {
						siteConfigData.myTatecoFile = values[1];
					}
					else if( values[0] == "INCLUDETESTPAGE" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfIncludeTestPage = true;
						}
						else {
							siteConfigData.myfIncludeTestPage = false;
						}
					}
					else if( values[0] == "SENDEMAILEBLCONNECTIONFAULT" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfSendEMailWhenNoConnectionToEBL = true;
						}
						else {
							siteConfigData.myfSendEMailWhenNoConnectionToEBL = false;
						}
					}
					else if( values[0] == "LANGUAGE" ) {
						siteConfigData.myLanguage = Convert.ToInt16( values[1] );
					}
					else if( values[0] == "ALARMSOUNDENABLE" ) {
						if( values[1] == "True" ) {
							siteConfigData.myAlarmSoundEnable = true;
						}
						else {
							siteConfigData.myAlarmSoundEnable = false;
						}
					}
					else if( values[0] == "CUSTOMALARMSOUND" ) {
						siteConfigData.myCustomAlarmSound = values[1];
					}
					else if( values[0] == "COMPORTBAUDRATE" ) {
						siteConfigData.myComportBaudrate = Convert.ToInt16( values[1] );
					}
					else if( values[0] == "COMPORTDATABITS" ) {
						siteConfigData.myComportDatabits = Convert.ToInt16( values[1] );
					}
					else if( values[0] == "COMPORTPARITY" ) {
						siteConfigData.myComportParity = Convert.ToInt16( values[1] );
					}
					else if( values[0] == "COMPORTSTOPBITS" ) {
						siteConfigData.myComportStopbits = Convert.ToInt16( values[1] );
					}

					else if( values[0] == "SEVENBITCHECKSUM" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfSevenbitChecksum = true;
						}
						else {
							siteConfigData.myfSevenbitChecksum = false;
						}
					}
					else if( values[0] == "NTPDST" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfNTPDST = true;
						}
						else {
							siteConfigData.myfNTPDST = false;
						}
					}
					else if( values[0] == "USESSL" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfUseSSL = true;
						}
						else {
							siteConfigData.myfUseSSL = false;
						}
					}
					else if( values[0] == "SSLCACERT" ) {
						siteConfigData.mySSLCACert = values[1];
					}
					else if( values[0] == "SSLKEYFILE" ) {
						siteConfigData.mySSLKeyFile = values[1];
					}
					else if( values[0] == "SSLSERVERCERT" ) {
						siteConfigData.mySSLServerCert = values[1];
					}

					else if( values[0] == "EXTENDLOG" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfUseExtendLog = true;
						}
						else {
							siteConfigData.myfUseExtendLog = false;
						}
					}
					else if( values[0] == "DSAVELOG" ) {
						if( values[1] == "True" ) {
							siteConfigData.myfDailySaveLog = true;
						}
						else {
							siteConfigData.myfDailySaveLog = false;
						}
					}

					else if( values[0] == "KEEPALIVE" ) {
						siteConfigData.myKeepAliveTime = values[1];
					}
					else if( values[0] == "ETALKPORT" ) {
						siteConfigData.myEtalkIPPort = values[1];
					}
				}
			}

			// Reached only when every line parsed without an exception; the reader is closed
			// before any settings file is opened.
			fparse.Close();

			// finally load the data into the EBLWeb Tool data format
			LoadSiteDataIntoEBLWebData( siteConfigData );
		}

		// ===============================================
		// - based on the data loaded from the site configuration data file
		// - write the data into the new EBLWeb config files
		private static void LoadSiteDataIntoEBLWebData( SiteData theSiteData )
		{
			// Each using block opens its file again and sets its own group of keys. CHIP.INI,
			// PROJECT.XML and SMTP.XML are each opened more than once, but every block sets keys
			// the others do not touch.
			string configDir = MyGlobal.CurrentSettingDir;
            string frontStr, networkStr;
			
			// CHIP INI TAKES 5 PROPERTIES
			// DHCP
			// ADDRESS
			// NETMASK
			// GATEWAY
			// DEVICE NAME
			using( var IniFile = new IniFileClass() ) {
				IniFile.OpenIniFile( configDir, "CHIP.INI" );
				// CHIP.INI stores DHCP as "1" or "0" rather than the True or False text read from
				// the site file.
				if( theSiteData._DHCP ) {
					IniFile.SetKeyString( "IP", "DHCP", "1" );
				}
				else {
					IniFile.SetKeyString( "IP", "DHCP", "0" );
				}

				IniFile.SetKeyString( "IP", "ADDRESS", theSiteData.myIPAddress );
				IniFile.SetKeyString( "IP", "NETMASK", theSiteData.myMask );
				IniFile.SetKeyString( "IP", "GATEWAY", theSiteData.myGateway );
				IniFile.SetKeyString( "DEVICE", "NAME", theSiteData._DeviceName );
			}

			// SMTP XML TAKES 2 PROPERTIES
			// SMTP SERVER
			// DNS SECTION
			using( var SMTPData = new XMLFileClass() ) {
				// When OpenXmlFile returns false, a SMTPSETTINGS root section is created before
				// any key is set; TIMESET.XML, TOOLCFG.XML and the email files use the same
				// pattern with their own root names.
				if( !SMTPData.OpenXmlFile( configDir, "SMTP.XML" ) ) {
					SMTPData.CreateRootSection( "SMTPSETTINGS" );
				}
				// DNS is always written as disabled with empty servers, whatever the site file
				// contains.
				SMTPData.SetKeyString( "DNS", "ENABLE", "0" );
				SMTPData.SetKeyString( "DNS", "PRIMARY", "" );
				SMTPData.SetKeyString( "DNS", "SECONDARY", "" );
				SMTPData.SetKeyString( "SMTP", "SERVER", theSiteData.mySMTPServer );
			}

			// TIMESET XML TAKES 2 PROPERTIES
			// NTP ADDRESS
			// NTP DNS FLAG
			using( var TimeData = new XMLFileClass() ) {
				if( !TimeData.OpenXmlFile( configDir, "TIMESET.XML" ) ) {
					TimeData.CreateRootSection( "TIMESETTINGS" );
				}
				// The NTP DNS flag is always "0", and the server is written exactly as read from
				// NTPADDRESS.
				TimeData.SetKeyString( "NTP", "DNS", "0" );
				TimeData.SetKeyString( "NTP", "SERVER", theSiteData.myNTPAddress );
			}

			// PROJECT XML logging
			using( var ProjectData = new XMLFileClass() ) {
				ProjectData.OpenXmlFile( configDir, "PROJECT.XML" );
				ProjectData.SetKeyString( "EVENTLOG", "DAILYSAVE", theSiteData.myfDailySaveLog ? "1" : "0" );
			}

			// PROJECT XML TAKES 4 PROPERTIES
			// PROJECT NAME
			// CUSTOMTEXT / array of string values
			// CUSTOM LOGO
			// APPLICATION ID
			using( var ProjectData = new XMLFileClass() ) {
				ProjectData.OpenXmlFile( configDir, "PROJECT.XML" );
				ProjectData.SetKeyString( "PROJECT", "PROJECTNAME", theSiteData._DeviceName );
				string tempstring = "";
				// Each line is followed by CRLF, so {"a", "b"} becomes "a\r\nb\r\n"; the default
				// {""} becomes "\r\n". The result is stored as CDATA.
				foreach( string mystr in theSiteData.myCustomText ) {
					tempstring = tempstring + mystr + "\r\n";
				}
				ProjectData.SetKeyStringCData( "PROJECT", "CUSTOMTEXT", tempstring );
				ProjectData.SetKeyString( "PROJECT", "CUSTOMLOGO", "" );
				// The {0:00} format of 98 yields "98".
				ProjectData.SetKeyString( "PROJECT", "APPID", string.Format( "{0:00}", 98 ) );
			}

			// NETWORK XML TAKES 1 PROPERTY
			// URL
			frontStr = theSiteData.myIPAddress;
			// A slash is appended only to a non-empty address that does not already end in '/':
			// "host" becomes "host/", while an empty address stays empty.
			if( ( frontStr != "" ) && ( frontStr[frontStr.Length - 1] != '/' ) ) {
				frontStr = frontStr + "/";
			}

			// networkStr is only ever "http" or "https", chosen by the USESSL flag.
			networkStr = "http";
			if( theSiteData.myfUseSSL ) {
				networkStr = "https";
			}

			using( var NetworkData = new IniFileClass() ) {
				NetworkData.OpenIniFile( configDir, "CHIP.INI" );
				// Plain HTTP enables WEB and disables SSL; HTTPS does the reverse and sets three
				// fixed certificate file names.
				switch( networkStr ) {
					case "http":
						NetworkData.SetKeyString( "WEB", "ENABLE", "1" );
						NetworkData.SetKeyString( "WEB", "SSL_ENABLE", "0" );
						break;
					case "https":
						NetworkData.SetKeyString( "WEB", "ENABLE", "0" );
						NetworkData.SetKeyString( "WEB", "SSL_ENABLE", "1" );
						NetworkData.SetKeyString( "WEB", "SSL_CACERT0", "CACERT.PEM" );
						NetworkData.SetKeyString( "WEB", "SSL_KEYFILE", "PRIVKEY.PEM" );
						NetworkData.SetKeyString( "WEB", "SSL_SERVERCERT", "NEWCERT.PEM" );
						break;
					case "http/https":
						NetworkData.SetKeyString( "WEB", "ENABLE", "1" );
						NetworkData.SetKeyString( "WEB", "SSL_ENABLE", "1" );
						NetworkData.SetKeyString( "WEB", "SSL_CACERT0", @"KEYS\CACERT.PEM" );
						NetworkData.SetKeyString( "WEB", "SSL_KEYFILE", @"KEYS\PRIVKEY.PEM" );
						NetworkData.SetKeyString( "WEB", "SSL_SERVERCERT", @"KEYS\NEWCERT.PEM" );
						break;
				}
			}

			using( var XMLData = new XMLFileClass() ) {
				XMLData.OpenXmlFile( configDir, "NETWORK.XML" );
				XMLData.SetKeyString( "NETWORK",
                    "URL", networkStr + "://" + frontStr );
			}

			// TOOLCFG XML TAKES 2 PROPERTIES
			// SSL SETTING / vendor issued
			// CERTIFCATE FLAG / set to false always
			using( var ToolData = new XMLFileClass() ) {
				if( !ToolData.OpenXmlFile( configDir,
                    "TOOLCFG.XML" ) ) {
					ToolData.CreateRootSection("TOOLCONFIG");
				}
				// Both values are fixed and do not depend on the site data.
				ToolData.SetKeyString( "BrowserAccess", "SSL", "VendorIssued" );
				ToolData.SetKeyString( "BrowserAccess", "Certificate", "false" );
			}

			// PROJECT XML TAKES 11 PROPERTIES
			// GATEWAY TYPE / in int
			// GATEWAY BAUDRATE
			// PARITY and 8 bit setting
			using( var ProcotolData = new XMLFileClass() ) {
                ProcotolData.OpenXmlFile( configDir, "PROJECT.XML" );
				int myprotocol = 0;
				// Gateway codes map as 0→0, 1→2, 2→1, 3→3 and 4→2; any other code leaves
				// myprotocol at 0.
				switch( theSiteData.myTypeOfGateway ) {
					case 0:
						myprotocol = 0;
						break;
					case 1:
						myprotocol = 2;
						break;
					case 2:
						myprotocol = 1;
						break;
					case 3:
						myprotocol = 3;
						break;
					case 4:
						myprotocol = 2;
						break;
				}
				ProcotolData.SetKeyString( "GATEWAY", "TYPE", myprotocol.ToString() );
				// Codes 4 to 7 select 4800 to 38400 baud; any other code falls back to "4800".
				switch( theSiteData.myComportBaudrate ) {
					case 4:
						ProcotolData.SetKeyString( "GATEWAY", "BAUDRATE", "4800" );
						break;
					case 5:
						ProcotolData.SetKeyString( "GATEWAY", "BAUDRATE", "9600" );
						break;
					case 6:
						ProcotolData.SetKeyString( "GATEWAY", "BAUDRATE", "19200" );
						break;
					case 7:
						ProcotolData.SetKeyString( "GATEWAY", "BAUDRATE", "38400" );
						break;
					default:
						ProcotolData.SetKeyString( "GATEWAY", "BAUDRATE", "4800" );
						break;
				}
				// Parity codes 0, 1 and 2 are written unchanged; any other value is written as
				// "2".
				switch( theSiteData.myComportParity ) {
					case 0:
						ProcotolData.SetKeyString( "GATEWAY", "PARITY", "0" );
						break;
					case 1:
						ProcotolData.SetKeyString( "GATEWAY", "PARITY", "1" );
						break;
					case 2:
						ProcotolData.SetKeyString( "GATEWAY", "PARITY", "2" );
						break;
					default:
						ProcotolData.SetKeyString( "GATEWAY", "PARITY", "2" );
						break;
				}
				// Data bits are "7" only for exactly 7 and "8" otherwise; stop bits are "1" only
				// for exactly 1 and "2" otherwise.
				ProcotolData.SetKeyString( "GATEWAY", "DATABITS", theSiteData.myComportDatabits == 7 ? "7" : "8" );
				ProcotolData.SetKeyString( "GATEWAY", "STOPBITS", theSiteData.myComportStopbits == 1 ? "1" : "2" );
				ProcotolData.SetKeyString( "GATEWAY", "SEVENBITCHECKSUM", theSiteData.myfSevenbitChecksum ? "1" : "0" );
				// Only gateway code 4 yields EBLTALKTYPE "1", even though codes 1 and 4 share
				// protocol 2.
				ProcotolData.SetKeyString( "GATEWAY", "EBLTALKTYPE", theSiteData.myTypeOfGateway != 4 ? "0" : "1" );
				ProcotolData.SetKeyString( "GATEWAY", "EBLTALKPORT", theSiteData.myEtalkIPPort );
				ProcotolData.SetKeyString( "GATEWAY", "TATECOFILEPATH", theSiteData.myTatecoFile );
				ProcotolData.SetKeyString( "GATEWAY", "SIASENDERID", theSiteData.mySIASender );
				ProcotolData.SetKeyString( "GATEWAY", "SIAIPADDRESS", theSiteData.mySIAIPAddress );
			}

			using( var EBLserver = new IniFileClass() ) {
                EBLserver.OpenIniFile( configDir, "CHIP.INI" );
				// The EBLNET enable flag is written as "1" or "0"; the port is 49152 unless
				// EBLNETPORT was read.
				if( theSiteData._EBLNet ) {
					EBLserver.SetKeyString( "EBLNET", "ENABLE", "1" );
				}
				else {
					EBLserver.SetKeyString( "EBLNET", "ENABLE", "0" );
				}
                EBLserver.SetKeyString( "EBLNET", "PORT", theSiteData._EBLNetPort.ToString() );
			}


			// SMPT XML TAKES 5 PROPERTIES
			// PORT
			// AUTH FALG
			// USER
			// PASSWORD
			// FROM
			using( var SMTPData = new XMLFileClass() ) {
                if( !SMTPData.OpenXmlFile( configDir, "SMTP.XML" ) ) {
					SMTPData.CreateRootSection( "SMTPSETTINGS" );
				}
				// Authentication is always written as off with an empty user and password; only
				// the port and sender address come from the site data.
				SMTPData.SetKeyString( "SMTP", "PORT", theSiteData.mySMTPPort.ToString() );
				SMTPData.SetKeyString( "SMTP", "AUTH", "0" );
				SMTPData.SetKeyString( "SMTP", "USER", "" );
				SMTPData.SetKeyString( "SMTP", "PASSWORD", "" );
				SMTPData.SetKeyString( "SMTP", "FROM", theSiteData.mySenderEMailAddress );
			}

			// EMAIL XML AND EMAILDAT XML
			// EMAIL RECEIVERS
			// EMAIL SUBJECT
			using( var EMailData = new XMLFileClass() ) {
				// EMAIL.XML receives the recipient keys and EMAILDAT.XML receives the subject
				// lines, each under the same section name.
				using( var EMailTXT = new XMLFileClass() ) {
					if( !EMailData.OpenXmlFile( configDir, "EMAIL.XML" ) ) {
						EMailData.CreateRootSection( "EMAILSETTINGS" );
					}
					if( !EMailTXT.OpenXmlFile( configDir, "EMAILDAT.XML" ) ) {
						EMailTXT.CreateRootSection( "EMAILDATASETTINGS" );
					}
					// fire setting
					string[] tstr = theSiteData.myFireAlarmEMailReceivers.Split(new [] { ';', ',' });
					int i = 0;
					foreach( string mystr in tstr ) {
						if( tstr[i] != string.Empty ) {
							EMailData.SetKeyString( "FIREGAS", "TO" + ( i + 1 ),
								"0" );
							EMailData.SetKeyString( "FIREGAS", "ADDRESS" + ( i + 1 ), tstr[i] );
						}
						i++;
					}

					EMailTXT.SetKeyString( "FIREGAS", "TITLE", theSiteData.myFireSubject );

					// fault setting
					tstr = theSiteData.myFaultEMailReceivers.Split(new [] { ';', ',' });
					i = 0;
					foreach( string mystr in tstr ) {
						if( tstr[i] != String.Empty ) {
							EMailData.SetKeyString( "FAULT", "TO" + ( i + 1 ),
								"0" );
							EMailData.SetKeyString( "FAULT", "ADDRESS" + ( i + 1 ), tstr[i] );
						}
						i++;
					}

					EMailTXT.SetKeyString( "FAULT", "TITLE", theSiteData.myFaultSubject );

					// block and open setting
					tstr = theSiteData.myBlockEMailReceivers.Split(new [] { ';', ',' });
					i = 0;
					foreach( string mystr in tstr ) {
						if( tstr[i] != String.Empty ) {
							EMailData.SetKeyString( "CAUTION", "TO" + ( i + 1 ),
								"0" );
							EMailData.SetKeyString( "CAUTION", "ADDRESS" + ( i + 1 ),
								tstr[i] );
						}
						i++;
					}

					EMailTXT.SetKeyString( "CAUTION", "TITLE",
						theSiteData.myBlockSubject );

					// service setting
					tstr = theSiteData.myServiceEMailReceivers.Split(new [] { ';', ',' });
					i = 0;
					foreach( string mystr in tstr ) {
						if( tstr[i] != string.Empty ) {
							EMailData.SetKeyString( "CONTAMINATION", "TO" + ( i + 1 ),
								"0" );
							EMailData.SetKeyString( "CONTAMINATION", "ADDRESS" + ( i + 1 ),
								tstr[i] );
						}
						i++;
					}

					EMailTXT.SetKeyString( "CONTAMINATION", "TITLE", theSiteData.myServiceSubject );

					// test mode fire setting
					tstr = theSiteData.myTestModeAlarmMailReceivers.Split(new [] { ';', ',' });
					i = 0;
					foreach( string mystr in tstr ) {
						if( tstr[i] != string.Empty ) {
							EMailData.SetKeyString( "TESTMODEFIRE", "TO" + ( i + 1 ),
								"0" );
							EMailData.SetKeyString( "TESTMODEFIRE", "ADDRESS" + ( i + 1 ),
								tstr[i] );
						}
						i++;
					}
					EMailTXT.SetKeyString( "TESTMODEFIRE", "TITLE", theSiteData.myTestModeAlarmSubject );
				}
			}
		}

		private static string Encrypt( string p )
		{
			return p;
		}

		private static string Decrypt( string p )
		{
			return p;
		}
	}
}
