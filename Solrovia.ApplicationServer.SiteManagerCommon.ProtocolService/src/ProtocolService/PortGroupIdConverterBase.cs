namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Attributes;

    /// <summary>
    /// Converter for communication port serial logical ID.
    /// </summary>
    public abstract class PortGroupIdConverterBase : Int32Converter
    {
        /// <summary>
        /// Dictionary containing the user defined Id (as a string), and the absolute ID as an int
        /// </summary>
        private readonly Dictionary<string, int> list = new Dictionary<string, int>();

        /// <inheritdoc />
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All exceptions handled at this point.")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            try
            {
                DataTable portData = this.GetPortData(context);
                this.list.Clear();
                if (portData != null && portData.Rows != null)
                {
                    foreach (DataRow row in portData.Rows)
                    {
                        string idString = this.GetIdString(row);
                        string displayText = string.Format(CultureInfo.InvariantCulture, "{0}. {1}", idString, row["ObjectName"].ToString());
                        int id = Convert.ToInt32(row["Id"], CultureInfo.InvariantCulture);
                        if (!this.list.ContainsKey(displayText)) this.list.Add(displayText, id);
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            // Return the names of the list. This is used by the property grid for showing a combobox with a list of the user defined Ids.
            return new StandardValuesCollection(this.list.Values);
        }

        /// <inheritdoc />
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The template Id must be in by the list returned by GetStandardValues.
            return true;
        }

        /// <inheritdoc />
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var result = false;

            try
            {
                if (destinationType == typeof(int))
                {
                    result = true;
                }
                else
                {
                    result = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string result = string.Empty;

            try
            {
                if (destinationType == typeof(string) && value is int)
                {
                    if (context != null && !this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> pair in this.list)
                    {
                        if (pair.Value == (int)value)
                        {
                            result = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var result = false;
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
            catch (NotSupportedException ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                var str = value as string;
                if (str != null)
                {
                    result = this.list[str];
                }
                else
                {
                    result = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the port group data from the singular source of truth for the port groups.
        /// </summary>
        /// <remarks>
        /// Depending on the scenario this will be derived from either a communication port (serial port, TCPIP port, or port group)
        /// or external connection (logical or port group).
        /// </remarks>
        /// <param name="context">Type descriptor context for the port group</param>
        /// <returns>Table containing port groups</returns>
        protected abstract DataTable GetPortData(ITypeDescriptorContext context);

        /// <summary>
        /// Provides the identifier string for the row.
        /// </summary>
        /// <param name="row">Row to derive the number from</param>
        /// <returns>Identifier for display</returns>
        public virtual string GetIdString(DataRow row)
        {
            var compoundId = new CompoundId(row, null, null);
            return compoundId.ToString();
        }
    }
}
