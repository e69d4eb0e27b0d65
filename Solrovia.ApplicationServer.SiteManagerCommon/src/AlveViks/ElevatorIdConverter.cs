namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using Solrovia.Attributes;
    using Solrovia.Messaging;
    using Solrovia.Serialization;

    /// <summary>
    /// Maps elevator ids to labels of the form "LogicalId. ObjectName" read from the controller of
    /// the device being edited, so LogicalId 3 named "Lobby" shows as "3. Lobby".
    /// </summary>
    public class ElevatorIdConverter : Int64Converter
    {
        /// <summary>
        /// Label-to-id cache used by both conversion directions. Only GetStandardValues refills it,
        /// and it stays as last filled when that call has no device to ask.
        /// </summary>
        Dictionary<string, long> list = new Dictionary<string, long>();

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns a StandardValuesCollection containing the possible list of values that can be assigned to an object's property. 
        /// The returned StandardValuesCollection can either be an exclusive or nonexclusive list of standard values.
        /// An exclusive list means that the only valid values are those contained in the list. 
        /// A non-exclusive list means that there are other valid values besides those in the list. 
        /// You should always call the GetStandardValuesSupported and GetStandardValuesExclusive methods before calling this method.
        /// If GetStandardValuesSupported and GetStandardValuesExclusive both return true, 
        /// this method should return a list of the only valid values that can be applied for the object's property.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context. 
        /// You can use this object to get additional information about the environment 
        /// this converter is being invoked from.  
        /// This may be a null reference (Nothing in Visual Basic), 
        /// so you should always check.  
        /// Also, properties on the context object may also return null reference (Nothing in Visual Basic).</param>
        /// <returns>A StandardValuesCollection that holds a standard set of values that are supported 
        /// by the object this ITypeDescriptorContext describes when overridden 
        /// in a derived class; otherwise, a null reference (Nothing in Visual Basic).</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DeviceSolrovia1065EC device = null;
            if (context != null)
                device = context.Instance as DeviceSolrovia1065EC;

            if (device != null)
            {
                try
                {
                    // The request is the alveVik type followed by the site id, sent
                    // BinaryFormatter-serialized, and the reply is a BinaryFormatter-serialized
                    // DataTable.
                    object[] alveViksCollectionRequest =
                        new object[] { OpenAlveVikType.Elevator, device.SiteId };

                    byte[] bytes = device.Controller.GetAlveVikCollectionNodeContentDetail(
                        SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(
                        alveViksCollectionRequest));

                    DataTable elevators = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(bytes).Copy();

                    // Cleared only once the table has arrived, so a failed request keeps the
                    // previous entries. A failure inside the loop leaves only the rows added
                    // before it.
                    list.Clear();

                    foreach (DataRow elevator in elevators.Rows)
                    {
                        System.Text.StringBuilder nameBuilder = new System.Text.StringBuilder();
                        nameBuilder.Append(elevator["LogicalId"]);
                        nameBuilder.Append(". ");
                        nameBuilder.Append(elevator["ObjectName"]);

                        // The unbox needs an Int64 Id column, and Add throws when two rows give
                        // the same label. Either exception lands in the catch below.
                        list.Add(nameBuilder.ToString(), (long)elevator["Id"]);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        IPropertyObject propObj = context.Instance as IPropertyObject;

                        propObj.DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // The standard values are the ids, not the labels. The grid renders each one through
            // ConvertTo.
            return new TypeConverter.StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(
            ITypeDescriptorContext context,
            Type destinationType)
        {
            bool ok = false;
            try
            {
                if (destinationType == typeof(long))
                    ok = true;
                else
                    ok = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex)
            {
                IPropertyObject alveVik = context.Instance as IPropertyObject;
                alveVik.DisplayProvider.DisplayError(ex);
            }

            return ok;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType)
        {
            // Stays empty when the id is not found, is zero or negative, or an exception is
            // caught.
            string label = string.Empty;
            try
            {
                // Only long-to-string uses the cached labels. A positive id that is missing causes
                // one reload before the search, while zero or negative ids never reload.
                if (destinationType == typeof(string) && value is long)
                {
                    // If Id isn't present in the list
                    if ((long)value > 0 && !list.ContainsValue((long)value))
                    {
                        // Recreate the list
                        this.GetStandardValues(context);
                    }

                    foreach (var pair in list)
                    {
                        if (pair.Value == (long)value)
                        {
                            label = pair.Key;
                            break;
                        }
                    }
                }
                else
                    label = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    IPropertyObject alveVik = context.Instance as IPropertyObject;
                    alveVik.DisplayProvider.DisplayError(ex);
                }
            }

            return label;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(
            ITypeDescriptorContext context,
            Type sourceType)
        {
            bool ok = false;
            try
            {
                if (sourceType == typeof(string))
                    ok = true;
                else
                    ok = base.CanConvertFrom(context, sourceType);
            }
            catch (Exception ex)
            {
                IPropertyObject alveVik = context.Instance as IPropertyObject;
                alveVik.DisplayProvider.DisplayError(ex);
            }

            return ok;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(
            ITypeDescriptorContext context,
            CultureInfo culture,
            object value)
        {
            object result = null;

            try
            {
                string stringValue = value as string;
                // Labels map back through the cache only. An unknown label throws
                // KeyNotFoundException, which the catch turns into a null result.
                if (stringValue != null)
                    result = list[stringValue];
                else
                    result = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    IPropertyObject alveVik = context.Instance as IPropertyObject;
                    alveVik.DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }
    }
}
