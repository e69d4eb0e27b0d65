/*
 * Reads and writes the line-based START/END text blocks for expansion boards, 9908 units and the
 * system-wide settings of a fire alarm document. Writers emit keyword lines through W and WL,
 * adding one tab of indent per nesting level. Readers pull token arrays with NextLine and dispatch
 * on the first token until the matching END line. Boards and 9908 units are attached to
 * _CurrentControlUnit, so it must be set before they are read; system settings go into _System and
 * _Doc. ReadSystem hands each nested START block to its own reader, which consumes lines through
 * its END so the outer loop resumes after it.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using KVP = System.Collections.Generic.KeyValuePair<string, string>;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV3_6 : IDocumentSerializer
    {
        #region Boards

        /// <summary>
        /// Called after the START RE4581 line has been consumed. Keyword lines fill a new board
        /// bound to _CurrentControlUnit, and unrecognised keywords are ignored. CreateOutputs runs
        /// only when an OUTPUTS block appears, just before ReadOutputs fills it.
        /// </summary>
        private Data.Units.RE4581 ReadRE4581()
        {
            Data.Units.RE4581 RE = new Data.Units.RE4581(string.Empty, 0, _CurrentControlUnit);
            string FoundStrValue = string.Empty;
            uint FoundIntValue = 0;

            string[] S = NextLine();
            // The loop also stops on a null or empty token array, so a truncated block or a blank
            // line returns the board filled so far.
            while (S != null && S.Length != 0 && !CheckEnd(S, "RE4581"))
            {
                // Each handler keeps the last value seen, so a repeated NAME or ID overwrites the
                // earlier one.
                if (S[0] == "NAME") { Assign(ref FoundStrValue, S); RE.Name = FoundStrValue; }
                else if (S[0] == "ID") { Assign(ref FoundIntValue, S); RE.Id = FoundIntValue; }
                else if (S[0] == "START" && S[1] == "OUTPUTS") { RE.CreateOutputs(); ReadOutputs(RE.Outputs); }

                S = NextLine();
            }

            return RE;
        }

        /// <summary>
        /// Mirror of ReadRE4581: the START and END lines sit at Indent and the fields one tab
        /// deeper. The reader then sees NAME, ID and the OUTPUTS block in the shape it dispatches
        /// on. Id is written as its decimal ToString form and read back into a uint.
        /// </summary>
        private void WriteRE4581(Data.Units.RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END RE4581");
        }

        /// <summary>
        /// Same pattern as ReadRE4581, with an INPUTS block as well. Each collection is created
        /// only when its block appears. ReadInputs gets true here, while Read9908 passes false.
        /// </summary>
        private Data.Units.GFBP4583 ReadGFBP4583()
        {
            Data.Units.GFBP4583 GP = new GFBP4583(string.Empty, 0, _CurrentControlUnit);
            string FoundStrValue = string.Empty;
            uint FoundIntValue = 0;

            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "GFBP4583"))
            {
                if (S[0] == "NAME") { Assign(ref FoundStrValue, S); GP.Name = FoundStrValue; }
                else if (S[0] == "ID") { Assign(ref FoundIntValue, S); GP.Id = FoundIntValue; }
                else if (S[0] == "START" && S[1] == "INPUTS") { GP.CreateInputs(); ReadInputs(GP.Inputs, true); }
                else if (S[0] == "START" && S[1] == "OUTPUTS") { GP.CreateOutputs(); ReadOutputs(GP.Outputs); }

                S = NextLine();
            }

            return GP;
        }
        /// <summary>
        /// Inputs are written before outputs. The reader dispatches by keyword, so the order of the
        /// two blocks does not matter when loading.
        /// </summary>
        private void WriteGFBP4583(Data.Units.GFBP4583 R, string Indent)
        {
            WL(Indent + "START GFBP4583");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");
            WL(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads the EXPANSIONBOARDS block, choosing the reader by the type named after START. A
        /// START line with an unrecognised type is not skipped as a block: its inner lines pass
        /// through this loop one by one. Those lines are ignored unless one of them starts a
        /// recognised board.
        /// </summary>
        private void ReadExpansionBoards()
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "EXPANSIONBOARDS"))
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DET4580")
                    {
                        // The board is not added to the collection directly. Its Parent is pointed
                        // at the current unit's ExpansionBoards, and it is then registered through
                        // _Doc.AddSerializing.
                        EBLObject EB = ReadDET4580();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                    else if (S[1] == "RE4581")
                    {
                        EBLObject EB = ReadRE4581();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                    else if (S[1] == "GFBP4583")
                    {
                        EBLObject EB = ReadGFBP4583();
                        EB.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, EB);
                    }
                }

                S = NextLine();
            }
        }

        /// <summary>
        /// Each board is written by its concrete type. A board that is none of the three checked
        /// types produces no lines at all.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard E in Boards)
            {
                if (E is Data.Units.DET4580) { WriteDET4580(E as Data.Units.DET4580, Indent + "\t"); }
                else if (E is Data.Units.RE4581) { WriteRE4581(E as Data.Units.RE4581, Indent + "\t"); }
                else if (E is Data.Units.GFBP4583) { WriteGFBP4583(E as Data.Units.GFBP4583, Indent + "\t"); }
            }

            WL(Indent + "END EXPANSIONBOARDS");
        }
        #endregion

        #region 9908
        /// <summary>
        /// A null unit writes nothing. Id comes before Name and outputs before inputs, but Read9908
        /// dispatches by keyword and does not depend on that order.
        /// </summary>
        private void Write9908Unit(Data.Units.EightOutputsEightInputs9908 LU, string Indent)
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
        /// The unit is constructed with a null argument, and Read9908Collection sets its Parent
        /// afterwards. Unlike the boards, outputs and inputs are read into the collections returned
        /// by GetOutputs and GetInputs, with no Create call first.
        /// </summary>
        private Data.Units.EightOutputsEightInputs9908 Read9908()
        {
            string FoundStrValue = string.Empty;
            uint FoundIntValue = 0;

            Data.Units.EightOutputsEightInputs9908 LU = new Data.Units.EightOutputsEightInputs9908(null);

            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "9908"))
            {
                if (S[0] == "NAME") { Assign(ref FoundStrValue, S); LU.Name = FoundStrValue; }
                else if (S[0] == "ID") { Assign(ref FoundIntValue, S); LU.Id = FoundIntValue; }
                else if (S[0] == "START")
                {
                    if (S[1] == "OUTPUTS") { ReadOutputs(LU.GetOutputs()); }
                    else if (S[1] == "INPUTS") { ReadInputs(LU.GetInputs(), false); }
                }

                S = NextLine();
            }
            return LU;
        }

        /// <summary>
        /// Writes every entry of C.Items inside a COLLECTION9908 block. Null entries leave no lines
        /// because Write9908Unit checks for null.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<Data.Units.EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");
            foreach (var E in C.Items)
            {
                Write9908Unit(E, Indent + "\t");
            }
            WL(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Appends to C without clearing it, so any units already in C are kept alongside the
        /// loaded ones. Each loaded unit gets _CurrentControlUnit as Parent.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<Data.Units.EightOutputsEightInputs9908> C)
        {
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "COLLECTION9908"))
            {
                if (S[0] == "START" && S[1] == "9908")
                {
                    // Read9908 consumes lines through END 9908, so the next NextLine call here
                    // sees the line after that block.
                    Data.Units.EightOutputsEightInputs9908 LU = Read9908();
                    LU.Parent = _CurrentControlUnit;
                    C.Add(LU);
                }

                S = NextLine();
            }
        }
        #endregion

        /// <summary>
        /// Writes one character per possible control unit index: '1' when _Doc.FindControlUnit
        /// finds a unit, '0' otherwise. For example, MaxNumberOfControlUnits 4 with units at
        /// indexes 0 and 2 gives "CONTROLUNITS 1010". W adds no line break, so WL() ends the line
        /// after the last digit.
        /// </summary>
        private void WriteExistingControlUnits()
        {
            W("\tCONTROLUNITS ");
            for (uint CUIdx = 0; CUIdx < _Doc.Constants.MaxNumberOfControlUnits; CUIdx++)
            {
                ControlUnit CU = _Doc.FindControlUnit(CUIdx);
                if (CU != null) { W('1'); }
                else { W('0'); }
            }
            WL();
        }

        /// <summary>
        /// Writes the SYSTEM block as scalar keyword lines followed by the nested 2ZDEP,
        /// ZONEGROUPS, OUTPUTGROUPS and UDATA blocks. Each nested block closes with its own END
        /// line, so ReadSystem can hand it whole to the matching reader. A renamed keyword here
        /// must also be renamed in ReadSystem's comparisons, or that setting is silently dropped on
        /// load.
        /// </summary>
        private void WriteSystemData()
        {
            WL(@"START SYSTEM");
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            // Languages are written by their Id. ReadSystem uses that number as an index into
            // Data.Application.Instance.Wireless4621Languages, so a language round-trips only if
            // its Id equals its position there.
            WL("\tWIRELESS4621LANGUAGE {0}", _Doc.FireAlarmSystem.Wireless4621Language.Id.ToString());
            WL("\tWIRELESS2ND4621LANGUAGE {0}", _Doc.FireAlarmSystem.Wireless2nd4621Language.Id.ToString());
            WL("\tEBLCLOUDID {0}", _Doc.SystemId.ToString());
            WL("\tEBLCLOUDORGID {0}", _Doc.OrganizationId.ToString());
            WL("\tNEEDEBLCLOUDUPLOAD {0}", _Doc.NeedToSaveToEBLCloud);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            // Network holds the keyword and is used on both sides, so writer and reader stay in
            // step.
            WL("\t" + Network + " " + _Doc.FireAlarmSystem.Network.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // In a .NET custom format, ':' stands for the current culture's time separator. So
            // 14:30 may be written as "14.30" on some machines, which is why ReadSystem falls back
            // from "HH:mm" to "HH.mm".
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
            // The numeric password is written as its decimal string, passed through
            // Tools.EncryptString. ReadSystem decrypts it and parses it back to uint.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);
            WL("\tNETWORKRINGORDER {0}", _Doc.FireAlarmSystem.NetworkRingOrder);

            // The text is split at Environment.NewLine, and only the first two pieces are written,
            // as UD1 and UD2. Any further lines are lost. For example, "Lobby" + NewLine + "Level
            // 2" gives UD1 Lobby and UD2 Level 2. ReadSystem rebuilds the text by appending UD2
            // after a NewLine.
            string[] UDText = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (UDText.Length > 0)
            { WL("\tUD1 " + UDText[0]); }
            if (UDText.Length > 1)
            { WL("\tUD2 " + UDText[1]); }

            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteOutputGroups("\t");
            WriteUserData("\t");
            WL(@"END SYSTEM");
        }

        /// <summary>
        /// Writes one ZONES line per entry in list order. ReadTwoZoneDependencies keeps the second
        /// token of each line.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");
            for (int Idx = 0; Idx < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; Idx++)
            { WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[Idx]); }
            WL(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Takes the second token of each line whatever its keyword. A line with a single token
        /// adds an empty string, so every line inside the block adds exactly one entry.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> R = new List<string>();
            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "2ZDEP"))
            {
                if (S.Length > 1)
                { R.Add(S[1]); }
                else
                { R.Add(string.Empty); }
                S = NextLine();
            }
            return R; ;
        }

        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");
            foreach (var group in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + group.Id.ToString());
                WL(Indent + "\t\tNAME " + group.Name);
                WL(Indent + "\t\tZONES " + group.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }
            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// Each control expression goes through ToBase64 here, and ReadOutputGroup reverses it with
        /// FromBase64. Both ends must use the same pair.
        /// </summary>
        private void WriteOutputGroups(string Indent)
        {
            WL(Indent + "START OUTPUTGROUPS");
            foreach (var group in _Doc.OutputGroups)
            {
                WL(Indent + "\tSTART OUTPUTGROUP");
                WL(Indent + "\t\tID " + group.Id.ToString());
                WL(Indent + "\t\tNAME " + group.Name);
                WL(Indent + "\t\tCE " + ToBase64(group.ControlExpression));
                WL(Indent + "\tEND OUTPUTGROUP");
            }
            WL(Indent + "END OUTPUTGROUPS");
        }

        /// <summary>
        /// Returns false for a null line or one with fewer than two tokens, so callers can test any
        /// line without checking its length first.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "START" && S[1] == category;
        }

        private bool IsEnd(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "END" && S[1] == category;
        }

        /// <summary>
        /// Existing zone groups are cleared first, so loading replaces them rather than merging.
        /// This loop and ReadOutputGroups stop only on their END line, not on a null or empty line
        /// as the other readers do.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();

            string[] S = NextLine();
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
        /// Same shape as ReadZoneGroups, clearing _Doc.OutputGroups before filling it from each
        /// OUTPUTGROUP sub-block.
        /// </summary>
        private void ReadOutputGroups()
        {
            _Doc.OutputGroups.Clear();

            string[] S = NextLine();
            while (!IsEnd(S, "OUTPUTGROUPS"))
            {
                if (IsStart(S, "OUTPUTGROUP"))
                {
                    _Doc.OutputGroups.Add(ReadOutputGroup());
                }
                S = NextLine();
            }
        }

        /// <summary>
        /// The ID is parsed with UInt32.Parse, so a non-numeric or missing value throws out of the
        /// read. NAME and ZONES need a second token; without one, the group keeps its constructed
        /// default.
        /// </summary>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup grp = new ZoneGroup();

            string[] S = NextLine();
            while (!IsEnd(S, "ZONEGROUP"))
            {
                if (S[0] == "ID")
                {
                    grp.Id = UInt32.Parse(S[1]);
                }
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        grp.Name = S[1];
                    }
                    else if (S[0] == "ZONES")
                    {
                        grp.Zones = S[1];
                    }
                }
                S = NextLine();
            }

            return grp;
        }

        /// <summary>
        /// Same layout as ReadZoneGroup. The CE value is decoded with FromBase64 before it is
        /// stored as the control expression.
        /// </summary>
        private OutputGroup ReadOutputGroup()
        {
            OutputGroup grp = new OutputGroup();

            string[] S = NextLine();
            while (!IsEnd(S, "OUTPUTGROUP"))
            {
                if (S[0] == "ID")
                {
                    grp.Id = UInt32.Parse(S[1]);
                }
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                    {
                        grp.Name = S[1];
                    }
                    else if (S[0] == "CE")
                    {
                        grp.ControlExpression = FromBase64(S[1]);
                    }
                }
                S = NextLine();
            }

            return grp;
        }

        /// <summary>
        /// Writes one UDATAn sub-block per user, numbered from 0 by list position. ReadUserData
        /// depends on this numbering, because pass Idx ends only at END UDATA followed by that same
        /// Idx.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            WL(Indent + "START UDATA");
            for (int Idx = 0; Idx < _Doc.FireAlarmSystem.UserDataList.Count; Idx++)
            {
                WL(Indent + "\tSTART UDATA" + Idx.ToString());
                WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[Idx].UserName);
                WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[Idx].UserInitials);
                WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[Idx].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[Idx].AccessLevel.ToString());
                WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[Idx].AccessEBL.ToString());
                WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[Idx].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA" + Idx.ToString());
            }
            WL(Indent + "END UDATA");
        }

        /// <summary>
        /// Builds at most 10 users and always returns exactly 10 entries, padding with default
        /// UserData. Each pass reads one line first: END UDATA stops the loop, otherwise that line
        /// (normally START UDATAn) enters the inner loop. The inner loop runs until END UDATAn for
        /// the current Idx. For example, a file with two users gives entries 0 and 1 from the file
        /// plus eight defaults.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> R = new List<UserData>();
            for (int Idx = 0; Idx < 10; Idx++)
            {
                UserData U = new UserData();
                string[] S = NextLine();
                if (CheckEnd(S, "UDATA")) { break; }
                while (S != null && S.Length != 0 && !CheckEnd(S, "UDATA" + Idx.ToString()))
                {
                    // These are independent ifs rather than a chain, so a START or unknown line
                    // matches none of them and is skipped.
                    if (S[0] == "NAME") { if (S.Length > 1) U.UserName = S[1]; else U.UserName = string.Empty; }
                    if (S[0] == "INIT") { if (S.Length > 1) U.UserInitials = S[1]; else U.UserInitials = string.Empty; }
                    if (S[0] == "PASS")
                    {
                        string Pw = string.Empty;
                        // The try also covers a PASS line with no value, since indexing S[1]
                        // throws there. Any failure stores a fixed default password instead of
                        // aborting the read.
                        try { Pw = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER"); }
                        catch { Pw = "12345678"; }
                        U.Password = Pw;
                    }
                    // LEVEL, EBL and WEB are parsed without a try, so a malformed or missing value
                    // throws out of the whole system read.
                    if (S[0] == "LEVEL") { U.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]); }
                    if (S[0] == "EBL") { U.AccessEBL = bool.Parse(S[1]); }
                    if (S[0] == "WEB") { U.AccessWEB = bool.Parse(S[1]); }
                    S = NextLine();
                }
                R.Add(U);
            }

            for (int IdxJ = R.Count; IdxJ < 10; IdxJ++)
            { R.Add(new UserData()); }
            return R;
        }

        /// <summary>
        /// Reads the SYSTEM block into _System and _Doc; keywords with no branch are ignored. A
        /// nested START block is handed to its reader, which consumes lines through its END, so the
        /// next NextLine here sees the line after the block. UD1 sets the text and UD2 appends a
        /// NewLine plus its value, so UD1 must come first, as WriteSystemData writes it.
        /// </summary>
        private void ReadSystem()
        {
            string FoundStrValue = string.Empty;
            int FoundIntValue = 0;

            string[] S = NextLine();
            while (S != null && S.Length != 0 && !CheckEnd(S, "SYSTEM"))
            {
                // The stored number is used as an index into the application's language list, not
                // looked up by Id.
                if (S[0] == "WIRELESS4621LANGUAGE") { Assign(ref FoundIntValue, S); _System.Wireless4621Language = Data.Application.Instance.Wireless4621Languages[FoundIntValue]; }
                if (S[0] == "WIRELESS2ND4621LANGUAGE") { Assign(ref FoundIntValue, S); _System.Wireless2nd4621Language = Data.Application.Instance.Wireless4621Languages[FoundIntValue]; }
                else if (S[0] == "EBLCLOUDID") { _Doc.SystemId = Guid.Parse(S[1]); }
                else if (S[0] == "EBLCLOUDORGID") { _Doc.OrganizationId = Guid.Parse(S[1]); }
                else if (S[0] == "NEEDEBLCLOUDUPLOAD") { _Doc.NeedToSaveToEBLCloud = Boolean.Parse(S[1]); }
                else if (S[0] == "SPECMENU") { _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(S[1]); }
                else if (S[0] == Network) { _System.Network = (NetworkType)Enum.Parse(typeof(NetworkType), S[1]); }
                else if (S[0] == "MAINPOWERLOSSFAULTDELAYTIME") { _System.MainPowerLossFaultDelayTime = ushort.Parse(S[1]); }
                else if (S[0] == "DOORCLOSINGBYTIMEACTIVE") { _System.DoorClosingByTimeActive = bool.Parse(S[1]); }
                else if (S[0] == "DOORCLOSINGTIME")
                {
                    // The first pattern matches files written where the culture's time separator
                    // is ':'. The fallback handles files written with '.', as explained at
                    // WriteSystemData.
                    try { _System.DoorClosingTime = DateTime.ParseExact(S[1], "HH:mm", null); }
                    catch { _System.DoorClosingTime = DateTime.ParseExact(S[1], "HH.mm", null); }
                }
                else if (S[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH") { _System.DisableRoutingEquipmentByDoorSwitch = (BRARINIA.ZENRELIA.Types.eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eRoutingEquipmentDoorBehaviour), S[1]); }
                else if (S[0] == "FLASHLEDON3333") { _System.FlashLEDOn3333 = Boolean.Parse(S[1]); }
                else if (S[0] == "ALERTANNUNCIATIONACKTIME") { _System.AlertAnnunciationAcknowledgementTime = UInt32.Parse(S[1]); }
                else if (S[0] == "ALERTANNUNCIATIONINVTIME") { _System.AlertAnnunciationInvestigationTime = UInt32.Parse(S[1]); }
                else if (S[0] == "NUMAAZONES") { _System.NumberOfAlertAnnunciationZones = UInt32.Parse(S[1]); }
                else if (S[0] == "MULTIPLEAA") { _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = Boolean.Parse(S[1]); }
                else if (S[0] == "SILENCEBUZZERBYDOORSWITCH") { _System.SilenceBuzzerWithDoorSwitch = Boolean.Parse(S[1]); }
                else if (S[0] == "ZONELINEINPUTDELAYTIME") { _System.ZoneLineInputDelayTime = (BRARINIA.ZENRELIA.Types.eZoneLineDelayTime)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eZoneLineDelayTime), S[1]); }
                else if (S[0] == "ALARMDELAYTIME") { _System.AlarmPointDelayTime = UInt16.Parse(S[1]); }
                else if (S[0] == "AAFACKTIME") { _System.AAFAcknowledgeTime = UInt16.Parse(S[1]); }
                else if (S[0] == "AAFINVTIME") { _System.AAFInvestigationTime = UInt16.Parse(S[1]); }
                else if (S[0] == "RESETMETHOD") { _System.AlarmResetMethod = (BRARINIA.ZENRELIA.Types.eAlarmResetMethod)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eAlarmResetMethod), S[1]); }
                else if (S[0] == "GLOBALRESETFC") { _System.GlobalResetOfFanControlOutputs = Boolean.Parse(S[1]); }
                else if (S[0] == "LATCHFAULTS") { _System.LatchFaults = Boolean.Parse(S[1]); }
                else if (S[0] == "REDUNDANT") { _System.RedundantTLON = Boolean.Parse(S[1]); }
                else if (S[0] == "DAYLIGHT") { _System.UseDayLightSaving = Boolean.Parse(S[1]); }
                else if (S[0] == "PREWARNING") { _System.UsePreWarning = Boolean.Parse(S[1]); }
                else if (S[0] == "ENHDIS") { _System.UseEnhancedDisablement = Boolean.Parse(S[1]); }
                else if (S[0] == "TABBREMEN") { _System.TABBremen = Boolean.Parse(S[1]); }
                else if (S[0] == "DISZONENOTMCP") { _System.DisableZoneDoNotDisableMCP = Boolean.Parse(S[1]); }
                else if (S[0] == "SILENCESWITCHDISABLESALARMDEVICES") { _System.SilenceSwitchDisablesAlarmDevices = Boolean.Parse(S[1]); }
                else if (S[0] == "LATCHATRDURINGTEST") { _System.LatchATRDuringTest = Boolean.Parse(S[1]); }
                else if (S[0] == "ACTIVATEKEYCABINETDURINGATRTEST") { _System.ActivateKeyCabinetDuringATRTest = Boolean.Parse(S[1]); }
                else if (S[0] == "POLLINGLED") { _System.GreenPollingLED = (BRARINIA.ZENRELIA.Types.eGreenPollingLED)Enum.Parse(typeof(BRARINIA.ZENRELIA.Types.eGreenPollingLED), S[1]); }
                else if (S[0] == "PASS")
                {
                    // A failure in decryption or in uint.Parse, or a missing value, sets the
                    // password to a fixed default number.
                    try {
                        string DText = Tools.DecryptString(S[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = uint.Parse(DText);
                    }
                    catch{ _System.WindowsPassword = 999999; }
                }
                else if (S[0] == "NAME") { Assign(ref FoundStrValue, S); _System.Name = FoundStrValue; }
                else if (S[0] == "UD1" && S.Length > 1) { _System.UserDefinableText = S[1]; }
                else if (S[0] == "UD2" && S.Length > 1) { _System.UserDefinableText += (Environment.NewLine + S[1]); }
                else if (S[0] == "START")
                {
                    // Each branch replaces the target wholesale. 2ZDEP and UDATA assign new lists,
                    // and the group readers clear their collections first, so a repeated block
                    // keeps only its last occurrence.
                    if (S[1] == "2ZDEP")
                    {
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (S[1]== "ZONEGROUPS")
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
                else if (S[0] == "DUDEFAULTIMAGE") { Assign(ref FoundStrValue, S); _System.DisplayUnitDefaultImage = FoundStrValue; }
                else if (S[0] == "NETWORKRINGORDER") { Assign(ref FoundStrValue, S); _System.NetworkRingOrder = FoundStrValue; }

                S = NextLine();
            }
        }
    }
}
