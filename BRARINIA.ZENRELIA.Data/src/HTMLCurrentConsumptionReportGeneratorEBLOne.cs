/*
 * Writes an HTML current-consumption report for a whole document into one file, one section per
 * control unit. Each section gives the unit's total quiescent and active current, its battery
 * figures, its internal consumption records, notes for loops with a user-entered maximum current,
 * and its external outputs. Then each loop gets its own records and tables for its 4466 and 3366
 * power-supply units. Battery capacities come back from CalculateBatteryCapacity through the ref
 * variables Q, E and K, which are reused for every control unit and every supply unit, so each row
 * must be written straight after its own calculation. Every Table, Para and Bold call is closed by
 * a matching End in nested order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Has no fields, so one instance can build any number of reports.
    /// </summary>
    public class HTMLCurrentConsumptionReportGeneratorEBLOne : IReportGenerator
    {
        /// <summary>
        /// Maps a flag to the localized yes or no text.
        /// </summary>
        private string HTMLYesNo(bool f)
        {
            return f ? DotNetResources.ResManager.INSTDOC_Yes : DotNetResources.ResManager.INSTDOC_No;
        }

        /// <summary>
        /// A null object becomes an empty string, so a table cell stays blank rather than failing.
        /// </summary>
        private string HTMLEBLObject(EBLObject ob)
        {
            return ob == null ? "" : ob.ToString();
        }

        /// <summary>
        /// Same null-to-empty rule as above, for loops.
        /// </summary>
        private string HTMLILoop(ILoop ob)
        {
            return ob == null ? "" : ob.ToString();
        }

        /// <summary>
        /// Same null-to-empty rule, for technical numbers.
        /// </summary>
        private string HTMLTechnicalNumber(Types.TechnicalNumber t)
        {
            return t == null ? "" : t.ToString();
        }

        /// <summary>
        /// All numbers are formatted with the invariant culture, so decimals use a dot whatever the
        /// machine's locale.
        /// </summary>
        public void CreateReport(IDocument Document, string FilePath)
        {
            // FileMode.Create overwrites any existing file at FilePath and creates a new one
            // otherwise.
            IO.HTMLStreamWriter writer = new IO.HTMLStreamWriter(new System.IO.FileStream(FilePath, System.IO.FileMode.Create));

            writer.Start(Document.Title);
            // The document title fills the placeholder in the localized title format.
            writer.H1(string.Format(Resources.REPORT_Consumption_Title, Document.Title));
            foreach (ControlUnit cu in Document.ControlUnits)
            {
                writer.H2(cu.Name);
                // Fetched up front and used later for the internal consumption table.
                List<ControlUnitConsumptionRecord> recs = cu.Consumption.GetRecords(cu);

                /// Calculate Battery Capacity
                float N = cu.Consumption.CalculateTotalQuiescentConsumption();
                // N and A are shown in milliamps: N under the normal column and A under the active
                // column of the Total table.
                float A = cu.Consumption.CalculateTotalMaxConsumption();
                // Zeroed because ref arguments must be assigned before the call; the method
                // overwrites them.
                float Q = 0f, E = 0f, K = 0f;
                // Fills Q, E and K with the capacity for the normal state, the alarm state and the
                // total, all in Ah, as the battery table below labels them.
                cu.Consumption.Battery.CalculateBatteryCapacity(Document, cu.Consumption.CalculateTotalQuiescentConsumption(), cu.Consumption.CalculateTotalMaxConsumption(), ref Q, ref E, ref K);
                writer.Para("");
                // The total capacity K is put ahead of the detail tables as a headline.
                writer.H2(Resources.RequiredBatteryCapacityTotal + ": " + K.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah);
                writer.End();
                writer.H3(Resources.CurrentConsumption);
                writer.H4(Resources.Total);
                writer.Para("");
                {
                    writer.Table(null);
                    // The headings
                    writer.TableHeader(Resources.ConsumptionNormal, Resources.GENERAL_Active);
                    // A single row: quiescent total, then maximum total.
                    writer.TableRow(N.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " (" + Resources.mA + ")", A.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " (" + Resources.mA + ")");
                    writer.End();
                }
                writer.End();
                writer.H4(Resources.Battery);
                writer.Para("");
                {
                    writer.Table(null);
                    // The headings
                    writer.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active, Resources.Total);
                    // Backup time on normal is printed in hours and on alarm in minutes; the Total
                    // column is left blank because times are not summed here.
                    writer.TableRow(Resources.RequiredBatteryBackupTime, cu.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Hour_short, cu.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Minute_short, "");
                    // Q, E and K from the control-unit calculation, before any supply unit below
                    // overwrites them.
                    writer.TableRow(Resources.RequiredBatteryCapacity, Q.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, E.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah, K.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah);
                    writer.End();
                }
                writer.End();

                // The summary of internal consumption
                writer.H4(Resources.InternalConsumption);
                writer.Para("");
                {
                    writer.Table(null);
                    // The headings
                    writer.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active);
                    // One row per record, labelled by its Type; an empty list gives a table with
                    // headings only.
                    foreach (ControlUnitConsumptionRecord r in recs)
                    {
                        // QuiescentConsumptionDouble goes under normal and
                        // MaxQuiescentConsumptionDouble under active.
                        writer.TableRow(r.Type, r.QuiescentConsumptionDouble.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA, r.MaxQuiescentConsumptionDouble.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA);
                    }
                    writer.End();
                }
                writer.End();
                writer.Bold();
                // The bold note separates the tables above from the loop override lines that
                // follow.
                writer.WriteLine(Resources.CurrentConsumptionReportNote);
                writer.WriteLine("<br/>");
                writer.End();

                // The loops
                foreach (Loop loop in cu.Loops)
                {
                    loop.Consumption.GetRecords(loop);
                    // Only loops whose maximum current was entered by hand produce a line, giving
                    // the loop Id, the user value and the calculated TotalMaxConsumption side by
                    // side.
                    if (loop.Consumption.UseManualTotalMaxConsumption)
                    {
                        string st = string.Format(Resources.MaxCurrentValueByUserAndCalculatedValueInLoop, loop.Id, loop.Consumption.ManualTotalMaxConsumption, loop.Consumption.TotalMaxConsumption);
                        writer.WriteLine(st);
                        writer.WriteLine("<br/>");
                    }
                }

                // The summary of consumption from PS0/PS1
                writer.H4(Resources.ExternalEquipmentConsumption);
                writer.Para("");
                {
                    writer.Table(null);
                    // The headings
                    writer.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active, Resources.Description);
                    // Three rows: the first voltage output with a blank description, PS0 with its
                    // name as description, and PS1 with the display-unit suffix in its label.
                    // Indexing VoltageOutputs[0] throws if the collection is empty.
                    writer.TableRow(cu.VoltageOutputs[0].Name,
                        cu.Consumption.VoltageOutput0.QuiescentValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                        cu.Consumption.VoltageOutput0.ActiveValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                        ""
                        );

                    // PS0 
                    writer.TableRow(string.Format(Resources.Output24VRoutingEquipment, "PS0"),
                        cu.Consumption.ExternalPS0.QuiescentValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                        cu.Consumption.ExternalPS0.ActiveValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                        cu.Consumption.ExternalPS0.Name
                        );

                    // PS1
                    writer.TableRow(string.Format(Resources.Output24VExternalEquipment, "PS1") + string.Format(" (+{0})", Resources.FormTitleDisplayUnit),
                        cu.Consumption.ExternalPS1.QuiescentValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                        cu.Consumption.ExternalPS1.ActiveValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA
                        );
                    writer.End();
                }
                writer.End();

                // The summary of consumption of each loop
                foreach (Loop loop in cu.Loops)
                {
                    // Each loop gets its own heading and record table, after all control-unit
                    // tables.
                    writer.H3(loop.Name);
                    // Records for this loop alone, listed in the order GetRecords returns them.
                    List<LoopConsumptionRecord> lcs = loop.Consumption.GetRecords(loop);
                    writer.Table(null);
                    // The headings
                    writer.TableHeader("", Resources.ConsumptionNormal, Resources.GENERAL_Active);
                    foreach (LoopConsumptionRecord r in lcs)
                    {
                        writer.TableRow(r.Type, r.QuiescentConsumptionDouble.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA, r.MaxQuiescentConsumptionDouble.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA);
                    }
                    writer.End();

                    // Generate reports of distribution power supply unit capacity
                    // Power supply unit for fire alarm, type 4466
                    if (loop.Consumption.UseManualTotalMaxConsumption)
                    {
                        // For a hand-entered maximum, the bold note is repeated under the loop
                        // table, followed by the user value.
                        writer.Bold();
                        writer.WriteLine(Resources.CurrentConsumptionReportNote);
                        writer.WriteLine("<br/>");
                        writer.End();
                        string st = string.Format(Resources.MaxCurrentValueByUserInLoop, loop.Consumption.ManualTotalMaxConsumption.ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                        writer.WriteLine(st);
                    }
                    // This section is written only when the loop holds at least one 4466 unit, so
                    // an empty table never appears.
                    if (loop.GetNumberOfLoopUnits(LoopUnit.PowerSupplyWithIsolator4466) > 0)
                    {
                        writer.H4(string.Format(Resources.INSTDOC_LoopUnitsTitle, Resources.DefaultName4466));
                        
                        // Headings go straight into Table here, unlike the earlier tables that use
                        // TableHeader; there are eight columns, one per cell in the row below.
                        writer.Table(Resources.GENERAL_Address,
                            Resources.ConsumptionNormal, Resources.GENERAL_Active,
                            Resources.RequiredBatteryBackupTimeQuiscent,
                            Resources.RequiredBatteryBackupTimeAlarm,
                            Resources.RequiredBatteryCapacityQuiscent,
                            Resources.RequiredBatteryCapacityAlarm,
                            Resources.RequiredBatteryCapacityTotal);

                        // Every loop unit is scanned and filtered by Type, so rows follow the
                        // order of LoopUnits.
                        foreach (LoopUnit unit in loop.LoopUnits)
                        {
                            if (unit.Type == LoopUnit.PowerSupplyWithIsolator4466)
                            {
                                // The cast relies on Type matching the object's class; a mismatch
                                // throws InvalidCastException.
                                PowerSupplyWithIsolator4466 unit4466 = (PowerSupplyWithIsolator4466)unit;

                                // Recalculated from this unit's own voltage output, overwriting Q,
                                // E and K. The control-unit figures were already written, so
                                // nothing is lost.
                                unit4466.Consumption.Battery.CalculateBatteryCapacity(
                                    Document,
                                    unit4466.Consumption.VoltageOutput.QuiescentValue,
                                    unit4466.Consumption.VoltageOutput.ActiveValue,
                                    ref Q, ref E, ref K);

                                // The unit Id fills the address column, followed by the
                                // consumption, the backup times and the freshly calculated
                                // capacities.
                                writer.TableRow(unit4466.Id.ToString(),
                                    unit4466.Consumption.VoltageOutput.QuiescentValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                                    unit4466.Consumption.VoltageOutput.ActiveValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                                    unit4466.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Hour_short,
                                    unit4466.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Minute_short,
                                    Q.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah,
                                    E.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah,
                                    K.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah
                                    );
                            }
                        }
                        writer.End();
                    }

                    // Power supply unit, type 3366
                    if (loop.GetNumberOfLoopUnits(LoopUnit.AddressableExternalPowerSupply3366) > 0)
                    {
                        // Same layout and per-unit recalculation as the 4466 section, for 3366
                        // units.
                        writer.H4(string.Format(Resources.INSTDOC_LoopUnitsTitle, Resources.DefaultName3366));
                        writer.Table(Resources.GENERAL_Address,
                            Resources.ConsumptionNormal, Resources.GENERAL_Active,
                            Resources.RequiredBatteryBackupTimeQuiscent,
                            Resources.RequiredBatteryBackupTimeAlarm,
                            Resources.RequiredBatteryCapacityQuiscent,
                            Resources.RequiredBatteryCapacityAlarm,
                            Resources.RequiredBatteryCapacityTotal);

                        foreach (LoopUnit unit in loop.LoopUnits)
                        {
                            if (unit.Type == LoopUnit.AddressableExternalPowerSupply3366)
                            {
                                // As above, a Type that does not match the class makes this cast
                                // throw.
                                EPS3366 unit3366 = (EPS3366)unit;

                                // Q, E and K are overwritten again, so each row shows only its own
                                // unit's capacities.
                                unit3366.Consumption.Battery.CalculateBatteryCapacity(
                                    Document,
                                    unit3366.Consumption.VoltageOutput.QuiescentValue,
                                    unit3366.Consumption.VoltageOutput.ActiveValue,
                                    ref Q, ref E, ref K);

                                writer.TableRow(unit3366.Id.ToString(),
                                    unit3366.Consumption.VoltageOutput.QuiescentValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                                    unit3366.Consumption.VoltageOutput.ActiveValue.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.mA,
                                    unit3366.Consumption.Battery.RequiredBatteryBackupTimeOnNormal.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Hour_short,
                                    unit3366.Consumption.Battery.RequiredBatteryBackupTimeOnAlarm.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Minute_short,
                                    Q.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah,
                                    E.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah,
                                    K.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + " " + Resources.Ah
                                    );
                            }
                        } // end of foreach to list out type 3366 units
                        // Closes the 3366 table opened above.
                        writer.End();
                    }

                } // end of foreach loop in control unit

            } // end of foreach controlunit in document

            // Closes the page with the application-wide footer text, after every control unit has
            // been written.
            writer.End(Application.Instance.ReportFooter);
        }
    }
}
