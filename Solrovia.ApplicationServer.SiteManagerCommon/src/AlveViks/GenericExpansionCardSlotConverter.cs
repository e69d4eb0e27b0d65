using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Linq;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Messaging;
using Solrovia.Core.Attributes;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This converted is used to populate the AlveVikGeneric with a selection
    /// of all the ExpansionSlots present on the parent device (8003).
    /// <para></para>
    /// <para>This converter should only be used in the design mode of the AlveVikGeneric.</para>
    /// </summary>
    public class GenericExpansionCardSlotConverter : BaseGenericLogicalIdConverter
    {
        private readonly System.Reflection.Assembly solroviaConfigurationCommonAssembly = typeof(Area8003Configuration).Assembly;

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The converter only fills the list when the grid edits a
            // AlveVikGenericNodeContainer; any other instance gets the current contents of List
            // unchanged.
            AlveVikGenericNodeContainer pocntr = null;
            if (context != null)
                pocntr = context.Instance as AlveVikGenericNodeContainer;

            if (pocntr != null)
            {
                try
                {
                    DataTable table = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                        OpenAlveVikType.Device, pocntr.ParentObject.Controller);

                    // Maps slot number to the logical id of the card in it; if two cards claim one
                    // slot, the later row wins.
                    Dictionary<int, int> usedExpansionSlots = new Dictionary<int, int>();
                    Type entryType = typeof(ExpansionCardDeviceConfigurationBase);
                    //
                    // Select all the expansion devices that are connected to the 8003.
                    //
                    foreach (DataRow row in table.AsEnumerable().Where(f => f.Field<long>("ParentId") ==
                        pocntr.ParentObject.ParentId))
                    {
                        string className = (string)row["__ClassName"];
                        Type deviceEntryType = solroviaConfigurationCommonAssembly.GetType(className);
                        // Rows whose class name is not found in this assembly give a null type,
                        // which IsAssignableFrom treats as false, so they are skipped.
                        if (entryType.IsAssignableFrom(deviceEntryType))
                        {
                            usedExpansionSlots[(int)row["ExpansionCardSlot"]] = (int)row["LogicalId"];
                        }
                    }
                    // Cleared only after the query succeeds; if the query throws, the previous
                    // list stays on show.
                    List.Clear();
                    //
                    // Add all the values to the Stadard value collection.
                    //
                    for (int value = 1; value <= 4; value++)
                    {
                        string dispMember = value.ToString(CultureInfo.InvariantCulture);
                        if (usedExpansionSlots.ContainsKey(value))
                            dispMember = String.Format(CultureInfo.CurrentCulture,
                                ResourceManagement.ResourceManager.GetString("AlveVikGeneric_FormatMessage_ExpansionSlotUsed"), value,
                                usedExpansionSlots[value]);

                        // The label is the dictionary key, so a taken slot 2 used by logical id 57
                        // appears as the formatted "used" text, still with value 2.
                        List[dispMember] = value;
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        alveVik.DisplayProvider.DisplayError(ex);
                    }
                }
            }

            StandardValuesCollection ret = new StandardValuesCollection(List.Values);

            return ret;
        }
    }
}
