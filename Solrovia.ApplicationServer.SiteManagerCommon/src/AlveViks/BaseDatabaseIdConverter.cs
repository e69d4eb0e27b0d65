/*
 * Converts 64-bit database ids to display names and back for a property grid, using a name-to-id
 * dictionary that GetStandardValues refills from the server. GetStandardValues sends the object
 * type and the edited object's site id, serialized with the binary formatter, to that object's
 * controller. It then loads each returned row as a formatted name mapped to its Id, optionally
 * preceded by a "none" entry with id 0. ConvertTo finds a name by id, refreshing the dictionary
 * first when a positive id is missing, while ConvertFrom finds an id by name, so a name can only
 * be parsed back after a refresh has loaded it. Exceptions caught during conversion are passed to
 * the edited object's display provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public abstract class BaseDatabaseIdConverter : Int64Converter
    {

        /// <summary>
        /// Maps display name to database id. It is shared by every conversion on this converter
        /// instance, so ConvertFrom only recognizes names loaded by the latest refresh.
        /// </summary>
        private readonly Dictionary<string, Int64> list = new Dictionary<string, Int64>();
        private readonly OpenAlveVikType objectType;
        /// <summary>
        /// When true, each rebuilt dictionary gets a "none" entry with id 0 before the server rows.
        /// </summary>
        private readonly bool noneIncluded;

        /// <summary>
        /// Leaves objectType at its default value and noneIncluded false.
        /// </summary>
        protected BaseDatabaseIdConverter()
        {
        }

        protected BaseDatabaseIdConverter(OpenAlveVikType type)
            : this(type, false)
        {
        }

        protected BaseDatabaseIdConverter(OpenAlveVikType type, bool noneIncluded)
        {
            this.objectType = type;
            this.noneIncluded = noneIncluded;
        }


        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returning true makes the list exclusive, so the grid offers only the listed values and
        /// no free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {

            // Only an AlveVik instance can supply the site id and controller; for any other
            // instance, the current dictionary values are returned unchanged.
            var propertyObject = (context == null) ? null : context.Instance as AlveVik;
            if (propertyObject != null)
            {
                try
                {
                    var parameters = new object[] { objectType, propertyObject.SiteId };
                    var parameterBytes = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(parameters);
                    var resultBytes = propertyObject.Controller.GetAlveVikCollectionNodeContentDetail(parameterBytes);
                    var result = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(resultBytes).Copy();

                    // The dictionary is cleared just before refilling, so if a later step throws,
                    // it keeps only the entries added up to that point.
                    list.Clear();
                    if (noneIncluded)
                    {
                        list.Add(CommonUtilities.FormatObjectName(0, ResourceManager.GetString("AlveVik_ObjectName_None")), 0);
                    }
                    foreach (DataRow row in result.Rows)
                    {
                        var objectName = CommonUtilities.FormatObjectName((int)row["LogicalId"], (string)row["ObjectName"]);
                        // A duplicate formatted name makes Add throw, which stops the load at that
                        // row.
                        list.Add(objectName, (long)row["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }
            // Returns the ids (the dictionary values), not the names.
            return new TypeConverter.StandardValuesCollection(List.Values);

        }
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;
            try
            {
                if (destinationType == typeof(Int64))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {

            string result = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is Int64)
                {
                    // Example: an id of 42 that is not in the dictionary triggers a server refresh
                    // first. An id of 0 or below never triggers one, so 0 resolves only when the
                    // "none" entry exists.
                    if ((Int64)value > 0 && !list.ContainsValue((Int64)value))
                    {
                        GetStandardValues(context);	// update converter dictionary
                    }
                    // This is a linear search by value; when no entry matches, the empty string
                    // set above is returned.
                    foreach (var item in list)
                    {
                        if (item.Value == (Int64)value)
                        {
                            result = item.Key;
                            break;
                        }
                    }
                }
                else
                {
                    result = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return result;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {

            object result = null;
            try
            {
                if (value is string)
                {
                    // Names must match a key exactly. An unknown name throws, and the catch shows
                    // the error when a context exists, so the method returns null.
                    result = list[(string)value];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the live dictionary itself, not a copy, so callers can see and change the
        /// converter's state.
        /// </summary>
        public Dictionary<string, long> List
        {
            get
            {
                return list;
            }
        }

    }
}
