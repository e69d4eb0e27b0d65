/*
 * Supplies three Int32 type converters for editing AlveVik-related values in a property grid.
 * SolroviaGenericLogicalIdConverter refuses conversion from any source type for the BmsPointGroup
 * object type. LogicalIdTypeConverter accepts string input only for LegacyReader, Door and
 * DoorController instances whose Id is zero or negative. ControllerPortGroupIdConverter loads port
 * groups from the edited AlveVik's Controller into a description-to-id dictionary that its
 * ConvertTo and ConvertFrom then read, while still letting the user enter values outside that
 * list. Caught failures are shown through the edited object's DisplayProvider.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Text;
    using Solrovia.Attributes;
    using Solrovia.Serialization;

    using Messaging = Solrovia.Messaging;

    public class SolroviaGenericLogicalIdConverter : Int32Converter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The default is true for every source type; only an AlveVikGeneric whose type is
            // BmsPointGroup gets false, and any other instance type keeps true.
            bool result = true;

            try
            {
                AlveVikGeneric obj = context.Instance as AlveVikGeneric;

                if (obj != null)
                {
                    if (SolroviaGenericLogicalIdConverter.GetAlveVikType(obj.AlveVikType))
                    {
                        result = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns true only for BmsPointGroup; every other object type gives false.
        /// </summary>
        private static bool GetAlveVikType(Messaging.OpenAlveVikType objectType)
        {
            bool objectSet = false;

            if (objectType == Messaging.OpenAlveVikType.BmsPointGroup)
                objectSet = true;

            return objectSet;
        }
    }

    public class ControllerPortGroupIdConverter : Int32Converter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVik LogicalController = null;

            if (context != null)
                LogicalController = context.Instance as AlveVik;

            // When no AlveVik is being edited, the previously loaded entries are returned
            // unchanged.
            if (LogicalController != null)
            {
                try
                {
                    // Port groups come back from the controller call directly as a DataTable, with
                    // no serialization step.
                    DataTable source = LogicalController.Controller.GetControllerPortGroups();

                    // Clearing follows the fetch, so a failed fetch keeps the old entries.
                    list.Clear();

                    foreach (DataRow row in source.Rows)
                    {
                        StringBuilder sb = new StringBuilder();

                        // Keys read "LogicalId. ObjectName"; LogicalId 2 with ObjectName Lobby
                        // gives "2. Lobby".
                        sb.Append(row["LogicalId"]);
                        sb.Append(". ");
                        sb.Append(row["ObjectName"]);

                        // Id is parsed from its text with the invariant culture, so any column
                        // type whose text is an int works, and out-of-range text throws
                        // OverflowException; a repeated description makes Add throw
                        // ArgumentException, which ends the load with the earlier rows kept.
                        list.Add(sb.ToString(), int.Parse(row["Id"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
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

            return new System.ComponentModel.TypeConverter.StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Returning false lets the grid accept values typed outside the drop-down.
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                if (destinationType == typeof(long))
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
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string LogicalControllerDescription = string.Empty;

            try
            {
                // Only int values headed for string are resolved from list; other pairs fall
                // through to Int32Converter.
                if (destinationType == typeof(string) && value is int)
                {

                    // A positive id not yet cached forces a reload; an id of zero or less, or one
                    // still missing after the reload, yields the empty string.
                    if ((int)value > 0 && !this.list.ContainsValue((int)value))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, int> pair in this.list)
                    {
                        if (pair.Value == (int)value)
                        {
                            LogicalControllerDescription = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    LogicalControllerDescription = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return LogicalControllerDescription;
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
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string description = value as string;
                if (description != null)
                {
                    // An empty string maps to 0, so clearing the text resets the value instead of
                    // failing the lookup.
                    if (string.IsNullOrEmpty(description))
                    {
                        result = 0;
                    }
                    else
                    {
                        // Any other text must equal a cached key; unknown text throws
                        // KeyNotFoundException, which is reported and leaves the result null.
                        result = this.list[description];
                    }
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

        #region Private fields

        /// <summary>
        /// Description-to-id map that GetStandardValues fills and both conversion directions read.
        /// </summary>
        private Dictionary<string, int> list = new Dictionary<string, int>();

        #endregion
    }

    public class LogicalIdTypeConverter : Int32Converter
    {
        /// <summary>
        /// With no drop-down, the value is edited only as typed text.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                if (sourceType == typeof(string))
                {
                    // The is-tests also accept subclasses, and each early return bypasses result,
                    // allowing string input only when the object's Id is zero or less.
                    if (context.Instance is LegacyReader)
                    {
                        LegacyReader reader = context.Instance as LegacyReader;
                        return reader.Id <= 0;
                    }
                    else if (context.Instance is Door)
                    {
                        Door reader = context.Instance as Door;
                        return reader.Id <= 0;
                    }
                    else if (context.Instance is DoorController)
                    {
                        DoorController reader = context.Instance as DoorController;
                        return reader.Id <= 0;
                    }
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

            // This is reached with false for string input on any other instance type, and with the
            // base answer for non-string sources.
            return result;
        }
    }
}
