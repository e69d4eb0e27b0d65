/*
 * Converts integer logical ids to display names and back for property-grid style editing, drawing
 * its choices from the controller that owns the edited node. GetStandardValues fetches the site's
 * objects of the configured type and rebuilds the shared name-to-id dictionary, sending the type
 * and site id through the binary formatter. The conversion methods read that dictionary. ConvertTo
 * refreshes it before rendering, but ConvertFrom only looks names up, so it depends on an earlier
 * fetch. Failures are reported through the owner's display provider and swallowed, leaving a
 * default result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Text;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    
    public class BaseGenericLogicalIdConverter : Int32Converter
    {

        private readonly OpenAlveVikType objectType;
        private readonly bool noneIncluded;
        /// <summary>
        /// Maps each formatted display name to its logical id. It is shared by every conversion
        /// call and rebuilt by GetStandardValues.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();


        /// <summary>
        /// Leaves objectType at the enum default and adds no None entry.
        /// </summary>
        protected BaseGenericLogicalIdConverter()
        {
        }

        protected BaseGenericLogicalIdConverter(OpenAlveVikType type) : this(type, false)
        {
        }

        /// <summary>
        /// When noneIncluded is true, an entry with id 0 is added ahead of the fetched objects.
        /// </summary>
        protected BaseGenericLogicalIdConverter(OpenAlveVikType type, bool noneIncluded)
        {
            objectType = type;
            this.noneIncluded = noneIncluded;
        }


        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVikGenericNodeContainer container = null;
            // Only a context whose instance is an AlveVikGenericNodeContainer can supply the site
            // and controller. Otherwise the dictionary is returned as it stands, possibly empty.
            if (context != null) container = context.Instance as AlveVikGenericNodeContainer;

            if (container != null)
            {
                try
                {
                    var parameters = new object[] { objectType, container.ParentObject.SiteId };
                    var contentData = container.ParentObject.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    // The dictionary is cleared only after this succeeds, so a failed fetch or
                    // deserialization leaves the previous entries in place.
                    var dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(contentData).Copy();
                    
                    list.Clear();

                    // Add None option if requested
                    if (noneIncluded)
                    {
                        int id = 0;
                        string name = ResourceManager.GetString("AlveVik_ObjectName_None");
                        // Id 0 is keyed through the same formatter as real rows. This lets
                        // ConvertTo resolve 0 from the dictionary without a refetch.
                        list[CommonUtilities.FormatObjectName(id, name)] = id;
                    }

                    foreach (DataRow row in dataTable.Rows)
                    {
                        var displayName = CommonUtilities.FormatObjectName((int) row["LogicalId"], (string) row["ObjectName"]);
                        // Rows whose display names format identically collapse to one key, and the
                        // later row's id wins.
                        list[displayName] = (int)row["LogicalId"];
                    }
                }
                catch (Exception ex)
                {
                    // error handling
                    if (context != null)
                    {
                        var owner = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                        owner.DisplayProvider.DisplayError(ex);
                    }
                }
            }
            // Because GetStandardValuesExclusive returns true, only these ids can be chosen.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }

        public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override Boolean CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                // Lets ConvertTo render a List<int> of ids as one comma-separated string.
                if (destinationType == typeof(List<int>))
                    result = true;
                else
                    result = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex)
            {
                var owner = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                owner.DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
        {
            string ret = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is List<int>)
                {
                    // Refetches unconditionally before matching. Selected ids with no matching
                    // entry are silently dropped.
                    GetStandardValues(context);
                    ICollection<int> val = (ICollection<int>)value;
                    StringBuilder sbuilder = new StringBuilder();
                    // Names follow the dictionary's order, not the order of value. If it
                    // enumerates A→1 then B→2, a value of [2, 1] yields "A, B".
                    foreach (KeyValuePair<string, int> keyvalue in list)
                    {
                        if (val.Contains(keyvalue.Value))
                        {
                            // Add to list
                            if (sbuilder.Length > 0)
                            {
                                sbuilder.Append(", ");
                            }
                            sbuilder.Append(keyvalue.Key);
                        }
                    }
                    ret = sbuilder.ToString();
                }
                else if (destinationType == typeof(string) && value is int)
                {
                    // If item doesn't exist, ensure list is populated with objects
                    if ((int)value > 0 && !list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> keyvalue in list)
                    {
                        if (keyvalue.Value == (int)value)
                        {
                            ret = keyvalue.Key;
                            break;
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);

            }
            catch (Exception ex)
            {
                // error handling
                if (context != null)
                {
                    var owner = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    owner.DisplayProvider.DisplayError(ex);
                }
            }

            return ret;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                // Strings are accepted so ConvertFrom can map a chosen display name back to its
                // id.
                if (sourceType == typeof(String))
                    result = true;
                else
                    result = base.CanConvertFrom(context, sourceType);
            }
            catch (Exception ex)
            {
                var owner = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                owner.DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
        {
            object ret = null;
            try
            {
                string strVal = value as string;

                if (strVal != null)
                    ret = list[strVal];
                else
                    ret = base.ConvertFrom(context, culture, value);

            }
            catch (Exception ex)
            {
                // error handling
                if (context != null)
                {
                    var owner = ((AlveVikGenericNodeContainer)context.Instance).ParentObject;
                    owner.DisplayProvider.DisplayError(ex);
                }
            }
            return ret;
        }

        public static DataTable AlveVikGenericsInSite(long siteId, OpenAlveVikType type, IAlveVikController controller)
        {
            // The element order, type then site id, matches the payload GetStandardValues sends to
            // its controller.
            var parameters = new object[] { type, siteId };
            var contentData = controller.GetAlveVikGenericsInSite(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
            return SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(contentData).Copy();
        }

        public static Dictionary<OpenAlveVikType, int> OnboardObjectsCreated(long siteId, IAlveVikController controller)
        {
            Dictionary<OpenAlveVikType, int> objectCount = new Dictionary<OpenAlveVikType, int>();
            DataTable dtController = AlveVikGenericsInSite(siteId, OpenAlveVikType.Controller, controller);
            // The first controller row is taken as the parent device, so an empty controller table
            // makes Rows[0] throw.
            int parentDeviceId = (int)dtController.Rows[0]["LogicalId"];

            // Each type costs its own controller round trip. Only rows whose ParentDeviceId equals
            // the controller's logical id are counted.
            objectCount.Add(OpenAlveVikType.Input, AlveVikGenericsInSite(siteId, OpenAlveVikType.Input, controller).AsEnumerable().Count(f => f.Field<int>("ParentDeviceId") == parentDeviceId));
            objectCount.Add(OpenAlveVikType.Output, AlveVikGenericsInSite(siteId, OpenAlveVikType.Output, controller).AsEnumerable().Count(f => f.Field<int>("ParentDeviceId") == parentDeviceId));
            objectCount.Add(OpenAlveVikType.Reader, AlveVikGenericsInSite(siteId, OpenAlveVikType.Reader, controller).AsEnumerable().Count(f => f.Field<int>("ParentDeviceId") == parentDeviceId));
            objectCount.Add(OpenAlveVikType.Area, AlveVikGenericsInSite(siteId, OpenAlveVikType.Area, controller).AsEnumerable().Count(f => f.Field<int>("ParentDeviceId") == parentDeviceId));

            return objectCount;
        }

        public Dictionary<string, int> List
        {
            get
            {
                // Returns the live dictionary itself, so callers see later rebuilds, and their
                // changes affect conversion.
                return list;
            }
        }
    }
}
