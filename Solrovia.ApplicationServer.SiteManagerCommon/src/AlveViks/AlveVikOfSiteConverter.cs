/*
 * Supplies a property grid drop-down of site objects, shown as "LogicalId. ObjectName" and stored
 * as their Int64 record Id. GetStandardValues asks the provider instance for its AlveVik, picks
 * the object type from the property's AlveVikTypeAttribute, fetches a DataTable through the
 * AlveVik's Controller and rebuilds the shared name-to-Id dictionary. ConvertTo reads that
 * dictionary to turn one Id or a collection of Ids into display text, reloading it when a context
 * is given. ConvertFrom only looks names up in it, so a GetStandardValues or ConvertTo call must
 * have filled it first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;

using Solrovia.Messaging;
using Solrovia.Serialization;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Values these overrides do not handle fall through to the Int64Converter base.
    /// </summary>
    public class AlveVikOfSiteConverter : Int64Converter
    {
        /// <summary>
        /// Maps display text to record Id. Keys must be unique, because Add throws on a repeated
        /// display string; the dictionary is cleared and refilled by GetStandardValues.
        /// </summary>
        private Dictionary<string, long/*ID*/> list = new Dictionary<string, long>();

        /// <summary>
        /// Var.  The dictionary of items.
        /// </summary>
        public Dictionary<string, long> List
        {
            // Returns the field's own dictionary instance, so a derived converter such as
            // DeviceIOOfSiteConverter can clear and refill the same data that ConvertTo and
            // ConvertFrom read.
            get { return this.list; }
        }

        /// <summary>
        /// Returns null, meaning no list, when the context, its property descriptor, the provider,
        /// the AlveVik or its Controller is missing; otherwise the Ids of the rebuilt dictionary.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context == null || context.PropertyDescriptor == null)
                return null;

            // What is the parent object?
            IAlveVikProvider alveVikProvider = context.Instance as IAlveVikProvider;

            if (alveVikProvider == null)
                return null;

            AlveVik alveVik = alveVikProvider.GetAlveVik();

            // The Controller is the only source of data used below, so nothing can be loaded
            // without it.
            if (alveVik == null || alveVik.Controller == null)
            {
                return null;
            }

            // Is there an attribute that indicates AlveVik type?
            AlveVikTypeAttribute po_attr = context.PropertyDescriptor.Attributes[typeof(AlveVikTypeAttribute)] as AlveVikTypeAttribute;
            // Unknown is used when the property has no AlveVikTypeAttribute, and it is passed to
            // the controller unchanged.
            OpenAlveVikType objectType = OpenAlveVikType.Unknown; // Default to all

            if (po_attr != null)
            {
                objectType = po_attr.ObjectType;
            }

                        //Get object collection table
            DataTable dt;
            // Time schedules come from their own controller call, which takes no site Id; every
            // other type is requested per site.
            if (objectType == OpenAlveVikType.TimeSchedule)
            {
                dt = alveVik.Controller.GetAllTimeSchedules();
            }
            else
            {
                // The request is an object array of [type, site Id], sent through BinaryFormatter;
                // the reply bytes deserialize to a DataTable.
                object[] collectionType = { objectType, alveVik.SiteId };
                byte[] ba_collectionType = alveVik.Controller.GetAlveVikCollectionNodeContentDetail(collectionType.SerializeToByteArrayUsingBinaryFormatter<object[]>());
                dt = ba_collectionType.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>();
            }

            // Create detail
            this.list.Clear();

            // The dictionary was cleared before this point, so a time-schedule request from a
            // provider that is not a TimeScheduleCondition leaves it empty.
            if (objectType == OpenAlveVikType.TimeSchedule)
            {
                // Keeps only rows whose TimeScheduleHardwareType text equals the None, Area8001 or
                // Reader8001 enum name.
                var ts_display = dt.AsEnumerable()
                                   .Where(f => (f.Field<string>("TimeScheduleHardwareType") == TimeScheduleHardwareType.None.ToString()
                                               || f.Field<string>("TimeScheduleHardwareType") == TimeScheduleHardwareType.Area8001.ToString()
                                               || f.Field<string>("TimeScheduleHardwareType") == TimeScheduleHardwareType.Reader8001.ToString())
                                        );
                if (alveVikProvider is TimeScheduleCondition)
                {
                    foreach (DataRow row in ts_display)
                    {
                        // Must have logical Id
                        StringBuilder sbObjInfo = new StringBuilder();
                        sbObjInfo.Append(row["LogicalId"]);
                        sbObjInfo.Append(". ");
                        sbObjInfo.Append(row["ObjectName"]);

                        // For example, LogicalId 12, ObjectName "Lobby" and Id 345 give the entry
                        // "12. Lobby" → 345; the Id column must hold an Int64 for the cast.
                        this.list.Add(sbObjInfo.ToString(), (long)row["Id"]);
                    }
                }
            }
            else
            {
                // Rows of every non-schedule type are taken unfiltered, and a repeated display
                // string makes Add throw.
                foreach (DataRow row in dt.Rows)
                {
                    // Must have logical Id
                    StringBuilder sbObjInfo = new StringBuilder();
                    sbObjInfo.Append(row["LogicalId"]);
                    sbObjInfo.Append(". ");
                    sbObjInfo.Append(row["ObjectName"]);

                    this.list.Add(sbObjInfo.ToString(), (long)row["Id"]);
                }
            }

            // Only the Ids are offered; the grid shows each one as text through ConvertTo.
            StandardValuesCollection svc = new StandardValuesCollection(this.list.Values);
            return svc;
        }

        /// <summary>
        /// True limits the grid to the listed Ids, so free text cannot be typed.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Verify that the values in the list are the ONLY valid options.  That is, make the combobox a drop-down list
            return true;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }


        /// <summary>
        /// Single ID to name.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;

            // Single Id: the dictionary is reloaded only for a positive Id that is not already
            // cached. An Id of 0 or below, or one still absent after reloading, yields an empty
            // string.
            if (destinationType == typeof(string) && value is Int64)
            {
                if ((long)value > 0 && !list.ContainsValue((long)value))
                {
                    // This loads the list, just in case
                    if (context != null)
                    {
                        this.GetStandardValues(context);
                    }
                }

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (KeyValuePair<string, long> item in list)
                {
                    // Ids are looked up by value, and the first matching entry supplies the text.
                    if (item.Value == (long)value)
                    {
                        retVal = item.Key;
                        break;
                    }
                }
            }
                // Multiple ID's to names
            else if (destinationType == typeof(string) && value is ICollection<long>)
            {
                // This loads the list, just in case
                if (context != null)
                {
                    // A collection always triggers a reload when a context is present.
                    this.GetStandardValues(context);
                }

                ICollection<long> lValue = (ICollection<long>)value;
                StringBuilder sb = new StringBuilder();

                // ReSharper disable once LoopCanBeConvertedToQuery
                foreach (KeyValuePair<string, long> item in list)
                {
                    // Output follows dictionary order, not the input order. If the dictionary
                    // lists "1. A"→7 before "2. B"→3, then the input {3, 7} gives "1. A, 2. B".
                    // Ids that are not in the dictionary are dropped.
                    if (lValue.Contains(item.Value))
                    {
                        if (sb.Length > 0)
                            sb.Append(", ");

                        sb.Append(item.Key);
                    }
                }

                retVal = sb.ToString();
            }
            else
            {
                // The base result is cast to string, so this path suits only conversions that
                // produce text.
                retVal = (string)base.ConvertTo(context, culture, value, destinationType);
            }

            return retVal;
        }

        /// <summary>
        /// Single name to ID.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Any string is accepted here; whether it matches is decided in ConvertFrom.
            return (sourceType == typeof(String)
                    || base.CanConvertFrom(context, sourceType));
        }

        public override object ConvertFrom(ITypeDescriptorContext context,
                System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;

            // Single
            string sValue = value as string;

            if (sValue != null)
            {
                // Uses only the cached dictionary without reloading; a name not in it makes the
                // indexer throw KeyNotFoundException.
                retVal = list[sValue];
            }
            else
            {
                retVal = base.ConvertFrom(context, culture, value);
            }

            return retVal;
        }
    }
}
