/*
 * Reads and writes the expansion-board, 9908 unit and system sections of a line-based text format.
 * Each block runs from a "START name" line to an "END name" line, and each setting line is a
 * keyword followed by its value. Each Write method emits lines through W/WL, indenting nested
 * blocks one tab deeper. The matching Read method pulls tokenized lines from NextLine until its
 * end marker, dispatches on the first token and hands nested START blocks to that block's reader,
 * which consumes lines up to its own END so the caller's loop resumes right after it. Board and
 * 9908 readers depend on the shared _CurrentControlUnit being set first, and system settings are
 * written from _Doc.FireAlarmSystem but read into _System.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;
using Resources = BRARINIA.ZENRELIA.Resources;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Tasks;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_8 : IDocumentSerializer
    {
        #region DET

        /// <summary>
        /// Writes one DET line block. The alarm point is written only for line types other than
        /// NOC, so a NOC line is read back without an alarm point.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            if (D.LineType != eDETLineType.NOC)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            WL(Indent + "END DETLINE");
        }

        /// <summary>
        /// Builds a DET4580 for the current control unit and fills its DETLines array in the order
        /// the DETLINE blocks appear in the file. The first block goes to slot 0, the second to
        /// slot 1, and so on.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            DET4580 DET;

            // The board starts with an empty name and id 0, which stay in place if the NAME or ID
            // line is absent.
            DET = new DET4580(string.Empty, 0, _CurrentControlUnit);
            string name = string.Empty;
            uint id = 0;

            string[] S = NextLine();
            int DETLineNr = 0;
            // The loop stops at the end of input, at an empty token array, or at the DET4580 end
            // marker. Lines with any other keyword are skipped.
            while (S != null && S.Length > 0 && !CheckEnd(S, "DET4580"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref name, S);
                    DET.Name = name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref id, S);
                    DET.Id = id;
                }
                else if (S[0] == "START" && S[1] == "DETLINE")
                {
                    DET.DETLines[DETLineNr] = ReadDETLine();
                    // A DET line's Id is its position in the file rather than a stored value, so
                    // the third DETLINE block gets Id 2.
                    DET.DETLines[DETLineNr].Id = (uint)DETLineNr;
                    DET.DETLines[DETLineNr].Parent = DET;
                    // The alarm point may be null, as it is for NOC lines, so its back-link to the
                    // line is set only when one was read.
                    if (DET.DETLines[DETLineNr].DETAlarmPoint != null)
                    {
                        DET.DETLines[DETLineNr].DETAlarmPoint.Parent = DET.DETLines[DETLineNr];
                    }
                    DETLineNr++;
                }
                S = NextLine();
            }

            return DET;
        }

        /// <summary>
        /// Writes every entry of DETLines in array order, which ReadDET4580 relies on to give each
        /// line back its position as its Id.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());
            foreach (DETLine DL in D.DETLines)
            {
                WriteDETLine(DL, Indent + "\t");
            }
            WL(Indent + "END DET4580");
        }

        #endregion DET

        #region RE

        /// <summary>
        /// Builds an RE4581 for the current control unit from its NAME, ID and OUTPUTS lines.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 RE;
            RE = new RE4581(string.Empty, 0, _CurrentControlUnit);
            string name = string.Empty;
            uint id = 0;

            string[] S = NextLine();
            while (S != null && S.Length > 0 && !CheckEnd(S, "RE4581"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref name, S);
                    RE.Name = name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref id, S);
                    RE.Id = id;
                }
                else if (S[0] == "START" && S[1] == "OUTPUTS")
                {
                    // The outputs collection is created just before the nested block is parsed, so
                    // ReadOutputs has a collection to fill.
                    RE.CreateOutputs();
                    ReadOutputs(RE.Outputs);
                }
                S = NextLine();
            }
            return RE;
        }

        /// <summary>
        /// Writes the RE4581 block. The OUTPUTS block comes from WriteOutputs, which the reader
        /// expects as a nested "START OUTPUTS" section.
        /// </summary>
        private void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END RE4581");
        }

        #endregion RE

        #region GFDP

        /// <summary>
        /// Builds a GFBP4583 from NAME, ID and nested INPUTS and OUTPUTS blocks, which may appear
        /// in either order because each is detected on its own START line.
        /// </summary>
        private GFBP4583 ReadGFBP4583() 
        {
            GFBP4583 GFDP;
            GFDP = new GFBP4583(string.Empty, 0, _CurrentControlUnit);
            string name = string.Empty;
            uint id = 0;

            string[] S = NextLine();
            while (S != null && S.Length > 0 && !CheckEnd(S, "GFBP4583"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref name, S);
                    GFDP.Name = name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref id, S);
                    GFDP.Id = id;
                }
                else if (S[0] == "START" && S[1] == "INPUTS")
                {
                    // As with outputs, the inputs collection is created before ReadInputs fills
                    // it. The second argument here is true, whereas the 9908 reader passes false.
                    GFDP.CreateInputs();
                    ReadInputs(GFDP.Inputs, true);
                }
                else if (S[0] == "START" && S[1] == "OUTPUTS")
                {
                    GFDP.CreateOutputs();
                    ReadOutputs(GFDP.Outputs);
                }
                S = NextLine();
            }

            return GFDP;
        }

        /// <summary>
        /// Writes inputs before outputs. The reader accepts either order.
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

        #endregion GFDP

        #region Expansion boards

        /// <summary>
        /// Reads each board block inside EXPANSIONBOARDS and dispatches on the board type named on
        /// its START line.
        /// </summary>
        private void ReadExpansionBoards()
        {
            string[] S = NextLine();
            EBLObject EBLObj;

            while (S != null && S.Length > 0 && !CheckEnd(S, "EXPANSIONBOARDS"))
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DET4580")
                    {
                        EBLObj = ReadDET4580();
                        // Each board is linked to the current control unit's ExpansionBoards
                        // collection and then registered with the document through AddSerializing.
                        EBLObj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EBLObj);
                    }
                    else if (S[1] == "RE4581")
                    {
                        EBLObj = ReadRE4581();
                        EBLObj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EBLObj);
                    }
                    else if (S[1] == "GFBP4583")
                    {
                        EBLObj = ReadGFBP4583();
                        EBLObj.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EBLObj);
                    }
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Writes only DET4580, RE4581 and GFBP4583 boards. A board of any other type in the
        /// collection produces no output.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard EB in Boards)
            {
                if (EB is DET4580)
                {
                    WriteDET4580(EB as DET4580, Indent + "\t");
                }
                else if (EB is RE4581)
                {
                    WriteRE4581(EB as RE4581, Indent + "\t");
                }
                else if (EB is GFBP4583)
                {
                    WriteGFBP4583(EB as GFBP4583, Indent + "\t");
                }
            }
            WL(Indent + "END EXPANSIONBOARDS");
        }

        #endregion Expansion boards

        #region 9908

        /// <summary>
        /// A null unit writes nothing at all, not even an empty block.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START 9908");
                WL(Indent + "\tID " + LU.Id);
                WL(Indent + "\tNAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                WL(Indent + "END 9908");
            }
        }

        /// <summary>
        /// Reads one 9908 unit. Its inputs and outputs are parsed into the collections the unit
        /// already holds, obtained through GetInputs and GetOutputs, so no Create call is needed as
        /// with the boards.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string name = string.Empty;
            uint id = 0;
            // The unit is created with a null parent. Read9908Collection sets its Parent
            // afterwards.
            EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);


            string[] S = NextLine();

            while (S != null && S.Length > 0 && !CheckEnd(S, "9908"))
            {
                if (S[0] == "NAME")
                {
                    Assign(ref name, S);
                    LU.Name = name;
                }
                else if (S[0] == "ID")
                {
                    Assign(ref id, S);
                    LU.Id = id;
                }
                else if (S[0] == "START")
                {
                    if (S[1] == "OUTPUTS")
                    {
                        ReadOutputs(LU.GetOutputs());
                    }
                    else if (S[1] == "INPUTS")
                    {
                        // The inputs reader is called with false here, unlike the GFBP4583 case.
                        ReadInputs(LU.GetInputs(), false);
                    }
                }
                S = NextLine();
            }
            return LU;
        }

        /// <summary>
        /// Writes every unit in C.Items inside a COLLECTION9908 block. Null entries are skipped
        /// inside Write9908Unit.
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

        /// <summary>
        /// Reads each 9908 block up to the COLLECTION9908 end marker and sets each unit's Parent to
        /// the current control unit.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] S = NextLine();

            while (S != null && S.Length > 0 && !CheckEnd(S, "COLLECTION9908"))
            {
                if (S[0] == "START" && S[1] == "9908")
                {
                    EightOutputsEightInputs9908 IO = Read9908();
                    IO.Parent = _CurrentControlUnit;
                }
                S = NextLine();
            }
        }

        #endregion 9908

        #region System

        /// <summary>
        /// Writes one character per possible control-unit index, from 0 up to
        /// MaxNumberOfControlUnits − 1: '1' if FindControlUnit finds a unit at that index, '0'
        /// otherwise. For example, with a maximum of 4 and units at indexes 0 and 2, the line ends
        /// "1010".
        /// </summary>
        private void WriteExistingControlUnits()
        {
            W("\tCONTROLUNITS ");
            for (uint w = 0; w < _Doc.Constants.MaxNumberOfControlUnits; w++)
            {
                if (_Doc.FindControlUnit(w) != null)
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
        /// Writes the SYSTEM block from _Doc.FireAlarmSystem. Bool and enum values go out as their
        /// ToString names, which ReadSystem parses back with bool.Parse and Enum.Parse.
        /// </summary>
        private void WriteSystem()
        {
            WL("START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm);
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime);
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive);
            // Without a format provider, ':' in the format takes the current culture's time
            // separator. The reader therefore also accepts a dot-separated time.
            WL("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            WL("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch);
            WL("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333);
            WL("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime);
            WL("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime);
            WL("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones);
            WL("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed);
            WL("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch);
            WL("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime);
            WL("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime);
            WL("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime);
            WL("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime);
            WL("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod);
            WL("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs);
            WL("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults);
            WL("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON);
            WL("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving);
            WL("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning);
            WL("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement);
            WL("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices);
            WL("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED);
            // The numeric Windows password is converted to text and encrypted with
            // Tools.EncryptString before it is written. ReadSystem decrypts it and parses it back
            // as a uint.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            
            // The user-definable text is split on Environment.NewLine, and only its first two
            // lines are stored. For example, "A\r\nB\r\nC" on Windows writes UD1 A and UD2 B, and
            // C is dropped.
            string[] S = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (S.Length > 0)
            {
                WL("\tUD1 " + S[0]);
            }
            if (S.Length > 1)
            {
                WL("\tUD2 " + S[1]);
            }
            // The nested 2ZDEP, ZONEGROUPS and UDATA blocks are written last, each one tab deeper
            // than the SYSTEM settings.
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");

            WL("END SYSTEM");
        }

        /// <summary>
        /// Writes each two-zone dependency string as a ZONES line in list order.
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
        /// Returns one entry per line up to the 2ZDEP end marker. The entry is the line's second
        /// token whatever its keyword, or an empty string if the line has only one token. For
        /// example, "ZONES 3" yields "3".
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> L = new List<string>();

            string[] S = NextLine();

            while (S != null && S.Length > 0 && !CheckEnd(S, "2ZDEP"))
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



        /// <summary>
        /// Each zone group is written as a nested ZONEGROUP block holding its ID, NAME and ZONES
        /// text.
        /// </summary>
        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");

            foreach (ZoneGroup g in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + g.Id);
                WL(Indent + "\t\tNAME " + g.Name);
                WL(Indent + "\t\tZONES " + g.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }

            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// True only for a non-null line with at least two tokens whose first token is START and
        /// second is the given category.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "START" && S[1] == category;
        }

        /// <summary>
        /// Same test as IsStart, but for an END line.
        /// </summary>
        private bool IsEnd(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "END" && S[1] == category;
        }

        /// <summary>
        /// Clears the existing zone groups first, so the groups read from the file replace them
        /// rather than being added to them.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();

            string[] S = NextLine();

            // Unlike the other loops, this one ends only at an "END ZONEGROUPS" line and does not
            // test for a null or empty line.
            while (!IsEnd(S, "ZONEGROUPS"))
            {
                if (IsStart(S, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// Builds one zone group from the lines up to "END ZONEGROUP". NAME and ZONES are taken
        /// only when a value token is present.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup G = new ZoneGroup();
            string[] S = NextLine();

            while (!IsEnd(S, "ZONEGROUP"))
            {
                if (S[0] == "ID")
                {
                    // The ID is parsed with uint.Parse, which throws on a missing, non-numeric or
                    // out-of-range value, and nothing here catches the exception.
                    G.Id = uint.Parse(S[1]);
                }
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        G.Name = S[1];
                    }
                    else if (S[0] == "ZONES")
                    {
                        G.Zones = S[1];
                    }

                }
                S = NextLine();
            }
            return G;
        }


        /// <summary>
        /// Writes one block per user, named by its index: UDATA0, UDATA1, and so on. The user's
        /// password is encrypted with Tools.EncryptString, and the access level and flags go out as
        /// their ToString names.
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
        /// Makes exactly ten passes, each reading lines up to "END UDATA" plus the pass index and
        /// adding one UserData. On each pass the "START UDATAi" line matches no keyword and is
        /// skipped.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> P = new List<UserData>();

            for (int i = 0; i < 10; i++)
            {
                UserData D = new UserData();
                string[] S = NextLine();
                // The loop ends early at end of input or an empty line, so a pass can add a
                // UserData that has default values.
                while (S != null && S.Length > 0 && !CheckEnd(S, "UDATA" + i.ToString()))
                {
                    if (S[0] == "NAME")
                    {
                        // A NAME or INIT line with no value clears the field to an empty string
                        // rather than leaving its default.
                        if (S.Length > 1)
                        {
                            D.UserName = S[1];
                        }
                        else
                        {
                            D.UserName = string.Empty;
                        }
                    }
                    if (S[0] == "INIT")
                    {
                        if (S.Length > 1)
                        {
                            D.UserInitials = S[1];
                        }
                        else
                        {
                            D.UserInitials = string.Empty;
                        }
                    }
                    if (S[0] == "PASS")
                    {
                        string s = string.Empty;
                        // Any exception from decryption, including one from a missing value token,
                        // makes the password fall back to a fixed string.
                        try
                        {
                            s = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        }
                        catch
                        {
                            s = "12345678";
                        }

                        D.Password = s;
                    }
                    if (S[0] == "LEVEL")
                    {
                        // Enum.Parse reads back the name written by AccessLevel.ToString(). An
                        // unknown name throws, and the exception is not caught here.
                        D.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]);
                    }
                    if (S[0] == "EBL")
                    {
                        D.AccessEBL = bool.Parse(S[1]);
                    }
                    if (S[0] == "WEB")
                    {
                        D.AccessWEB = bool.Parse(S[1]);
                    }
                    S = NextLine();
                }
                P.Add(D);
            }
            return P;
        }


        /// <summary>
        /// Reads SYSTEM settings into _System up to the SYSTEM end marker. Lines whose keyword has
        /// no branch here, such as the ID and CONTROLUNITS lines written by WriteSystem, are
        /// skipped.
        /// </summary>
        private void ReadSystem()
        {
            string s = string.Empty;
            string[] S = NextLine();

            while (S != null && S.Length > 0 && !CheckEnd(S, "SYSTEM"))
            {
                if (S[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(S[1]);
                }
                else if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    // ushort.Parse throws for values above 65535 or for non-numeric text, and the
                    // exception leaves this method.
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(S[1]);
                }
                else if (S[0] == "DOORCLOSINGTIME")
                {
                    // The first attempt uses the current culture's time separator. If that fails,
                    // a literal dot is tried, so both "07:30" and "07.30" are accepted.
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
                else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(S[1]);
                }
                else if (S[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), S[1]);
                }
                else if (S[0] == "PASS")
                {
                    // A failure in decryption or in uint.Parse of the decrypted text sets a fixed
                    // default value instead of stopping the read.
                    try
                    {
                        string s4 = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");

                        _System.WindowsPassword = uint.Parse(s4);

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
                else if (S[0] == "UD1")
                {
                    // UD1 replaces the whole text. When the line has no value token, the previous
                    // text is kept.
                    if (S.Length > 1)
                    {
                        _System.UserDefinableText = S[1];
                    }
                }
                else if (S[0] == "UD2")
                {
                    // UD2 appends a newline and its value to the text set by UD1, giving back the
                    // two lines that WriteSystem split apart.
                    if (S.Length > 1)
                    {
                        _System.UserDefinableText += Environment.NewLine + S[1];
                    }
                }
                else if (S[0] == "START")
                {
                    // Each nested block reader consumes its own END line, so this loop continues
                    // with the line after it.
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
                        // The list built by ReadUserData replaces _System.UserDataList as a whole,
                        // while zone groups are refilled in place by ReadZoneGroups.
                        _System.UserDataList = ReadUserData();
                    }
                }
                else if (S[0] == "DUDEFAULTIMAGE")
                {
                    // The variable s is reused from the NAME branch, so Assign gets whatever value
                    // it already holds before reading the DUDEFAULTIMAGE line.
                    Assign(ref s, S);
                    _System.DisplayUnitDefaultImage = s;
                }
                S = NextLine();
            }
        }

        #endregion System

        #region Selective alarm reset collection

        private void ReadSelectiveAlarmResetCollection()
        {
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        #endregion Selective alarm reset collection
    }
}
