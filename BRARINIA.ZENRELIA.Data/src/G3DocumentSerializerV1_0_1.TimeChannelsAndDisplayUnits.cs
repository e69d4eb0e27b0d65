/*
 * Reads and writes the text sections for system settings, control units, internal and external
 * time channels, external faults, interlocking combinations and display units. Each Write method
 * writes a "START name" line, then tab-indented keyword and value lines and nested blocks, then
 * "END name". Each Read method takes token arrays from NextLine, picks a branch by the first
 * token, and stops when CheckEnd matches its end marker. A reader must therefore be called just
 * after its START line has been consumed. The methods share the writer _SW, the document _Doc,
 * _System and _CurrentControlUnit, and new objects read from the file are attached to these.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Tasks;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_0_1 : IDocumentSerializer
    {
        /// <summary>
        /// Fills _System from keyword lines up to the ENDSYSTEM marker, and lines with an
        /// unrecognised keyword are ignored. The bool, numeric and enum parses throw on a value
        /// they cannot read, so one bad line stops the whole read. Enum.Parse matches enum member
        /// names case-sensitively, and DateTime.Parse uses the current culture.
        /// </summary>
        private void ReadSystem()
        {
            // Scratch target for Assign, because a property such as _System.Name cannot be passed
            // by ref.
            string dummy = string.Empty;

            string[] sA = NextLine();

            // A null or empty token array also ends the loop, so a section that is cut short stops
            // reading quietly instead of throwing.
            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDSYSTEM"))
            {
                if (sA[0] == "MAINPOWERLOSSFAULTDELAYTIME")
                {
                    _System.MainPowerLossFaultDelayTime = ushort.Parse(sA[1]);
                }
                else if (sA[0] == "DOORCLOSINGBYTIMEACTIVE")
                {
                    _System.DoorClosingByTimeActive = bool.Parse(sA[1]);
                }
                else if (sA[0] == "DOORCLOSINGTIME")
                {
                    // DateTime.Parse reads the value in the current culture, so a time written
                    // under a different culture may fail to parse or may parse to a different
                    // value.
                    _System.DoorClosingTime = DateTime.Parse(sA[1]);
                }
                else if (sA[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
                {
                    _System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), sA[1]);
                }
                else if (sA[0] == "FLASHLEDON3333")
                {
                    _System.FlashLEDOn3333 = bool.Parse(sA[1]);
                }
                else if (sA[0] == "ALERTANNUNCIATIONACKTIME")
                {
                    _System.AlertAnnunciationAcknowledgementTime = uint.Parse(sA[1]);
                }
                else if (sA[0] == "ALERTANNUNCIATIONINVTIME")
                {
                    _System.AlertAnnunciationInvestigationTime = uint.Parse(sA[1]);
                }
                else if (sA[0] == "NUMAAZONES")
                {
                    _System.NumberOfAlertAnnunciationZones = uint.Parse(sA[1]);
                }
                else if (sA[0] == "MULTIPLEAA")
                {
                    _System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(sA[1]);
                }
                else if (sA[0] == "SILENCEBUZZERBYDOORSWITCH")
                {
                    _System.SilenceBuzzerWithDoorSwitch = bool.Parse(sA[1]);
                }
                else if (sA[0] == "ZONELINEINPUTDELAYTIME")
                {
                    _System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime), sA[1]);
                }
                else if (sA[0] == "ALARMDELAYTIME")
                {
                    _System.AlarmPointDelayTime = ushort.Parse(sA[1]);
                }
                else if (sA[0] == "AAFACKTIME")
                {
                    _System.AAFAcknowledgeTime = ushort.Parse(sA[1]);
                }
                else if (sA[0] == "AAFINVTIME")
                {
                    _System.AAFInvestigationTime = ushort.Parse(sA[1]);
                }
                else if (sA[0] == "RESETMETHOD")
                {
                    _System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), sA[1]);
                }
                else if (sA[0] == "GLOBALRESETFC")
                {
                    _System.GlobalResetOfFanControlOutputs = bool.Parse(sA[1]);
                }
                else if (sA[0] == "LATCHFAULTS")
                {
                    _System.LatchFaults = bool.Parse(sA[1]);
                }
                else if (sA[0] == "REDUNDANT")
                {
                    _System.RedundantTLON = bool.Parse(sA[1]);
                }
                else if (sA[0] == "DAYLIGHT")
                {
                    _System.UseDayLightSaving = bool.Parse(sA[1]);
                }
                else if (sA[0] == "PREWARNING")
                {
                    _System.UsePreWarning = bool.Parse(sA[1]);
                }
                else if (sA[0] == "ENHDIS")
                {
                    _System.UseEnhancedDisablement = bool.Parse(sA[1]);
                }
                else if (sA[0] == "SILENCESWITCHDISABLESALARMDEVICES")
                {
                    _System.SilenceSwitchDisablesAlarmDevices = bool.Parse(sA[1]);
                }
                else if (sA[0] == "NAME")
                {
                    Assign(ref dummy, sA);
                    _System.Name = dummy;
                }
                else if (sA[0] == "UD1" && sA.Length > 1)
                {
                    // UD1 replaces the whole text, so it has to come before any UD2 lines. For
                    // example, UD1 A followed by UD2 B gives "A" + Environment.NewLine + "B",
                    // while UD2 B followed by UD1 A leaves only "A".
                    _System.UserDefinableText = sA[1];
                }
                else if (sA[0] == "UD2" && sA.Length > 1)
                {
                    // Each UD2 line adds one more line to the text and never replaces what is
                    // already there.
                    _System.UserDefinableText += Environment.NewLine + sA[1];
                }
                else if (sA[0] == "START" && sA[1] == "2ZDEP")
                {
                    // The nested two-zone dependency block is read by its own reader, and the
                    // result replaces the whole collection.
                    _System.TwoZoneDependencies = ReadTwoZoneDependencies();
                }

                sA = NextLine();
            }
        }

        private void ReadSelectiveAlarmResetCollection()
        {
        }

        private void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
        {
        }

        /// <summary>
        /// When fWriteSystemInfoForBackup is true, the text records for this unit's alarm points
        /// are written first, as a separate texts section before the control unit block. The
        /// control unit block then lists sections in a fixed order, and ReadControlUnit relies on
        /// that order for the two output lists.
        /// </summary>
        private void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
        {
            if (fWriteSystemInfoForBackup)
            {
                // The text database is built fresh, so it holds only the records added below and
                // not every text in the document.
                TextDataBase DB = new TextDataBase(_Doc);

                foreach (AlarmPoint AP in _Doc.AlarmPoints)
                {
                    // Only alarm points owned by this control unit are included. The records are
                    // looked up by zone and address, and points with no text record are skipped.
                    if (AP.ParentControlUnit == CU)
                    {
                        TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);

                        if (TR != null)
                        {
                            DB.AddSerializing(TR);
                        }
                    }
                }

                WriteTexts(DB, string.Empty);
            }

            _SW.WriteLine("START EBLG3CONTROLUNIT");

            _SW.WriteLine("\tID " + CU.Id);
            _SW.WriteLine("\tNAME " + CU.Name);
            // The download time is written with seconds. ReadControlUnit first tries this exact
            // pattern, then one without seconds.
            _SW.WriteLine("\tDOWNLOADED " + CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
            _SW.WriteLine("\tPRINTER " + CU.Printer);
            _SW.WriteLine("\tMMI " + CU.MMI);
            _SW.WriteLine("\tDATACONVERTER " + CU.DataConverter);

            _SW.WriteLine("\tUSESELECTIVEALARMRESET " + CU.UseSelectiveAlarmReset);
            _SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT " + CU.SuppressBuzzerDuringFault);
            _SW.WriteLine("\tNLU " + CU.NumberOfProgrammedLoopUnits);

            WriteInputs(CU.Inputs, "\t");

            // Relay outputs have to be written before voltage outputs. Both use the same OUTPUTS
            // block name, and the reader tells them apart only by the order in which they appear.
            WriteOutputs(CU.RelayOutputs, "\t");
            WriteOutputs(CU.VoltageOutputs, "\t");

            // WriteIOMS and WriteLoops both take the loop collection, so they write two views of
            // the same data.
            WriteIOMS(CU.Loops, "\t");

            WriteLoops(CU.Loops, "\t");

            WriteDisplayUnits(CU.DisplayUnits, "\t");
            WriteExpansionBoards(CU.ExpansionBoards, "\t");
            WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

            // The writer writes "END EBLG3CONTROLUNIT" with a space, while ReadControlUnit passes
            // "ENDEBLG3CONTROLUNIT" to CheckEnd.
            _SW.WriteLine("END EBLG3CONTROLUNIT");
        }

        /// <summary>
        /// Fills _CurrentControlUnit from its block. The caller must set that field to the unit
        /// being loaded before calling this method.
        /// </summary>
        private void ReadControlUnit()
        {
            // Tells apart the two OUTPUTS blocks, which otherwise look the same. The first goes to
            // relay outputs and any later one goes to voltage outputs.
            bool RelayOutputsHaveBeenRead = false;
            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDEBLG3CONTROLUNIT"))
            {
                if (sA[0] == "ID")
                {
                    _CurrentControlUnit.Id = uint.Parse(sA[1]);
                }
                else if (sA[0] == "NAME")
                {
                    // A NAME line with no value gives an empty name instead of an index error.
                    _CurrentControlUnit.Name = sA.Length > 1 ? sA[1] : string.Empty;
                }
                else if (sA[0] == "DOWNLOADED")
                {
                    // Two timestamp patterns are accepted. First "yyyy-MM-dd HH:mm:ss" is tried,
                    // then "yyyy-MM-dd HH:mm". A value neither pattern reads becomes
                    // DateTime.MinValue, so a bad timestamp never stops the load.
                    bool fOK = false;

                    try
                    {
                        // A null format provider makes ParseExact use the current culture.
                        _CurrentControlUnit.LatestDownload = DateTime.ParseExact(sA[1], "yyyy-MM-dd HH:mm:ss", null);
                        fOK = true;
                    }
                    catch { }

                    if (!fOK)
                    {
                        try
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.ParseExact(sA[1], @"yyyy-MM-dd HH:mm", null);
                        }
                        catch
                        {
                            _CurrentControlUnit.LatestDownload = DateTime.MinValue;
                        }
                    }
                }
                else if (sA[0] == "PRINTER")
                {
                    _CurrentControlUnit.Printer = bool.Parse(sA[1]);
                }
                else if (sA[0] == "MMI")
                {
                    _CurrentControlUnit.MMI = bool.Parse(sA[1]);
                }
                else if (sA[0] == "DATACONVERTER")
                {
                    _CurrentControlUnit.DataConverter = bool.Parse(sA[1]);
                }
                else if (sA[0] == "USESELECTIVEALARMRESET")
                {
                    _CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(sA[1]);
                }
                else if (sA[0] == "SUPPRESSBUZZERDURINGFAULT")
                {
                    _CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(sA[1]);
                }
                else if (sA[0] == "NLU")
                {
                    _CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(sA[1]);
                }
                else if (sA[0] == "START")
                {
                    if (sA[1] == "LOOPS")
                    {
                        ReadLoops(_CurrentControlUnit.Loops);
                    }
                    else if (sA[1] == "IOMS")
                    {
                        ReadIOMS(_CurrentControlUnit.Loops);
                    }
                    else if (sA[1] == "OUTPUTS")
                    {
                        // Example: a block with START OUTPUTS, then START OUTPUTS again, fills
                        // RelayOutputs and then VoltageOutputs. If the writer's order were
                        // swapped, the two lists would be loaded into each other's place.
                        if (!RelayOutputsHaveBeenRead)
                        {
                            ReadOutputs(_CurrentControlUnit.RelayOutputs);
                            RelayOutputsHaveBeenRead = true;
                        }
                        else
                        {
                            ReadOutputs(_CurrentControlUnit.VoltageOutputs);
                        }
                    }
                    else if (sA[1] == "INPUTS")
                    {
                        ReadInputs(_CurrentControlUnit.Inputs, true);
                    }
                    else if (sA[1] == "INTERLOCKINGCOMBINATIONS")
                    {
                        ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
                    }
                    else if (sA[1] == "DISPLAYUNITS")
                    {
                        ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
                    }
                    else if (sA[1] == "EXPANSIONBOARDS")
                    {
                        ReadExpansionBoards();
                    }
                    else if (sA[1] == "COLLECTION9904")
                    {
                    }
                    else
                    {
                        // An unknown section is skipped by reading lines until its own end marker,
                        // "END" plus the section name. Nested blocks and unknown keywords inside
                        // it are not read.
                        string RO = sA[1];

                        while (!CheckEnd(sA, "END" + RO))
                        {
                            sA = NextLine();
                        }
                    }

                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// Writes one day as a list of FROM/TO pairs, one pair per interval and in list order. An
        /// empty list gives just the START DAY and END DAY lines.
        /// </summary>
        private void WriteTimeChannelDay(List<Interval> Day, string Indent)
        {
            _SW.WriteLine(Indent + "START DAY");

            foreach (Interval I in Day)
            {
                _SW.WriteLine(Indent + "\tFROM " + I.F.ToString());
                _SW.WriteLine(Indent + "\tTO " + I.T.ToString());
            }

            _SW.WriteLine(Indent + "END DAY");
        }

        /// <summary>
        /// Builds intervals from FROM/TO pairs. FROM only records a pending start, and each TO adds
        /// an Interval using the latest FROM. For example, FROM 10, TO 20, FROM 30, TO 40 gives
        /// (10,20) and (30,40). A TO with no FROM before it uses 0, and two TOs in a row reuse the
        /// same start.
        /// </summary>
        private void ReadTimeChannelDay(List<Interval> Day)
        {
            string[] sA = NextLine();

            int F = 0;
            int T = 0;

            while (sA.Length > 1 && !CheckEnd(sA, "ENDDAY"))
            {
                if (sA[0] == "FROM")
                {
                    Assign(ref F, sA);
                }
                else if (sA[0] == "TO")
                {
                    Assign(ref T, sA);
                    Day.Add(new Interval(F, T));
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// Writes the eight day lists in a fixed order: Monday to Sunday, then NHIntervals.
        /// ReadTimeChannel maps the blocks back to the lists by that position alone.
        /// </summary>
        private void WriteTimeChannel(InternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START TIMECHANNEL");

            _SW.WriteLine(Indent + "\tID " + TC.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + TC.Name);

            _SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly);

            WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
            WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");

            _SW.WriteLine(Indent + "END TIMECHANNEL");
        }

        /// <summary>
        /// Fills an existing channel in place. ID and NAME go through local variables because
        /// properties cannot be passed by ref, while READONLY is a field and is assigned directly.
        /// </summary>
        private void ReadTimeChannel(InternalTimeChannel TC)
        {
            uint NewId = 0;
            string NewName = string.Empty;

            string[] sA = NextLine();

            int DayCounter = 0;

            // The loop ends at ENDTIMECHANNEL; a NAME line with an empty name is still read.
            while (sA.Length > 0 && !CheckEnd(sA, "ENDTIMECHANNEL"))
            {
                if (sA[0] == "ID")
                {
                    Assign(ref NewId, sA);
                    TC.Id = NewId;
                }
                else if (sA[0] == "NAME")
                {
                    Assign(ref NewName, sA);
                    TC.Name = NewName;
                }
                else if (sA[0] == "READONLY")
                {
                    Assign(ref TC.ReadOnly, sA);
                }
                else if (sA[0] == "START" && sA[1] == "DAY")
                {
                    // DAY blocks carry no day name, so the counter decides the target list. The
                    // first block goes to Monday, the seventh to Sunday and the eighth to
                    // NHIntervals. A ninth block matches no case, so its lines are passed over by
                    // this loop without being stored.
                    switch (DayCounter++)
                    {
                        case 0: ReadTimeChannelDay(TC.MondayIntervals); break;
                        case 1: ReadTimeChannelDay(TC.TuesdayIntervals); break;
                        case 2: ReadTimeChannelDay(TC.WednesdayIntervals); break;
                        case 3: ReadTimeChannelDay(TC.ThursdayIntervals); break;
                        case 4: ReadTimeChannelDay(TC.FridayIntervals); break;
                        case 5: ReadTimeChannelDay(TC.SaturdayIntervals); break;
                        case 6: ReadTimeChannelDay(TC.SundayIntervals); break;
                        case 7: ReadTimeChannelDay(TC.NHIntervals); break;
                    }
                }

                sA = NextLine();
            }
        }

        private void WriteTimeChannels()
        {
            _SW.WriteLine("START TIMECHANNELS");

            // Each element is handed to WriteTimeChannel as an InternalTimeChannel through an "as"
            // cast.
            foreach (object E in _Doc.InternalTimeChannels)
            {
                InternalTimeChannel TC = E as InternalTimeChannel;

                WriteTimeChannel(TC, "\t");
            }

            _SW.WriteLine("END TIMECHANNELS");
        }

        private void ReadTimeChannels()
        {
            string[] sA = NextLine();

            while (sA.Length > 1 && !CheckEnd(sA, "ENDTIMECHANNELS"))
            {
                if (sA[0] == "START" && sA[1] == "TIMECHANNEL")
                {
                    // The channel starts with an empty name, id 0 and _System as its owner. It is
                    // added to the document only after its block has been read, so it is added
                    // with the id and name from the file.
                    InternalTimeChannel New = new InternalTimeChannel(string.Empty, 0, _System);

                    ReadTimeChannel(New);

                    _Doc.AddSerializing(this, New);
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// Only the name is stored for an external time channel. A channel read back keeps the id 0
        /// given to its constructor.
        /// </summary>
        private void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");

            _SW.WriteLine(Indent + "\tNAME " + TC.Name);

            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
        }

        private void ReadExternalTimeChannel(ExternalTimeChannel TC)
        {
            string[] sA = NextLine();

            while (sA.Length > 1 && !CheckEnd(sA, "ENDEXTERNALTIMECHANNEL"))
            {
                if (sA[0] == "NAME")
                {
                    string S = string.Empty;

                    Assign(ref S, sA);

                    TC.Name = S;
                }

                sA = NextLine();
            }
        }

        private void WriteExternalTimeChannels(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");

            foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
            {
                WriteExternalTimeChannel(TC, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
        }

        private void ReadExternalTimeChannels()
        {
            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDEXTERNALTIMECHANNELS"))
            {
                // Each nested EXTERNALTIMECHANNEL block creates a new channel, which is filled by
                // ReadExternalTimeChannel and then added to _Doc.
                if (sA[0] == @"START" && sA[1] == "EXTERNALTIMECHANNEL")
                {
                    ExternalTimeChannel New = new ExternalTimeChannel(string.Empty, 0, (EBLObject)_System);

                    ReadExternalTimeChannel(New);

                    _Doc.AddSerializing(this, New);
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// The ID and TEXT lines can be read back in either order, because ReadExternalFault picks
        /// a branch by keyword.
        /// </summary>
        private void WriteExternalFault(ExternalFault EF, string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULT");

            _SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + EF.Text);

            _SW.WriteLine(Indent + "END EXTERNALFAULT");
        }

        private void ReadExternalFault(ExternalFault EF)
        {
            string[] sA = NextLine();

            while (sA.Length > 1 && !CheckEnd(sA, "ENDEXTERNALFAULT"))
            {
                if (sA[0] == "TEXT")
                {
                    string S = string.Empty;

                    Assign(ref S, sA);

                    EF.Text = S;
                }
                else if (sA[0] == "ID")
                {
                    // A new local is used for each ID line, so the value comes only from this
                    // line's Assign.
                    uint I = 0;

                    Assign(ref I, sA);

                    EF.Id = I;
                }

                sA = NextLine();
            }
        }

        private void WriteExternalFaults(string Indent)
        {
            _SW.WriteLine(Indent + "START EXTERNALFAULTS");

            foreach (ExternalFault EF in _Doc.ExternalFaults)
            {
                WriteExternalFault(EF, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END EXTERNALFAULTS");
        }

        private void ReadExternalFaults()
        {
            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDEXTERNALFAULTS"))
            {
                if (sA[0] == "START" && sA[1] == "EXTERNALFAULT")
                {
                    // Like the external time channels, each fault is created with placeholder
                    // values, filled, and only then registered with _Doc.
                    ExternalFault New = new ExternalFault(string.Empty, 0, (EBLObject)_System);

                    ReadExternalFault(New);

                    _Doc.AddSerializing(this, New);
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// Builds one combination owned by _CurrentControlUnit, with no input or output selected.
        /// The scratch variables Limit and b are shared by several keywords, and each value is
        /// copied into IC right after its Assign, so reusing them does not mix fields.
        /// </summary>
        private InterlockingCombination ReadInterlockingCombination()
        {
            InterlockingCombination IC = new InterlockingCombination(_CurrentControlUnit)
            {
                SelectedInput = null,
                SelectedOutput = null
            };

            uint Id = 0;
            int Limit = 0;
            bool b = false;
            string NewText = string.Empty;

            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDINTERLOCKINGCOMBINATION"))
            {
                // ID is assigned to Id and IC.Id, separate from the Limit scratch used for AREA,
                // POINT and FAULTDETECTIONTIME.
                if (sA[0] == "ID")
                {
                    Assign(ref Id, sA);
                    IC.Id = Id;
                }
                else if (sA[0] == "NAME")
                {
                    Assign(ref NewText, sA);
                    IC.Name = NewText;
                }
                else if (sA[0] == "AREA")
                {
                    Assign(ref Limit, sA);
                    IC.Area = Limit;
                }
                else if (sA[0] == "POINT")
                {
                    Assign(ref Limit, sA);
                    IC.Point = Limit;
                }
                else if (sA[0] == "ACTIVATEBUZZER")
                {
                    Assign(ref b, sA);
                    IC.ActivateBuzzer = b;
                }
                else if (sA[0] == "LATCHINGOUTPUT")
                {
                    Assign(ref b, sA);
                    IC.LatchingOutput = b;
                }
                else if (sA[0] == "FAULT")
                {
                    Assign(ref b, sA);
                    IC.Fault = b;
                }
                else if (sA[0] == "FAULTDETECTIONTIME")
                {
                    Assign(ref Limit, sA);
                    IC.FaultDetectionTime = Limit;
                }
                else if (sA[0] == "TEXT")
                {
                    Assign(ref NewText, sA);
                    IC.Text = NewText;
                }

                sA = NextLine();
            }

            return IC;
        }

        /// <summary>
        /// Writes every property that ReadInterlockingCombination knows, one keyword per line, with
        /// the START and END marker lines around them.
        /// </summary>
        private void WriteInterlockingCombination(InterlockingCombination I, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATION");

            _SW.WriteLine(Indent + "\tID " + I.Id.ToString());
            _SW.WriteLine(Indent + "\tNAME " + I.Name);
            _SW.WriteLine(Indent + "\tAREA " + I.Area.ToString());
            _SW.WriteLine(Indent + "\tPOINT " + I.Point.ToString());
            _SW.WriteLine(Indent + "\tACTIVATEBUZZER " + I.ActivateBuzzer.ToString());
            _SW.WriteLine(Indent + "\tLATCHINGOUTPUT " + I.LatchingOutput.ToString());
            _SW.WriteLine(Indent + "\tFAULT " + I.Fault.ToString());
            _SW.WriteLine(Indent + "\tFAULTDETECTIONTIME " + I.FaultDetectionTime.ToString());
            _SW.WriteLine(Indent + "\tTEXT " + I.Text);

            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATION");

        }

        private void WriteInterlockingCombinations(EBLObjectCollection<InterlockingCombination> L, string Indent)
        {
            _SW.WriteLine(Indent + "START INTERLOCKINGCOMBINATIONS");

            foreach (InterlockingCombination I in L)
            {
                WriteInterlockingCombination(I, Indent);
            }

            _SW.WriteLine(Indent + "END INTERLOCKINGCOMBINATIONS");
        }

        /// <summary>
        /// Each new combination gets the collection as its Parent before it is added to Items.
        /// </summary>
        private void ReadInterlockingCombinations(EBLObjectCollection<InterlockingCombination> I)
        {
            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDINTERLOCKINGCOMBINATIONS"))
            {
                if (sA[0] == "START" && sA[1] == "INTERLOCKINGCOMBINATION")
                {
                    InterlockingCombination New = ReadInterlockingCombination();

                    New.Parent = I;

                    I.Items.Add(New);
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// Reads one selector. FUNCTION is matched by enum member name, which is the form
        /// WriteRS485UnitSelectors writes when it joins the enum to a string. The other keys are
        /// written straight into the selector's fields by ref.
        /// </summary>
        private DisplayUnitSelector ReadRS485Selector()
        {
            DisplayUnitSelector New = new DisplayUnitSelector();

            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDRS485SELECTOR"))
            {
                if (sA[0] == "FUNCTION")
                {
                    New.SelectorFunction = (DisplayUnitSelectorFunction)Enum.Parse(typeof(DisplayUnitSelectorFunction), sA[1]);
                }
                else if (sA[0] == "CU1")
                {
                    Assign(ref New.CU1, sA);
                }
                else if (sA[0] == "CU2")
                {
                    Assign(ref New.CU2, sA);
                }
                else if (sA[0] == "Z1")
                {
                    Assign(ref New.Z1, sA);
                }
                else if (sA[0] == "Z2")
                {
                    Assign(ref New.Z2, sA);
                }
                else if (sA[0] == "A1")
                {
                    Assign(ref New.A1, sA);
                }
                else if (sA[0] == "A2")
                {
                    Assign(ref New.A2, sA);
                }

                sA = NextLine();
            }

            return New;
        }

        private void ReadRS485UnitSelectors(List<DisplayUnitSelector> Selectors)
        {
            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDRS485SELECTORS"))
            {
                // Any START line begins a selector, whatever its second token is.
                if (sA[0] == "START")
                {
                    Selectors.Add(ReadRS485Selector());
                    
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// Writes selectors inline, with each one nested one tab deeper than the list, in the same
        /// keyword layout ReadRS485Selector expects.
        /// </summary>
        private void WriteRS485UnitSelectors(List<DisplayUnitSelector> Selectors, string Indent)
        {
            _SW.WriteLine(Indent + "START RS485SELECTORS");

            foreach (DisplayUnitSelector DU in Selectors)
            {
                _SW.WriteLine(Indent + "\tSTART RS485SELECTOR");

                _SW.WriteLine(Indent + "\t\tFUNCTION " + DU.SelectorFunction);

                _SW.WriteLine(Indent + "\t\tCU1 " + DU.CU1);
                _SW.WriteLine(Indent + "\t\tCU2 " + DU.CU2);

                _SW.WriteLine(Indent + "\t\tZ1 " + DU.Z1);
                _SW.WriteLine(Indent + "\t\tZ2 " + DU.Z2);

                _SW.WriteLine(Indent + "\t\tA1 " + DU.A1);
                _SW.WriteLine(Indent + "\t\tA2 " + DU.A2);

                _SW.WriteLine(Indent + "\tEND RS485SELECTOR");
            }

            _SW.WriteLine(Indent + "END RS485SELECTORS");
        }

        /// <summary>
        /// Wraps the unit's own record list in a TextDataBase, so the shared texts reader fills
        /// that list and not the document's texts.
        /// </summary>
        private void ReadRS485UnitTexts(TextRecordList L)
        {
            ReadTexts(new TextDataBase(_Doc, L));
        }

        private void WriteRS485Texts(TextRecordList L, string Indent)
        {
            WriteTexts(new TextDataBase(_Doc, L), Indent);
        }

        /// <summary>
        /// The unit is created with an empty name, id 0, the current control unit as owner, type 0
        /// and buzzer enabled, and each keyword found in the file replaces its default. Keywords
        /// can come in any order.
        /// </summary>
        private DisplayUnit ReadDisplayUnit()
        {
            DisplayUnit DU = new DisplayUnit(string.Empty, 0, _CurrentControlUnit, 0, false);

            uint ID = 0;
            int iValue = 0;
            bool b = false;
            string S = string.Empty;

            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDDISPLAYUNIT"))
            {
                if (sA[0] == "NAME")
                {
                    Assign(ref S, sA);
                    DU.Name = S;
                }
                else if (sA[0] == "ID")
                {
                    Assign(ref ID, sA);
                    DU.Id = ID;
                }
                else if (sA[0] == "TYPE")
                {
                    Assign(ref iValue, sA);
                    DU.Type = iValue;
                }
                else if (sA[0] == "BUZZERDISABLED")
                {
                    Assign(ref b, sA);
                    DU.BuzzerDisabled = b;
                }
                else if (sA[0] == "START")
                {
                    // Selectors and texts are read from nested blocks into the unit's own lists.
                    if (sA[1] == "RS485SELECTORS")
                    {
                        ReadRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals);
                    }
                    else if (sA[1] == "TEXTS")
                    {
                        ReadRS485UnitTexts(DU.Texts);
                    }
                }

                sA = NextLine();
            }

            return DU;
        }

        private void ReadDisplayUnits(DisplayUnitCollection L)
        {
            string[] sA = NextLine();

            while (sA != null && sA.Length > 0 && !CheckEnd(sA, "ENDDISPLAYUNITS"))
            {
                if (sA[0] == "START" && sA[1] == "DISPLAYUNIT")
                {
                    // The unit's Parent is set to the collection before it is added.
                    DisplayUnit New = ReadDisplayUnit();
                    New.Parent = L;

                    L.Add(New);
                }

                sA = NextLine();
            }
        }

        /// <summary>
        /// NAME is written before ID, and ReadDisplayUnit accepts them in either order. The
        /// selectors block comes before the texts block.
        /// </summary>
        private void WriteDisplayUnit(DisplayUnit DU, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNIT");

            _SW.WriteLine(Indent + "\tNAME " + DU.Name);
            _SW.WriteLine(Indent + "\tID " + DU.Id.ToString());
            _SW.WriteLine(Indent + "\tTYPE " + DU.Type.ToString());
            _SW.WriteLine(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled);

            WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");

            WriteRS485Texts(DU.Texts, Indent + "\t");

            _SW.WriteLine(Indent + "END DISPLAYUNIT");
        }

        private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
        {
            _SW.WriteLine(Indent + "START DISPLAYUNITS");

            foreach (DisplayUnit DU in L)
            {
                WriteDisplayUnit(DU, Indent + "\t");
            }

            _SW.WriteLine(Indent + "END DISPLAYUNITS");
        }

        /// <summary>
        /// Writes the version string as a single line with no keyword.
        /// </summary>
        private void WriteVersion()
        {
            _SW.WriteLine(DocumentVersionString);
        }

        /// <summary>
        /// Skips a block by reading lines until CheckEnd matches "END" plus S. For example, S =
        /// "LOOPS" stops at the ENDLOOPS marker. The first line read is the one after the caller's
        /// current line, so the START line must already have been consumed.
        /// </summary>
        private void SkipToEND(string S)
        {
            string[] sA = NextLine();

            while (!CheckEnd(sA, "END" + S))
            {
                sA = NextLine();
            }
        }
    }

}
