/*
 * Reads and writes the expansion-board, 9908-unit and system sections of a line-based text format.
 * In this format each block opens with a START name line, holds KEY value lines and closes with an
 * END name line. Each Write method emits its block with tab indentation through WL and W. The
 * matching Read method pulls word arrays from NextLine until the END marker of its own block,
 * dispatches on the first word, and hands each nested START block to that block's reader. All
 * readers advance the same input, so a nested reader must consume through its own END line before
 * its caller resumes. Board readers link boards to _CurrentControlUnit, and the system reader
 * fills _System.
 */
using System.Collections.Generic;
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_9 : IDocumentSerializer
    {
        #region Expansion boards
        /// <summary>
        /// Builds a DETLine from the lines after START DETLINE, which the caller has already
        /// consumed. It stops at END DETLINE, at a null result or at an empty word array, and
        /// passes over any keyword it does not recognise.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine DL = new DETLine();
            string[] Words;
            // Assign writes into this local, which is then copied to the property, because a
            // property cannot be passed by ref.
            bool Boolean = false;

            Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "DETLINE"))
            {
                if (Words[0] == "TYPE")
                {
                    // Enum.Parse expects the member name as WriteDETLine emits it through
                    // ToString, and throws on a name the enum does not have.
                    DL.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Words[1]);
                }
                else if (Words[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref Boolean, Words);
                    DL.AlarmWhenShortCircuit = Boolean;
                }
                else if (Words[0] == "START" && Words[1] == "ZONELINEALARMPOINT")
                {

                    // The alarm point is created only when the file holds its block, so a line
                    // written with type None keeps a null DETAlarmPoint. Parent is set before
                    // ReadZoneLineAlarmPoint fills the point.
                    DL.DETAlarmPoint = new ZoneLineAlarmPoint();
                    (DL.DETAlarmPoint).Parent = DL;

                    ReadZoneLineAlarmPoint(DL.DETAlarmPoint);
                }

                Words = NextLine();
            }

            return DL;
        }

        private void WriteDETLine(DETLine D, string Indent)
        {
            WL(Indent + "START DETLINE");
            WL(Indent + "\tTYPE " + D.LineType.ToString());
            WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());

            // The alarm point is written only for a line type other than None, which matches
            // ReadDETLine creating it only when its block is present.
            if (D.LineType != eDETLineType.None)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }

            WL(Indent + "END DETLINE");
        }

        private DET4580 ReadDET4580()
        {
            // Starts with an empty name and a zero Id, bound to the current control unit; NAME and
            // ID lines overwrite them when present.
            DET4580 branchDET = new DET4580("", 0, _CurrentControlUnit);
            string sTemp = string.Empty;
            uint iTemp = 0;

            // Counts DETLINE blocks in file order, so the Nth block goes to slot N-1 of DETLines.
            // Each line's Id comes from that slot, not from the file. For example, the third block
            // is stored at index 2 and gets Id 2.
            int DETLineId = 0;

            string[] Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "DET4580"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref sTemp, Words);
                    branchDET.Name = sTemp;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref iTemp, Words);
                    branchDET.Id = iTemp;
                }
                else if (Words[0] == "START" && Words[1] == "DETLINE")
                {

                    // Identify DET lines by their index

                    branchDET.DETLines[DETLineId] = ReadDETLine();
                    branchDET.DETLines[DETLineId].Id = (uint)DETLineId;
                    branchDET.DETLines[DETLineId].Parent = branchDET;

                    // ReadDETLine already points the alarm point at its line; this sets it again
                    // on the object now held in the array, and is skipped when the line had no
                    // alarm point block.
                    if (branchDET.DETLines[DETLineId].DETAlarmPoint != null)
                    {
                        branchDET.DETLines[DETLineId].DETAlarmPoint.Parent = branchDET.DETLines[DETLineId];
                    }
                    DETLineId++;
                }

                Words = NextLine();
            }

            return branchDET;
        }

        private void WriteDET4580(DET4580 D, string Indent)
        {
            WL(Indent + "START DET4580");
            WL(Indent + "\tNAME " + D.Name);
            WL(Indent + "\tID " + D.Id.ToString());

            // Every slot of DETLines is written in array order, so reading the file back assigns
            // each line the same index it had.
            foreach (var fDETLine in D.DETLines)
            {
                WriteDETLine(fDETLine, Indent + "\t");
            }

            WL(Indent + "END DET4580");
        }



        private RE4581 ReadRE4581()
        {
            // Starts with an empty name and a zero Id on the current control unit, to be
            // overwritten by NAME and ID lines.
            RE4581 branchRE = new RE4581("", 0, _CurrentControlUnit);
            string sTemp = string.Empty;
            uint iTemp = 0;

            string[] Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "RE4581"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref sTemp, Words);
                    branchRE.Name = sTemp;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref iTemp, Words);
                    branchRE.Id = iTemp;
                }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    // CreateOutputs runs before ReadOutputs so the board has an outputs collection
                    // for the reader to fill.
                    branchRE.CreateOutputs();
                    ReadOutputs(branchRE.Outputs);
                }

                Words = NextLine();
            }

            return branchRE;
        }

        private void WriteRE4581(RE4581 R, string Indent)
        {
            WL(Indent + "START RE4581");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());

            // Outputs are always written, and ReadRE4581 recreates the collection when it meets
            // the block.
            WriteOutputs(R.Outputs, Indent + "\t");

            WL(Indent + "END RE4581");
        }



        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 GFBP = new GFBP4583("", 0, _CurrentControlUnit);
            string sTemp = string.Empty;
            uint iTemp = 0;

            string[] Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "GFBP4583"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref sTemp, Words);
                    GFBP.Name = sTemp;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref iTemp, Words);
                    GFBP.Id = iTemp;
                }
                else if (Words[0] == "START" && Words[1] == "INPUTS")
                {
                    // Inputs are read here with the flag set to true, while Read9908 passes false;
                    // ReadInputs decides what the flag changes.
                    GFBP.CreateInputs();
                    ReadInputs(GFBP.Inputs, true);
                }
                else if (Words[0] == "START" && Words[1] == "OUTPUTS")
                {
                    GFBP.CreateOutputs();
                    ReadOutputs(GFBP.Outputs);
                }

                Words = NextLine();
            }

            return GFBP;
        }

        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            WL(Indent + "START GFBP4583");
            WL(Indent + "\tNAME " + R.Name);
            WL(Indent + "\tID " + R.Id.ToString());

            // Inputs are written before outputs, but ReadGFBP4583 accepts the two blocks in either
            // order.
            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");

            WL(Indent + "END GFBP4583");
        }


        /// <summary>
        /// Reads board blocks up to END EXPANSIONBOARDS, dispatching on the word after START. A
        /// START line naming another board type is passed over. The lines inside that block are
        /// then read by this loop, where only START lines of the three known types take effect.
        /// </summary>
        private void ReadExpansionBoards()
        {
            string[] Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "EXPANSIONBOARDS"))
            {
                if (Words[0] == "START")
                {
                    if (Words[1] == "DET4580")
                    {
                        EBLObject XB = ReadDET4580();
                        // The board is linked to the control unit's ExpansionBoards as its parent
                        // and then handed to _Doc.AddSerializing, rather than being added to a
                        // collection here.
                        XB.Parent = _CurrentControlUnit.ExpansionBoards;

                        _Doc.AddSerializing(this, XB);
                    }
                    else if (Words[1] == "RE4581")
                    {
                        EBLObject XB = ReadRE4581();
                        XB.Parent = _CurrentControlUnit.ExpansionBoards;

                        _Doc.AddSerializing(this, XB);
                    }
                    else if (Words[1] == "GFBP4583")
                    {
                        EBLObject XB = ReadGFBP4583();
                        XB.Parent = _CurrentControlUnit.ExpansionBoards;

                        _Doc.AddSerializing(this, XB);
                    }
                }

                Words = NextLine();
            }
        }

        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            WL(Indent + "START EXPANSIONBOARDS");

            // Boards of any type other than DET4580, RE4581 or GFBP4583 are left out of the file.
            foreach (ExpansionBoard L in Boards)
            {
                if (L is DET4580)
                {
                    WriteDET4580(L as DET4580, Indent + "\t");
                }
                else if (L is RE4581)
                {
                    WriteRE4581(L as RE4581, Indent + "\t");
                }
                else if (L is GFBP4583)
                {
                    WriteGFBP4583(L as GFBP4583, Indent + "\t");
                }
            }

            WL(Indent + "END EXPANSIONBOARDS");
        }

        #endregion

        #region 9908
        
        /// <summary>
        /// A null unit writes nothing, so a collection entry that is null leaves no block in the
        /// file.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                WL(Indent + "START 9908");
                WL(Indent + "\tID " + LU.Id.ToString());
                WL(Indent + "\tNAME " + LU.Name);

                // Outputs come before inputs here; Read9908 takes the two blocks in either order.
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");

                WL(Indent + "END 9908");
            }
        }

        private EightOutputsEightInputs9908 Read9908()
        {
            string sTemp = string.Empty;
            uint iTemp = 0;

            // The unit is created with a null parent; Read9908Collection sets Parent to the
            // current control unit after this method returns.
            EightOutputsEightInputs9908 L = new EightOutputsEightInputs9908(null);

            string[] Words = NextLine();

            while (Words != null && 
                Words.Length != 0 && 
                !CheckEnd(Words, "9908"))
            {
                if (Words[0] == "NAME")
                {
                    Assign(ref sTemp, Words);
                    L.Name = sTemp;
                }
                else if (Words[0] == "ID")
                {
                    Assign(ref iTemp, Words);
                    L.Id = iTemp;
                }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "OUTPUTS")
                    {
                        // Unlike the RE4581 and GFBP4583 readers, no Create call comes before
                        // these reads; they fill the collections that GetOutputs and GetInputs
                        // return.
                        ReadOutputs(L.GetOutputs());
                    }
                    else if (Words[1] == "INPUTS")
                    {
                        ReadInputs(L.GetInputs(), false);
                    }
                }

                Words = NextLine();
            }

            return L;
        }

        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            WL(Indent + "START COLLECTION9908");

            foreach(EightOutputsEightInputs9908 L in C.Items)
            {
                Write9908Unit(L, Indent + "\t");
            }

            WL(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Reads START 9908 blocks until END COLLECTION9908 and appends each unit to C in file
        /// order; all other lines are passed over.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            string[] Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "COLLECTION9908"))
            {
                if (Words[0] == "START")
                {
                    if (Words[1] == "9908")
                    {
                        EightOutputsEightInputs9908 L = Read9908();
                        L.Parent = _CurrentControlUnit;                        
                        C.Add(L);
                    }
                }

                Words = NextLine();
            }
        }


        #endregion

        // -------------------------------------------------------------------------------
        // Read/write system
        // -------------------------------------------------------------------------------

        private void WriteExistingControlUnits()
        {
            W("\tCONTROLUNITS ");
            // Writes one character for each possible control unit number, from 0 up to
            // MaxNumberOfControlUnits - 1: '1' when FindControlUnit finds that unit, else '0'. For
            // example, with a maximum of 4 and units 0 and 2 present, the line reads CONTROLUNITS
            // 1010.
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

        private void WriteSystem()
        {
            // ----------------------------------
            // Write system
            // ----------------------------------

            WL("START SYSTEM");
            // ReadSystem has no branch for ID or CONTROLUNITS, so those two lines are passed over
            // when the block is read back.
            WL("\tID {0}", _Doc.FireAlarmSystem.Id);
            WL("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();

            WL("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            WL("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            WL("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Only hours and minutes are written, in 24-hour form, so the date part of
            // DoorClosingTime does not survive a round trip.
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
            // The password number is turned into text and then encrypted; ReadSystem decrypts it
            // and parses it back as an unsigned integer.
            WL("\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.WindowsPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            WL("\tDUDEFAULTIMAGE {0}", _Doc.FireAlarmSystem.DisplayUnitDefaultImage);

            // The text is split at Environment.NewLine and only its first two lines are written,
            // as UD1 and UD2, so any further lines are not stored. ReadSystem joins the two again
            // with a newline.
            string[] Lines = _Doc.FireAlarmSystem.UserDefinableText.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

            if (Lines.Length >= 1)
                WL("\tUD1 " + Lines[0]);

            if (Lines.Length >= 2)
                WL("\tUD2 " + Lines[1]); 
            
            // The nested blocks follow the plain keys in the order 2ZDEP, ZONEGROUPS, UDATA.
            // ReadSystem dispatches them by name, so reading does not depend on that order.
            WriteTwoZoneDependencies("\t");

            WriteZoneGroups("\t");
            WriteUserData("\t");

            WL("END SYSTEM");
        }

        private void WriteTwoZoneDependencies(string Indent)
        {
            WL(Indent + "START 2ZDEP");

            // Each dependency string is written on its own ZONES line, in list order.
            for(int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                WL(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }

            WL(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Collects one string per line up to END 2ZDEP, taking the second word whatever the first
        /// word is. A line with only one word adds an empty string, so the entry count is kept.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> InputStrings = new List<string>();

            string[] Words = NextLine();

            while (Words != null &&
            Words.Length != 0 &&
            !CheckEnd(Words, "2ZDEP"))
            {
                if (Words.Length > 1)
                    InputStrings.Add(Words[1]);
                else
                    InputStrings.Add(string.Empty);

                Words = NextLine();
            }

            return InputStrings;
        }


        private void WriteZoneGroups(string Indent)
        {
            WL(Indent + "START ZONEGROUPS");

            // Each group gets a nested ZONEGROUP block with ID, NAME and ZONES, which
            // ReadZoneGroup reads back.
            foreach (var fGroup in _Doc.FireAlarmSystem.ZoneGroups)
            {
                WL(Indent + "\tSTART ZONEGROUP");
                WL(Indent + "\t\tID " + fGroup.Id);
                WL(Indent + "\t\tNAME " + fGroup.Name);
                WL(Indent + "\t\tZONES " + fGroup.Zones);
                WL(Indent + "\tEND ZONEGROUP");
            }

            WL(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// Both helpers return false for null or for a line of fewer than two words, so callers can
        /// test any line without checking it first.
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
        /// Existing groups are cleared first, so reading replaces the list instead of extending it.
        /// This loop ends only at END ZONEGROUPS, and it fills _Doc.FireAlarmSystem.ZoneGroups
        /// directly rather than a member of _System.
        /// </summary>
        private void ReadZoneGroups()
        {
            _Doc.FireAlarmSystem.ZoneGroups.Clear();
            var Words = NextLine();
            while (!IsEnd(Words, "ZONEGROUPS"))
            {
                if (IsStart(Words, "ZONEGROUP"))
                {
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
                Words = NextLine();
            }
        }

        private ZoneGroup ReadZoneGroup()
        {
            // ID is parsed with uint.Parse and throws on a missing or non-numeric value. NAME and
            // ZONES are set only when a value follows, so a bare keyword leaves the default.
            ZoneGroup g = new ZoneGroup();
            var Words = NextLine();
            while (!IsEnd(Words, "ZONEGROUP"))
            {
                if (Words[0] == "ID")
                    g.Id = uint.Parse(Words[1]);
                else if (Words.Length > 1)
                {
                    if (Words[0] == "NAME")
                        g.Name = Words[1];
                    if (Words[0] == "ZONES")
                        g.Zones = Words[1];
                }
                Words = NextLine();
            }
            return g;
        }

        private void WriteUserData(string Indent)
        {
            // Write user list.
            WL(Indent + "START UDATA");
            // Each user i gets its own block, from START UDATAi to END UDATAi, with i counting
            // from 0; ReadUserData finds the END line by that index.
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                WL(Indent + "\tSTART UDATA" + i);
                WL(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                WL(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                // Each user password is encrypted with the same routine and key as the system PASS
                // line.
                WL(Indent + "\tPASS " + Tools.EncryptString(_Doc.FireAlarmSystem.UserDataList[i].Password, "ENCRYPTION_KEY_PLACEHOLDER"));
                WL(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                WL(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                WL(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                WL(Indent + "\tEND UDATA" + i);
            }
            WL(Indent + "END UDATA");
        }

        private List<UserData> ReadUserData()
        {
            // Read Users.
            List<UserData> UserDataList = new List<UserData>();

            // Fix for legacy devices.
            // Since they wrote number of users to file as UDATA4 while they stored 10 we now always read 10.
            for (int i = 0; i < 10; i++)
            {
                string[] Words;
                UserData UD;
                UD = new UserData();
                // The first line of each pass is START UDATAi, which matches no keyword and is
                // passed over. The pass ends at END UDATAi, so the fourth pass reads until END
                // UDATA3. Each pass adds one UserData, even if its block held no known keys.
                Words = NextLine();
                while (Words != null &&
                    Words.Length != 0 &&
                    !CheckEnd(Words, "UDATA" + i))
                {
                    // These are separate if statements, so every line is tested against each
                    // keyword; because the keywords differ, at most one of them matches.
                    if (Words[0] == "NAME")
                    {
                        if (Words.Length > 1)
                            UD.UserName = Words[1];
                        else
                            UD.UserName = string.Empty;
                    }
                    if (Words[0] == "INIT")
                    {
                        if (Words.Length > 1)
                            UD.UserInitials = Words[1];
                        else
                            UD.UserInitials = string.Empty;
                    }
                    if (Words[0] == "PASS")
                    {
                        // If the password is not possible to decode, use a default password.
                        string Password = string.Empty;
                        try { Password = Tools.DecryptString(Words[1], "ENCRYPTION_KEY_PLACEHOLDER"); }
                        catch { Password = "12345678"; }

                        UD.Password = Password;
                    }
                    if (Words[0] == "LEVEL")
                    {
                        // LEVEL must name an AccessType member, and EBL and WEB must read True or
                        // False as bool.ToString writes them; other text throws out of the read.
                        UD.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), Words[1]);
                    }
                    if (Words[0] == "EBL")
                    {
                        UD.AccessEBL = bool.Parse(Words[1]);
                    }
                    if (Words[0] == "WEB")
                    {
                        UD.AccessWEB = bool.Parse(Words[1]);
                    }

                    Words = NextLine();
                }
                UserDataList.Add(UD);
            }
            return UserDataList;
        }

        /// <summary>
        /// Reads the SYSTEM block into _System, one keyword per line, up to END SYSTEM, a null line
        /// or an empty word array; unknown keywords are passed over. Parse errors propagate, except
        /// that DOORCLOSINGTIME and PASS catch the first failure.
        /// </summary>
        private void ReadSystem()
        {
            string sTemp = string.Empty;
            string[] Words = NextLine();

            while (Words != null &&
                Words.Length != 0 &&
                !CheckEnd(Words, "SYSTEM"))
            {
                if (Words[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(Words[1]);
                }
                else if (Words[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(Words[1]);
                }
                else if (Words[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(Words[1]);
                }
                else if (Words[0] == "DOORCLOSINGTIME")
                {
                    try
                    {
                        // HH:mm matches what WriteSystem writes. If parsing fails, a dot between
                        // hours and minutes is tried instead, as in 08.30.
                        _System.DoorClosingTime = DateTime.ParseExact(Words[1], "HH:mm", null);
                    }
                    catch {
                        _System.DoorClosingTime = DateTime.ParseExact(Words[1], "HH.mm", null);
                    }
                }
                else if (Words[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), Words[1]);
                }
                else if (Words[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(Words[1]);
                }
                else if (Words[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(Words[1]);
                }
                else if (Words[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(Words[1]);
                }
                else if (Words[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(Words[1]);
                }
                else if (Words[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(Words[1]);
                }
                else if (Words[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(Words[1]);
                }
                else if (Words[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), Words[1]);
                }
                else if (Words[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = ushort.Parse(Words[1]);
                }
                else if (Words[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = ushort.Parse(Words[1]);
                }
                else if (Words[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = ushort.Parse(Words[1]);
                }
                else if (Words[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), Words[1]);
                }
                else if (Words[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(Words[1]);
                }
                else if (Words[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(Words[1]);
                }
                else if (Words[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(Words[1]);
                }
                else if (Words[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(Words[1]);
                }
                else if (Words[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(Words[1]);
                }
                else if (Words[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(Words[1]);
                }
                else if (Words[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(Words[1]);
                }
                else if (Words[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), Words[1]);
                }
                else if (Words[0] == "PASS")
                {
                    try
                    {
                        // Decryption and number parsing share one try block, so a failure in
                        // either falls back to the value below.
                        string Decrypted = Tools.DecryptString(Words[1], "ENCRYPTION_KEY_PLACEHOLDER");
                        _System.WindowsPassword = UInt32.Parse(Decrypted);
                    }
                    catch { _System.WindowsPassword = 999999; } // Use 999999 since its an allowed password and its reasonably functional.
                } 
                else if (Words[0] == "NAME")
                {
                    // NAME and DUDEFAULTIMAGE both reuse sTemp through Assign before copying it to
                    // the property.
                    Assign(ref sTemp, Words);
                    _System.Name = sTemp;
                }
                else if (Words[0] == "UD1" && Words.Length>1)
                {
                    // UD1 replaces any earlier text and UD2 appends to it after a newline, so both
                    // lines are kept only when UD1 comes first. A keyword without a value is
                    // passed over.
                    _System.UserDefinableText = Words[1];
                }
                else if (Words[0] == "UD2" && Words.Length > 1)
                {
                    _System.UserDefinableText += Environment.NewLine + Words[1];
                }
                else if (Words[0] == "START")
                {
                    if (Words[1] == "2ZDEP")
                    {
                        // Each nested reader consumes up to its own END line before this loop
                        // resumes, so the keys inside a nested block are never seen here.
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (Words[1] == "ZONEGROUPS")
                    {
                        ReadZoneGroups();
                    }
                    else if (Words[1] == "UDATA")
                    {
                        // When ten users were written, ReadUserData stops after END UDATA9, so the
                        // closing END UDATA line falls to this loop and matches no branch.
                        _System.UserDataList = ReadUserData();
                    }
                }
                else if (Words[0] == "DUDEFAULTIMAGE")
                {
                    Assign(ref sTemp, Words);
                    _System.DisplayUnitDefaultImage = sTemp;
                }

                Words = NextLine();
            }
        }

        private void ReadSelectiveAlarmResetCollection()
        {
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

    }
}
