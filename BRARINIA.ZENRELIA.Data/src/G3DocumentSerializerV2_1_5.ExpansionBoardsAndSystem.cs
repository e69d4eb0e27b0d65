/*
 * Reads and writes the plain-text blocks for a control unit's expansion boards and 9908 I/O units,
 * and for the system-wide settings of the fire alarm document. Each Read method pulls tokenised
 * lines from NextLine until the matching END keyword. Most of them dispatch on the first token,
 * and they call other Read methods when a nested START block appears. The Write methods emit the
 * same keywords to _SW, usually indenting nested content by one more tab. Boards and 9908 units
 * are attached to _CurrentControlUnit, so that field must be set before they are read. System
 * settings are written from _Doc.FireAlarmSystem but read into _System.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV2_1_5 : IDocumentSerializer
    {
        #region expansion boards

        /// <summary>
        /// Parses one DETLINE block after the caller has consumed its START line, and returns a new
        /// DETLine. Reading stops at END DETLINE, at a null line (end of input) or at an empty
        /// token array. Keys other than TYPE, ALARMWHENSHORTCIRCUIT and a nested ZONELINEALARMPOINT
        /// block are passed over.
        /// </summary>
        private DETLine ReadDETLine()
        {
            DETLine D = new DETLine();

            // Scratch local for Assign, which takes its target by ref; a C# property cannot be
            // passed by ref, so the value goes through this local first.
            bool F = false;

            for (string[] S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "DETLINE")); S = NextLine())
            {
                if (S[0] == "TYPE")
                {
                    // The type is stored by enum name, and Enum.Parse here is case-sensitive and
                    // throws on a name that eDETLineType does not define.
                    D.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), S[1]);
                }
                else if (S[0] == "ALARMWHENSHORTCIRCUIT")
                {
                    Assign(ref F, S);
                    D.AlarmWhenShortCircuit = F;
                }
                else if (S[0] == "START" && S[1] == "ZONELINEALARMPOINT")
                {
                    // Parent is set in the initializer, before ReadZoneLineAlarmPoint fills the
                    // object from the nested block.
                    D.DETAlarmPoint = new ZoneLineAlarmPoint() { Parent = D };
                    ReadZoneLineAlarmPoint(D.DETAlarmPoint);
                }
            }
            return D;
        }

        /// <summary>
        /// Writes the alarm point block only for line types other than NONE, so a NONE line read
        /// back never meets START ZONELINEALARMPOINT and keeps whatever DETAlarmPoint the DETLine
        /// constructor gave it.
        /// </summary>
        private void WriteDETLine(DETLine D, string Indent)
        {
            _SW.WriteLine(Indent + "START DETLINE");
            _SW.WriteLine(Indent + "\tTYPE " + D.LineType.ToString());
            // bool.ToString yields True or False, which ReadDETLine reads back through Assign.
            _SW.WriteLine(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
            if (D.LineType != eDETLineType.NONE)
            {
                WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END DETLINE");
        }

        private DET4580 ReadDET4580()
        {
            DET4580 Result = new DET4580("", 0, _CurrentControlUnit);
            string S = string.Empty;
            uint U = 0;
            int I = 0;

            // Read until END DET4580
            for (string[] S1 = NextLine(); S1 != null && (S1.Length != 0 && !CheckEnd(S1, "DET4580")); S1 = NextLine())
            {
                if (S1[0] == "NAME")
                {
                    Assign(ref S, S1);
                    Result.Name = S;
                }
                else if (S1[0] == "ID")
                {
                    Assign(ref U, S1);
                    Result.Id = U;
                }
                else if (S1[0] == "START" && S1[1] == "DETLINE")
                {
                    // Lines are placed by their order in the file, not by any stored key: the
                    // first DETLINE block goes to slot 0 with Id 0, the third to slot 2 with Id 2.
                    // ReadDETLine sets neither Id nor the board parent, so both are filled here.
                    Result.DETLines[I] = ReadDETLine();
                    Result.DETLines[I].Id = (uint)I;
                    Result.DETLines[I].Parent = Result;
                    if (Result.DETLines[I].DETAlarmPoint != null)
                    {
                        Result.DETLines[I].DETAlarmPoint.Parent = Result.DETLines[I];
                    }
                    I++;
                }
            }
            return Result;
        }

        /// <summary>
        /// Lines are written in enumeration order and carry no ID of their own; the reader derives
        /// each line's Id from that order.
        /// </summary>
        private void WriteDET4580(DET4580 D, string Indent)
        {
            _SW.WriteLine(Indent + "START DET4580");
            _SW.WriteLine(Indent + "\tNAME " + D.Name);
            _SW.WriteLine(Indent + "\tID " + D.Id.ToString());

            foreach (DETLine V in D.DETLines)
            {
                WriteDETLine(V, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END DET4580");
        }

        /// <summary>
        /// Parses an RE4581 board block with NAME, ID and an OUTPUTS block. Other lines are passed
        /// over.
        /// </summary>
        private RE4581 ReadRE4581()
        {
            RE4581 Result = new RE4581("", 0, _CurrentControlUnit);
            string S = string.Empty;
            uint U = 0;

            // Read until END RE4581
            for (string[] S1 = NextLine(); S1 != null && (S1.Length != 0 && !CheckEnd(S1, "RE4581")); S1 = NextLine())
            {
                if (S1[0] == "NAME")
                {
                    Assign(ref S, S1);
                    Result.Name = S;
                }
                else if (S1[0] == "ID")
                {
                    Assign(ref U, S1);
                    Result.Id = U;
                }
                else if (S1[0] == "START" && S1[1] == "OUTPUTS")
                {
                    // The outputs collection is created only when the file has an OUTPUTS block,
                    // just before it is filled; WriteRE4581 always passes R.Outputs to
                    // WriteOutputs.
                    Result.CreateOutputs();
                    ReadOutputs(Result.Outputs);
                }
            }

            return Result;
        }

        private void WriteRE4581(RE4581 R, string Indent)
        {
            _SW.WriteLine(Indent + "START RE4581");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id.ToString());

            WriteOutputs(R.Outputs, Indent + "\t");

            _SW.WriteLine(Indent + "END RE4581");
        }

        /// <summary>
        /// Parses a GFBP4583 board block, which has NAME, ID, an INPUTS block and an OUTPUTS block.
        /// Each collection is created only when its block appears.
        /// </summary>
        private GFBP4583 ReadGFBP4583()
        {
            GFBP4583 Result = new GFBP4583("", 0, _CurrentControlUnit);
            string S = string.Empty;
            uint U = 0;

            // Read until END GFBP4583
            for (string[] S1 = NextLine(); S1 != null && (S1.Length != 0 && !CheckEnd(S1, "GFBP4583")); S1 = NextLine())
            {
                if (S1[0] == "NAME")
                {
                    Assign(ref S, S1);
                    Result.Name = S;
                }
                else if (S1[0] == "ID")
                {
                    Assign(ref U, S1);
                    Result.Id = U;
                }
                else if (S1[0] == "START" && S1[1] == "INPUTS")
                {
                    Result.CreateInputs();
                    // Inputs are read here with the flag true, whereas Read9908 passes false for
                    // its inputs.
                    ReadInputs(Result.Inputs, true);
                }
                else if (S1[0] == "START" && S1[1] == "OUTPUTS")
                {
                    Result.CreateOutputs();
                    ReadOutputs(Result.Outputs);
                }
            }

            return Result;
        }

        private void WriteGFBP4583(GFBP4583 R, string Indent)
        {
            _SW.WriteLine(Indent + "START GFBP4583");
            _SW.WriteLine(Indent + "\tNAME " + R.Name);
            _SW.WriteLine(Indent + "\tID " + R.Id.ToString());

            WriteInputs(R.Inputs, Indent + "\t");
            WriteOutputs(R.Outputs, Indent + "\t");

            _SW.WriteLine(Indent + "END GFBP4583");
        }

        /// <summary>
        /// Reads the EXPANSIONBOARDS section after its START line was consumed, and dispatches on
        /// the block name in the second token. The lines of an unrecognised START block are scanned
        /// by this same loop and ignored, because only END EXPANSIONBOARDS stops it.
        /// </summary>
        private void ReadExpansionBoards()
        {
            // Read until END EXPANSIONBOARDS
            for (string[] S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "EXPANSIONBOARDS")); S = NextLine())
            {
                if (S[0] == "START")
                {
                    if (S[1] == "DET4580")
                    {
                        ExpansionBoard E = ReadDET4580();
                        // The parent set here is the board collection of _CurrentControlUnit. The
                        // board is then handed to _Doc.AddSerializing together with this
                        // serializer.
                        E.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, E);
                    }
                    else if (S[1] == "RE4581")
                    {
                        ExpansionBoard E = ReadRE4581();
                        E.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, E);
                    }
                    else if (S[1] == "GFBP4583")
                    {
                        ExpansionBoard E = ReadGFBP4583();
                        E.Parent = _CurrentControlUnit.ExpansionBoards;
                        _Doc.AddSerializing(this, E);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the writer by each board's runtime type. A board that is none of the three
        /// handled types produces no output, so it is absent after a round trip.
        /// </summary>
        private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
        {
            _SW.WriteLine(Indent + "START EXPANSIONBOARDS");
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
            _SW.WriteLine(Indent + "END EXPANSIONBOARDS");
        }

        #endregion expansion boards


        #region 9908


        /// <summary>
        /// A null unit writes nothing. ID is written before NAME, but Read9908 matches by key, so
        /// the order of these two lines does not matter.
        /// </summary>
        private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
        {
            if (LU != null)
            {
                _SW.WriteLine(Indent + "START 9908");
                _SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
                _SW.WriteLine(Indent + "\tNAME " + LU.Name);
                // Outputs are written before inputs; Read9908 dispatches on the START keyword, so
                // it reads either order.
                WriteOutputs(LU.GetOutputs(), Indent + "\t");
                WriteInputs(LU.GetInputs(), Indent + "\t");
                _SW.WriteLine(Indent + "END 9908");
            }
        }

        /// <summary>
        /// The unit is built with a null argument, and Read9908Collection later sets its Parent.
        /// Outputs and inputs are read into the collections returned by GetOutputs and GetInputs
        /// rather than into newly created ones, unlike the board readers.
        /// </summary>
        private EightOutputsEightInputs9908 Read9908()
        {
            string S = string.Empty;
            uint U = 0;

            EightOutputsEightInputs9908 N = new EightOutputsEightInputs9908(null);
            for (string[] S1 = NextLine(); S1 != null && (S1.Length != 0 && !CheckEnd(S1, "9908")); S1 = NextLine())
            {
                if (S1[0] == "NAME")
                {
                    Assign(ref S, S1);
                    N.Name = S;
                }
                else if (S1[0] == "ID")
                {
                    Assign(ref U, S1);
                    N.Id = U;
                }
                else if (S1[0] == "START")
                {
                    if (S1[1] == "OUTPUTS")
                    {
                        ReadOutputs(N.GetOutputs());
                    }
                    else if (S1[1] == "INPUTS")
                    {
                        ReadInputs(N.GetInputs(), false);
                    }
                }
            }

            return N;
        }

        /// <summary>
        /// Iterates C.Items; null entries are skipped inside Write9908Unit, so they leave no block.
        /// </summary>
        private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
        {
            _SW.WriteLine(Indent + "START COLLECTION9908");
            foreach (EightOutputsEightInputs9908 O in C.Items)
            {
                Write9908Unit(O, Indent + "\t");
            }
            _SW.WriteLine(Indent + "END COLLECTION9908");
        }

        /// <summary>
        /// Each 9908 block becomes a unit that is parented to _CurrentControlUnit and appended to C
        /// in file order. Lines outside 9908 blocks are ignored until END COLLECTION9908.
        /// </summary>
        private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
        {
            for (string[] S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "COLLECTION9908")); S = NextLine())
            {
                if (S[0] == "START" && S[1] == "9908")
                {
                    EightOutputsEightInputs9908 N = Read9908();
                    N.Parent = _CurrentControlUnit;
                    C.Add(N);
                }
            }
        }

        #endregion 9908

        /// <summary>
        /// Writes CONTROLUNITS followed by one digit per possible control-unit index, from 0 up to
        /// MaxNumberOfControlUnits minus 1. For example, with a maximum of 4 and units present at
        /// indices 0 and 2, the line ends in 1010.
        /// </summary>
        private void WriteExistingControlUnits()
        {
            _SW.Write("\tCONTROLUNITS ");
            for (uint I = 0; I < _Doc.Constants.MaxNumberOfControlUnits; I++)
            {
                if (_Doc.FindControlUnit(I) != null)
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

        private void WriteSystem()
        {
            // The SYSTEM block starts at column 0, its fields are one tab in, and the nested
            // sections follow the scalar fields.
            _SW.WriteLine("START SYSTEM");
            // ReadSystem has no branch for ID or CONTROLUNITS, so these two lines are passed over
            // when reading.
            _SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
            _SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);

            WriteExistingControlUnits();
            _SW.WriteLine("\tSPECMENU " + _Doc.FireAlarmSystem.UseEN54_2MenuDuringFireAlarm.ToString());
            _SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
            _SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
            // The time is written as 24-hour HH:mm, such as 07:30. ReadSystem reads it back with
            // DateTime.Parse, which supplies the current date for a time-only string.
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
            // String.Split always returns at least one element, so UD1 is always written, and it
            // is empty when the text is empty. For text A, newline, B, newline, C, UD1 is A, UD2
            // is B, and C is not written.
            string[] S = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (S.Length != 0)
                SW.WriteLine("\tUD1 " + S[0]);
            if (S.Length > 1)
                SW.WriteLine("\tUD2 " + S[1]);
            WriteTwoZoneDependencies("\t");
            WriteZoneGroups("\t");
            WriteUserData("\t");
            _SW.WriteLine("END SYSTEM");
        }

        /// <summary>
        /// Writes one ZONES line per dependency, in list order.
        /// </summary>
        private void WriteTwoZoneDependencies(string Indent)
        {
            _SW.WriteLine(Indent + "START 2ZDEP");
            for (int I = 0; I < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; I++)
            {
                _SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[I]);
            }
            _SW.WriteLine(Indent + "END 2ZDEP");
        }

        /// <summary>
        /// Keeps the second token of every line up to END 2ZDEP and does not check the keyword. For
        /// example, ZONES A yields A, and a bare ZONES line yields an empty string.
        /// </summary>
        private List<string> ReadTwoZoneDependencies()
        {
            List<string> D = new List<string>();

            for (string[] S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "2ZDEP")); S = NextLine())
            {
                if (S.Length > 1)
                    D.Add(S[1]);
                else
                    D.Add(string.Empty);
            }

            return D;
        }

        private void WriteZoneGroups(string Indent)
        {
            _SW.WriteLine(Indent + "START ZONEGROUPS");
            foreach (ZoneGroup Z in _Doc.FireAlarmSystem.ZoneGroups)
            {
                _SW.WriteLine(Indent + "\tSTART ZONEGROUP");
                _SW.WriteLine(Indent + "\t\tID " + Z.Id.ToString());
                _SW.WriteLine(Indent + "\t\tNAME " + Z.Name);
                _SW.WriteLine(Indent + "\t\tZONES " + Z.Zones);
                _SW.WriteLine(Indent + "\tEND ZONEGROUP");
            }
            _SW.WriteLine(Indent + "END ZONEGROUPS");
        }

        /// <summary>
        /// True only for a line of at least two tokens whose first token is START and whose second
        /// token equals category. A null or one-token line gives false rather than throwing.
        /// </summary>
        private bool IsStart(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "START" && S[1] == category;
        }
        /// <summary>
        /// Same test as IsStart, for an END line.
        /// </summary>
        private bool IsEnd(string[] S, string category)
        {
            return S != null && S.Length > 1 && S[0] == "END" && S[1] == category;
        }
        private void ReadZoneGroups()
        {
            // Existing groups are cleared first, so the file replaces the groups instead of being
            // appended to them.
            _Doc.FireAlarmSystem.ZoneGroups.Clear();

            // Read until END ZONEGROUPS
            for (string[] S = NextLine(); !IsEnd(S, "ZONEGROUPS"); S = NextLine())
            {
                if (IsStart(S, "ZONEGROUP"))
                {
                    // Each ZONEGROUP block is read by ReadZoneGroup up to its own END, so the
                    // outer loop resumes after that block.
                    _Doc.FireAlarmSystem.ZoneGroups.Add(ReadZoneGroup());
                }
            }
        }

        /// <summary>
        /// Read all attributes until END ZONEGROUP
        /// </summary>
        /// <returns></returns>
        private ZoneGroup ReadZoneGroup()
        {
            ZoneGroup Z = new ZoneGroup();

            for (string[] S = NextLine(); !IsEnd(S, "ZONEGROUP"); S = NextLine())
            {
                // ID is parsed with uint.Parse. NAME and ZONES are taken only when a value token
                // follows, so a bare NAME or ZONES line keeps the default of the new ZoneGroup.
                if (S[0] == "ID")
                    Z.Id = uint.Parse(S[1]);
                else if (S.Length > 1)
                {
                    if (S[0] == "NAME")
                        Z.Name = S[1];
                    else if (S[0] == "ZONES")
                        Z.Zones = S[1];
                }
            }

            return Z;
        }

        /// <summary>
        /// Writes one numbered sub-block per user, UDATA0, UDATA1 and so on. ReadUserData relies on
        /// this numbering, because block n ends only at END UDATAn.
        /// </summary>
        private void WriteUserData(string Indent)
        {
            _SW.WriteLine(Indent + "START UDATA");
            for (int I = 0; I < _Doc.FireAlarmSystem.UserDataList.Count; I++)
            {
                _SW.WriteLine(Indent + "\tSTART UDATA" + I.ToString());

                _SW.WriteLine(Indent + "\tNAME " + _Doc.FireAlarmSystem.UserDataList[I].UserName);
                _SW.WriteLine(Indent + "\tINIT " + _Doc.FireAlarmSystem.UserDataList[I].UserInitials);
                // The password is converted to a string and passed through EncryptIntString;
                // ReadUserData reverses this with DecryptIntString.
                _SW.WriteLine(Indent + "\tPASS " + Common.Tools.Tools.EncryptIntString(_Doc.FireAlarmSystem.UserDataList[I].Password.ToString()));
                _SW.WriteLine(Indent + "\tLEVEL " + _Doc.FireAlarmSystem.UserDataList[I].AccessLevel.ToString());
                _SW.WriteLine(Indent + "\tEBL " + _Doc.FireAlarmSystem.UserDataList[I].AccessEBL.ToString());
                _SW.WriteLine(Indent + "\tWEB " + _Doc.FireAlarmSystem.UserDataList[I].AccessWEB.ToString());

                _SW.WriteLine(Indent + "\tEND UDATA" + I.ToString());
            }
            _SW.WriteLine(Indent + "END UDATA");
        }

        /// <summary>
        /// Reads ten numbered blocks in turn, indices 0 to 9, and always returns ten entries. The
        /// keys are tested with separate if statements, but a line has only one first token, so at
        /// most one branch runs per line.
        /// </summary>
        private List<UserData> ReadUserData()
        {
            List<UserData> D = new List<UserData>();

            for (int I = 0; I < 10; I++)
            {
                UserData U = new UserData();
                for (string[] S = NextLine(); S != null && (S.Length != 0 && !CheckEnd(S, "UDATA" + I.ToString())); S = NextLine())
                {
                    // NAME and INIT with no value token set an empty string instead of throwing.
                    if (S[0] == "NAME")
                    {
                        if (S.Length > 1)
                            U.UserName = S[1];
                        else
                            U.UserName = string.Empty;
                    }
                    if (S[0] == "INIT")
                    {
                        if (S.Length > 1)
                            U.UserInitials = S[1];
                        else
                            U.UserInitials = string.Empty;
                    }
                    if (S[0] == "PASS")
                    {
                        string NN = string.Empty;
                        try
                        {
                            NN = Common.Tools.Tools.DecryptIntString(S[1]);
                        }
                        catch
                        {
                            NN = "12345678";
                        }
                        // The decrypted text is parsed as uint and formatted again, so leading
                        // zeros are dropped: 0042 becomes 42. A non-numeric result throws
                        // FormatException.
                        U.Password = uint.Parse(NN).ToString();
                    }
                    if (S[0] == "LEVEL")
                        U.AccessLevel = (UserData.AccessType)Enum.Parse(typeof(UserData.AccessType), S[1]);
                    if (S[0] == "EBL")
                        U.AccessEBL = bool.Parse(S[1]);
                    if (S[0] == "WEB")
                        U.AccessWEB = bool.Parse(S[1]);
                }
                D.Add(U);
            }
            return D;
        }

        /// <summary>
        /// Fills _System from the lines of the SYSTEM block. Scalar keys set one property each;
        /// 2ZDEP and UDATA replace whole list properties, while ZONEGROUPS is refilled in place.
        /// Unknown keys are ignored.
        /// </summary>
        private void ReadSystem()
        {
            string S = string.Empty;
            for (string[] S1 = NextLine(); S1 != null && (S1.Length != 0 && !CheckEnd(S1, "SYSTEM")); S1 = NextLine())
            {
                // Boolean fields are read with bool.Parse, which accepts the True and False
                // written by WriteSystem in any letter case. Enum fields are read with Enum.Parse
                // by name.
                if (S1[0] == "SPECMENU")
                    _System.UseEN54_2MenuDuringFireAlarm = bool.Parse(S1[1]);
                else if (S1[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(S1[1]);
                else if (S1[0] == "DOORCLOSINGBYTIMEACTIVE")
                    _System.DoorClosingByTimeActive = bool.Parse(S1[1]);
                else if (S1[0] == "DOORCLOSINGTIME")
                    _System.DoorClosingTime = DateTime.Parse(S1[1]);
                else if (S1[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), S1[1]);
                else if (S1[0] == "FLASHLEDON3333")
                    _System.FlashLEDOn3333 = bool.Parse(S1[1]);
                else if (S1[0] == "ALERTANNUNCIATIONACKTIME")
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(S1[1]);
                else if (S1[0] == "ALERTANNUNCIATIONINVTIME")
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(S1[1]);
                else if (S1[0] == "NUMAAZONES")
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(S1[1]);
                else if (S1[0] == "MULTIPLEAA")
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(S1[1]);
                else if (S1[0] == "SILENCEBUZZERBYDOORSWITCH")
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(S1[1]);
                else if (S1[0] == "ZONELINEINPUTDELAYTIME")
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), S1[1]);
                else if (S1[0] == "ALARMDELAYTIME")
                    _System.AlarmPointDelayTime = ushort.Parse(S1[1]);
                else if (S1[0] == "AAFACKTIME")
                    _System.AAFAcknowledgeTime = ushort.Parse(S1[1]);
                else if (S1[0] == "AAFINVTIME")
                    _System.AAFInvestigationTime = ushort.Parse(S1[1]);
                else if (S1[0] == "RESETMETHOD")
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), S1[1]);
                else if (S1[0] == "GLOBALRESETFC")
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(S1[1]);
                else if (S1[0] == "LATCHFAULTS")
                    _System.LatchFaults = bool.Parse(S1[1]);
                else if (S1[0] == "REDUNDANT")
                    _System.RedundantTLON = bool.Parse(S1[1]);
                else if (S1[0] == "DAYLIGHT")
                    _System.UseDayLightSaving = bool.Parse(S1[1]);
                else if (S1[0] == "PREWARNING")
                    _System.UsePreWarning = bool.Parse(S1[1]);
                else if (S1[0] == "ENHDIS")
                    _System.UseEnhancedDisablement = bool.Parse(S1[1]);
                else if (S1[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(S1[1]);
                else if (S1[0] == "POLLINGLED")
                    _System.GreenPollingLED = (eGreenPollingLED)Enum.Parse(typeof(eGreenPollingLED), S1[1]);
                else if (S1[0] == "NAME")
                {
                    Assign(ref S, S1);
                    _System.Name = S;
                }
                else if (S1[0] == "UD1")
                {
                    // UD1 sets the text and UD2 appends a newline and its value, which rebuilds
                    // the first two lines split in WriteSystem. For example, UD1 A then UD2 B
                    // gives A, newline, B. UD2 has to follow UD1, because UD1 overwrites the whole
                    // text.
                    if (S1.Length > 1)
                        _System.UserDefinableText = S1[1];
                }
                else if (S1[0] == "UD2")
                {
                    if (S1.Length > 1)
                        _System.UserDefinableText += Environment.NewLine + S1[1];
                }
                else if (S1[0] == "START")
                {
                    if (S1[1] == "2ZDEP")
                    {
                        // The returned list replaces any dependencies set earlier.
                        _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                    }
                    else if (S1[1] == "ZONEGROUPS")
                    {
                        ReadZoneGroups();
                    }
                    else if (S1[1] == "UDATA")
                    {
                        // Replaces the list with the ten entries that ReadUserData always returns.
                        _System.UserDataList = ReadUserData();
                    }
                }
            }
        }

        #region Selected Alarm Reset

        private void ReadSelectiveAlarmResetCollection()
        {
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        #endregion Selected Alarm Reset

        /// <summary>
        /// When fWriteSystemInfoForBackup is true, a texts section is written first. It holds only
        /// the texts belonging to this control unit's alarm points. The EBLG3CONTROLUNIT block
        /// follows, with its nested sections in the order listed.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                // write texts
                TextDataBase Texts = new TextDataBase(_Doc);
                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    // Only alarm points whose ParentControlUnit equals CU under == contribute
                    // texts.
                    if ((AP as EBLObject).ParentControlUnit == CU)
                    {
                        // Texts are looked up by zone and address; an alarm point without a text
                        // record adds nothing.
                        TextRecord Te = _Doc.Texts.Find(AP.Zone, AP.Address);
                        if (Te != null)
                            Texts.AddSerializing(Te);
                    }
                }
                WriteTexts(Texts, string.Empty);
            }
            _SW.WriteLine("START EBLG3CONTROLUNIT");
            _SW.WriteLine("\tID {0}", CU.Id);
            _SW.WriteLine("\tNAME {0}", CU.Name);
            // The year-month-day order and 24-hour time are fixed by the custom format string.
            _SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tWINDOWSUSER {0}", CU.WindowsUser);
            _SW.WriteLine("\tWINDOWSDOMAIN {0}", CU.WindowsDomain);
            _SW.WriteLine("\tWINDOWSCOMPUTER {0}", CU.WindowsComputer);
            _SW.WriteLine("\tHASPID {0}", CU.HaspId);
            _SW.WriteLine("\tPRINTER {0}", CU.Printer);
            _SW.WriteLine("\tMMI {0}", CU.MMI);
            _SW.WriteLine("\tDATACONVERTER {0}", CU.DataConverter);
            // Boolean values formatted through {0} appear as True or False.
            _SW.WriteLine("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tPREWARNING {0}", CU.UsePreWarning);
            _SW.WriteLine("\tDOWNLOADREQUIRED {0}", CU.DownloadRequired);
            _SW.WriteLine("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
            WriteInputs(CU.Inputs, "\t");
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");
            WriteIOMS(CU.Loops, "\t");
            WriteLoops(CU.Loops, "\t");
            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");
            WriteSelectedAlarmPresentationControlUnits(CU, "\t");
            // The webserver section is written only when the control unit has a webserver unit.
            if (CU.WebserverUnit != null)
                WriteWebserverUnit(CU.WebserverUnit, "\t");
            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }
    }
}
