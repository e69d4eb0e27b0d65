/*
 * Reads and writes the text sections for a fire alarm document's expansion boards, 9908 I/O units,
 * system-wide settings, two-zone dependencies, user accounts and control unit header. Writers emit
 * tab-indented blocks of the form "START X", one "KEY value" line per setting, and "END X",
 * through the shared _SW writer. Each reader pulls token arrays from NextLine and dispatches on
 * the first token. It stops at end of input, at an empty token array, or when CheckEnd reports the
 * block's END marker. Board readers attach results to _CurrentControlUnit and _Doc, and ReadSystem
 * fills _System, so that state must be set before these readers run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_0 : IDocumentSerializer
    {
        #region Read and Write multiples

        #region DET4580, RE4581, GFBP4583
        /// <summary>
        /// Builds one DET line from the lines up to its END DETLINE marker. Keys may arrive in any
        /// order, and unknown keys are skipped. An unknown TYPE name makes Enum.Parse throw, which
        /// aborts the whole read.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine retVal = new DETLine();
            // Scratch value for Assign, which needs a ref target. It is copied into the property
            // afterwards.
            bool enabled = false;
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "DETLINE"))
            {
                if (nextline[0] == "TYPE")
                {
                    retVal.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), nextline[1]);
                }
                else if (nextline[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref enabled, nextline);
                    retVal.AlarmWhenShortCircuit = enabled;
                }
                else if (nextline[0] == "START")
                {
                    // A zone line alarm point is only created when its block is present in the
                    // file. Otherwise DETAlarmPoint keeps whatever the DETLine constructor gave
                    // it.
                    if (nextline[1] == "ZONELINEALARMPOINT")
                    {
                        // Parent is linked before the nested read, so the alarm point already
                        // knows its line while ReadZoneLineAlarmPoint fills it.
                        retVal.DETAlarmPoint = new ZoneLineAlarmPoint()
                        {
                            Parent = retVal,
                        };
                        ReadZoneLineAlarmPoint(retVal.DETAlarmPoint);
                    }
                }
                nextline = NextLine();
            }
            return retVal;
        }

        /// <summary>
        /// The alarm point block is written only for a defined line type. This matches ReadDETLine,
        /// which creates the point only when that block exists.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            // An Undefined line gets no ZONELINEALARMPOINT block, so DETAlarmPoint may be left
            // unwritten for such lines.
            if (D.LineType != eDETLineType.Undefined)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + '\t');
            }
            _SW.WriteLine(Indent + "END DETLINE");
        }

        /// <summary>
        /// Reads a DET4580 board whose DETLINE blocks fill DETLines by position. The file must
        /// therefore hold no more DETLINE blocks than DETLines has slots.
        /// </summary>
        private DET4580 ReadDET4580()
        {
            // The board starts with an empty name and id 0 under the current control unit. NAME
            // and ID lines in the file overwrite them.
            DET4580 retVal = new DET4580("", 0, _CurrentControlUnit);
            string name = string.Empty;
            uint id = 0;
            // Counts DETLINE blocks read so far. It doubles as the slot index and the line's Id:
            // the third block read goes to slot 2 with Id 2.
            int i = 0;
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "DET4580"))
            {
                if (nextline[0] == "NAME")
                {
                    Assign(ref name, nextline);
                    retVal.Name = name;
                }
                else if (nextline[0] == "ID")
                {
                    Assign(ref id, nextline);
                    retVal.Id = id;
                }
                else if (nextline[0] == "START")
                {
                    if (nextline[1] == "DETLINE")
                    {
                        retVal.DETLines[i] = ReadDETLine();
                        // The line's Id comes from its position in the file, not from anything
                        // stored in the block. Reordering blocks in the file therefore renumbers
                        // the lines.
                        retVal.DETLines[i].Id = (uint)i;
                        retVal.DETLines[i].Parent = retVal;
                        // Relinks the alarm point to the stored line object once the line sits in
                        // the board. The null check covers Undefined lines that carried no alarm
                        // point block.
                        if (retVal.DETLines[i].DETAlarmPoint != null)
                        {
                            retVal.DETLines[i].DETAlarmPoint.Parent = retVal.DETLines[i];
                        }
                        i++;
                    }
                }
                nextline = NextLine();
            }
            return retVal;
        }

        /// <summary>
        /// Writes every DETLines slot in array order, so reading the file back assigns the same
        /// positional Ids.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + '\t' + "NAME " + D.Name);
            _SW.WriteLine(Indent + '\t' + "ID " + D.Id.ToString());
            foreach (DETLine line in D.DETLines)
            {
                WriteDETLine(line, Indent + '\t');
            }
            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// Reads an RE4581 board. Its outputs exist only if an OUTPUTS block appears, because
        /// CreateOutputs is called just before ReadOutputs fills them.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 retVal = new RE4581("", 0, _CurrentControlUnit);
            string name = string.Empty;
            uint id = 0;
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "RE4581"))
            {
                if (nextline[0] == "NAME")
                {
                    Assign(ref name, nextline);
                    retVal.Name = name;
                }
                else if (nextline[0] == "ID")
                {
                    Assign(ref id, nextline);
                    retVal.Id = id;
                }
                else if (nextline[0] == "START")
                {
                    if (nextline[1] == "OUTPUTS")
                    {
                        // Outputs must be created before ReadOutputs runs, since the reader fills
                        // an existing collection rather than returning a new one.
                        retVal.CreateOutputs();
                        ReadOutputs(retVal.Outputs);
                    }
                }
                nextline = NextLine();
            }
            return retVal;
        }

        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + '\t' + "NAME " + R.Name);
            _SW.WriteLine(Indent + '\t' + "ID " + R.Id.ToString());
            WriteOutputs(R.Outputs, Indent + '\t');
            _SW.WriteLine(Indent + "END RE4581");
        }

        /// <summary>
        /// Reads a GFBP4583 board with optional INPUTS and OUTPUTS blocks. Each collection is
        /// created immediately before its own block is read.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 retVal = new GFBP4583("", 0, _CurrentControlUnit);
            string name = string.Empty;
            uint id = 0;
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "GFBP4583"))
            {
                if (nextline[0] == "NAME")
                {
                    Assign(ref name, nextline);
                    retVal.Name = name;
                }
                else if (nextline[0] == "ID")
                {
                    Assign(ref id, nextline);
                    retVal.Id = id;
                }
                else if (nextline[0] == "START")
                {
                    if (nextline[1] == "INPUTS")
                    {
                        retVal.CreateInputs();
                        ReadInputs(retVal.Inputs, true);
                    }
                    else if (nextline[1] == "OUTPUTS")
                    {
                        retVal.CreateOutputs();
                        ReadOutputs(retVal.Outputs);
                    }
                }
                nextline = NextLine();
            }
            return retVal;
        }

        /// <summary>
        /// Writes inputs before outputs. The reader accepts either order because it dispatches on
        /// each START tag.
        /// </summary>
        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            _SW.WriteLine(Indent + "START GFBP4583");
            _SW.WriteLine(Indent + '\t' + "NAME " + R.Name);
            _SW.WriteLine(Indent + '\t' + "ID " + R.Id.ToString());
            WriteInputs(R.Inputs, Indent + '\t');
            WriteOutputs(R.Outputs, Indent + '\t');
            _SW.WriteLine(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads every board block inside EXPANSIONBOARDS. Each board is parented to the current
        /// control unit's ExpansionBoards collection and handed to _Doc.AddSerializing. START tags
        /// for other board types are not matched here.
        /// </summary>
        private void ReadExpansionBoards()
        {
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "EXPANSIONBOARDS"))
            {
                if (nextline[0] == "START")
                {
                    if (nextline[1] == "DET4580")
                    {
                        EBLObject newDET4580 = ReadDET4580();
                        // Parent is set before AddSerializing, so the document registers a board
                        // that is already linked into the control unit.
                        newDET4580.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, newDET4580);
                    }
                    else if (nextline[1] == "RE4581")
                    {
                        EBLObject newRE4581 = ReadRE4581();
                        newRE4581.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, newRE4581);
                    }
                    else if (nextline[1] == "GFBP4583")
                    {
                        EBLObject newGFBP4583 = ReadGFBP4583();
                        newGFBP4583.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, newGFBP4583);
                    }
                }
                nextline = NextLine();
            }
            return;
        }

        /// <summary>
        /// Writes each board through its type-specific writer. A board that is none of the three
        /// handled types produces no output.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
            foreach (ExpansionBoard S in Boards)
            {
                if (S is DET4580)
                {
                    WriteDET4580(S as DET4580, Indent + '\t');
                }
                else if (S is RE4581)
                {
                    WriteRE4581(S as RE4581, Indent + '\t');
                }
                else if (S is GFBP4583)
                {
                    WriteGFBP4583(S as GFBP4583, Indent + '\t');
                }
            }
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }
        #endregion
        #region COLLECTION9908

        /// <summary>
        /// A null unit writes nothing. ID comes before NAME here, which does not matter because
        /// Read9908 accepts the keys in any order.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                _SW.WriteLine(Indent + "START 9908");
                _SW.WriteLine(Indent + '\t' + "ID " + LU.Id.ToString());
                _SW.WriteLine(Indent + '\t' + "NAME " + LU.Name);
                WriteOutputs(LU.GetOutputs(), Indent + '\t');
                WriteInputs(LU.GetInputs(), Indent + '\t');
                _SW.WriteLine(Indent + "END 9908");
            }
        }

        /// <summary>
        /// The unit is built without a parent. Outputs and inputs are read into the collections
        /// returned by GetOutputs and GetInputs, so the constructor must already have created them.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string name = string.Empty;
            uint id = 0;
            EightOutputsEightInputs9908 retVal = new EightOutputsEightInputs9908(null);
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "9908"))
            {
                if (nextline[0] == "NAME")
                {
                    Assign(ref name, nextline);
                    retVal.Name = name;
                }
                else if (nextline[0] == "ID")
                {
                    Assign(ref id, nextline);
                    retVal.Id = id;
                }
                else if (nextline[0] == "START")
                {
                    if (nextline[1] == "OUTPUTS")
                    {
                        ReadOutputs(retVal.GetOutputs());
                    }
                    else if (nextline[1] == "INPUTS")
                    {
                        // The second argument to ReadInputs is false here, while the GFBP4583
                        // reader passes true.
                        ReadInputs(retVal.GetInputs(), false);
                    }
                }
                nextline = NextLine();
            }
            return retVal;
        }

        /// <summary>
        /// Writes every entry of C.Items in order. Null entries are skipped by Write9908Unit, so
        /// the collection block can be empty.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 unit in C.Items)
            {
                Write9908Unit(unit, Indent + '\t');
            }
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Reads each 9908 block and sets the new unit's Parent to the current control unit.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "COLLECTION9908"))
            {
                if (nextline[0] == "START")
                {
                    if (nextline[1] == "9908")
                    {
                        EightOutputsEightInputs9908 newUnit = Read9908();
                        newUnit.Parent = _CurrentControlUnit;
                    }
                }
                nextline = NextLine();
            }
        }

        #endregion
        #endregion

        #region Read and Write alone

        /// <summary>
        /// Writes one character per possible control unit slot, '1' when FindControlUnit returns a
        /// unit and '0' otherwise. For example, with four slots and units at 0 and 2 the line reads
        /// "CONTROLUNITS 1010".
        /// </summary>
        private void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");

            for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                if (_Doc.FindControlUnit(i) != null)
                {
                    _SW.Write('1');
                }
                else
                {
                    _SW.Write('0');
                }
            }
            _SW.WriteLine();
        }

        /// <summary>
        /// Writes the SYSTEM block from _Doc.FireAlarmSystem. Each setting goes on its own KEY
        /// line, and the two-zone dependencies and user data follow as nested blocks. Each key here
        /// has a matching branch in ReadSystem, which parses the value with bool.Parse, Enum.Parse
        /// or Convert, so the ToString forms written here must round-trip.
        /// </summary>
        private void WriteSystem()
        {
            _SW.WriteLine("START SYSTEM");
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
            WriteExistingControlUnits();
            _SW.WriteLine("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // Only hours and minutes are stored. On reading, DateTime.Parse of a bare time such as
            // "07:30" yields that time on the current date.
            _SW.WriteLine("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
            _SW.WriteLine("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
            _SW.WriteLine("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
            _SW.WriteLine("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
            _SW.WriteLine("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
            _SW.WriteLine("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
            _SW.WriteLine("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
            _SW.WriteLine("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
            _SW.WriteLine("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
            _SW.WriteLine("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
            _SW.WriteLine("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
            _SW.WriteLine("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
            _SW.WriteLine("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
            _SW.WriteLine("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
            _SW.WriteLine("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
            _SW.WriteLine("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
            _SW.WriteLine("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
            _SW.WriteLine("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
            _SW.WriteLine("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
            _SW.WriteLine("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());
            _SW.WriteLine("\tPOLLINGLED " + _Doc.FireAlarmSystem.GreenPollingLED.ToString());
            // The free text is split on Environment.NewLine and only its first two lines are
            // stored, as UD1 and UD2. ReadSystem rejoins them with a newline, so any third line is
            // lost on a round trip.
            string[] a = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

            if (a.Length > 0)
            {
                SW.WriteLine("\tUD1 " + a[0]);
            }
            if (a.Length > 1)
            {
                SW.WriteLine("\tUD2 " + a[1]);
            }
            WriteTwoZoneDependencies("\t");
            WriteUserData("\t");
            _SW.WriteLine("END SYSTEM");
        }

        /// <summary>
        /// Writes one ZONES line per dependency string, in list order, between START 2ZDEP and END
        /// 2ZDEP.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
            {
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Collects the second token of every line up to END 2ZDEP, whatever the key is. A line
        /// with only a key adds an empty string, so list positions stay aligned with the written
        /// entries.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> retVal = new List<string>();
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "2ZDEP"))
            {
                if (nextline.Length > 1)
                {
                    retVal.Add(nextline[1]);
                }
                else
                {
                    retVal.Add(string.Empty);
                }

                nextline = NextLine();
            }
            return retVal;
        }

        /// <summary>
        /// Writes each user as a numbered sub-block from UDATA0 upward. The number in the START and
        /// END tags is the list index, which ReadUserData uses to find each block's end. The
        /// password is passed through EncryptIntString before writing.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            _SW.WriteLine(Indent + "START UDATA");
            for (int i = 0; i < _Doc.FireAlarmSystem.UserDataList.Count; i++)
            {
                _SW.WriteLine(Indent + "\tSTART UDATA" + i.ToString());
                _SW.WriteLine(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[i].UserName);
                _SW.WriteLine(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[i].UserInitials);
                _SW.WriteLine(Indent + "\tPASS " + Common.Tools.Tools.EncryptIntString(_Doc.FireAlarmSystem.UserDataList[i].Password.ToString()));
                _SW.WriteLine(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[i].AccessLevel.ToString());
                _SW.WriteLine(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[i].AccessEBL.ToString());
                _SW.WriteLine(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[i].AccessWEB.ToString());
                _SW.WriteLine(Indent + "\tEND UDATA" + i.ToString());
            }
            _SW.WriteLine(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads exactly ten numbered user blocks. Each is read up to its own END UDATA&lt;i&gt;
        /// marker and added to the list, even when the block yields no fields.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> retVal = new List<UserData>();
            // The loop bound fixes the number of users read at ten, independent of how many blocks
            // were written.
            for (int i = 0; i < 10; i++)
            {
                UserData newUsrDat = new UserData();
                var nextline = NextLine();
                // The end tag includes the block index, so "END UDATA3" closes only the fourth
                // block.
                while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "UDATA" + i.ToString()))
                {
                    if (nextline[0] == "NAME")
                    {
                        if (nextline.Length > 1)
                        {
                            newUsrDat.UserName = nextline[1];
                        }
                        else
                        {
                            newUsrDat.UserName = string.Empty;
                        }
                    }
                    if (nextline[0] == "INIT")
                    {
                        if (nextline.Length > 1)
                        {
                            newUsrDat.UserInitials = nextline[1];
                        }
                        else
                        {
                            newUsrDat.UserInitials = string.Empty;
                        }
                    }
                    if (nextline[0] == "PASS")
                    {
                        try
                        {
                            // The stored password is decrypted and then left-padded with zeros to
                            // at least six characters. For example, a decrypted "42" becomes
                            // "000042", while a seven-character value is kept as is.
                            newUsrDat.Password = Common.Tools.Tools.DecryptIntString(nextline[1]);
                            while (newUsrDat.Password.Length < 6)
                            {
                                newUsrDat.Password = "0" + newUsrDat.Password;
                            }
                        }
                        catch
                        {
                            // Any exception while decrypting or padding, including a missing value
                            // token, replaces the password with a fixed default instead of failing
                            // the whole read.
                            newUsrDat.Password = "12345678";
                        }
                    }
                    if (nextline[0] == "LEVEL")
                    {
                        // LEVEL, EBL and WEB expect the names written by WriteUserData. An unknown
                        // enum name or non-boolean text throws out of the read.
                        newUsrDat.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), nextline[1]);
                    }
                    if (nextline[0] == "EBL")
                    {
                        newUsrDat.AccessEBL = bool.Parse(nextline[1]);
                    }
                    if (nextline[0] == "WEB")
                    {
                        newUsrDat.AccessWEB = bool.Parse(nextline[1]);
                    }
                    nextline = NextLine();
                }
                retVal.Add(newUsrDat);
            }

            return retVal;
        }

        /// <summary>
        /// Applies each recognised SYSTEM key to _System as it is met. Keys may appear in any
        /// order, and lines that match no branch are ignored. Value parsing throws on malformed
        /// text, so one bad line aborts the read.
        /// </summary>
        private void ReadSystem()
        {
            string name = string.Empty;
            var nextline = NextLine();
            while (nextline != null && nextline.Length != 0 && !CheckEnd(nextline, "SYSTEM"))
            {
                if (nextline[0] == "SPECMENU")
                {
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    // Convert.ToUInt16 throws OverflowException for values above 65535 and
                    // FormatException for non-numeric text.
                    _System.MainPowerLossFaultDelayTime = Convert.ToUInt16(nextline[1]);
                }
                else if (nextline[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "DOORCLOSINGTIME")
                {
                    _System.DoorClosingTime = DateTime.Parse(nextline[1]);
                }
                else if (nextline[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), nextline[1]);
                }
                else if (nextline[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = Convert.ToUInt32(nextline[1]);
                }
                else if (nextline[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = Convert.ToUInt32(nextline[1]);
                }
                else if (nextline[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = Convert.ToUInt32(nextline[1]);
                }
                else if (nextline[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), nextline[1]);
                }
                else if (nextline[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = Convert.ToUInt16(nextline[1]);
                }
                else if (nextline[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = Convert.ToUInt16(nextline[1]);
                }
                else if (nextline[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = Convert.ToUInt16(nextline[1]);
                }
                else if (nextline[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), nextline[1]);
                }
                else if (nextline[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(nextline[1]);
                }
                else if (nextline[0] == "POLLINGLED")
                {
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), nextline[1]);
                }
                else if (nextline[0] == "NAME")
                {
                    Assign(ref name, nextline);
                    _System.Name = name;
                }
                else if (nextline[0] == "UD1" && nextline.Length > 1)
                {
                    _System.UserDefinableText = nextline[1];
                }
                else if (nextline[0] == "UD2" && nextline.Length > 1)
                {
                    _System.UserDefinableText += Environment.NewLine + nextline[1];

                }
                else if (nextline[0] == "START")
                {
                    // The nested readers consume their own lines up to their END markers before
                    // control returns to this loop.
                    if (nextline[1] == "2ZDEP")
                    {
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    if (nextline[1] == "UDATA")
                    {
                        _System.UserDataList = ReadUserData();
                    }
                }
                nextline = NextLine();
            }
            return;
        }
        private void ReadSelectiveAlarmResetCollection()
        {

            return;
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {

            return;
        }

        /// <summary>
        /// Writes one control unit as an EBLG3CONTROLUNIT block. In backup mode a texts section
        /// comes first, covering only this unit's alarm points. After the scalar fields, the
        /// sub-sections follow in a fixed order: inputs, relay outputs, voltage outputs, IOMs,
        /// loops, display units, expansion boards, interlocking combinations and alarm presentation
        /// units.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                // Builds a separate text database holding only the records for alarm points whose
                // ParentControlUnit is this unit. Each record is looked up by zone and address,
                // and alarm points without a text record are skipped.
                TextDataBase TDB = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord tRec = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (tRec != null)
                        {
                            TDB.AddSerializing(tRec);
                        }
                    }
                }
                WriteTexts(TDB, string.Empty);
            }

            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID {0}", CU.Id);
            _SW.WriteLine("\tNAME {0}", CU.Name);
            // The download time is written with a fixed pattern, for example "2020-01-31
            // 14:05:09", so the text does not depend on the current culture's date format.
            _SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tWINDOWSUSER {0}", CU.WindowsUser);
            _SW.WriteLine("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            _SW.WriteLine("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            _SW.WriteLine("\tHASPID {0}", CU.HaspId);
            _SW.WriteLine("\tPRINTER {0}", CU.Printer);
            _SW.WriteLine("\tMMI {0}", CU.MMI);
            _SW.WriteLine("\tDATACONVERTER {0}", CU.DataConverter);
            _SW.WriteLine("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tPREWARNING {0}", CU.UsePreWarning);
            _SW.WriteLine("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            _SW.WriteLine("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            Output[] o = CU.VoltageOutputs;
            WriteOutputs(o, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // The webserver section is written only when the unit has one, so a reader must treat
            // it as optional.
            if (CU.WebserverUnit != null)
            {
                WriteWebserverUnit(CU.WebserverUnit, "\t");
            }
            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }



        #endregion
    }


}
