/*
 * Reads and writes the expansion-board, 9908-unit and system sections of a line-based text format.
 * Each block opens with a "START X" line, holds keyword/value lines and closes with "END X". Every
 * Write method emits lines through WL with a growing tab indent. Its Read counterpart pulls
 * tokenized lines from NextLine until CheckEnd or IsEnd reports the matching END, and chooses a
 * branch on the first token. Nested blocks are handed to a sub-reader, which consumes lines
 * through its own END before the caller's loop resumes; board and unit readers attach results to
 * the shared _CurrentControlUnit, while the system reader fills _System and _Doc.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using ICSharpCode.SharpZipLib.Zip.Compression;
using Microsoft.Win32;
using BRARINIA.ZENRELIA.Compiling;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_7 : IDocumentSerializer
    {
        #region Expansion Boards

        /// <summary>
        /// Builds an RE4581 tied to _CurrentControlUnit with an empty name and id 0, then
        /// overwrites those from NAME and ID lines until END RE4581; a key absent from the file
        /// leaves its default.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 RE = new RE4581("", 0, _CurrentControlUnit);
            string s = String.Empty;
            uint c = 0;


            // The caller has already consumed the START RE4581 line. The loop also stops on a null
            // or empty token array, so input that ends early returns the board as read so far.
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "RE4581"); S = NextLine())
            {
                if (S[0] == "NAME")
                {
                    Assign(ref s, S);
                    RE.Name = s;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref c, S);
                    RE.Id = c;
                }
                else if (S[0] == "START" && S[1] == "OUTPUTS")
                {
                    // Outputs are created only when an OUTPUTS block is present, and ReadOutputs
                    // consumes that block through its END line before this loop reads its next
                    // line.
                    RE.CreateOutputs();
                    ReadOutputs(RE.Outputs);
                }
            }
            return RE;
        }

        /// <summary>
        /// Writes the block ReadRE4581 parses, with fields one tab deeper than the START/END lines;
        /// NAME precedes ID, though the reader accepts either order.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END RE4581");
        }

        /// <summary>
        /// Follows the same pattern as ReadRE4581 with an added INPUTS block; inputs and outputs
        /// are each created only when their block appears in the file.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 GPB = new GFBP4583("", 0, _CurrentControlUnit);
            string s = String.Empty;
            uint c = 0;

            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "GFBP4583"); S = NextLine())
            {
                if (S[0] == "NAME")
                {
                    Assign(ref s, S);
                    GPB.Name = s;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref c, S);
                    GPB.Id = c;
                }
                else if (S[0] == "START" && S[1] == "INPUTS")
                {
                    GPB.CreateInputs();
                    // Passes true as ReadInputs' second argument, whereas Read9908 passes false
                    // for its inputs.
                    ReadInputs(GPB.Inputs, true);
                }
                else if (S[0] == "START" && S[1] == "OUTPUTS")
                {
                    GPB.CreateOutputs();
                    ReadOutputs(GPB.Outputs);
                }
            }
            return GPB;
        }

        /// <summary>
        /// Writes inputs before outputs; ReadGFBP4583 accepts the two blocks in either order.
        /// </summary>
        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            WL(Indent + "START GFBP4583");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END GFBP4583");
        }


        /// <summary>
        /// Runs after START EXPANSIONBOARDS. Each START line names a board type, and the matching
        /// reader consumes that board's lines through its END. START lines naming any other type
        /// are not handled, so the lines inside such a block are passed over one at a time until
        /// END EXPANSIONBOARDS.
        /// </summary>
        private void ReadExpansionBoards()
        {
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "EXPANSIONBOARDS"); S = NextLine())
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DET4580")
                    {
                        EBLObject eb = ReadDET4580();
                        // Parent is set to the control unit's ExpansionBoards before the board is
                        // handed to _Doc.AddSerializing, and the same two steps follow each board
                        // type.
                        eb.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, eb);
                    }
                    else if (S[1] == "RE4581")
                    {
                        EBLObject eb = ReadRE4581();
                        eb.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, eb);
                    }
                    else if (S[1] == "GFBP4583")
                    {
                        EBLObject eb = ReadGFBP4583();
                        eb.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, eb);
                    }
                }
            }
        }

        /// <summary>
        /// Each board is tested against DET4580, RE4581 and GFBP4583 in that order; a board
        /// matching none of them writes no lines, so it is absent when the file is read back.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard B in Boards)
            {
                if (B is DET4580)
                {
                    WriteDET4580(B as DET4580, Indent + "\t");
                }
                else if (B is RE4581)
                {
                    WriteRE4581(B as RE4581, Indent + "\t");
                }
                else if (B is GFBP4583)
                {
                    WriteGFBP4583(B as GFBP4583, Indent + "\t");
                }
            }
            WL(Indent + "END EXPANSIONBOARDS");
        }

        #endregion

        #region 9908 Units

        /// <summary>
        /// A null unit writes no lines at all. ID is written before NAME and outputs before inputs;
        /// Read9908 accepts these in any order.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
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
        /// Unlike the board readers, the unit is built with a null argument and no outputs or
        /// inputs are created here. OUTPUTS and INPUTS blocks are read into the collections that
        /// GetOutputs and GetInputs return.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string s = string.Empty;
            uint c = 0;
            EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "9908"); S = NextLine())
            {
                if (S[0] == "NAME")
                {
                    Assign(ref s, S);
                    LU.Name = s;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref c, S);
                    LU.Id = c;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (S[1] == "INPUTS")
                    {
                        // Passes false as ReadInputs' second argument, unlike ReadGFBP4583, which
                        // passes true.
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
            }
            return LU;
        }

        /// <summary>
        /// Iterates C.Items in order; null entries produce nothing because Write9908Unit checks for
        /// null.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 LU in C.Items)
            {
                Write9908Unit(LU, Indent + "\t");
            }
            WL(Indent + "END COLLECTION9908");
        }

        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            // Each START 9908 block is read in full and then linked to _CurrentControlUnit through
            // its Parent; any other line before END COLLECTION9908 is passed over.
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "COLLECTION9908"); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "9908")
                {
                    Read9908().Parent = _CurrentControlUnit;
                }
            }
        }

        #endregion

        #region System

        /// <summary>
        /// Writes one character per possible control unit index, '1' when _Doc.FindControlUnit
        /// returns a unit for it and '0' otherwise, then ends the line. Example: with
        /// MaxNumberOfControlUnits 4 and units at indexes 0 and 2, the line reads "CONTROLUNITS
        /// 1010".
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
            WL();
        }


        /// <summary>
        /// Emits the SYSTEM block in a fixed order: scalar settings first, then the nested 2ZDEP,
        /// ZONEGROUPS, OUTPUTGROUPS and UDATA blocks. Booleans and enums go out through ToString,
        /// which yields the names that bool.Parse and Enum.Parse accept in ReadSystem.
        /// </summary>
        private void WriteSystemData()
        {
            WL("START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tWIRELESS4621LANGUAGE {0}", _Doc.FireAlarmSystem.Wireless4621Language.Id.ToString());
            WL("\tWIRELESS2ND4621LANGUAGE {0}", _Doc.FireAlarmSystem.Wireless2nd4621Language.Id.ToString());
            // The two identifiers are parsed back with Guid.Parse in ReadSystem, so their text
            // must be in a form Guid.Parse accepts.
            WL("\tEBLCLOUDID {0}", _Doc.SystemId.ToString());
            WL("\tEBLCLOUDORGID {0}", _Doc.OrganizationId.ToString());
            WL("\tNEEDEBLCLOUDUPLOAD {0}", _Doc.NeedToSaveToEBLCloud);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            // The key for this line comes from the Network member rather than a literal, and
            // ReadSystem compares the first token against that same member.
            WL("\t" + Network + " " + _Doc.FireAlarmSystem.Network.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Written in 24-hour HH:mm form; ReadSystem also accepts HH.mm when reading.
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
            // The numeric password is turned into text and encrypted with Tools.EncryptString;
            // ReadSystem reverses this with Tools.DecryptString followed by uint.Parse.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            WL("\tNETWORKRINGORDER {0}", _Doc.FireAlarmSystem.NetworkRingOrder);
            // Only the first two lines of the user text are stored. Split always returns at least
            // one element, so UD1 is written even for empty text. Example: "A", newline, "B",
            // newline, "C" gives UD1 A and UD2 B, and "C" is not written.
            string[] parts = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
            if (parts.Length > 0)
            {
                WL("\tUD1 " + parts[0]);
            }
            if (parts.Length > 1)
            {
                WL("\tUD2 " + parts[1]);
            }
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteOutputGroups("\t");
            WriteUserData("\t");
            WL("END SYSTEM");
        }

        /// <summary>
        /// Writes one ZONES line per entry in list order; ReadTwoZoneDependencies rebuilds the list
        /// from these lines in the same order.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            WL(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Takes the second token of every line up to END 2ZDEP whatever its key, and adds an empty
        /// string for a line with no value, so the list keeps one entry per line written.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> L = new List<string>();
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "2ZDEP"); S = NextLine())
            {
                if (S.Length > 1)
                {
                    L.Add(S[1]);
                }
                else
                {
                    L.Add(string.Empty);
                }
            }
            return L;
        }

        /// <summary>
        /// Each group becomes a nested ZONEGROUP block with ID, NAME and ZONES, where ZONES is the
        /// single string held in zg.Zones.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            foreach (ZoneGroup zg in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + zg.Id.ToString());
                WL(Indent + "\t\tNAME " + zg.Name);
                WL(Indent + "\t\tZONES " + zg.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }

        private void WriteOutputGroups(string Indent)
        {
            WL(Indent + "START OUTPUTGROUPS");
            foreach (OutputGroup og in _Doc.OutputGroups)
            {
                WL(Indent + "\tSTART OUTPUTGROUP");
                WL(Indent + "\t\tID " + og.Id);
                WL(Indent + "\t\tNAME " + og.Name);
                // The control expression is encoded with ToBase64 here and decoded with FromBase64
                // in ReadOutputGroup.
                WL(Indent + "\t\tCE " + this.ToBase64(og.ControlExpression));
                WL(Indent + "\tEND OUTPUTGROUP");
            }
            WL(Indent + "END OUTPUTGROUPS");
        }

        /// <summary>
        /// Both tests return false for null or for a line with fewer than two tokens, so they never
        /// index past the array.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "START") && (S[1] == category));
        }
        private bool IsEnd(string[] S, string category)
        {
            return ((S != null) && (S.Length > 1) && (S[0] == "END") && (S[1] == category));
        }

        /// <summary>
        /// Clears the existing zone groups first, so the file's groups replace them instead of
        /// being appended. This loop ends only on a matching END ZONEGROUPS line, not on null or
        /// empty input as the CheckEnd loops do.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();
            for (string[] S = NextLine(); !IsEnd(S, "ZONEGROUPS"); S = NextLine())
            {
                if (IsStart(S, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
            }
        }

        /// <summary>
        /// Clears _Doc.OutputGroups first, so the groups read from the file replace the current
        /// ones, and ends only at END OUTPUTGROUPS.
        /// </summary>
        private void ReadOutputGroups()
        {
            _Doc.OutputGroups.Clear();
            for (string[] S = NextLine(); !IsEnd(S, "OUTPUTGROUPS"); S = NextLine())
            {
                if (IsStart(S, "OUTPUTGROUP"))
                {
                    _Doc.OutputGroups.Add(ReadOutputGroup());
                }
            }
        }

        /// <summary>
        /// ID is parsed with uint.Parse, which throws on a non-numeric value. NAME and ZONES are
        /// set only when a value token follows them; otherwise the new group's defaults stay.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup zg = new ZoneGroup();
            for (string[] S = NextLine(); !IsEnd(S, "ZONEGROUP"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    zg.Id = uint.Parse(S[1]);
                }
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        zg.Name = S[1];
                    }
                    else if (S[0] == "ZONES")
                    {
                        zg.Zones = S[1];
                    }
                }
            }
            return zg;
        }

        /// <summary>
        /// Mirrors ReadZoneGroup: ID goes through uint.Parse, and NAME and CE are taken only when a
        /// value follows, with CE decoded through FromBase64.
        /// </summary>
        private OutputGroup ReadOutputGroup ()
        {
            OutputGroup og = new OutputGroup();
            for (string[] S = NextLine(); !IsEnd(S, "OUTPUTGROUP"); S = NextLine())
            {
                if (S[0] == "ID")
                {
                    og.Id = uint.Parse(S[1]);
                }
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        og.Name = S[1];
                    }
                    else if (S[0] == "CE")
                    {
                        og.ControlExpression = this.FromBase64(S[1]);
                    }
                }
            }
            return og;
        }

        /// <summary>
        /// Each user is wrapped in START UDATAn and END UDATAn, where n is the list index, and
        /// ReadUserData relies on that index matching its own counter to find where each block
        /// ends. Field lines share the indentation of the block header.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                WL(Indent + "\tSTART UDATA" + i.ToString());
                WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA" + i.ToString());
            }
            WL(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads at most Max user blocks and always returns exactly Max entries, padding with new
        /// UserData objects. Example: a file with three users yields those three followed by seven
        /// blank entries.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> L = new List<UserData>();
            const int Max = 10;
            for (int i = 0; i < Max;i++)
            {
                UserData d = new UserData();
                // The first line of each pass is either END UDATA, which stops reading, or the
                // START UDATAn header, which matches no key below and so is skipped by the inner
                // loop.
                string[] S = NextLine();
                if (CheckEnd(S, "UDATA"))
                {
                    break;
                }
                // Ends at END UDATA followed by the current index, so the n-th block in the file
                // must carry index n.
                for (; S != null && S.Length > 0 && !CheckEnd(S, "UDATA" + i.ToString()); S = NextLine())
                {
                    if (S[0] == "NAME")
                    {
                        if (S.Length > 1)
                        {
                            d.UserName = S[1];
                        }
                        else
                        {
                            d.UserName = string.Empty;
                        }
                    }
                    if (S[0] == "INIT")
                    {
                        if (S.Length > 1)
                        {
                            d.UserInitials = S[1];
                        }
                        else
                        {
                            d.UserInitials = string.Empty;
                        }
                    }
                    if (S[0] == "PASS")
                    {
                        string password = string.Empty;
                        // Any failure, including a missing value token that makes S[1] throw, is
                        // caught by the bare catch and the password is set to the fixed value
                        // "12345678".
                        try
                        {
                            password = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        }
                        catch
                        {
                            password = "12345678";
                        }
                        d.Password = password;
                    }
                    if (S[0] == "LEVEL")
                    {
                        // Enum.Parse accepts the name that AccessLevel.ToString wrote; an unknown
                        // name throws out of the whole read.
                        d.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]);
                    }
                    if (S[0] == "EBL")
                    {
                        d.AccessEBL = bool.Parse(S[1]);
                    }
                    if (S[0] == "WEB")
                    {
                        d.AccessWEB = bool.Parse(S[1]);
                    }
                }
                L.Add(d);
            }
            while (L.Count < Max)
            {
                L.Add(new UserData());
            }
            return L;
        }

        /// <summary>
        /// Reads keyed lines up to END SYSTEM into _System and _Doc. Lines whose key has no branch
        /// here, such as ID and CONTROLUNITS, are read and then ignored.
        /// </summary>
        private void ReadSystem()
        {
            string s = string.Empty;
            int c = 0;
            for (string[] S = NextLine(); S != null && S.Length > 0 && !CheckEnd(S, "SYSTEM"); S = NextLine())
            {
                // These two checks stand outside the else-if chain below, but their keys match no
                // other branch, so each line still takes just one path.
                if (S[0] == "WIRELESS4621LANGUAGE")
                {
                    Assign(ref c, S);
                    // The value written is the language's Id, and here it is used as an index into
                    // Application.Instance.Wireless4621Languages, so the lookup depends on each Id
                    // equalling its position in that list.
                    _System.Wireless4621Language = Application.Instance.Wireless4621Languages[c];
                }
                if (S[0] == "WIRELESS2ND4621LANGUAGE")
                {
                    Assign(ref c, S);
                    _System.Wireless2nd4621Language = Application.Instance.Wireless4621Languages[c];
                }
                if (S[0] == "EBLCLOUDID")
                {
                    // Guid.Parse throws on malformed text, and no fallback value is set for either
                    // identifier.
                    _Doc.SystemId = Guid.Parse(S[1]);
                }
                else if (S[0] == "EBLCLOUDORGID")
                {
                    _Doc.OrganizationId = Guid.Parse(S[1]);
                }
                else if (S[0] == "NEEDEBLCLOUDUPLOAD")
                {
                    _Doc.NeedToSaveToEBLCloud = bool.Parse(S[1]);
                }
                else if (S[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(S[1]);
                }
                else if (S[0] == Network)
                {
                    _System.Network = (NetworkType)Enum.Parse(typeof(NetworkType), S[1]);
                }
                else if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGTIME")
                {
                    // Tries HH:mm first; a value such as "07.30" fails that and is read by the
                    // HH.mm fallback. A value matching neither format throws from inside the catch
                    // block, and the null provider means the current culture is used.
                    try
                    {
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
                    _System.FlashLEDOn3333 = bool.Parse(S[1]);
                }
                else if (S[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(S[1]);
                }
                else if (S[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(S[1]);
                }
                else if (S[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(S[1]);
                }
                else if (S[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(S[1]);
                }
                else if (S[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(S[1]);
                }
                else if (S[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), S[1]);
                }
                else if (S[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), S[1]);
                }
                else if (S[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(S[1]);
                }
                else if (S[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(S[1]);
                }
                else if (S[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(S[1]);
                }
                else if (S[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(S[1]);
                }
                else if (S[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(S[1]);
                }
                else if (S[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(S[1]);
                }
                else if (S[0] == "TABBREMEN")
                {
                    _System.TABBremen = bool.Parse(S[1]);
                }
                else if (S[0] == "DISZONENOTMCP")
                {
                    _System.DisableZoneDoNotDisableMCP = bool.Parse(S[1]);
                }
                else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(S[1]);
                }
                else if (S[0] == "LATCHATRDURINGTEST")
                {
                    _System.LatchATRDuringTest = bool.Parse(S[1]);
                }
                else if (S[0] == "ACTIVATEKEYCABINETDURINGATRTEST")
                {
                    _System.ActivateKeyCabinetDuringATRTest = bool.Parse(S[1]);
                }
                else if (S[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), S[1]);
                }
                else if (S[0] == "PASS")
                {
                    // A decryption failure, a decrypted value that is not a uint, or a missing
                    // value token all land in the catch, which sets the password to 999999.
                    try
                    {
                        string pass = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = uint.Parse(pass);
                    }
                    catch
                    {
                        _System.WindowsPassword = 999999;
                    }
                }
                else if (S[0] == "NAME")
                {
                    Assign(ref s, S);
                    _System.Name = s;
                }
                else if (S[0] == "UD1" && S.Length > 1)
                {
                    _System.UserDefinableText = S[1];
                }
                else if (S[0] == "UD2" && S.Length > 1)
                {
                    _System.UserDefinableText += System.Environment.NewLine + S[1];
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
                    else if (S[1] == "OUTPUTGROUPS")
                    {
                        ReadOutputGroups();
                    }
                    else if (S[1] == "UDATA")
                    {
                        _System.UserDataList = ReadUserData();
                    }
                }
                else if (S[0] == "DUDEFAULTIMAGE")
                {
                    // Reuses the shared string s through Assign, as NAME does above and
                    // NETWORKRINGORDER does below.
                    Assign(ref s, S);
                    _System.DisplayUnitDefaultImage = s;
                }
                else if (S[0] == "NETWORKRINGORDER")
                {
                    Assign(ref s, S);
                    _System.NetworkRingOrder = s;
                }
            }
        }

        #endregion
    }
}
