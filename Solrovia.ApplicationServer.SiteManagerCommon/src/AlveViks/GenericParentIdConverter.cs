/*
 * Builds the type-converter standard values for choosing a node's parent device. Each entry pairs
 * a formatted display name with a logical id. GetStandardValues reads the edited node's latest
 * data object and maps its category to an AlveVik type. It then clears the inherited List and
 * calls the helpers that query the site's objects by type and add matching rows to that shared
 * List. Which helpers run depends on the child's type and, for devices, on their hardware type;
 * any exception is shown through the display provider rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using System.Linq;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Contracts;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    // The device nodes carry the contracts' hardware type.
    using HardwareType = Solrovia.Core.Contracts.HardwareType;

    /// <summary>
    /// This converted is used to assist with the enumeration of all the parent devices, in a select few
    /// device control lists.
    /// <para>This converter derives from the <see cref="BaseGenericLogicalIdConverter"/>.</para>
    /// </summary>
    public class GenericParentIdConverter : BaseGenericLogicalIdConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVikGenericNodeContainer pocntr = null;
            if (context != null)
                pocntr = context.Instance as AlveVikGenericNodeContainer;

            // Without a container, the inherited List is not cleared, so the values left by an
            // earlier call are returned as they stand.
            if (pocntr != null)
            {
                try
                {
                    // A data object that is not a NodeConfiguration also skips the clear and
                    // returns the earlier list.
                    NodeConfiguration childNode = pocntr.ParentObject.GetUpdatedDataObject() as NodeConfiguration;
                    if (childNode != null)
                    {
                        OpenAlveVikType childOpenType = CommonUtilities.ConvertToAlveVikType(childNode.Category);
                        // Clearing comes before any query, so a failure in a later step returns a
                        // partly filled or empty list.
                        List.Clear();
                        // Devices may sit under the controller; some hardware types may also sit
                        // under an 8501 device controller.
                        if (childOpenType == OpenAlveVikType.Device)
                        {
                            // Controllers are queried for the edited object's site and controller.
                            DataTable areas = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                                OpenAlveVikType.Controller, pocntr.ParentObject.Controller);
                            getListOfControllers(areas);
                            DeviceConfigurationBase deviceNode = childNode as DeviceConfigurationBase;
                            if (deviceNode != null)
                            {
                                // Only these four hardware types also get the 8501 device
                                // controllers as candidates; any other hardware type is offered
                                // just the controller.
                                switch (deviceNode.HardwareType)
                                {
                                    case HardwareType.Device8502:
                                    case HardwareType.Device8503:
                                    case HardwareType.Device8504:
                                    case HardwareType.Device8507:
                                        DataTable devices = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                                            OpenAlveVikType.Device, pocntr.ParentObject.Controller);
                                        getListOf8501(devices);
                                        break;
                                }
                            }
                        }
                        else if (childOpenType == OpenAlveVikType.DevicePort)
                        {
                            // A device port is offered only the controller as its parent.
                            DataTable devices = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                                OpenAlveVikType.Controller, pocntr.ParentObject.Controller);
                            getListOfControllers(devices);
                        }
                        else if (childOpenType == OpenAlveVikType.Input || 
                            childOpenType == OpenAlveVikType.Output || 
                            childOpenType == OpenAlveVikType.Reader ||
                            childOpenType == OpenAlveVikType.Keypad)
                        {
                            // Inputs, outputs, readers and keypads are offered the controller plus
                            // every device whose type can hold this child type.
                            DataTable systems = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                                OpenAlveVikType.Controller, pocntr.ParentObject.Controller);
                            getListOfControllers(systems);

                            DataTable devices = AlveVikGenericsInSite(pocntr.ParentObject.SiteId,
                                OpenAlveVikType.Device, pocntr.ParentObject.Controller);
                            getListOfDevices(devices, childNode);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // context is always non-null here because pocntr came from it, so the cast
                    // repeats that lookup and gets the object that shows the error.
                    if (context != null)
                    {
                        AlveVikGeneric alveVik = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        alveVik.DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // Only the values in List go to the collection; any other child category yields the
            // cleared, empty list.
            return new StandardValuesCollection(List.Values);
        }


        private void getListOfControllers(DataTable table)
        {
            // Only the first controller row is offered; further rows are ignored.
            if (table.Rows.Count > 0)
            {
                // The casts unbox LogicalId and ObjectName, so a column of another type throws
                // InvalidCastException, which GetStandardValues catches and displays.
                string dispMember = CommonUtilities.FormatObjectName((int)table.Rows[0]["LogicalId"],
                    (string)table.Rows[0]["ObjectName"]);

                List[dispMember] = (int)table.Rows[0]["LogicalId"];
            }
        }


        private void getListOfDevices(DataTable devices, NodeConfiguration childNode)
        {
            // Types are compared by full name, so __ClassName must hold the namespace-qualified
            // type name.
            List<string> allTypes = DeviceConfigurationBase.GetAllDevicesWithChildType(childNode.GetType()).Select(t => t.Key.FullName).ToList();
            // Each device row whose class name is among the allowed parent types is added, so
            // three matching devices in the site add three entries.
            foreach (DataRow row in devices.Rows)
            {
                if (allTypes.Contains((string)row["__ClassName"]))
                {
                    string dispMember = CommonUtilities.FormatObjectName((int)row["LogicalId"],
                        (string)row["ObjectName"]);

                    List[dispMember] = (int)row["LogicalId"];
                }
            }
        }

        /// <summary>
        /// Nothing shown calls this method.
        /// </summary>
        private void getListOfExpansionCards(DataTable devices, NodeConfiguration port)
        {
            Assembly assembly = typeof(Area8003Configuration).Assembly;
            foreach (DataRow row in devices.Rows)
            {
                string className = (string)row["__ClassName"];
                // Assembly.GetType returns null for a name not defined in the configuration
                // assembly, and such a row matches none of the types below.
                Type deviceEntryType = assembly.GetType(className);

                // Each port type pairs with its own card: dialup with the 8209 card, GPRS with the
                // 8201 card, and the RS485 device loop with the 8205 or 8207 card.
                if ((port is Port8003DialupPortConfiguration && deviceEntryType == typeof(Device8209ExpansionConfiguration)) ||
                    (port is Port8003GprsPortConfiguration && deviceEntryType == typeof(Device8201ExpansionConfiguration)) ||
                    (port is Port8003RS485DeviceLoopPortConfiguration &&
                    (deviceEntryType == typeof(Device8205ExpansionConfiguration) ||
                    deviceEntryType == typeof(Device8207ExpansionConfiguration))))
                {
                    string dispMember = CommonUtilities.FormatObjectName((int)row["LogicalId"],
                        (string)row["ObjectName"]);

                    List[dispMember] = (int)row["LogicalId"];
                }
            }

        }
        /// <summary>
        /// Adds each device row in the site whose class is Device8501DCConfiguration, as a parent
        /// candidate for the 8502, 8503, 8504 and 8507 hardware types.
        /// </summary>
        private void getListOf8501(DataTable devices)
        {
            Assembly assembly = typeof(Area8003Configuration).Assembly;
            foreach (DataRow row in devices.Rows)
            {
                string className = (string)row["__ClassName"];
                // As in getListOfExpansionCards, a class name outside this assembly resolves to
                // null and is skipped.
                Type deviceEntryType = assembly.GetType(className);

                // Matches the exact type, so subclasses of Device8501DCConfiguration are not
                // offered.
                if (deviceEntryType == typeof(Device8501DCConfiguration))
                {
                    string dispMember = CommonUtilities.FormatObjectName((int)row["LogicalId"],
                        (string)row["ObjectName"]);

                    List[dispMember] = (int)row["LogicalId"];
                }
            }

        }
    }
}
