/*
 * Writes and reads the system-wide part of a G3 document as indented text lines. Each block opens
 * with a START line and closes with a matching END line, and each setting is a key followed by its
 * value. The writers walk the document held in _Doc and emit lines through W and WL. The readers
 * pull split lines from NextLine, dispatch on the first field, stop at their end marker, and hand
 * nested START blocks to the reader for that block, which draws from the same line stream.
 * ReadSystem stores into _System and Read9908Collection attaches units to _CurrentControlUnit, so
 * both must be set before those readers run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_5 : IDocumentSerializer
	{
		#region Serializers
		/// <summary>
		/// Emits one 9908 block with ID and NAME, then nested outputs and inputs one tab deeper; a
		/// null unit writes nothing at all, not even empty START or END markers.
		/// </summary>
		void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
		{
			if(LU != null)
			{
				WL(Indent + "START 9908");
				WL(Indent + "\tID " + LU.Id.ToString());
				WL(Indent + "\tNAME " + LU.Name);
				WriteOutputs(LU.GetOutputs(), Indent + "\t");
				WriteInputs(LU.GetInputs(), Indent + "\t");
				WL(Indent + "END 9908");
			}
		}
		/// <summary>
		/// Builds a new unit with no parent and fills it from lines up to END 9908; keys are
		/// matched by name, so ID, NAME and the nested blocks may come in any order, and unknown
		/// keys are skipped.
		/// </summary>
		EightOutputsEightInputs9908 Read9908()
		{
			string			name = String.Empty;
			uint			id = 0;
			EightOutputsEightInputs9908		LU = new EightOutputsEightInputs9908(null);

			for (string[] fields = NextLine(); fields != null && fields.Length != 0 && !CheckEnd(fields, "9908"); fields = NextLine())
			{
				if (fields[0] == "NAME")
				{
					Assign(ref name, fields);
					LU.Name = name;
				}
				else if (fields[0] == "ID")
				{
					Assign(ref id, fields);
					LU.Id = id;
				}
				else if(fields[0] == "START")
				{
					// Nested blocks go to the shared output and input readers, which take their
					// lines from the same NextLine stream as this loop.
					if(fields[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
					else if(fields[1] == "INPUTS")
						ReadInputs(LU.GetInputs(), false);
				}
			}
			return LU;
		}
		/// <summary>
		/// Each member is written one tab deeper than the collection markers through Write9908Unit,
		/// so a null entry adds no lines.
		/// </summary>
		void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
		{
			WL(Indent + "START COLLECTION9908");
			foreach (EightOutputsEightInputs9908 LU in C.Items)
			{
				Write9908Unit(LU, Indent + "\t");
			}
			WL(Indent + "END COLLECTION9908");
		}
		/// <summary>
		/// Reads each START 9908 block until END COLLECTION9908, a null line or an empty field
		/// array; any other line is skipped.
		/// </summary>
		void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
		{
			for(string[] fields = NextLine(); fields != null && fields.Length != 0 && !CheckEnd(fields, "COLLECTION9908"); fields = NextLine())
			{
				if(fields[0] == "START" && fields[1] == "9908")
				{
					EightOutputsEightInputs9908 LU = Read9908();
					// The parent is whatever _CurrentControlUnit holds at this moment, so that
					// field has to point at the owning control unit before this method runs.
					LU.Parent = _CurrentControlUnit;
				}	
			}
		}
		/// <summary>
		/// Writes one character per possible control unit id, '1' where the document has that unit
		/// and '0' where not; with four ids and units 0 and 2 present, the line reads "CONTROLUNITS
		/// 1010".
		/// </summary>
		void WriteExistingControlUnits()
		{
			W("\tCONTROLUNITS ");
			for(uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; ++i)
			{
				//Write '1' if control unit is existing, else '0'
				if(_Doc.FindControlUnit(i) != null)
				{
					W('1');
				}
				else 
				{
					W('0');
				}
			}
			// W writes without a line break, so this call ends the flag line.
			WL();
		}
		void WriteSystem()
		{
			WL("START SYSTEM");
			WL("\tID {0}", _Doc.FireAlarmSystem.Id);
			WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
			WriteExistingControlUnits();
			WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
			WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
			WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
			// In a custom DateTime format ':' stands for the current culture's time separator, so
			// under a culture that uses '.' this writes text such as "07.30". ReadSystem therefore
			// also accepts the "HH.mm" form.
			WL("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
			WL("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
			WL("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
			WL("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
			WL("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
			WL("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
			WL("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
			WL("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
			WL("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
			WL("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
			WL("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
			WL("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
			WL("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
			WL("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
			WL("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
			WL("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
			WL("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
			WL("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
			WL("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
			WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
			WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
			// The numeric password is turned into text and then encrypted; ReadSystem decrypts it
			// and parses it back into a uint.
			WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "<ENCRYPTION_KEY>"));

			// Split always yields at least one element, so UD1 is written even for empty text.
			// Only the first two lines are kept: a three-line text writes its first line as UD1
			// and its second as UD2, and the third is dropped. ReadSystem rebuilds the text by
			// joining UD2 to UD1 with a line break.
			string[] T = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
			if(T.Length > 0)
				WL("\tUD1 " + T[0]);
			if(T.Length > 1)
				WL("\tUD2 " + T[1]);

			WriteTwoZoneDependencies("\t");
			WriteZoneGroups("\t");
			WriteUserData("\t");
			WL("END SYSTEM");
		}
		/// <summary>
		/// Writes one ZONES line per stored dependency string, with the string written as it is.
		/// </summary>
		void WriteTwoZoneDependencies(string Indent)
		{
			WL(Indent + "START 2ZDEP");
			for(int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; ++i)
			{
				WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
			}
			WL(Indent + "END 2ZDEP");
		}
		/// <summary>
		/// Adds one entry per line until END 2ZDEP, taking the second field whatever the key. A
		/// line with no value adds an empty string, so the number of entries still equals the
		/// number of lines.
		/// </summary>
		List<string> ReadTwoZoneDependencies()
		{
			List<string>	TwoZoneDependencies = new List<string>();

			for(string[] fields = NextLine(); fields != null && fields.Length != 0 && !CheckEnd(fields, "2ZDEP"); fields = NextLine())
			{
				if(fields.Length > 1) TwoZoneDependencies.Add(fields[1]); else TwoZoneDependencies.Add(String.Empty);
			}

			return TwoZoneDependencies;
		}
		/// <summary>
		/// Each group becomes a nested ZONEGROUP block with its id, name and zone string.
		/// </summary>
		void WriteZoneGroups(string Indent)
		{
			WL(Indent + "START ZONEGROUPS");
			foreach(ZoneGroup Z in _Doc.FireAlarmSystem.ZoneGroups)
			{
				WL(Indent + "\tSTART ZONEGROUP");
				WL(Indent + "\t\tID " + Z.Id.ToString());
				WL(Indent + "\t\tNAME "  + Z.Name);
				WL(Indent + "\t\tZONES " + Z.Zones);
				WL(Indent + "\tEND ZONEGROUP");
			}
			WL(Indent + "END ZONEGROUPS");
		}
		/// <summary>
		/// Both marker helpers need at least two fields, so a null or single-word line never
		/// matches.
		/// </summary>
		bool IsStart(string[] S, string category)
		{
			return S != null && S.Length > 1 && S[0] == "START" && S[1] == category;
		}
		bool IsEnd(string[] S, string category)
		{
			return S != null && S.Length > 1 && S[0] == "END" && S[1] == category;
		}
		/// <summary>
		/// Clears the existing groups first, so loading replaces them instead of appending; each
		/// START ZONEGROUP line adds one group built by ReadZoneGroup.
		/// </summary>
		void ReadZoneGroups()
		{
			_Doc.FireAlarmSystem.ZoneGroups.Clear();
			for (string[] fields = NextLine(); fields != null && !IsEnd(fields, "ZONEGROUPS"); fields = NextLine())
			{
				if(IsStart(fields, "ZONEGROUP")) _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
			}
		}
		/// <summary>
		/// Fills a fresh group from lines up to END ZONEGROUP; NAME and ZONES are set only when a
		/// value follows the key, otherwise the group keeps its default.
		/// </summary>
		ZoneGroup ReadZoneGroup()
		{
			ZoneGroup ZG = new ZoneGroup();
			for(string[] fields = NextLine(); fields != null && !IsEnd(fields, "ZONEGROUP"); fields = NextLine())
			{
				if(fields[0] == "ID") ZG.Id = uint.Parse(fields[1]);
				else if(fields.Length > 1)
				{
					if(fields[0] == "NAME") ZG.Name = fields[1];
					else if(fields[0] == "ZONES") ZG.Zones = fields[1];
				}
			}
			return ZG;
		}
		/// <summary>
		/// Each user gets a block numbered by its list position (UDATA0, UDATA1 and so on), and
		/// ReadUserData finds the end of each block by that number.
		/// </summary>
		void WriteUserData(string Indent)
		{
			WL(Indent + "START UDATA");
			for(int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; ++i)
			{
				WL(Indent + "\tSTART UDATA" + i.ToString());
				WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
				WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
				WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "<ENCRYPTION_KEY>"));
				WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
				WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
				WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
				WL(Indent + "\tEND UDATA" + i.ToString());
			}
			WL(Indent + "END UDATA");
		}
		/// <summary>
		/// Makes exactly ten passes, each building one UserData from the lines up to END UDATAn for
		/// n from 0 to 9. Every result is added, so the returned list always holds ten entries,
		/// whatever the file contains.
		/// </summary>
		List<UserData> ReadUserData()
		{
			List<UserData>	L = new List<UserData>();
			for(int i = 0; i < 10; ++i)
			{
				UserData	UD = new UserData();

				// The START UDATAn line itself matches none of the key tests below, so it is
				// passed over.
				for(string[] fields = NextLine(); fields != null && fields.Length != 0 && !CheckEnd(fields, "UDATA" + i.ToString()); fields = NextLine())
				{
					if(fields[0] == "NAME")
					{
						if(fields.Length > 1)
							UD.UserName = fields[1];
						else
							UD.UserName = string.Empty;
					}
					if(fields[0] == "INIT")
					{
						if(fields.Length > 1)
							UD.UserInitials = fields[1];
						else
							UD.UserInitials = string.Empty;
					}
					if(fields[0] == "PASS")
					{
						string	s = string.Empty;
						// A value that fails to decrypt, or a PASS line with no value, gives the
						// user a fixed default password instead of aborting the load.
						try
						{
							s = Tools.DecryptString(fields[1], "<ENCRYPTION_KEY>");
						}
						catch
						{
							s = "12345678";
						}
						UD.Password = s;
					}
					if(fields[0] == "LEVEL")
					{
						UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), fields[1]);
					}
					if(fields[0] == "EBL")
					{
						UD.AccessEBL = bool.Parse(fields[1]);
					}
					if(fields[0] == "WEB")
					{
						UD.AccessWEB = bool.Parse(fields[1]);
					}
				}
				L.Add(UD);
			}
			return L;
		}
		/// <summary>
		/// Fills _System from lines up to END SYSTEM, a null line or an empty field array. Each key
		/// updates one setting, and keys with no branch here, such as ID and CONTROLUNITS, are
		/// passed over. NAME goes through Assign before being stored.
		/// </summary>
		void ReadSystem()
		{
			string	name = string.Empty;
			for(string[] fields = NextLine(); fields != null && fields.Length != 0 && !CheckEnd(fields, "SYSTEM"); fields = NextLine())
			{
				if(fields[0] == "SPECMENU")
					_System.UseEN54_2MenuDuringFireAlarm = bool.Parse(fields[1]);
				else if(fields[0] == "MAINPOWERLOSSFAULTDELAYTIME")
					_System.MainPowerLossFaultDelayTime = ushort.Parse(fields[1]);
				else if(fields[0] == "DOORCLOSINGBYTIMEACTIVE")
					_System.DoorClosingByTimeActive = bool.Parse(fields[1]);
				else if(fields[0] == "DOORCLOSINGTIME")
				{
					// Tries the colon form first and falls back to the dot form, which covers
					// times written under a culture whose time separator is '.'. A value that
					// matches neither form throws out of this method.
					try
					{
						_System.DoorClosingTime = DateTime.ParseExact(fields[1], "HH:mm", null);
					}
					catch
					{
						_System.DoorClosingTime = DateTime.ParseExact(fields[1], "HH.mm", null);
					}
				}
				else if(fields[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
					_System.DisableRoutingEquipmentByDoorSwitch = 
						(eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), fields[1]);
				else if(fields[0] == "FLASHLEDON3333")
					_System.FlashLEDOn3333 = bool.Parse(fields[1]);
				else if(fields[0] == "ALERTANNUNCIATIONACKTIME")
					_System.AlertAnnunciationAcknowledgementTime = uint.Parse(fields[1]);
				else if(fields[0] == "ALERTANNUNCIATIONINVTIME")
					_System.AlertAnnunciationInvestigationTime = uint.Parse(fields[1]);
				else if(fields[0] == "NUMAAZONES")
					_System.NumberOfAlertAnnunciationZones = uint.Parse(fields[1]);
				else if(fields[0] == "MULTIPLEAA")
					_System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(fields[1]);
				else if(fields[0] == "SILENCEBUZZERBYDOORSWITCH")
					_System.SilenceBuzzerWithDoorSwitch = bool.Parse(fields[1]);
				else if(fields[0] == "ZONELINEINPUTDELAYTIME")
					_System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), fields[1]);
				else if(fields[0] == "ALARMDELAYTIME")
					_System.AlarmPointDelayTime = ushort.Parse(fields[1]);
				else if(fields[0] == "AAFACKTIME")
					_System.AAFAcknowledgeTime = ushort.Parse(fields[1]);
				else if(fields[0] == "AAFINVTIME")
					_System.AAFInvestigationTime = ushort.Parse(fields[1]);
				else if(fields[0] == "RESETMETHOD")
					_System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), fields[1]);
				else if(fields[0] == "GLOBALRESETFC")
					_System.GlobalResetOfFanControlOutputs = bool.Parse(fields[1]);
				else if(fields[0] == "LATCHFAULTS")
					_System.LatchFaults = bool.Parse(fields[1]);
				else if(fields[0] == "REDUNDANT")
					_System.RedundantTLON = bool.Parse(fields[1]);
				else if(fields[0] == "DAYLIGHT")
					_System.UseDayLightSaving = bool.Parse(fields[1]);
				else if(fields[0] == "PREWARNING")
					_System.UsePreWarning = bool.Parse(fields[1]);
				else if(fields[0] == "ENHDIS")
					_System.UseEnhancedDisablement = bool.Parse(fields[1]);
				else if(fields[0] == "SILENCESWITCHDISABLESALARMDEVICES")
					_System.SilenceSwitchDisablesAlarmDevices = bool.Parse(fields[1]);
				else if(fields[0] == "POLLINGLED")
					_System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), fields[1]);
				else if(fields[0] == "PASS")
				{
					// If decryption or parsing fails, the Windows password is set to a fixed
					// default number instead of stopping the load.
					try
					{
						string s = Tools.DecryptString(fields[1], "<ENCRYPTION_KEY>");
						_System.WindowsPassword = uint.Parse(s);
					}
					catch
					{
						_System.WindowsPassword = 999999;
					}
				}
				else if(fields[0] == "NAME") 
				{
					Assign(ref name, fields);
					_System.Name = name;
				}	
				else if(fields[0] == "UD1" && fields.Length > 1)
					_System.UserDefinableText = fields[1];
				else if(fields[0] == "UD2" && fields.Length > 1)
					_System.UserDefinableText = _System.UserDefinableText + Environment.NewLine + fields[1];
				else if(fields[0] == "START")
				{
					// Nested blocks are handed to their own readers; the zone dependency list and
					// the user list are each replaced whole by the returned list.
					if(fields[1] == "2ZDEP")
						_System.TwoZoneDependencies = ReadTwoZoneDependencies();
					else if(fields[1] == "ZONEGROUPS")
						ReadZoneGroups();
					else if(fields[1] == "UDATA")
						_System.UserDataList = ReadUserData();
				}
			}
		}
		void ReadSelectiveAlarmResetCollection()
		{
		}
		void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
		{
		}
		/// <summary>
		/// With the backup flag set, a texts block is written ahead of the control unit block. It
		/// holds the text record of each alarm point on this control unit, looked up by zone and
		/// address; points with no record are skipped.
		/// </summary>
		void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
		{
			if(fWriteSystemInfoForBackup)
			{
				TextDataBase	TB = new TextDataBase(_Doc);

				foreach(AlarmPoint Point in _Doc.AlarmPoints)
				{
					if(Point.ParentControlUnit == CU)
					{
						TextRecord	T = _Doc.Texts.Find(Point.Zone, Point.Address);
						if(T != null)
							TB.AddSerializing(T);
					}
				}
				WriteTexts(TB, string.Empty);
			}

			WL("START EBLG3CONTROLUNIT");
			WL("\tID {0}", CU.Id);
			WL("\tNAME {0}", CU.Name);
			WL("\tNUMDOWNLOADS {0}", CU.NumberOfDownloads);
			// The ':' in this pattern also follows the current culture's time separator, as with
			// the door closing time in WriteSystem.
			WL("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
			WL("\tWINDOWSUSER {0}", CU.WindowsUser);
			WL("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
			WL("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
			WL("\tHASPID {0}", CU.HaspId);
			WL("\tPRINTER {0}", CU.Printer);
			WL("\tMMI {0}", CU.MMI);
			WL("\tDATACONVERTER {0}", CU.DataConverter);
			WL("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
			WL("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
			WL("\tPREWARNING {0}", CU.UsePreWarning);
			WL("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
			WL("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
			WL("\tREQBATTERYBACKUPNORMAL {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnNormal);
			WL("\tREQBATTERYBACKUPALARM {0}", CU.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm);
			WL("\tCONSUMPTIONEXTPS0NAME {0}", CU.Consumption.ExternalPS0.Name);
			WL("\tCONSUMPTIONEXTPS0NORMAL {0}", CU.Consumption.ExternalPS0.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS0ALARM {0}", CU.Consumption.ExternalPS0.ActiveValue);
			WL("\tCONSUMPTIONEXTPS1NAME {0}", CU.Consumption.ExternalPS1.Name);
			WL("\tCONSUMPTIONEXTPS1NORMAL {0}", CU.Consumption.ExternalPS1.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS1ALARM {0}", CU.Consumption.ExternalPS1.ActiveValue);
			WL("\tCONSUMPTIONEXTPS2NAME {0}", CU.Consumption.ExternalPS2.Name);
			WL("\tCONSUMPTIONEXTPS2NORMAL {0}", CU.Consumption.ExternalPS2.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS2ALARM {0}", CU.Consumption.ExternalPS2.ActiveValue);
			WL("\tCONSUMPTIONEXTPS3NAME {0}", CU.Consumption.ExternalPS3.Name);
			WL("\tCONSUMPTIONEXTPS3NORMAL {0}", CU.Consumption.ExternalPS3.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS3ALARM {0}", CU.Consumption.ExternalPS3.ActiveValue);
			WL("\tCONSUMPTIONEXTPS4NAME {0}", CU.Consumption.ExternalPS4.Name);
			WL("\tCONSUMPTIONEXTPS4NORMAL {0}", CU.Consumption.ExternalPS4.QuiescentValue);
			WL("\tCONSUMPTIONEXTPS4ALARM {0}", CU.Consumption.ExternalPS4.ActiveValue);
			WL("\tCONSUMPTIONATRNAME {0}", CU.Consumption.ATR.Name);
			WL("\tCONSUMPTIONFTRNAME {0}", CU.Consumption.FTR.Name);
			WriteInputs(CU.Inputs, "\t");
			WriteOutputs(CU.RelayOutputs, "\t");
			WriteOutputs(CU.VoltageOutputs, "\t");
			// The IOM writer and the loop writer are both given the loop collection.
			WriteIOMS(CU.Loops, "\t");
			WriteLoops(CU.Loops, "\t");
			WriteDisplayUnits(CU.DisplayUnits, "\t");
			WriteExpansionBoards(CU.ExpansionBoards, "\t");
			WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
			WriteSelectedAlarmPresentationControlUnits(CU, "\t");
			// The webserver block is optional and is written only when the control unit has a
			// webserver unit.
			if (CU.WebserverUnit != null)
			{
				WriteWebserverUnit(CU.WebserverUnit, "\t");
			}
			WL("END EBLG3CONTROLUNIT");
		}
		#endregion
	}
}
