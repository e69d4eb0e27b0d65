/*
 * Writes an HTML report of current consumption and required battery capacity for every control
 * unit of a document to the given file path, creating or overwriting that file. For each control
 * unit it writes the total required capacity, a totals table, a battery table, the unit's internal
 * consumption records, notes for loops whose maximum current was entered manually, external
 * equipment outputs, and then one section per loop. Battery figures come from
 * Battery.CalculateBatteryCapacity, which fills three shared locals by ref, and each value is
 * printed right after the call that produced it. Table numbers use the invariant culture, and the
 * writer is opened with Start before any heading and closed with End(footer) at the end.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Builds the report through CreateReport; the class has no fields, so nothing is carried from
    /// one call to the next.
    /// </summary>
    public class HTMLCurrentConsumptionReportGenerator : IReportGenerator
    {
        /// <summary>
        /// Maps a flag to the localized yes or no text from ResManager.
        /// </summary>
        private string HTMLYesNo(bool f)
        {
            return f ? ResManager.INSTDOC_Yes : ResManager.INSTDOC_No;
        }
        /// <summary>
        /// Returns an empty string for a null object and its ToString text otherwise, so the result
        /// can go straight into a table cell.
        /// </summary>
        private string HTMLEBLObject(EBLObject ob)
        {
            if (ob == null) return string.Empty;
            return ob.ToString();
        }
        /// <summary>
        /// Same null-to-empty rule as HTMLEBLObject, applied to a loop.
        /// </summary>
        private string HTMLILoop(ILoop ob)
        {
            if (ob == null) return string.Empty;
            return ob.ToString();
        }
        /// <summary>
        /// Same null-to-empty rule, applied to a technical number.
        /// </summary>
        private string HTMLTechnicalNumber(TechnicalNumber t)
        {
            if (t == null) return string.Empty;
            return t.ToString();
        }
        /// <summary>
        /// Writes the whole report in one pass. Document must supply Title and ControlUnits, and
        /// the file at FilePath is created, or truncated if it already exists, before anything is
        /// written.
        /// </summary>
        public void CreateReport(IDocument Document, string FilePath)
        {
            HTMLStreamWriter _STR;
            _STR = new HTMLStreamWriter(new System.IO.FileStream(FilePath, System.IO.FileMode.Create));
            _STR.Start(Document.Title);
            // The title format string receives the document title as its only argument.
            _STR.H1(string.Format(Resources.REPORT_Consumption_Title, Document.Title));
            foreach (ControlUnit cu in Document.ControlUnits)
            {
                _STR.H2(cu.Name);
                List<ControlUnitConsumptionRecord> cul = cu.Consumption.GetRecords(cu);
                float TotalQCons = cu.Consumption.CalculateTotalQuiescentConsumption();
                float TotalACons = cu.Consumption.CalculateTotalMaxConsumption();
                // These three locals receive results by ref from every CalculateBatteryCapacity
                // call in this control unit, including the per-unit calls in the loop sections, so
                // they hold only the figures of the latest call.
                float QCap = 0f;
                float ACap = 0f;
                float TotalCap = 0f;
                // Computes the control unit's quiescent, active and total capacity in Ah from its
                // two consumption totals and the document, writing them into QCap, ACap and
                // TotalCap.
                cu.Consumption.Battery.CalculateBatteryCapacity(Document, cu.Consumption.CalculateTotalQuiescentConsumption(), cu.Consumption.CalculateTotalMaxConsumption(), ref QCap, ref ACap, ref TotalCap);
                _STR.Para("");
                // Invariant formatting keeps the decimal point fixed, so a TotalCap of 12.5 prints
                // as 12.5 even where the current culture would write 12,5.
                _STR.H2(Resources.RequiredBatteryCapacityTotal + ": " + TotalCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah);
                _STR.End();
                _STR.H3(Resources.CurrentConsumption);
                _STR.H4(Resources.Total);
                _STR.Para("");
                _STR.Table(null);
                _STR.TableHeader(Resources.ConsumptionNormal, Resources.GENERAL_Active);
                _STR.TableRow(TotalQCons.ToString(NumberFormatInfo.InvariantInfo) + " (" + Resources.mA + ")", TotalACons.ToString(NumberFormatInfo.InvariantInfo) + " (" + Resources.mA + ")");
                // Two End calls follow the Table and Para opened above, one for each.
                _STR.End();
                _STR.End();
                _STR.H4(Resources.Battery);
                _STR.Para("");
                _STR.Table(null);
                _STR.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active, Resources.Total);
                // Backup time on normal is labelled in hours and on alarm in minutes. The Total
                // column is left empty in this row.
                _STR.TableRow(Resources.RequiredBatteryBackupTime, cu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Hour_short, cu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Minute_short, "");
                // These capacities come from the call at the top of this control unit; the loop
                // sections below overwrite the same locals later.
                _STR.TableRow(Resources.RequiredBatteryCapacity, QCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, ACap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, TotalCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah);
                _STR.End();

                _STR.End();
                _STR.H4(Resources.InternalConsumption);
                _STR.Para("");
                _STR.Table(null);
                _STR.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active);
                // One row per internal consumption record. The active column shows
                // MaxQuiescentConsumptionDouble.
                foreach (ControlUnitConsumptionRecord cur in cul)
                {
                    _STR.TableRow(cur.Type, cur.QuiescentConsumptionDouble.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cur.MaxQuiescentConsumptionDouble.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA);
                }
                _STR.End();
                _STR.End();

                // The bold note is written once per control unit, before the loop lines that
                // follow it.
                _STR.Bold();
                _STR.WriteLine(Resources.CurrentConsumptionReportNote);
                _STR.WriteLine("<br/>");
                _STR.End();

                foreach (Loop l in cu.Loops)
                {
                    List<LoopConsumptionRecord> llr = l.Consumption.GetRecords(l);
                    // Only loops with a manual maximum get a line, giving the loop Id, the manual
                    // value and the calculated TotalMaxConsumption. Both values are passed as
                    // objects to string.Format and so use the current culture, unlike the table
                    // cells.
                    if (l.Consumption.UseManualTotalMaxConsumption)
                    {
                        string s = string.Format(Resources.MaxCurrentValueByUserAndCalculatedValueInLoop, l.Id, l.Consumption.ManualTotalMaxConsumption, l.Consumption.TotalMaxConsumption);
                        _STR.WriteLine(s);
                        _STR.WriteLine("<br/>");
                    }
                }

                _STR.H4(Resources.ExternalEquipmentConsumption);
                _STR.Para("");
                _STR.Table(null);
                _STR.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active, Resources.Description);
                // Outputs 0 and 1 are listed for every document type, so VoltageOutputs needs at
                // least two entries. SystemG3 documents add outputs 2 and 3 and therefore need
                // four.
                _STR.TableRow(cu.VoltageOutputs[0].Name, cu.Consumption.VoltageOutput0.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.VoltageOutput0.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, "");
                _STR.TableRow(cu.VoltageOutputs[1].Name, cu.Consumption.VoltageOutput1.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.VoltageOutput1.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, "");
                if (Document.DocumentType == eDocumentType.SystemG3)
                {
                    _STR.TableRow(cu.VoltageOutputs[2].Name, cu.Consumption.VoltageOutput2.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.VoltageOutput2.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, "");
                    _STR.TableRow(cu.VoltageOutputs[3].Name, cu.Consumption.VoltageOutput3.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.VoltageOutput3.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, "");
                }
                // PS0 is listed for every document type, and its Description cell is the
                // ExternalPS0 name.
                _STR.TableRow(string.Format(Resources.Output24VRoutingEquipment, "PS0"), cu.Consumption.ExternalPS0.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS0.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS0.Name);
                if (Document.DocumentType == eDocumentType.SystemG3)
                {
                    _STR.TableRow(string.Format(Resources.Output24VExternalEquipment, "PS1"), cu.Consumption.ExternalPS1.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS1.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS1.Name);
                    _STR.TableRow(string.Format(Resources.Output24VExternalEquipment, "PS2"), cu.Consumption.ExternalPS2.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS2.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS2.Name);
                    _STR.TableRow(string.Format(Resources.Output24VExternalEquipment, "PS3"), cu.Consumption.ExternalPS3.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS3.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS3.Name);
                    _STR.TableRow(string.Format(Resources.Output24VExternalEquipment, "PS4"), cu.Consumption.ExternalPS4.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS4.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS4.Name);
                }
                else
                {
                    // Non-G3 documents show only PS1, with the display unit text appended to the
                    // label and no Description argument passed.
                    _STR.TableRow(string.Format(Resources.Output24VExternalEquipment, "PS1") + string.Format(" (+{0})", Resources.FormTitleDisplayUnit), cu.Consumption.ExternalPS1.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, cu.Consumption.ExternalPS1.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA);
                }

                _STR.End();
                _STR.End();

                // Second pass over the loops: each loop gets its own heading and a table of its
                // consumption records.
                foreach (Loop l in cu.Loops)
                {
                    _STR.H3(l.Name);
                    List<LoopConsumptionRecord> llr = l.Consumption.GetRecords(l);
                    _STR.Table(null);
                    _STR.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active);
                    foreach (LoopConsumptionRecord lr in llr)
                    {
                        _STR.TableRow(lr.Type, lr.QuiescentConsumptionDouble.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, lr.MaxQuiescentConsumptionDouble.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA);
                    }
                    _STR.End();

                    // For a manual maximum, the bold note is repeated under this loop's table,
                    // followed by the manual value in invariant format.
                    if (l.Consumption.UseManualTotalMaxConsumption)
                    {
                        _STR.Bold();
                        _STR.WriteLine(Resources.CurrentConsumptionReportNote);
                        _STR.WriteLine("<br/>");
                        _STR.End();
                        string s = string.Format(Resources.MaxCurrentValueByUserInLoop, l.Consumption.ManualTotalMaxConsumption.ToString(NumberFormatInfo.InvariantInfo));
                        _STR.WriteLine(s);
                    }

                    // The section for units of Type 95 is written only when the loop has at least
                    // one such unit, so no empty table appears. Its eight header labels match the
                    // eight cells of each row.
                    if (l.GetNumberOfLoopUnits(95) > 0)
                    {
                        _STR.H4(string.Format(Resources.INSTDOC_LoopUnitsTitle, Resources.DefaultName4466));
                        _STR.Table(Resources.GENERAL_Address, Resources.ConsumptionNormal, Resources.GENERAL_Active, Resources.RequiredBatteryBackupTimeQuiscent, Resources.RequiredBatteryBackupTimeAlarm, Resources.RequiredBatteryCapacityQuiscent, Resources.RequiredBatteryCapacityAlarm, Resources.RequiredBatteryCapacityTotal);

                        foreach (LoopUnit lu in l.LoopUnits)
                        {
                            if (lu.Type == 95)
                            {
                                // A unit of Type 95 is cast to PowerSupplyWithIsolator4466, so the
                                // cast depends on that type code always belonging to this class.
                                PowerSupplyWithIsolator4466 ps = (PowerSupplyWithIsolator4466)lu;
                                // Each unit's capacity is computed from its own voltage output
                                // values and overwrites QCap, ACap and TotalCap, so each row shows
                                // only that unit's figures.
                                ps.Consumption.Battery.CalculateBatteryCapacity(Document, ps.Consumption.VoltageOutput.QuiescentValue, ps.Consumption.VoltageOutput.ActiveValue, ref QCap, ref ACap, ref TotalCap);
                                _STR.TableRow(ps.Id.ToString(), ps.Consumption.VoltageOutput.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, ps.Consumption.VoltageOutput.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, ps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Hour_short, ps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Minute_short, QCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, ACap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, TotalCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah);
                            }
                        }
                        _STR.End();
                    }

                    // Same pattern as the section above, for units of Type 9 cast to EPS3366.
                    if (l.GetNumberOfLoopUnits(9) > 0)
                    {
                        _STR.H4(string.Format(Resources.INSTDOC_LoopUnitsTitle, Resources.DefaultName3366));
                        _STR.Table(Resources.GENERAL_Address, Resources.ConsumptionNormal, Resources.GENERAL_Active, Resources.RequiredBatteryBackupTimeQuiscent, Resources.RequiredBatteryBackupTimeAlarm, Resources.RequiredBatteryCapacityQuiscent, Resources.RequiredBatteryCapacityAlarm, Resources.RequiredBatteryCapacityTotal);

                        foreach (LoopUnit lu in l.LoopUnits)
                        {
                            if (lu.Type == 9)
                            {
                                EPS3366 eps = (EPS3366)lu;
                                eps.Consumption.Battery.CalculateBatteryCapacity(Document, eps.Consumption.VoltageOutput.QuiescentValue, eps.Consumption.VoltageOutput.ActiveValue, ref QCap, ref ACap, ref TotalCap);
                                _STR.TableRow(eps.Id.ToString(), eps.Consumption.VoltageOutput.QuiescentValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, eps.Consumption.VoltageOutput.ActiveValue.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.mA, eps.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Hour_short, eps.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Minute_short, QCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, ACap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, TotalCap.ToString(NumberFormatInfo.InvariantInfo) + " " + Resources.Ah);
                            }
                        }
                        _STR.End();
                    }
                }
            }
            // Closes the report with the application's footer text. This runs once, after all
            // control units have been written.
            _STR.End(Application.Instance.ReportFooter);
        }
    }
}
