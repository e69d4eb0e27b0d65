/*
 * Lets a property editor show enum-typed settings as localized drop-down text and turn the chosen
 * text back into the enum value, plus one converter for COM port names. Each enum converter keeps
 * its own dictionary from display text to value. GetStandardValues rebuilds that dictionary from
 * the enum members and resource strings, and ConvertTo and ConvertFrom fill it on first use when
 * it is empty, so text and value round-trip through the same map. A NotSupportedException raised
 * during a conversion is shown through the display provider of the object being edited, so
 * context.Instance must be an IPropertyObject. The COM port converter offers Com1 to Com256 but
 * also accepts typed names, normalizing the number and rejecting text that is not in the Com form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;
using Solrovia.Emcs.ConfigurationContracts;
using PM = Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.ProtocolService
{
    /// <summary>
    /// Converts PhysicalLayerProtocol values to and from localized display text. Unlike the other
    /// enum converters here, it leaves PhysicalLayerProtocol.None out of both the offered values
    /// and the text map.
    /// </summary>
    public class PhysicalProtocolTypeConverter : EnumConverter
    {
        /// <summary>
        /// Maps display text to value. Only GetStandardValues fills it. ConvertTo and ConvertFrom
        /// call it when the map is empty.
        /// </summary>
        private Dictionary<string, PhysicalLayerProtocol> list = new Dictionary<string, PhysicalLayerProtocol>();

        #region Constructor
        /// <summary>
        /// The type argument goes to EnumConverter, which handles every conversion this class
        /// passes on to the base.
        /// </summary>
        public PhysicalProtocolTypeConverter(Type type)
            : base(type)
        {
        }

        #endregion

        #region TypeConverter overrides
        /// <summary>
        /// Returning true tells the editor to ask GetStandardValues for a list of choices.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Stays null if building the map fails, so the caller then gets no list of choices.
            TypeConverter.StandardValuesCollection res = null;
            try
            {
                // Clearing first lets each call rebuild the map from current resource text, so Add
                // does not fail on keys left by an earlier call.
                list.Clear();
                // Each member's name, from its ToString, is appended to the resource key prefix. A
                // member named X looks up ProtocolServiceConfig_PhysicalLayerProtocol_X, and that
                // text becomes the member's map key.
                foreach (PhysicalLayerProtocol item in Enum.GetValues(typeof(PhysicalLayerProtocol)))
                {
                    // Because None is skipped, it is never offered, and ConvertTo finds no text
                    // for it and returns an empty string. If two members yield the same text, Add
                    // throws and the general catch reports it, leaving only the entries added
                    // before that point.
                    if (item != PhysicalLayerProtocol.None)
                        list.Add (ResourceManager.GetString("ProtocolServiceConfig_PhysicalLayerProtocol_" + item), item);
                }
                // The offered values are the enum values themselves, not their text; each is shown
                // by converting it through ConvertTo.
                res = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch(Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            // Null means the map could not be built and the error has already been shown through
            // the edited object's display provider.
            return res;
        }

        /// <summary>
        /// True limits the user to the offered values, so the drop-down cannot be overtyped with
        /// free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Reports support for conversion to the enum type itself and otherwise defers to
        /// EnumConverter. A NotSupportedException from the base is shown to the user, and the
        /// method then answers false.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;
            try
            {
                if (destinationType == typeof(PhysicalLayerProtocol))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch(NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        /// <summary>
        /// Turns an enum value into its localized text by searching the map; any other value or
        /// destination type goes to EnumConverter.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;
            try
            {
                // Both conditions must hold. For example, a string or an integer value falls to
                // the base converter even when the destination is string.
                if (destinationType == typeof(string) && value is PhysicalLayerProtocol)
                {
                    // An empty map means GetStandardValues has not yet run on this instance, so it
                    // is filled here. If filling fails, the map stays empty and the search below
                    // finds nothing.
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // The map is keyed by text, so finding the text for a value is a linear scan
                    // that stops at the first pair whose value matches.
                    foreach (KeyValuePair<string, PhysicalLayerProtocol> pair in list)
                    {
                        if (pair.Value == (PhysicalLayerProtocol)value)
                        {
                            retVal = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch(NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            // Empty string when the value has no entry, as with None, or when the base converter
            // threw NotSupportedException.
            return retVal;
        }

        /// <summary>
        /// Accepts strings, the form in which the editor sends a chosen value back, and otherwise
        /// asks EnumConverter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        /// <summary>
        /// Turns display text back into the enum value by direct dictionary lookup; non-string
        /// input goes to EnumConverter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;
            try
            {
                string val = value as string; 
                if (val != null)
                {
                    // Filling on demand lets text be parsed even when the drop-down has never been
                    // opened on this instance.
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // The lookup uses the dictionary's default string comparer, so the text must
                    // equal the resource text exactly, including case and spacing.
                    retVal = list[val];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch(NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            // Null when the base converter threw NotSupportedException and the error was
            // displayed.
            return retVal;
        }

        #endregion 
    }

    /// <summary>
    /// Converts CriticalLevel values to and from localized display text with the same map-based
    /// scheme as the physical layer converter, but offers every member of the enum, with none left
    /// out.
    /// </summary>
    public class CriticalLevelTypeConverter : EnumConverter
    {
        /// <summary>
        /// Maps display text to CriticalLevel. It stays empty until GetStandardValues runs, which
        /// either conversion method triggers when it finds the map empty.
        /// </summary>
        private Dictionary<string, PM.CriticalLevel> list = new Dictionary<string, PM.CriticalLevel>();

        #region Constructor
        public CriticalLevelTypeConverter(Type type)
            : base(type)
        {
        }

        #endregion

        #region TypeConverter overrides

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection res = null;
            try
            {
                // Without this clear, a second request for the list would try to add keys that are
                // already present.
                list.Clear();
                foreach (PM.CriticalLevel item in Enum.GetValues(typeof(PM.CriticalLevel)))
                {
                    // Keys come from ProtocolServiceConfig_CriticalLevel_ plus the member name, so
                    // every level, including any zero or default member, gets an entry.
                    list.Add (ResourceManager.GetString("ProtocolServiceConfig_CriticalLevel_" + item), item);
                }
                res = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch(Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            return res;
        }

        /// <summary>
        /// True here, unlike in the COM port converter, so only the localized levels can be chosen.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;
            try
            {
                if (destinationType == typeof(PM.CriticalLevel))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;
            try
            {
                // With the map filled, a CriticalLevel value is matched against each pair and its
                // text returned. A value not in the map, such as a number outside the defined
                // members, yields an empty string.
                if (destinationType == typeof(string) && value is PM.CriticalLevel)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, PM.CriticalLevel> pair in list)
                    {
                        if (pair.Value == (PM.CriticalLevel)value)
                        {
                            retVal = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        /// <summary>
        /// Strings are accepted because they are what the editor returns after a choice; other
        /// source types are judged by EnumConverter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;
            try
            {
                string val = value as string; 
                if (val != null)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // Unknown text throws KeyNotFoundException past this catch.
                    retVal = list[val];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        #endregion
    }

    /// <summary>
    /// Converts LinkLayerProtocol values to and from localized text. Every member is offered, keyed
    /// by the resource ProtocolServiceConfig_LinkLayerProtocol_ plus the member name.
    /// </summary>
    public class LinkProtocolTypeConverter : EnumConverter
    {
        /// <summary>
        /// There is one map per converter instance, so each instance fills its own map on first
        /// use.
        /// </summary>
        private Dictionary<string, LinkLayerProtocol> list = new Dictionary<string, LinkLayerProtocol>();

        #region Constructor
        public LinkProtocolTypeConverter(Type type)
            : base(type)
        {
        }

        #endregion

        #region TypeConverter overrides

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection res = null;
            try
            {
                // Rebuilding on every request means resource text is read again each time the list
                // is shown, while conversions use whatever the map held after the last rebuild.
                list.Clear();
                foreach (LinkLayerProtocol item in Enum.GetValues(typeof(LinkLayerProtocol)))
                {
                    list.Add (ResourceManager.GetString("ProtocolServiceConfig_LinkLayerProtocol_" + item), item);
                }
                res = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch(Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            return res;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;
            try
            {
                if (destinationType == typeof(LinkLayerProtocol))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is LinkLayerProtocol)
                {
                    // The same map serves both directions, so the text produced here is exactly
                    // the key that ConvertFrom expects back.
                    if (list.Count == 0)
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, LinkLayerProtocol> pair in list)
                    {
                        if (pair.Value == (LinkLayerProtocol)value)
                        {
                            retVal = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;
            try
            {
                string val = value as string; 
                if (val != null)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // Unknown text throws KeyNotFoundException past this catch.
                    retVal = list[val];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        #endregion 
    }

    /// <summary>
    /// Converts SessionLayerProtocol values to and from localized text, keyed by
    /// ProtocolServiceConfig_SessionLayerProtocol_ plus the member name, with all members offered.
    /// </summary>
    public class SessionProtocolTypeConverter : EnumConverter
    {
        private Dictionary<string, SessionLayerProtocol> list = new Dictionary<string, SessionLayerProtocol>();

        #region Constructor
        public SessionProtocolTypeConverter(Type type)
            : base(type)
        {
        }

        #endregion

        #region TypeConverter overrides

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The general catch covers any failure while the map is built, such as a duplicate display
        /// text rejected by Add, and reports it rather than letting it reach the editor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Want to handle all exceptions at this point.")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection res = null;
            try
            {
                list.Clear();
                foreach (SessionLayerProtocol item in Enum.GetValues(typeof(SessionLayerProtocol)))
                {
                    list.Add (ResourceManager.GetString("ProtocolServiceConfig_SessionLayerProtocol_" + item), item);
                }
                res = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch(Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            return res;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;
            try
            {
                if (destinationType == typeof(SessionLayerProtocol))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;
            try
            {
                // A value of another enum type fails the is test and goes to the base converter.
                if (destinationType == typeof(string) && value is SessionLayerProtocol)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, SessionLayerProtocol> pair in list)
                    {
                        if (pair.Value == (SessionLayerProtocol)value)
                        {
                            retVal = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        /// <summary>
        /// Text chosen in the editor arrives here as a string and is looked up in the map filled by
        /// GetStandardValues.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;
            try
            {
                // The as cast yields null for non-strings and for null input, both of which then
                // go to the base converter.
                string val = value as string; 
                if (val != null)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // Unknown text throws KeyNotFoundException past this catch.
                    retVal = list[val];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        #endregion 
    }

    /// <summary>
    /// Converts NodeType values to and from localized text, using resource keys
    /// ProtocolServiceConfig_NodeType_ plus the member name and offering all members.
    /// </summary>
    public class PermanentDeviceTypeConverter : EnumConverter
    {
        private Dictionary<string, PM.NodeType> list = new Dictionary<string, PM.NodeType>();

        #region Constructor
        public PermanentDeviceTypeConverter(Type type)
            : base(type)
        {
        }

        #endregion

        #region TypeConverter overrides
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection res = null;
            try
            {
                list.Clear();
                // Every NodeType member is added, so the list shown matches the full enum, in the
                // order Enum.GetValues returns.
                foreach (PM.NodeType item in Enum.GetValues(typeof(PM.NodeType)))
                {
                    list.Add (ResourceManager.GetString("ProtocolServiceConfig_NodeType_" + item), item);
                }
                res = new TypeConverter.StandardValuesCollection(list.Values);
            }
            catch(Exception ex)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
            }
            return res;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;
            try
            {
                if (destinationType == typeof(PM.NodeType))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is PM.NodeType)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, PM.NodeType> pair in list)
                    {
                        if (pair.Value == (PM.NodeType)value)
                        {
                            retVal = pair.Key;
                            break;
                        }
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            // An empty string also results when the map could not be built, since the scan then
            // has nothing to match.
            return retVal;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool retVal = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object retVal = null;
            try
            {
                string val = value as string; 
                if (val != null)
                {
                    if (list.Count == 0)
                        GetStandardValues(context);

                    // Unknown text throws KeyNotFoundException past this catch.
                    retVal = list[val];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        #endregion 
    }

    /// <summary>
    /// Converts from either the integer or text value of the ComPort Enumerator
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ComPort")]
    public class ComPortNameConverter : StringConverter
    {
        /// <summary>
        /// Prefix of every port name. The code below hard-codes its length, 3, when checking and
        /// splitting names, so the two must stay in step.
        /// </summary>
        private const string comName = "Com";

        /// <summary>
        /// Turns on the drop-down list of port names built by GetStandardValues.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            TypeConverter.StandardValuesCollection res = null;
            try
            {
                // A fixed list of 256 names where index i holds port i + 1, so items[0] is Com1
                // and items[255] is Com256.
                string[] items = new string[256];
                for (int i = 0; i < 256; i++)
                {
                    // Invariant culture formatting keeps the number independent of the user's
                    // culture settings.
                    items[i] = comName + (i + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                res = new TypeConverter.StandardValuesCollection(items);
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            // Null only if building the list raised NotSupportedException; other exceptions are
            // not caught here.
            return res;
        }

        /// <summary>
        /// You can only choose from the list, you cannot apply your own values.
        /// </summary>
        /// <param name="context"></param>
        /// <returns>false if you can enter your own value as well as choosing from the list.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // False lets the user type a name that is not in the list, such as a port above 256.
            // ConvertFrom then checks that text.
            return false;
        }

        /// <summary>
        /// Identifies if the converter can be converted to other types
        /// In this case its only possible to convert between string and the COMPort class
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Only string is claimed here, since this converter works on string values; other
            // targets are left to StringConverter.
            bool retVal = false;
            try
            {
                if (destinationType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            
            return retVal;
        }

        /// <summary>
        /// Converts from the value to the destinationType
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;

            try
            {
                // A non-string value gives null here and goes to the base converter.
                var str = value as string;
                if (destinationType == typeof(string) && str != null)
                {
                    // An ordinal IndexOf of 0 means the text starts with Com in exactly that case.
                    // A length above 3 requires something after the prefix.
                    if (str.IndexOf(comName, StringComparison.Ordinal) == 0 && str.Length > 3)
                    {
                        // Joining the prefix and the remainder gives back the same text, so Com12
                        // converts to Com12; no number check is made in this direction.
                        retVal = comName + str.Substring(3);
                    }

                    // Text without the prefix, such as COM1 or a bare 5, or the prefix alone,
                    // leaves retVal empty and is converted by StringConverter instead.
                    if (string.IsNullOrEmpty(retVal))
                        retVal = (string) base.ConvertTo(context, culture, value, destinationType);
                }
                else
                {
                    retVal = (string) base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        /// <summary>
        /// Determines if the converter can convert from the value to the destination type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Claims strings only, which is what the editor supplies when the user picks or types
            // a port name.
            bool retVal = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            return retVal;
        }

        /// <summary>
        /// Converts the object from the specified type into the object type.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Stays null unless the text matches the Com form; a null here triggers the exception
            // below.
            object retVal = null;
            try
            {
                var str = value as string;
                if (str != null)
                {
                    // Same prefix test as in ConvertTo: case-sensitive, and at least one character
                    // must follow Com.
                    if (str.IndexOf(comName, StringComparison.Ordinal) == 0 && str.Length > 3)
                    {
                        // The initial 1 is overwritten by TryParse, which sets the out value
                        // whether or not parsing succeeds.
                        var numPos = 1;
                        // int.TryParse with default styles accepts surrounding spaces and a sign.
                        // So Com007 becomes Com7, Com 5 becomes Com5 and Com-2 stays Com-2, while
                        // Com1a fails and leaves retVal null.
                        if (int.TryParse(str.Substring(3), out numPos))
                        {
                            // The number is written back in invariant form, so the resulting name
                            // carries no leading zeros or spaces.
                            retVal = comName + numPos.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }
                    }
                }
                // Also reached for non-string input, so anything other than well-formed Com text
                // ends in this exception.
                if (retVal == null)
                {
                    // Throwing means ConvertFrom never hands back null for rejected text; the
                    // error carries the localized format message.
                    throw new Exceptions.SolroviaException(ResourceManager.GetString("ProtocolServiceConfiguration_ComPortFormat"));
                }
            }
            catch (NotSupportedException e)
            {
                ((Solrovia.Attributes.IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(e);
            }
            // On success this is the normalized name, for example Com7 for input Com07.
            return retVal;
        }
    }
}
