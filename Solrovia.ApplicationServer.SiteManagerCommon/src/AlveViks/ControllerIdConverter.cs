/*
 * Converts Int64 controller ids to and from "LogicalId. ObjectName" text for a property grid, and
 * offers the controllers of the edited object's site as the only allowed choices.
 * GetStandardValues fetches the site's object table through the edited AlveVik's Controller. It
 * fills a description-to-id dictionary and records whether any row has a legacy hardware type.
 * ConvertTo and ConvertFrom read that dictionary, so they only know entries loaded by an earlier
 * GetStandardValues call on the same instance; ConvertTo reloads when asked for a positive id it
 * lacks. Errors in the conversion methods are caught and shown through the edited object's
 * DisplayProvider.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Text;
    using System.Windows.Forms;
    using Solrovia.Attributes;
    using Solrovia.Serialization;
    using Messaging = Solrovia.Messaging;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia;

    /// <summary>
    /// Keeps state between calls in list and legacyController, so lookups only succeed for entries
    /// this instance loaded earlier.
    /// </summary>
    public class ControllerIdConverter : Int64Converter
    {
        /// <summary>
        /// Returning true makes the property grid offer a drop-down built from GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            AlveVik controller = null;

            if (context != null)
                controller = context.Instance as AlveVik;

            // When no AlveVik is being edited, nothing is reloaded and the ids already cached are
            // returned; on a fresh converter that collection is empty.
            if (controller != null)
            {
                try
                {
                    // Only AlveVikGeneric instances ask for objects the controller cannot
                    // configure to be included; the ternary just yields the result of the is-test.
                    bool includeObjectsNotConfigurableByController = controller is AlveVikGeneric ? true : false;
                    // The request is an object array of query type All, the owning site id and
                    // that flag, binary-serialized and sent; the reply is a binary-serialized
                    // DataTable, which is copied before use.
                    object[] objs = new object[] { Messaging.OpenAlveVikType.All, controller.SiteId, includeObjectsNotConfigurableByController };

                    byte[] data = controller.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter<object[]>(objs));
                    var source = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data).Copy();

                    // The list is cleared only after the fetch succeeded, so a failed request or
                    // deserialization leaves the previous entries in place.
                    list.Clear();

                    // The legacy flag is recomputed from scratch on each load; ConvertTo reads it
                    // when an id has no description.
                    this.legacyController = false;

                    foreach (DataRow row in source.Rows)
                    {
                        // Each key is LogicalId, a period and a space, then ObjectName; LogicalId
                        // 3 with ObjectName Main gives "3. Main".
                        StringBuilder sb = new StringBuilder();

                        sb.Append(row["LogicalId"]);
                        sb.Append(". ");
                        sb.Append(row["ObjectName"]);

                        // When two rows produce the same description, only the first row's id is
                        // kept, so the later id never appears in the drop-down.
                        if (!list.ContainsKey(sb.ToString()))
                            list.Add(sb.ToString(), (long)row["Id"]);

                        // The HardwareType text must name a HardwareType member; otherwise
                        // Enum.Parse throws, which stops the load with the rows read so far
                        // already in list.
                        var cardReaderType = (HardwareType)Enum.Parse(typeof(HardwareType), (string)row["HardwareType"]);

                        // A single legacy row is enough to set the flag for the whole list.
                        if (AlveVik.IsLegacyController(cardReaderType))
                            this.legacyController = true;
                    }
                }
                catch (Exception ex)
                {
                    // After the error is reported, the method still returns whatever list holds at
                    // that point.
                    if (context != null)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            // The collection holds ids, not descriptions; the grid shows each one through
            // ConvertTo.
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(list.Values);
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true; // no custom values allowed
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool result = false;

            try
            {
                // Long targets are reported as supported, and ConvertTo hands them to the base
                // Int64Converter.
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

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string controllerDescription = String.Empty;

            try
            {
                // Only long values bound for string use the cached descriptions; every other pair
                // goes to Int64Converter.
                if (destinationType == typeof(string) && value is long)
                {
                    // A positive id missing from the cache triggers a full reload; zero or
                    // negative ids never do, so they normally find no description.
                    if ((long)value > 0 && !this.list.ContainsValue((long)value))
                    {
                        this.GetStandardValues(context);
                    }

                    // This is a linear search over values because the dictionary is keyed by
                    // description; the first matching entry wins.
                    foreach (KeyValuePair<string, long> pair in this.list)
                    {
                        if (pair.Value == (long)value)
                        {
                            controllerDescription = pair.Key;
                            break;
                        }
                    }

                    // This fallback applies to an id with no description when the last load saw a
                    // legacy controller: the first enumerated entry's description is returned, and
                    // its id is written back to the edited object.
                    if (string.IsNullOrEmpty(controllerDescription) && context != null && this.legacyController)
                    {
                        // For example, value 0 with list {"1. Main": 17}, legacyController true
                        // and a Device instance returns "1. Main" and sets Device.ParentId to 17.
                        foreach (KeyValuePair<string, long> pair in this.list)
                        {
                            // The checks compare exact runtime types, so an instance of a subclass
                            // of any listed type matches none of them and gets an empty
                            // description.
                            if (context.Instance.GetType() == typeof(Device))
                            {
                                controllerDescription = pair.Key;
                                Device obj = context.Instance as Device;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(DoorController))
                            {
                                controllerDescription = pair.Key;
                                DoorController obj = context.Instance as DoorController;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(Keypad))
                            {
                                controllerDescription = pair.Key;
                                Keypad obj = context.Instance as Keypad;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(Vault))
                            {
                                controllerDescription = pair.Key;
                                Vault obj = context.Instance as Vault;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(PowerSupply))
                            {
                                controllerDescription = pair.Key;
                                PowerSupply obj = context.Instance as PowerSupply;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(AreaProfile))
                            {
                                controllerDescription = pair.Key;
                                AreaProfile obj = context.Instance as AreaProfile;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(CardType))
                            {
                                controllerDescription = pair.Key;
                                CardType obj = context.Instance as CardType;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(Counter))
                            {
                                controllerDescription = pair.Key;
                                Counter obj = context.Instance as Counter;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(SolroviaTimer))
                            {
                                controllerDescription = pair.Key;
                                SolroviaTimer obj = context.Instance as SolroviaTimer;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(Trigger))
                            {
                                controllerDescription = pair.Key;
                                Trigger obj = context.Instance as Trigger;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(Macro))
                            {
                                controllerDescription = pair.Key;
                                Macro obj = context.Instance as Macro;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(SolroviaAlarmUser))
                            {
                                controllerDescription = pair.Key;
                                SolroviaAlarmUser obj = context.Instance as SolroviaAlarmUser;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(BmsDevice))
                            {
                                controllerDescription = pair.Key;
                                BmsDevice obj = context.Instance as BmsDevice;
                                obj.ParentId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(BmsInput))
                            {
                                // The three BMS point types store the id in ControllerId rather
                                // than ParentId.
                                controllerDescription = pair.Key;
                                BmsInput obj = context.Instance as BmsInput;
                                obj.ControllerId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(BmsAction))
                            {
                                controllerDescription = pair.Key;
                                BmsAction obj = context.Instance as BmsAction;
                                obj.ControllerId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(BmsOutput))
                            {
                                controllerDescription = pair.Key;
                                BmsOutput obj = context.Instance as BmsOutput;
                                obj.ControllerId = pair.Value;
                            }

                            else if (context.Instance.GetType() == typeof(BmsMacro))
                            {
                                controllerDescription = pair.Key;
                                BmsMacro obj = context.Instance as BmsMacro;
                                obj.ParentId = pair.Value;
                            }

                            // The unconditional break limits the fallback to the first entry,
                            // whether or not a type matched.
                            break;
                        }
                    }
                }
                else
                {
                    // For other targets, the base Int64Converter result is returned cast to
                    // string.
                    controllerDescription = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            // Any caught failure returns the empty string, not null.
            return controllerDescription;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool result = false;

            try
            {
                // Strings are accepted so that the chosen drop-down text can be mapped back
                // through list.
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

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object result = null;

            try
            {
                string description = value as string;
                if (description != null)
                {
                    // The text must match a cached key exactly; an unknown description throws
                    // KeyNotFoundException, which is reported, and the method returns null.
                    result = this.list[description];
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
        /// Maps each displayed description to its controller id; only GetStandardValues fills it,
        /// and every conversion on this instance reads it.
        /// </summary>
        private Dictionary<string, long> list = new Dictionary<string, long>();

        /// <summary>
        /// True when the last load included a legacy hardware type; only the ConvertTo fallback
        /// reads it.
        /// </summary>
        private bool legacyController;

        #endregion
    }
}
