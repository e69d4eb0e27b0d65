/*
 * Reads and writes one text section format for expansion boards, 9908 units, IOM loops and the
 * fire alarm system settings, including zone groups, two-zone dependencies and user records.
 * Writers emit a "START X" line, tab-indented key/value lines and nested blocks, then "END X".
 * Readers pull tokenized lines from NextLine and branch on the first token. A caller consumes the
 * START line and calls the matching reader, which reads up to its own END line, so nested blocks
 * never end the outer loop. Board and 9908 readers use the shared _CurrentControlUnit for
 * construction and parenting, so it must be set before they run.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV2_10 : IDocumentSerializer
	{
		/// <summary>
		/// Fills an existing loop from one IOM block; the loop's IOMatrixBoards collection is
		/// passed in to be filled, along with the loop itself.
		/// </summary>
		private void ReadIOM(ILoop L)
		{
			String V;
			uint V2;

			V = string.Empty;
			V2 = 0;
			var S = NextLine();
			// Stops at end of input (null), at an empty token array or at "END IOM"; lines with
			// other keys are skipped.
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "IOM")))
			{
				if (S[0] == "NAME")
				{
					Assign(ref V, S);
					L.Name = V;
				}
				else if (S[0] == "ID")
				{
					Assign(ref V2, S);
					L.Id = V2;
				}
				else if ((S[0] == "START") && (S[1] == "IOMATRIXBOARDS"))
				{
					ReadIOMatrixBoards(L.IOMatrixBoards, L);
				}
				S = NextLine();
			}
		}

		/// <summary>
		/// Matches IOM blocks to loops by position: the n-th block read fills Loops[n], so the
		/// collection must already hold at least as many loops as there are blocks.
		/// </summary>
		private void ReadIOMS(EBLObjectCollection<Loop> Loops)
		{
			string[] S;

			Int32 Ix;
			Ix = 0;
			// Each line read here is the opening line of the next IOM block; ReadIOM then consumes
			// that block through its END line.
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "IOMS")))
			{
				ReadIOM(Loops[Ix++]);
				S = NextLine();
			}
		}

		/// <summary>
		/// Builds a new DETLine from one DETLINE block, starting from a false short-circuit flag
		/// and creating an alarm point only when a ZONELINEALARMPOINT block is present.
		/// </summary>
		private DETLine ReadDETLine()
		{
			DETLine L;
			String[] S;

			Boolean V;
			L = new DETLine();
			V = false;
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "DETLINE")))
			{
				if (S[0] == "TYPE")
				{
					// The line type is stored by enum name, so a name that is not in eDETLineType
					// makes Enum.Parse throw.
					L.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), S[1]);
				}
				else if (S[0] == "ALARMWHENSHORTCIRCUIT")
				{
					Assign(ref V, S);
					L.AlarmWhenShortCircuit = V;
				}
				else if ((S[0] == "START") && (S[1] == "ZONELINEALARMPOINT"))
				{
					// The alarm point is created before it is read, and its Parent is set to this
					// line.
					L.DETAlarmPoint = new ZoneLineAlarmPoint();
					L.DETAlarmPoint.Parent = L;
					ReadZoneLineAlarmPoint(L.DETAlarmPoint);
				}
				S = NextLine();
			}
			return L;
		}

		/// <summary>
		/// The alarm point is written only for installed lines, so a NotInstalled line reads back
		/// with no ZONELINEALARMPOINT block and its alarm point is not created by ReadDETLine.
		/// </summary>
		private void WriteDETLine(DETLine D, String Indent)
		{
			WL(Indent + "START DETLINE");
			WL(Indent + "\tTYPE " + D.LineType.ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
			if (D.LineType != eDETLineType.NotInstalled)
			{
				WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
			}
			WL(Indent + "END DETLINE");
		}

		/// <summary>
		/// Builds a DET4580 for the current control unit; DETLINE blocks fill DETLines in the order
		/// they appear.
		/// </summary>
		private DET4580 ReadDET4580()
		{

			DET4580 L;
			string[] S;

			L = new DET4580("", 0U, _CurrentControlUnit);
			String V;
			UInt32 V2;
			Int32 Ix;
			V = string.Empty;
			V2 = 0;
			Ix = 0;
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "DET4580")))
			{
				if (S[0] == "NAME")
				{
					Assign(ref V, S);
					L.Name = V;
				}
				else if (S[0] == "ID")
				{
					Assign(ref V2, S);
					L.Id = V2;
				}
				else if ((S[0] == "START") && (S[1] == "DETLINE"))
				{
					// The position in the file becomes the line's Id: the third DETLINE block gets
					// index 2 and Id 2. Its Parent is set to the board, and its alarm point's
					// Parent is set again to the stored line.
					L.DETLines[Ix] = ReadDETLine();
					L.DETLines[Ix].Id = (UInt32)Ix;
					L.DETLines[Ix].Parent = L;
					if (L.DETLines[Ix].DETAlarmPoint != null)
					{
						L.DETLines[Ix].DETAlarmPoint.Parent = L.DETLines[Ix];
					}
					Ix++;
				}
				S = NextLine();
			}
			return L;
		}

		/// <summary>
		/// Writes every entry of DETLines in order, which gives the positional order that
		/// ReadDET4580 turns back into Ids.
		/// </summary>
		private void WriteDET4580(DET4580 D, String Indent)
		{
			WL(Indent + "START DET4580");
			WL(Indent + "\tNAME " + D.Name);
			WL(Indent + "\tID " + D.Id.ToString());
			foreach (DETLine L in D.DETLines)
			{
				WriteDETLine(L, Indent + "\t");
			}
			WL(Indent + "END DET4580");
		}

		/// <summary>
		/// Builds an RE4581 for the current control unit from NAME, ID and an OUTPUTS block.
		/// </summary>
		private RE4581 ReadRE4581()
		{
			RE4581 L;
			String[] S;

			L = new RE4581("", 0U, _CurrentControlUnit);
			String V;
			UInt32 V2;
			V = string.Empty;
			V2 = 0;
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "RE4581")))
			{
				if (S[0] == "NAME")
				{
					Assign(ref V, S);
					L.Name = V;
				}
				else if (S[0] == "ID")
				{
					Assign(ref V2, S);
					L.Id = V2;
				}
				else if ((S[0] == "START") && (S[1] == "OUTPUTS"))
				{
					// CreateOutputs runs before ReadOutputs so that the Outputs collection exists
					// to be filled.
					L.CreateOutputs();
					ReadOutputs(L.Outputs);
				}
				S = NextLine();
			}
			return L;
		}

		private void WriteRE4581(RE4581 R, String Indent)
		{
			WL(Indent + "START RE4581");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id.ToString());
			WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END RE4581");
		}

		/// <summary>
		/// Like ReadRE4581, but also reads an INPUTS block, creating each collection just before
		/// filling it.
		/// </summary>
		private GFBP4583 ReadGFBP4583()
		{
			GFBP4583 L;
			String[] S;

			L = new GFBP4583("", 0U, _CurrentControlUnit);
			String V;
			UInt32 V2;
			V = string.Empty;
			V2 = 0;
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "GFBP4583")))
			{
				if (S[0] == "NAME")
				{
					Assign(ref V, S);
					L.Name = V;
				}
				else if (S[0] == "ID")
				{
					Assign(ref V2, S);
					L.Id = V2;
				}
				else if ((S[0] == "START") && (S[1] == "INPUTS"))
				{
					L.CreateInputs();
					// Board inputs are read with true; the 9908 reader passes false for the same
					// parameter.
					ReadInputs(L.Inputs, true);
				}
				else if ((S[0] == "START") && (S[1] == "OUTPUTS"))
				{
					L.CreateOutputs();
					ReadOutputs(L.Outputs);
				}
				S = NextLine();
			}
			return L;
		}

		/// <summary>
		/// Writes inputs before outputs; the reader accepts either order because it branches on
		/// each START line.
		/// </summary>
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
        /// Dispatches each board block in EXPANSIONBOARDS by its START tag to the matching reader.
        /// START tags other than the three board types are not dispatched.
        /// </summary>
        private void ReadExpansionBoards()
        {
            String[] S;

            EBLObject L;
            S = NextLine();
            while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "EXPANSIONBOARDS")))
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DET4580")
                    {
                        L = ReadDET4580();
                        // Each board gets the current control unit's ExpansionBoards collection as
                        // its Parent and is then passed to _Doc.AddSerializing.
                        L.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, L);
                    }
                    else if (S[1] == "RE4581")
                    {
                        L = ReadRE4581();
                        L.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, L);
                    }
                    else if (S[1] == "GFBP4583")
                    {
                        L = ReadGFBP4583();
                        L.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, L);
                    }
                }
                S = NextLine();
            }
        }

		/// <summary>
		/// Picks the writer by the board's runtime type; a board that is none of the three known
		/// types produces no output.
		/// </summary>
		private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, String Indent)
		{
			WL(Indent + "START EXPANSIONBOARDS");
			foreach (ExpansionBoard E in Boards)
			{
				if (E is DET4580)
				{
					WriteDET4580(E as DET4580, Indent + "\t");
				}
				else if (E is RE4581)
				{
					WriteRE4581(E as RE4581, Indent + "\t");
				}
				else if (E is GFBP4583)
				{
					WriteGFBP4583(E as GFBP4583, Indent + "\t");
				}
			}
			WL(Indent + "END EXPANSIONBOARDS");
		}

		/// <summary>
		/// A null unit writes nothing, not even an empty 9908 block. ID is written before NAME; the
		/// reader accepts any order.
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
		/// The unit is built with a null argument; Read9908Collection sets its Parent to the
		/// current control unit after it returns. OUTPUTS and INPUTS blocks fill the collections
		/// returned by GetOutputs and GetInputs.
		/// </summary>
		private EightOutputsEightInputs9908 Read9908()
		{

			EightOutputsEightInputs9908 L;
			string[] S;

			String V;
			UInt32 V2;
			V = string.Empty;
			V2 = 0;
			L = new EightOutputsEightInputs9908(null);
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "9908")))
			{
				if (S[0] == "NAME")
				{
					Assign(ref V, S);
					L.Name = V;
				}
				else if (S[0] == "ID")
				{
					Assign(ref V2, S);
					L.Id = V2;
				}
				else if (S[0] == "START")
				{
					if (S[1] == "OUTPUTS") ReadOutputs(L.GetOutputs());
					else if (S[1] == "INPUTS") ReadInputs(L.GetInputs(), false);
				}
				S = NextLine();
			}
			return L;
		}

		/// <summary>
		/// Writes each entry of C.Items in its own 9908 block; null entries are skipped by
		/// Write9908Unit.
		/// </summary>
		private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, String Indent)
		{
			WL(Indent + "START COLLECTION9908");
			foreach (EightOutputsEightInputs9908 E1 in C.Items)
			{
				Write9908Unit(E1, Indent + "\t");
			}
			WL(Indent + "END COLLECTION9908");
		}

		/// <summary>
		/// Reads every 9908 block up to END COLLECTION9908 and sets each returned unit's Parent to
		/// the current control unit.
		/// </summary>
		private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
		{
			String[] S;

			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "COLLECTION9908")))
			{
				if ((S[0] == "START") && (S[1] == "9908"))
				{
					Read9908().Parent = _CurrentControlUnit;
				}
				S = NextLine();
			}
		}

		/// <summary>
		/// Writes one character per control unit slot from 0 up to MaxNumberOfControlUnits - 1: '1'
		/// where FindControlUnit finds a unit, '0' where it does not. With four slots and units
		/// only at 0 and 2, the line ends in "1010".
		/// </summary>
		private void WriteExistingControlUnits()
		{
			W("\tCONTROLUNITS ");
			for (UInt32 I1 = 0; I1 < _Doc.Constants.MaxNumberOfControlUnits; I1++)
			{
				if (_Doc.FindControlUnit(I1) != null)
				{
					W('1');
				}
				else
				{
					W('0');
				}
			}
			WL();
		}

		/// <summary>
		/// Writes every system-wide setting in a fixed key order, then the two-zone dependencies,
		/// zone groups and user records as nested blocks, all inside START SYSTEM / END SYSTEM.
		/// </summary>
		private void WriteSystem()
		{
			WL("START SYSTEM");
			WL("\tID {0}", _Doc.FireAlarmSystem.Id);
			WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
			WriteExistingControlUnits();
			WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
			WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
			WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
			// In .NET custom formats ':' is the culture's time separator, so the written separator
			// depends on the current culture; ReadSystem also accepts a dot.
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
			// and parses it back to a number.
			WL("\tPASS " + Common.Tools.Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "<ENCRYPTION_KEY>"));
			WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);

			// Only the first two lines of the user-definable text are stored. For "A", newline,
			// "B", newline, "C", UD1 gets A, UD2 gets B, and C is dropped. Split always returns at
			// least one part, so UD1 is always written.
			var userDefinableTextParts = _Doc.FireAlarmSystem.UserDefinableText.Split(new[] { Environment.NewLine },
				StringSplitOptions.None);
			if (userDefinableTextParts.Length > 0)
			{
				WL("\tUD1 " + userDefinableTextParts[0]);
			}
			if (userDefinableTextParts.Length > 1)
			{
				WL("\tUD2 " + userDefinableTextParts[1]);
			}

			WriteTwoZoneDependencies("\t");
			WriteZoneGroups("\t");
			WriteUserData("\t");
			WL("END SYSTEM");
		}

		/// <summary>
		/// Writes each dependency string on its own ZONES line, in list order.
		/// </summary>
		private void WriteTwoZoneDependencies(String Indent)
		{
			WL(Indent + "START 2ZDEP");
			for (Int32 Ix = 0; Ix < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; Ix++)
			{
				WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[Ix]);
			}
			WL(Indent + "END 2ZDEP");
		}

		/// <summary>
		/// Builds a new list from every line up to END 2ZDEP, taking the second token of each line.
		/// A line with only a key adds an empty string, so the count of entries is kept.
		/// </summary>
		private List<String> ReadTwoZoneDependencies()
		{
			List<String> L;
			String[] S;

			L = new List<String>();
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "2ZDEP")))
			{
				if (S.Length > 1)
				{
					L.Add(S[1]);
				}
				else
				{
					L.Add(string.Empty);
				}
				S = NextLine();
			}
			return L;
		}

		private void WriteZoneGroups(String Indent)
		{
			WL(Indent + "START ZONEGROUPS");
			foreach (ZoneGroup ZG in _Doc.FireAlarmSystem.ZoneGroups)
			{
				WL(Indent + "\tSTART ZONEGROUP");
				WL(Indent + "\t\tID " + ZG.Id.ToString());
				WL(Indent + "\t\tNAME " + ZG.Name);
				WL(Indent + "\t\tZONES " + ZG.Zones);
				WL(Indent + "\tEND ZONEGROUP");
			}
			WL(Indent + "END ZONEGROUPS");
		}

		/// <summary>
		/// Null-safe test for a "START category" line; a line with fewer than two tokens never
		/// matches.
		/// </summary>
		bool IsStart(string[] S, string category)
		{
			return ((S != null) && (S.Length > 1) && ((S[0] == "START") && (S[1] == category)));
		}

		/// <summary>
		/// Null-safe test for an "END category" line, with the same two-token rule as IsStart.
		/// </summary>
		bool IsEnd(string[] S, string category)
		{
			return ((S != null) && (S.Length > 1) && ((S[0] == "END") && (S[1] == category)));
		}

		/// <summary>
		/// Clears the existing zone groups first, so the file replaces them rather than adding to
		/// them. Each ZONEGROUP block found before END ZONEGROUPS adds one group.
		/// </summary>
		private void ReadZoneGroups()
		{
			String[] S;

			_Doc.FireAlarmSystem.ZoneGroups.Clear();
			S = NextLine();
			while (!IsEnd(S, "ZONEGROUPS"))
			{
				if (IsStart(S, "ZONEGROUP"))
				{
					_Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
				}
				S = NextLine();
			}
		}

		private ZoneGroup ReadZoneGroup()
		{
			ZoneGroup ZG;
			string[] S;

			ZG = new ZoneGroup();
			S = NextLine();
			// The loop ends only on "END ZONEGROUP"; keys other than ID, NAME and ZONES are
			// ignored.
			while (!IsEnd(S, "ZONEGROUP"))
			{
				if (S[0] == "ID")
				{
					// ID is parsed without a token-count check. NAME and ZONES need a second
					// token; otherwise they keep their defaults from the ZoneGroup constructor.
					ZG.Id = UInt32.Parse(S[1]);
				}
				else if (S.Length > 1)
				{
					if (S[0] == "NAME")
					{
						ZG.Name = S[1];
					}
					else if (S[0] == "ZONES")
					{
						ZG.Zones = S[1];
					}
				}
				S = NextLine();
			}
			return ZG;
		}

		/// <summary>
		/// Wraps each record in START UDATAn / END UDATAn, where n is its list index, so the first
		/// record is UDATA0. The passwords are encrypted before writing.
		/// </summary>
		private void WriteUserData(String Indent)
		{
			WL(Indent + "START UDATA");
			for (Int32 Ix = 0; Ix < _Doc.FireAlarmSystem.UserDataList.Count; Ix++)
			{
				WL(Indent + "\tSTART UDATA" + Ix.ToString());

				WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[Ix].UserName);
				WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[Ix].UserInitials);
				WL(Indent + "\tPASS " + Common.Tools.Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[Ix].Password, "<ENCRYPTION_KEY>"));
				WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[Ix].AccessLevel.ToString());
				WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[Ix].AccessEBL.ToString());
				WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[Ix].AccessWEB.ToString());

				WL(Indent + "\tEND UDATA" + Ix.ToString());
			}
			WL(Indent + "END UDATA");
		}

		/// <summary>
		/// Always reads ten records, UDATA0 to UDATA9, and returns ten entries. Record n ends at
		/// "END UDATAn"; its START line matches no key and is skipped.
		/// </summary>
		private List<UserData> ReadUserData()
		{
			List<UserData> L;
			UserData U;
			String[] S;

			L = new List<UserData>();
			for (Int32 I1 = 0; I1 < 10; I1++)
			{
				U = new UserData();
				S = NextLine();
				while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "UDATA" + I1.ToString())))
				{
					// The fields are checked with separate ifs rather than else-if. Only NAME and
					// INIT guard against a missing second token; missing text becomes an empty
					// string.
					if (S[0] == "NAME")
					{
						if (S.Length > 1) U.UserName = S[1];
						else U.UserName = string.Empty;
					}
					if (S[0] == "INIT")
					{
						if (S.Length > 1) U.UserInitials = S[1];
						else U.UserInitials = string.Empty;
					}
					if (S[0] == "PASS")
					{
						String V;
						V = string.Empty;
						// If decryption throws, the record gets a fixed default password in place
						// of the stored one.
						try
						{
							V = Common.Tools.Tools.DecryptString(S[1], "<ENCRYPTION_KEY>");
						}
						catch
						{
							V = "12345678";
						}
						U.Password = V;
					}
					// The level is stored by enum name, and EBL and WEB as "True"/"False"; text
					// that does not parse makes these lines throw.
					if (S[0] == "LEVEL") U.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]);
					if (S[0] == "EBL") U.AccessEBL = Boolean.Parse(S[1]);
					if (S[0] == "WEB") U.AccessWEB = Boolean.Parse(S[1]);
					S = NextLine();
				}
				L.Add(U);
			}
			return L;
		}

		/// <summary>
		/// Applies each recognised key in the SYSTEM block to _System in any order; keys without a
		/// branch are skipped. Nested 2ZDEP, ZONEGROUPS and UDATA blocks are read by their own
		/// readers, which consume through their END lines.
		/// </summary>
		private void ReadSystem()
		{
			String[] S;

			String V;
			V = string.Empty;
			S = NextLine();
			while ((S != null) && (S.Length > 0) && (!CheckEnd(S, "SYSTEM")))
			{
				if (S[0] == "SPECMENU")
				{
					_System.UseEN54_2MenuDuringFireAlarm = Boolean.Parse(S[1]);
				}
				else if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME")
				{
					_System.MainPowerLossFaultDelayTime = UInt16.Parse(S[1]);
				}
				else if (S[0] == "DOORCLOSINGBYTIMEACTIVE")
				{
					_System.DoorClosingByTimeActive = Boolean.Parse(S[1]);
				}
				else if (S[0] == "DOORCLOSINGTIME")
				{
					try
					{
						// Tries the "HH:mm" layout first; if ParseExact throws, it retries with a
						// dot separator, so "07.30" is accepted as well as "07:30".
						_System.DoorClosingTime = DateTime.ParseExact(S[1], "HH:mm", null);
					}
					catch
					{
						_System.DoorClosingTime = DateTime.ParseExact(S[1], "HH.mm", null);
					}
				}
				else if (S[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
				{
					_System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), S[1]);
				}
				else if (S[0] == "FLASHLEDON3333")
				{
					_System.FlashLEDOn3333 = Boolean.Parse(S[1]);
				}
				else if (S[0] == "ALERTANNUNCIATIONACKTIME")
				{
					_System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(S[1]);
				}
				else if (S[0] == "ALERTANNUNCIATIONINVTIME")
				{
					_System.AlertAnnunciationInvestigationTime = UInt32.Parse(S[1]);
				}
				else if (S[0] == "NUMAAZONES")
				{
					_System.NumberOfAlertAnnunciationZones = UInt32.Parse(S[1]);
				}
				else if (S[0] == "MULTIPLEAA")
				{
					_System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Boolean.Parse(S[1]);
				}
				else if (S[0] == "SILENCEBUZZERBYDOORSWITCH")
				{
					_System.SilenceBuzzerWithDoorSwitch = Boolean.Parse(S[1]);
				}
				else if (S[0] == "ZONELINEINPUTDELAYTIME")
				{
					_System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), S[1]);
				}
				else if (S[0] == "ALARMDELAYTIME")
				{
					_System.AlarmPointDelayTime = UInt16.Parse(S[1]);
				}
				else if (S[0] == "AAFACKTIME")
				{
					_System.AAFAcknowledgeTime = UInt16.Parse(S[1]);
				}
				else if (S[0] == "AAFINVTIME")
				{
					_System.AAFInvestigationTime = UInt16.Parse(S[1]);
				}
				else if (S[0] == "RESETMETHOD")
				{
					_System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), S[1]);
				}
				else if (S[0] == "GLOBALRESETFC")
				{
					_System.GlobalResetOfFanControlOutputs = Boolean.Parse(S[1]);
				}
				else if (S[0] == "LATCHFAULTS")
				{
					_System.LatchFaults = Boolean.Parse(S[1]);
				}
				else if (S[0] == "REDUNDANT")
				{
					_System.RedundantTLON = Boolean.Parse(S[1]);
				}
				else if (S[0] == "DAYLIGHT")
				{
					_System.UseDayLightSaving = Boolean.Parse(S[1]);
				}
				else if (S[0] == "PREWARNING")
				{
					_System.UsePreWarning = Boolean.Parse(S[1]);
				}
				else if (S[0] == "ENHDIS")
				{
					_System.UseEnhancedDisablement = Boolean.Parse(S[1]);
				}
				else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES")
				{
					_System.SilenceSwitchDisablesAlarmDevices = Boolean.Parse(S[1]);
				}
				else if (S[0] == "POLLINGLED")
				{
					_System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), S[1]);
				}
				else if (S[0] == "PASS")
				{
					// Any failure, whether in decryption or in parsing the result as uint, leaves
					// the password at 999999.
					try
					{
						var d = Common.Tools.Tools.DecryptString(S[1], "<ENCRYPTION_KEY>");
						_System.WindowsPassword = uint.Parse(d);
					}
					catch
					{
						_System.WindowsPassword = 999999;
					}
				}
				else if (S[0] == "NAME")
				{
					Assign(ref V, S);
					_System.Name = V;
				}
				else if (S[0] == "UD1" && S.Length > 1)
				{
					// UD1 replaces the text and UD2 appends a newline and its line, which rebuilds
					// the two-line text from WriteSystem; this relies on UD1 appearing before UD2.
					_System.UserDefinableText = S[1];
				}
				else if (S[0] == "UD2" && S.Length > 1)
				{
					_System.UserDefinableText += Environment.NewLine + S[1];
				}
				else if (S[0] == "START")
				{
					if (S[1] == "2ZDEP")
					{
						_System.TwoZoneDependencies = ReadTwoZoneDependencies();
					}
					else if (S[1] == "ZONEGROUPS")
					{
						ReadZoneGroups();
					}
					else if (S[1] == "UDATA")
					{
						_System.UserDataList = ReadUserData();
					}
				}
				else if (S[0] == "DUDEFAULTIMAGE")
				{
					Assign(ref V, S);
					_System.DisplayUnitDefaultImage = V;
				}
				S = NextLine();
			}
		}

		private void ReadSelectiveAlarmResetCollection()
		{
		}

		private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, String Indent)
		{
		}
	}
}
