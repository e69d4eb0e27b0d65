/*
 * Serialises the hardware and system sections of a line-based text document: expansion boards,
 * 9908 units, and the global system settings with their nested dependency, group and user blocks.
 * Each writer emits a "START TAG" line, then one "KEY value" line per property, then a matching
 * "END TAG" line, through WL and W; each nesting level adds one tab of indent. Each reader begins
 * with the line after its START line and pulls lines from NextLine. It dispatches on the first
 * token and returns at the matching end, so nested readers share one line cursor and the outer
 * loop resumes right after the inner block. Objects that are read are attached to
 * _CurrentControlUnit, _System or _Doc, which must be set before these readers run.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;

using IOPath = System.IO.Path;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
	// These classes MUST be kept in this exact version
	// to ensure correct loading, saving and versioning

	public partial class G3DocumentSerializerV3_5 : IDocumentSerializer
	{
		#region Expansion boards read/write

		/// <summary>
		/// Builds a board from the lines inside its block, starting from an empty name and id 0.
		/// Keys may appear in any order and unrecognised lines are skipped, so a block without NAME
		/// or ID keeps those defaults. The loop also stops when NextLine yields null or an empty
		/// array.
		/// </summary>
		private RE4581 ReadRE4581()
		{
			RE4581 R = new RE4581("", 0, _CurrentControlUnit);
			String S = String.Empty;
			uint U = 0;

			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "RE4581"))); LineData = NextLine())
			{
				if (LineData[0] == "NAME") { Assign(ref S, LineData); R.Name = S; continue; }
				if (LineData[0] == "ID") { Assign(ref U, LineData); R.Id = U; continue; }
				// The outputs collection is created only when an OUTPUTS block is present, right
				// before ReadOutputs fills it, so a block without one leaves outputs as the
				// constructor set them.
				if ((LineData[0] == "START") && (LineData[1] == "OUTPUTS")) { R.CreateOutputs(); ReadOutputs(R.Outputs); continue; }
			}
			return R;
		}

		/// <summary>
		/// Emits the block that ReadRE4581 parses; the outputs block is nested one tab deeper, so
		/// its own START and END lines sit inside this board's markers.
		/// </summary>
		private void WriteRE4581(RE4581 R, String Indent)
		{
			WL(Indent + "START RE4581");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id.ToString());
			WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END RE4581");
		}

		/// <summary>
		/// Same parsing pattern as ReadRE4581, with an INPUTS block added. Each nested collection
		/// is created just before its reader consumes that block, and the nested reader returns
		/// after its own END line, so this loop continues with the next key.
		/// </summary>
		private GFBP4583 ReadGFBP4583()
		{
			GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);
			String S = String.Empty;
			uint U = 0;

			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "GFBP4583"))); LineData = NextLine())
			{
				if (LineData[0] == "NAME") { Assign(ref S, LineData); R.Name = S; continue; }
				if (LineData[0] == "ID") { Assign(ref U, LineData); R.Id = U; continue; }
				if ((LineData[0] == "START") && (LineData[1] == "INPUTS")) { R.CreateInputs(); ReadInputs(R.Inputs, true); continue; }
				if ((LineData[0] == "START") && (LineData[1] == "OUTPUTS")) { R.CreateOutputs(); ReadOutputs(R.Outputs); continue; }
			}
			return R;
		}

		private void WriteGFBP4583(GFBP4583 R, String Indent)
		{
			WL(Indent + "START GFBP4583");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id.ToString());
			WriteInputs(R.Inputs, Indent + "\t");
			WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END GFBP4583");
		}

		/// <summary>
		/// Reads every board in the EXPANSIONBOARDS block, choosing the reader by the tag after
		/// START. A board whose tag matches none of the three is not read; its inner lines are
		/// scanned by this loop, match nothing and are passed over.
		/// </summary>
		private void ReadExpansionBoards()
		{
			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "EXPANSIONBOARDS"))); LineData = NextLine())
			{
				if (LineData[0] == "START")
				{
					if (LineData[1] == "DET4580")
					{
						EBLObject X = ReadDET4580();
						// Each board gets the current control unit's ExpansionBoards collection as
						// its parent before it is registered with the document through
						// AddSerializing.
						X.Parent = this._CurrentControlUnit.ExpansionBoards;
						this._Doc.AddSerializing(this, X);
						continue;
					}
					if (LineData[1] == "RE4581")
					{
						EBLObject X = ReadRE4581();
						X.Parent = this._CurrentControlUnit.ExpansionBoards;
						this._Doc.AddSerializing(this, X);
						continue;
					}
					if (LineData[1] == "GFBP4583")
					{
						EBLObject X = ReadGFBP4583();
						X.Parent = this._CurrentControlUnit.ExpansionBoards;
						this._Doc.AddSerializing(this, X);
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Writes boards in collection order, dispatching on the runtime type. A board of any other
		/// type produces no lines, so the file holds only the three tags that ReadExpansionBoards
		/// handles.
		/// </summary>
		private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, String Indent)
		{
			WL(Indent + "START EXPANSIONBOARDS");

			foreach (ExpansionBoard Board in Boards)
			{
				if (Board is DET4580) { WriteDET4580(Board as DET4580, Indent + "\t"); continue; }
				if (Board is RE4581) { WriteRE4581(Board as RE4581, Indent + "\t"); continue; }
				if (Board is GFBP4583) { WriteGFBP4583(Board as GFBP4583, Indent + "\t"); continue; }
			}
			WL(Indent + "END EXPANSIONBOARDS");
		}

		#endregion

		#region 9908

		/// <summary>
		/// A null unit writes nothing, not even the START and END markers. Outputs are written
		/// before inputs, but Read9908 matches blocks by tag, so either order reads back the same.
		/// </summary>
		private void Write9908Unit(EightOutputsEightInputs9908 LU, String Indent)
		{
			if (LU != null)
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
		/// The unit is created with a null parent; Read9908Collection attaches it to the current
		/// control unit after this method returns. Unlike the expansion boards, its input and
		/// output collections come from GetOutputs and GetInputs and are filled in place rather
		/// than created first.
		/// </summary>
		private EightOutputsEightInputs9908 Read9908()
		{
			String S = String.Empty;
			uint U = 0;
			EightOutputsEightInputs9908 M = new EightOutputsEightInputs9908(null);

			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "9908"))); LineData = NextLine())
			{
				if (LineData[0] == "NAME") { Assign(ref S, LineData); M.Name = S; continue; }
				if (LineData[0] == "ID") { Assign(ref U, LineData); M.Id = U; continue; }
				if (LineData[0] == "START")
				{
					if (LineData[1] == "OUTPUTS") { ReadOutputs(M.GetOutputs()); continue; }
					if (LineData[1] == "INPUTS") { ReadInputs(M.GetInputs(), false); continue; }
				}
			}
			return M;
		}
		
		private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, String Indent)
		{
			WL(Indent + "START COLLECTION9908");
			foreach (EightOutputsEightInputs9908 M in C.Items)
			{
				Write9908Unit(M, Indent + "\t");
			}
			WL(Indent + "END COLLECTION9908");
		}

		/// <summary>
		/// Each START 9908 block is read into a new unit that is attached to the current control
		/// unit through its Parent property; other lines in the block are skipped.
		/// </summary>
		private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
		{
			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "COLLECTION9908"))); LineData = NextLine())
			{
				if ((LineData[0] == "START") && (LineData[1] == "9908"))
				{
					this.Read9908().Parent = this._CurrentControlUnit;
				}
			}
		}
		#endregion

		#region System read/write
		/// <summary>
		/// Writes one character per possible control unit number, from 0 to MaxNumberOfControlUnits
		/// minus one. The character is '1' where FindControlUnit returns a unit and '0' where it
		/// returns null. With a maximum of 4 and units 0 and 2 present, the line reads
		/// "CONTROLUNITS 1010".
		/// </summary>
		private void WriteExistingControlUnits()
		{
			W("\tCONTROLUNITS ");
			for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
			{
				if (_Doc.FindControlUnit(i) != null)
				{
					W('1');
				}
				else
				{
					W('0');
				}
			}
			// The characters were written with W, so this WL only ends the line.
			WL();
		}

		/// <summary>
		/// Writes the whole SYSTEM block. ReadSystem matches keys by name, so lines here can be
		/// reordered, but every key must keep the exact spelling ReadSystem compares against.
		/// Booleans and enums are written with ToString so that Boolean.Parse and Enum.Parse can
		/// reverse them.
		/// </summary>
		private void WriteSystemData()
		{
			WL("START SYSTEM");
			WL("\tID {0}", _Doc.FireAlarmSystem.Id);
			// The language is stored as its Id; ReadSystem uses the stored number as an index into
			// Application.Instance.Wireless4621Languages.
			WL("\tWIRELESS4621LANGUAGE {0}", _Doc.FireAlarmSystem.Wireless4621Language.Id.ToString());
			WL("\tWIRELESS2ND4621LANGUAGE {0}", _Doc.FireAlarmSystem.Wireless2nd4621Language.Id.ToString());
			WL("\tEBLCLOUDID {0}", _Doc.SystemId.ToString());
			WL("\tEBLCLOUDORGID {0}", _Doc.OrganizationId.ToString());
			WL("\tNEEDEBLCLOUDUPLOAD {0}", _Doc.NeedToSaveToEBLCloud.ToString());
			WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
			WriteExistingControlUnits();
			WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
			// The key for the network setting comes from the Network member rather than a literal,
			// and ReadSystem compares against the same member, so both sides stay in step.
			WL("\t" + this.Network + " " + _Doc.FireAlarmSystem.Network.ToString());
			WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
			WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
			// Only hours and minutes are stored, for example 07:30, so the date part is not kept;
			// ReadSystem rebuilds the value with ParseExact.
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
			WL("\tTABBREMEN " + _Doc.FireAlarmSystem.TABBremen.ToString());
			WL("\tDISZONENOTMCP " + _Doc.FireAlarmSystem.DisableZoneDoNotDisableMCP.ToString());
			WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
			WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
			WL("\tLATCHATRDURINGTEST " + _Doc.FireAlarmSystem.LatchATRDuringTest.ToString());
			WL("\tACTIVATEKEYCABINETDURINGATRTEST " + _Doc.FireAlarmSystem.ActivateKeyCabinetDuringATRTest.ToString());

			// The numeric password is written as text encrypted by Tools.EncryptString; ReadSystem
			// decrypts it and parses it back to an unsigned integer.
			WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "<ENCRYPTION_KEY>"));
			WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
			WL("\tNETWORKRINGORDER {0}", _Doc.FireAlarmSystem.NetworkRingOrder);
			
			// The free text is split on Environment.NewLine and only its first two lines are
			// stored, as UD1 and UD2; ReadSystem joins them again with Environment.NewLine. Where
			// NewLine is \r\n, "Floor A\r\nWing B\r\nRoom 3" is stored as UD1 Floor A and UD2 Wing
			// B.
			string[] UserDefinableText = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
			if(UserDefinableText.Length>0)
				WL("\tUD1 " + UserDefinableText[0]);
			if( UserDefinableText.Length>1)
				WL("\tUD2 " + UserDefinableText[1]);

			// The nested blocks come last, each indented one tab. ReadSystem hands each one to its
			// own reader when it meets the START line.
			this.WriteTwoZoneDependencies("\t");
			this.WriteZoneGroups("\t");
			this.WriteOutputGroups("\t");
			this.WriteUserData("\t");

            WL("END SYSTEM");
		}

		/// <summary>
		/// Writes one ZONES line per entry of TwoZoneDependencies, in list order; the entries are
		/// written as they are.
		/// </summary>
		private void WriteTwoZoneDependencies(String Indent)
		{
			WL(Indent + "START 2ZDEP");
			for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
			{
				WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
			}
			WL(Indent + "END 2ZDEP");
		}

		/// <summary>
		/// Collects the value after the first token of every line in the block, whatever that token
		/// is, and an empty string for a line with only one token. List order and count therefore
		/// match the ZONES lines that were written, and an empty block gives an empty list.
		/// </summary>
		private List<string> ReadTwoZoneDependencies()
		{
			List<string> Er = new List<string>();
			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "2ZDEP"))); LineData = NextLine())
			{
				if (LineData.Length > 1)
				{
					Er.Add(LineData[1]);
				}
				else
				{
					Er.Add(string.Empty);
				}
			}
			return Er;
		}

		/// <summary>
		/// Each group becomes a nested ZONEGROUP block holding its Id, its Name and its Zones
		/// string as it is.
		/// </summary>
		private void WriteZoneGroups(String Indent)
		{
			WL(Indent + "START ZONEGROUPS");
			foreach (ZoneGroup zoneGroup in _Doc.FireAlarmSystem.ZoneGroups)
			{
				WL(Indent + "\tSTART ZONEGROUP");
				WL(Indent + "\t\tID " + zoneGroup.Id.ToString());
				WL(Indent + "\t\tNAME " + zoneGroup.Name);
				WL(Indent + "\t\tZONES " + zoneGroup.Zones);
				WL(Indent + "\tEND ZONEGROUP");
			}
			WL(Indent + "END ZONEGROUPS");
		}

		private void WriteOutputGroups(string Indent)
		{
			WL(Indent + "START OUTPUTGROUPS");
			foreach (var outputGroup in _Doc.OutputGroups)
			{
				WL(Indent + "\tSTART OUTPUTGROUP");
				WL(Indent + "\t\tID " + outputGroup.Id.ToString());
				WL(Indent + "\t\tNAME " + outputGroup.Name);
				// The control expression is stored Base64 encoded, which contains no spaces or
				// line breaks, so it stays on its CE line; ReadOutputGroup decodes it with
				// FromBase64.
				WL(Indent + "\t\tCE " + ToBase64(outputGroup.ControlExpression));
				WL(Indent + "\tEND OUTPUTGROUP");
			}
			WL(Indent + "END OUTPUTGROUPS");
		}

		/// <summary>
		/// True only for a non-null line with at least two tokens, where the first is START and the
		/// second equals category; a null line yields false.
		/// </summary>
		bool IsStart(string[] S, string category)
		{
			return (S != null && S.Length > 1 && S[0] == "START" && S[1] == category);
		}
		bool IsEnd(string[] S, string category)
		{
			return (S != null && S.Length > 1 && S[0] == "END" && S[1] == category);
		}

		/// <summary>
		/// Clears the existing groups first, so the groups in the file replace those already in the
		/// system rather than adding to them. Lines between groups that do not start a ZONEGROUP
		/// are skipped.
		/// </summary>
		private void ReadZoneGroups()
		{
			_Doc.FireAlarmSystem.ZoneGroups.Clear();

			for (String[] LineData = NextLine(); !IsEnd(LineData, "ZONEGROUPS"); LineData = NextLine())
			{
				if (IsStart(LineData, "ZONEGROUP"))
				{
					_Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
				}
			}
		}
		private void ReadOutputGroups()
		{
			_Doc.OutputGroups.Clear();

			for (String[] LineData = NextLine(); !IsEnd(LineData, "OUTPUTGROUPS"); LineData = NextLine())
			{
				if (IsStart(LineData, "OUTPUTGROUP"))
				{
					_Doc.OutputGroups.Add(ReadOutputGroup());
				}
			}
		}

		/// <summary>
		/// Starts from a default ZoneGroup and fills Id, Name and Zones from matching keys until
		/// END ZONEGROUP. NAME and ZONES are taken only when a value follows the key. ID is parsed
		/// with UInt32.Parse, which throws on text that is not an unsigned number.
		/// </summary>
		private ZoneGroup ReadZoneGroup()
		{
			ZoneGroup zoneGroup = new ZoneGroup();
			for (String[] LineData = NextLine(); !IsEnd(LineData, "ZONEGROUP"); LineData = NextLine())
			{
				if (LineData[0] == "ID") { zoneGroup.Id = UInt32.Parse(LineData[1]); continue; }
				if (LineData.Length>1)
				{
					if (LineData[0] == "NAME") { zoneGroup.Name = LineData[1]; continue; }
					if (LineData[0] == "ZONES") { zoneGroup.Zones = LineData[1]; continue; }
				}
			}
			return zoneGroup;
		}

		/// <summary>
		/// Same pattern as ReadZoneGroup, with the CE value Base64-decoded back into the control
		/// expression.
		/// </summary>
		private OutputGroup ReadOutputGroup()
		{
			OutputGroup outputGroup = new OutputGroup();
			for (String[] LineData = NextLine(); !IsEnd(LineData, "OUTPUTGROUP"); LineData = NextLine())
			{
				if (LineData[0] == "ID") { outputGroup.Id = UInt32.Parse(LineData[1]); continue; }
				if (LineData.Length > 1)
				{
					if (LineData[0] == "NAME") { outputGroup.Name = LineData[1]; continue; }
					if (LineData[0] == "CE") { outputGroup.ControlExpression = FromBase64(LineData[1]); continue; }
				}
			}
			return outputGroup;
		}

		/// <summary>
		/// Each user gets a sub-block whose tag carries the list index (UDATA0, UDATA1 and so on),
		/// which ReadUserData uses to find where each user ends. The password is encrypted with
		/// Tools.EncryptString; the access level and flags are written with ToString so Enum.Parse
		/// and Boolean.Parse can read them back.
		/// </summary>
		private void WriteUserData(String Indent)
		{
			WL(Indent + "START UDATA");
			for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
			{
				WL(Indent + "\tSTART UDATA" + i.ToString());

				WL(Indent+"\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
				WL(Indent+"\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
				WL(Indent+"\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "<ENCRYPTION_KEY>"));
				WL(Indent+"\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
				WL(Indent+"\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
				WL(Indent+"\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());

				WL(Indent + "\tEND UDATA" + i.ToString());
			}
			WL(Indent+"END UDATA");
		}

		/// <summary>
		/// Always returns exactly ten entries: up to ten user blocks are read in order and the rest
		/// is filled with default UserData objects. With two blocks in the file, entries 0 and 1
		/// come from the file and entries 2 to 9 are defaults.
		/// </summary>
		private List<UserData> ReadUserData()
		{
			List<UserData> C = new List<UserData>();

			for (int i = 0; i < 10; i++)
			{
				UserData UD = new UserData();
				// The first line of each pass is either the START UDATAi line or the END UDATA
				// line. On END, reading stops and no entry is added for this pass. Otherwise the
				// START line enters the inner loop, matches no key and is passed over.
				String[] LineData = NextLine();
				if (CheckEnd(LineData, "UDATA"))
				{
					break;
				}
				// Block i must close with END UDATAi carrying the same index; the keys inside may
				// come in any order.
				for (; ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "UDATA" + i.ToString()))); LineData = NextLine())
				{
					if (LineData[0] == "NAME") { if (LineData.Length>1) {UD.UserName = LineData[1]; } else  {UD.UserName = string.Empty;} }
					if (LineData[0] == "INIT") { if (LineData.Length>1) { UD.UserInitials = LineData[1];} else UD.UserInitials = string.Empty; }
					// If decryption fails for any reason, including a missing value after the key,
					// the user's password is set to the fixed string 12345678.
					if (LineData[0] == "PASS") { string p = string.Empty; try { p = Tools.DecryptString(LineData[1], "<ENCRYPTION_KEY>"); } catch { p = "12345678"; }UD.Password = p; }
					// LEVEL holds the enum name written by WriteUserData; Enum.Parse throws if
					// that name is not a member of AccessType.
					if (LineData[0] == "LEVEL") { UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), LineData[1]); }
					if (LineData[0] == "EBL") { UD.AccessEBL = Boolean.Parse(LineData[1]); }
					if (LineData[0] == "WEB") { UD.AccessWEB = Boolean.Parse(LineData[1]); }
				}
				C.Add(UD);
			}
			while (C.Count < 10)
			{
				C.Add(new UserData());
			}
			return C;
		}
	
		/// <summary>
		/// Reads the SYSTEM block into _System and _Doc, dispatching on the first token of each
		/// line; keys without a branch are skipped. Apart from PASS and DOORCLOSINGTIME, which
		/// catch their own failures, a malformed value makes its Parse call throw out of this
		/// method.
		/// </summary>
		private void ReadSystem()
		{
			String S = String.Empty;
			int I = 0;

			for (String[] LineData = NextLine(); ((LineData != null) && (LineData.Length > 0) && (!CheckEnd(LineData, "SYSTEM"))); LineData = NextLine())
			{
				// The number after the key is used as an index into
				// Application.Instance.Wireless4621Languages. The writer stores the language's Id,
				// so each language's list position must equal its Id for the value to read back.
				if (LineData[0] == "WIRELESS4621LANGUAGE"){ Assign(ref I, LineData); _System.Wireless4621Language = Application.Instance.Wireless4621Languages[I]; continue; }
				if (LineData[0] == "WIRELESS2ND4621LANGUAGE") { Assign(ref I, LineData); _System.Wireless2nd4621Language = Application.Instance.Wireless4621Languages[I]; continue; }
				else if (LineData[0] == "EBLCLOUDID") { _Doc.SystemId = Guid.Parse(LineData[1]); }
				else if (LineData[0] == "EBLCLOUDORGID") { _Doc.OrganizationId = Guid.Parse(LineData[1]); }
				else if (LineData[0] == "NEEDEBLCLOUDUPLOAD") { _Doc.NeedToSaveToEBLCloud = Boolean.Parse(LineData[1]); }
				// The EBLCLOUDID, EBLCLOUDORGID and NEEDEBLCLOUDUPLOAD branches above end without
				// continue, so they reach the checks from here on. None of these checks matches
				// those keys, so no further assignment happens.
				if (LineData[0] == "SPECMENU") { _System.UseEN54_2MenuDuringFireAlarm = Boolean.Parse(LineData[1]); continue; }
				// Network is the same member WriteSystemData used for the key, and the value is
				// parsed as a NetworkType enum name.
				if (LineData[0] == Network) { _System.Network = (NetworkType)Enum.Parse(typeof(NetworkType), LineData[1]); continue; }
				if (LineData[0] == "MAINPOWERLOSSFAULTDELAYTIME") { _System.MainPowerLossFaultDelayTime = UInt16.Parse(LineData[1]); continue; }
				if (LineData[0] == "DOORCLOSINGBYTIMEACTIVE") { _System.DoorClosingByTimeActive = Boolean.Parse(LineData[1]); continue; }
				// The time is parsed as HH:mm, the format WriteSystemData uses, and on failure
				// again as HH.mm. For example, "07.30" fails the first parse and reads as 07:30 in
				// the second. A value that matches neither format throws from the catch block.
				if (LineData[0] == "DOORCLOSINGTIME") { try { _System.DoorClosingTime = DateTime.ParseExact(LineData[1], "HH:mm", null); } catch { _System.DoorClosingTime = DateTime.ParseExact(LineData[1], "HH.mm", null); } continue; }	// sometimes saved with .. instead of ::
				if (LineData[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH") { _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), LineData[1]); continue; }
				if (LineData[0] == "FLASHLEDON3333") { _System.FlashLEDOn3333 = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "ALERTANNUNCIATIONACKTIME") { _System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(LineData[1]); continue; }
				if (LineData[0] == "ALERTANNUNCIATIONINVTIME") { _System.AlertAnnunciationInvestigationTime = UInt32.Parse(LineData[1]); continue; }
				if (LineData[0] == "NUMAAZONES") { _System.NumberOfAlertAnnunciationZones = UInt32.Parse(LineData[1]); continue; }
				if (LineData[0] == "MULTIPLEAA") { _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "SILENCEBUZZERBYDOORSWITCH") { _System.SilenceBuzzerWithDoorSwitch= Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "ZONELINEINPUTDELAYTIME") { _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), LineData[1]); continue; }
				if (LineData[0] == "ALARMDELAYTIME") { _System.AlarmPointDelayTime = UInt16.Parse(LineData[1]); continue; }
				if (LineData[0] == "AAFACKTIME") { _System.AAFAcknowledgeTime = UInt16.Parse(LineData[1]); continue; }
				if (LineData[0] == "AAFINVTIME") { _System.AAFInvestigationTime = UInt16.Parse(LineData[1]); continue; }
				if (LineData[0] == "RESETMETHOD") { _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), LineData[1]); continue; }
				if (LineData[0] == "GLOBALRESETFC") { _System.GlobalResetOfFanControlOutputs = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "LATCHFAULTS") { _System.LatchFaults = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "REDUNDANT") { _System.RedundantTLON = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "DAYLIGHT") { _System.UseDayLightSaving = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "PREWARNING") { _System.UsePreWarning = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "ENHDIS") { _System.UseEnhancedDisablement = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "TABBREMEN") { _System.TABBremen = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "DISZONENOTMCP") { _System.DisableZoneDoNotDisableMCP = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "SILENCESWITCHDISABLESALARMDEVICES") { _System.SilenceSwitchDisablesAlarmDevices = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "LATCHATRDURINGTEST") { _System.LatchATRDuringTest = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "ACTIVATEKEYCABINETDURINGATRTEST") { _System.ActivateKeyCabinetDuringATRTest = Boolean.Parse(LineData[1]); continue; }
				if (LineData[0] == "POLLINGLED") { _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), LineData[1]); continue; }
				// The decrypted text must parse as an unsigned integer. If decryption or parsing
				// fails, the password becomes the fixed value 999999 and reading continues.
				if (LineData[0] == "PASS") { try { string p = Tools.DecryptString(LineData[1], "<ENCRYPTION_KEY>"); _System.WindowsPassword = UInt32.Parse(p); } catch {_System.WindowsPassword = 999999;  }; continue; }
				if (LineData[0] == "NAME") { Assign(ref S, LineData); _System.Name = S; continue; }
				// UD1 replaces the text and UD2 appends to it after a line break, so UD1 must come
				// before UD2 to rebuild the two lines in order, as WriteSystemData writes them.
				if (LineData[0] == "UD1" && LineData.Length > 1) { _System.UserDefinableText = LineData[1]; continue; }
				if (LineData[0] == "UD2" && LineData.Length > 1) { _System.UserDefinableText += Environment.NewLine + LineData[1]; continue; }
				// Nested blocks are handed to their own readers, which consume lines up to their
				// END marker and return, so this loop continues after the block. The zone and
				// output group readers store their results themselves, while the dependency and
				// user lists are replaced by the lists the readers return.
				if (LineData[0] == "START")
				{
					if (LineData[1] == "2ZDEP") { _System.TwoZoneDependencies = ReadTwoZoneDependencies(); continue; }
					if (LineData[1] == "ZONEGROUPS") { ReadZoneGroups(); continue; }
					if (LineData[1] == "OUTPUTGROUPS") { ReadOutputGroups(); continue; }
					if (LineData[1] == "UDATA") { _System.UserDataList = ReadUserData(); continue; }
				}
				// Both values are kept as the plain strings taken by Assign, matching the single
				// value written after each key.
				if (LineData[0] == "DUDEFAULTIMAGE") { Assign(ref S, LineData); _System.DisplayUnitDefaultImage = S; continue; }
				if (LineData[0] == "NETWORKRINGORDER") { Assign(ref S, LineData); _System.NetworkRingOrder = S; continue; }

			}
		}
		#endregion
	}
}
