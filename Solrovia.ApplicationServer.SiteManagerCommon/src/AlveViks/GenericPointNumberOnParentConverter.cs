/*
 * Fills the designer's standard-values list with the point numbers that the edited object can take
 * on its parent. GetStandardValues reads the edited object's updated node configuration, maps its
 * category to an OpenAlveVikType and fetches the site's objects of that type. It then clears List
 * and passes the work on. Device ports go to getListOf8003Ports, which takes its candidates from
 * the port type and from the expansion cards found by getListOfExpansionCards. Every other type
 * goes to getListOfPoints, which offers 1 up to the parent's child-count limit. In both paths a
 * number already in use is shown with resource text naming the logical id that holds it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Linq;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Core.Contracts;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// This converted is used to assist with the enumeration of all the child devcies, in a 
    /// select few device control lists.
    /// <para>This converter derives from the <see cref="BaseGenericLogicalIdConverter"/>.</para>
    /// </summary>
    public class GenericPointNumberOnParentConverter : BaseGenericLogicalIdConverter
    {
        #region Public Methods
        /// <summary>
        /// Only a container whose object has a parent is filled; in any other case the current
        /// contents of List are returned unchanged.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVikGenericNodeContainer pocntr = null;
            if (context != null)
                pocntr = context.Instance as AlveVikGenericNodeContainer;

            if (pocntr != null && pocntr.ParentObject.ParentId > 0)
            {
                try
                {
                    // If the updated data object is not a NodeConfiguration, List is not cleared
                    // and the earlier values are returned.
                    NodeConfiguration childNode = pocntr.ParentObject.GetUpdatedDataObject() as NodeConfiguration;
                    if (childNode != null)
                    {
                        OpenAlveVikType childOpenType = CommonUtilities.ConvertToAlveVikType(childNode.Category);

                        // Rows of this table mark numbers that are already taken. If fetching it
                        // throws, List has not yet been cleared, so the old values are kept.
                        DataTable problems = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                            childOpenType, pocntr.ParentObject.Controller);
                        List.Clear();

                        // Device ports need their own candidate list because their numbers come
                        // from fixed port ids and expansion slots, not from a 1..n count.
                        switch (childOpenType) {
                        case OpenAlveVikType.DevicePort:
                            getListOf8003Ports(problems, pocntr.ParentObject);
                            break;
                        default:
                            getListOfPoints(problems, childNode, pocntr.ParentObject.ParentId, pocntr.ParentObject.Controller);
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        // The cast cannot fail here, because the try block only runs when
                        // context.Instance was an AlveVikGenericNodeContainer.
                        AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        alveVik.DisplayProvider.DisplayError(ex);
                    }
                }
            }

            return new StandardValuesCollection(List.Values);            
        }

        /// <summary>
        /// The upper bound comes from the ChildCountAttribute on the parent's type whose ChildType
        /// is exactly the child's type. With no such attribute, maxValue stays 0 and nothing is
        /// added.
        /// </summary>
        private void getListOfPoints(DataTable table, NodeConfiguration child, long parentId, IAlveVikController controller)
        {
            int maxValue = 0;
            bool is8003 = false;

            OpenAlveVikType childOpenType = CommonUtilities.ConvertToAlveVikType(child.Category);
            
            List<int> usedNumbers = new List<int>();
            AlveVikGeneric parentObject = controller.GetAlveVik(parentId) as AlveVikGeneric;
            if (parentObject != null)
            {
                NodeConfiguration parent = parentObject.GetUpdatedDataObject() as NodeConfiguration;
                if (parent != null)
                {
                    // SingleOrDefault throws if two attributes match; the exception reaches the
                    // caller's catch and is shown through the DisplayProvider. For example, a
                    // Count of 8 offers the numbers 1 to 8.
                    ChildCountAttribute attrib = parent.GetType().GetCustomAttributes(typeof(ChildCountAttribute), false).
                        Cast<ChildCountAttribute>().Where(t => t.ChildType == child.GetType()).SingleOrDefault();
                    if (attrib != null)
                        maxValue = attrib.Count;

                    if (parent is Device8003Configuration)
                        is8003 = true;
                }
            }

            //
            // Select all the used numbers
            //
            Dictionary<int,int> usedValues = new Dictionary<int,int>();
            // Only rows under this parent's LogicalId count as used. If two rows share a number,
            // the last one wins.
            foreach (DataRow row in table.Rows)
            {
                if (((int)row["ParentDeviceId"]) == parentObject.LogicalId)
                    usedValues[(int)row["PointNumberOnParent"]] = (int)row["LogicalId"];
            }

            for (int value = 1; value <= maxValue; value++)
            {
                if (is8003 && usedNumbers.Count > 0 && !usedNumbers.Contains(value))
                    continue;

                string dispMember = value.ToString(CultureInfo.InvariantCulture);
                // For example, if number 3 is held by logical id 57, the entry's text is the
                // "<type>Used" resource formatted with 3 and 57, while its value stays 3.
                if (usedValues.ContainsKey(value))
                    dispMember = String.Format(CultureInfo.CurrentCulture,
                        ResourceManagement.ResourceManager.GetString("AlveVikGeneric_FormatMessage_" + childOpenType.ToString() + "Used"), value,
                        usedValues[value]);

                // List is keyed by display text, so the text, and not the number, decides which
                // entry an assignment replaces.
                List[dispMember] = value;
            }
        }


        /// <summary>
        /// The candidate numbers depend on the exact runtime type of the edited port. Dialup and
        /// GPRS ports get the slots whose card provides that port type. IP ports get only the
        /// Ethernet port. RS485 loops get the built-in RS485 port plus any matching slots. Any
        /// other type gets no entries.
        /// </summary>
        private void getListOf8003Ports(DataTable table, AlveVikGeneric alveVik)
        {
            List<int> usedNumbers = new List<int>();
            Type nodeType = alveVik.GetUpdatedDataObject().GetType();
            if (nodeType == typeof(Port8003DialupPortConfiguration) || nodeType == typeof(Port8003GprsPortConfiguration)) {
                usedNumbers.AddRange(getListOfExpansionCards(alveVik).Where(v => v.Value == nodeType).Select(k => (int)k.Key));
            }
            else if (nodeType == typeof(Port8003IPPortConfiguration)) {
                usedNumbers.Add((int)PortId8003.EthernetPort);
            }
            else if (nodeType == typeof(Port8003RS485DeviceLoopPortConfiguration)) {
                usedNumbers.Add((int)PortId8003.RS485Port);
                usedNumbers.AddRange(getListOfExpansionCards(alveVik).Where(v => v.Value == nodeType).Select(k => (int)k.Key));
            }

            //
            // Select all the used numbers
            //
            Dictionary<int, int> usedValues = new Dictionary<int, int>();
            // Every row in the table counts as used, whatever its parent.
            foreach (DataRow row in table.Rows) {
                usedValues[(int)row["PointNumberOnParent"]] = (int)row["LogicalId"];
            }

            // Entries are added in the order the candidate numbers were collected.
            foreach (int value in usedNumbers) {
                string dispMember = value.ToString(CultureInfo.InvariantCulture);
                if (usedValues.ContainsKey(value))
                    dispMember = String.Format(CultureInfo.CurrentCulture,
                        ResourceManagement.ResourceManager.GetString("AlveVikGeneric_FormatMessage_" + alveVik.AlveVikType.ToString() + "Used"), value,
                        usedValues[value]);

                List[dispMember] = value;
            }
        }
        
        /// <summary>
        /// Scans every device row in the site and keeps those whose class, resolved in the
        /// configuration assembly, derives from ExpansionCardDeviceConfigurationBase. Each card is
        /// mapped to the port type it provides: 8201 gives GPRS, 8209 gives dialup, and
        /// 8203/8204/8205/8207 give an RS485 loop. Any other card is skipped. A later card in the
        /// same slot overwrites an earlier one.
        /// </summary>
        private static Dictionary<PortId8003,Type> getListOfExpansionCards(AlveVikGeneric alveVik) {
            Assembly assembly = typeof(Area8003Configuration).Assembly;
            Dictionary<PortId8003, Type> expansions = new Dictionary<PortId8003, Type>();
            
            DataTable table = AlveVikGenericsInSite(alveVik.SiteId,
                OpenAlveVikType.Device, alveVik.Controller);
            Type entryType = typeof(ExpansionCardDeviceConfigurationBase);
            foreach (DataRow row in table.Rows) {
                string className = (string)row["__ClassName"];
                // A class name not found in that assembly yields null. IsAssignableFrom(null)
                // returns false, so such rows are skipped.
                Type deviceEntryType = assembly.GetType(className);
                if (entryType.IsAssignableFrom(deviceEntryType)) {
                    // Any slot value other than the two handled below falls back to
                    // ExpansionSlot1.
                    PortId8003 port = PortId8003.ExpansionSlot1;
                    switch ((Slot8003)row["ExpansionCardSlot"]) {
                        case Slot8003.ExpansionSlot1: port = PortId8003.ExpansionSlot1;
                            break;
                        case Slot8003.ExpansionSlot2: port = PortId8003.ExpansionSlot2;
                            break;
                    }

                    if (deviceEntryType == typeof(Device8201ExpansionConfiguration)) {
                        // Gprs card
                        expansions[port] = typeof(Port8003GprsPortConfiguration);
                    }
                    else if (deviceEntryType == typeof(Device8209ExpansionConfiguration)) {
                        expansions[port] = typeof(Port8003DialupPortConfiguration);
                    }
                    else if (deviceEntryType == typeof(Device8203ExpansionConfiguration) ||
                        deviceEntryType == typeof(Device8204ExpansionConfiguration) ||
                        deviceEntryType == typeof(Device8205ExpansionConfiguration) ||
                        deviceEntryType == typeof(Device8207ExpansionConfiguration)) {
                        expansions[port] = typeof(Port8003RS485DeviceLoopPortConfiguration);
                    }
                }
            }
            return expansions;
        }
        #endregion
    }
}
