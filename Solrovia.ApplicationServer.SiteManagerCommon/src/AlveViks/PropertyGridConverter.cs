/*
 * Supplies property-grid conversion and editing for reader and site settings. Each enum converter
 * keeps a dictionary that maps localized display text, read from resource keys built from a prefix
 * plus the enum member name, to the enum value. GetStandardValues refills that dictionary.
 * ConvertTo looks up text by value and refills the dictionary first if the value is missing.
 * ConvertFrom looks up a value by text, so it depends on an earlier GetStandardValues or ConvertTo
 * call having filled the dictionary. Errors are passed to the instance's DisplayProvider instead
 * of being thrown, and the method then returns its default result. The editor and the string
 * converter at the end handle a comma-separated string of ConfigurationAreaModes names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Solrovia.Attributes;
using Solrovia.Emcs;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ResourceManagement;
using ResourceManager = Solrovia.ResourceManagement.ResourceManager;
using System.Data;
using TextBox = System.Windows.Forms.TextBox;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Shows ReaderSide as localized text, but offers a drop-down list only for readers whose
    /// controller is one of a fixed set of interface types.
    /// </summary>
    public class ReaderSideConverter : EnumConverter
    {
        /// <summary>
        /// Maps localized text to value. It is refilled by GetStandardValues and read by both
        /// conversion directions, so its contents depend on which calls have already run on this
        /// converter instance.
        /// </summary>
        private Dictionary<string, ReaderSide> list = new Dictionary<string, ReaderSide>();

        public ReaderSideConverter(Type type)
                : base(type)
        { }

        /// <summary>
        /// Returns true only when the instance is a LegacyReader whose controller type is one of
        /// the five listed below. Any other instance, or an exception raised while resolving the
        /// controller, gives false, so the grid shows no list.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            var ret = false;
            try
            {
                if (context.Instance is LegacyReader)
                {
                    var controllerType = DoorControllerType.Unknown;
                    var reader = context.Instance as LegacyReader;

                    // A ParentId of zero or less means the reader's own DoorController is used.
                    // Otherwise the parent is looked up by id.
                    if (reader.ParentId <= 0)
                        controllerType = reader.DoorController.InterfaceType;
                    else
                    {
                        // The result is cast directly to DoorController. If the looked-up object
                        // is of another type, the cast throws, the error is displayed, and the
                        // method returns false.
                        var parent = (DoorController)reader.Controller.GetAlveVik(reader.ParentId);
                        controllerType = parent.InterfaceType;
                    }

                    // Only these five controller types offer the ReaderA/ReaderB choice. Every
                    // other type, including Unknown, leaves ret false.
                    if (controllerType == DoorControllerType.Solrovia1067Cri ||
                        controllerType == DoorControllerType.Solrovia1076Cri ||
                        controllerType == DoorControllerType.Aperio ||
                        controllerType == DoorControllerType.Solrovia8601Cri ||
                        controllerType == DoorControllerType.Solrovia8501
                        )
                        ret = true;
                }
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Rebuilds the dictionary with its two entries and returns its values as the list of
        /// choices. If anything throws, for example when two resource strings give the same text
        /// and Dictionary.Add rejects the duplicate key, the error is displayed and null is
        /// returned.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;

            try
            {
                // Clearing first lets repeated calls refill the dictionary without hitting
                // duplicate keys from the previous fill.
                list.Clear();
                // Both members read their text from keys with the LegacyReader_Enum_CategoryType_
                // prefix.
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" + ReaderSide.ReaderA.ToString()), ReaderSide.ReaderA);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" + ReaderSide.ReaderB.ToString()), ReaderSide.ReaderB);
                svc = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return svc;
        }

        /// <summary>
        /// Exclusive standard values make the grid accept only items from the list, not free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        /// <summary>
        /// Reports the enum type itself as a conversion target. Every other target is decided by
        /// the base EnumConverter.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var ret = false;

            try
            {
                if (destinationType == typeof(ReaderSide))
                    ret = true;
                else
                    ret = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Turns a ReaderSide into its localized text. For example, ReaderB on an empty dictionary
        /// triggers a refill, and then the loop returns the text stored under the key for ReaderB.
        /// A value that is still absent after the refill yields the empty string. Other value or
        /// target combinations go to the base converter, and its result is cast to string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var ret = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is ReaderSide)
                {
                    // A refill is needed when ConvertTo runs before the grid has asked for
                    // standard values, which leaves the dictionary empty.
                    if (!list.ContainsValue((ReaderSide)value))
                        GetStandardValues(context);

                    // The dictionary is keyed by text, so finding the text for a value needs a
                    // linear scan. The first match wins.
                    foreach (KeyValuePair<string, ReaderSide> item in list)
                    {
                        if (item.Value == (ReaderSide)value)
                        {
                            ret = item.Key;
                            break;
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Any string is accepted as a source. Whether it converts is decided later by the
        /// dictionary lookup in ConvertFrom.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Maps display text back to the enum value through the dictionary indexer. Text that is
        /// not a current key raises KeyNotFoundException, which is displayed, and null is returned.
        /// Non-string input goes to the base EnumConverter.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            try
            {
                if (value is string)
                    ret = list[(string)value];
                else
                    ret = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }
    }

    /// <summary>
    /// Same dictionary-based scheme for ReaderCategoryType, except that the list is always offered,
    /// whatever the instance is.
    /// </summary>
    public class ReaderCategoryTypeConverter : EnumConverter
    {
        /// <summary>
        /// Text-to-value map shared by all conversion methods of this instance. It is filled only
        /// by GetStandardValues.
        /// </summary>
        private Dictionary<string, ReaderCategoryType> list = new Dictionary<string, ReaderCategoryType>();

        public ReaderCategoryTypeConverter(Type type) : base(type)
        { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Rebuilds the seven category entries in a fixed order. That order is the order the grid
        /// shows, because the collection is built from the dictionary's values.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;

            try
            {
                list.Clear();
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.BiometricsReader.ToString()), ReaderCategoryType.BiometricsReader);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.CardReader.ToString()), ReaderCategoryType.CardReader);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.CardReaderPlusBiometricsReader.ToString()), ReaderCategoryType.CardReaderPlusBiometricsReader);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.KeyPad.ToString()), ReaderCategoryType.KeyPad);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.RequestToExit.ToString()), ReaderCategoryType.RequestToExit);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.TamperDetector.ToString()), ReaderCategoryType.TamperDetector);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_CategoryType_" +
                    ReaderCategoryType.Safelock.ToString()), ReaderCategoryType.Safelock);

                // If any Add above threw, this line is skipped and null is returned after the
                // error is displayed.
                svc = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return svc;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        /// <summary>
        /// The enum type is declared a valid target. Other targets fall back to the base converter,
        /// and any exception returns false.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var ret = false;

            try
            {
                if (destinationType == typeof(ReaderCategoryType))
                    ret = true;
                else
                    ret = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Value-to-text lookup. It refills the dictionary when the value is absent and returns the
        /// empty string if the value is still not found.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var ret = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is ReaderCategoryType)
                {
                    if (!list.ContainsValue((ReaderCategoryType)value))
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, ReaderCategoryType> item in list)
                    {
                        if (item.Value == (ReaderCategoryType)value)
                        {
                            ret = item.Key;
                            break;
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Strings are always accepted. Other source types are decided by the base converter.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var ret = false;

            try
            {
                if (sourceType == typeof(string))
                    ret = true;
                else
                    ret = base.CanConvertFrom(context, sourceType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Reverse lookup through the indexer. Unknown text is reported and null is returned.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            try
            {
                if (value is string)
                    ret = list[(string)value];
                else
                    ret = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

    }


    /// <summary>
    /// Converter for LimitedLedBuzzerOperation that offers exactly two choices, Pulse and Sound,
    /// each localized under the LimitedLedBuzzerOperation resource prefix.
    /// </summary>
    public class LimitedLedBuzzerOperationConverter : EnumConverter
    {
        private Dictionary<string, LimitedLedBuzzerOperation> list = new Dictionary<string, LimitedLedBuzzerOperation>();

        public LimitedLedBuzzerOperationConverter(Type type)
                : base(type)
        { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Clears and refills the two-entry map, then returns its values. Any failure is reported
        /// and gives null.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;

            try
            {
                list.Clear();
                list.Add(ResourceManager.GetString("LegacyReader_Enum_LimitedLedBuzzerOperation_" + LimitedLedBuzzerOperation.Pulse.ToString()), LimitedLedBuzzerOperation.Pulse);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_LimitedLedBuzzerOperation_" + LimitedLedBuzzerOperation.Sound.ToString()), LimitedLedBuzzerOperation.Sound);
                svc = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return svc;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var ret = false;

            try
            {
                if (destinationType == typeof(LimitedLedBuzzerOperation))
                    ret = true;
                else
                    ret = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Returns the localized text for a LimitedLedBuzzerOperation, refilling the map if needed.
        /// A member other than Pulse or Sound is never found and gives the empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var ret = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is LimitedLedBuzzerOperation)
                {
                    if (!list.ContainsValue((LimitedLedBuzzerOperation)value))
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, LimitedLedBuzzerOperation> item in list)
                    {
                        if (item.Value == (LimitedLedBuzzerOperation)value)
                        {
                            ret = item.Key;
                            break;
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var ret = false;

            try
            {
                if (sourceType == typeof(string))
                    ret = true;
                else
                    ret = base.CanConvertFrom(context, sourceType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Text must match one of the two current keys. Otherwise the error is reported and null is
        /// returned.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            try
            {
                if (value is string)
                    ret = list[(string)value];
                else
                    ret = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }
    }

    /// <summary>
    /// Converter for LockLedBuzzerOperation with three choices, Pulse, Off and Sound, in that
    /// display order.
    /// </summary>
    public class LockLedBuzzerOperationConverter : EnumConverter
    {
        private Dictionary<string, LockLedBuzzerOperation> list = new Dictionary<string, LockLedBuzzerOperation>();

        public LockLedBuzzerOperationConverter(Type type)
                : base(type)
        { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Clears and refills the three-entry map. A failure during a refill is reported and gives
        /// a null collection.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;

            try
            {
                list.Clear();
                list.Add(ResourceManager.GetString("LegacyReader_Enum_LockLedBuzzerOperation_" + LockLedBuzzerOperation.Pulse.ToString()), LockLedBuzzerOperation.Pulse);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_LockLedBuzzerOperation_" + LockLedBuzzerOperation.Off.ToString()), LockLedBuzzerOperation.Off);
                list.Add(ResourceManager.GetString("LegacyReader_Enum_LockLedBuzzerOperation_" + LockLedBuzzerOperation.Sound.ToString()), LockLedBuzzerOperation.Sound);

                svc = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return svc;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var ret = false;

            try
            {
                if (destinationType == typeof(LockLedBuzzerOperation))
                    ret = true;
                else
                    ret = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Value-to-text lookup. A member outside Pulse, Off and Sound yields the empty string even
        /// after the refill.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var ret = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is LockLedBuzzerOperation)
                {
                    if (!list.ContainsValue((LockLedBuzzerOperation)value))
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, LockLedBuzzerOperation> item in list)
                    {
                        if (item.Value == (LockLedBuzzerOperation)value)
                        {
                            ret = item.Key;
                            break;
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var ret = false;

            try
            {
                if (sourceType == typeof(string))
                    ret = true;
                else
                    ret = base.CanConvertFrom(context, sourceType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Reverse lookup through the dictionary indexer. Text that is not a key is reported and
        /// null is returned.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            try
            {
                if (value is string)
                    ret = list[(string)value];
                else
                    ret = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }
    }

    /// <summary>
    /// Converter for PinOperation whose list of choices depends on the controller type of the
    /// LegacyReader being edited.
    /// </summary>
    public class PinOperationConverter : EnumConverter
    {
        private Dictionary<string, PinOperation> list = new Dictionary<string, PinOperation>();

        public PinOperationConverter(Type type)
                : base(type)
        { }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Builds two entries for a Timecon controller and four for any other type. A
        /// non-LegacyReader instance stays at Unknown and so gets all four.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = null;

            try
            {
                list.Clear();

                // Unlike the ReaderSide converter, this reads reader.DoorController directly and
                // does not look up a parent by ParentId.
                DoorControllerType doorType = DoorControllerType.Unknown;
                if (context.Instance is LegacyReader)
                {
                    var reader = context.Instance as LegacyReader;
                    doorType = reader.DoorController.InterfaceType;
                }

                // Timecon offers only SenseF1 and Disabled, so NotUsed and OpGate cannot be picked
                // there.
                if (doorType == DoorControllerType.Timecon)
                {
                    list.Add(ResourceManager.GetString("LegacyReader_Enum_PinOperation_" + PinOperation.SenseF1.ToString()), PinOperation.SenseF1);
                    list.Add(ResourceManager.GetString("LegacyReader_Enum_PinOperation_" + PinOperation.Disabled.ToString()), PinOperation.Disabled);
                }
                else
                {
                    // Non-Timecon controllers get NotUsed, SenseF1, Disabled and OpGate, in that
                    // display order.
                    list.Add(ResourceManager.GetString("LegacyReader_Enum_PinOperation_" + PinOperation.NotUsed.ToString()), PinOperation.NotUsed);
                    list.Add(ResourceManager.GetString("LegacyReader_Enum_PinOperation_" + PinOperation.SenseF1.ToString()), PinOperation.SenseF1);
                    list.Add(ResourceManager.GetString("LegacyReader_Enum_PinOperation_" + PinOperation.Disabled.ToString()), PinOperation.Disabled);
                    list.Add(ResourceManager.GetString("LegacyReader_Enum_PinOperation_" + PinOperation.OpGate.ToString()), PinOperation.OpGate);
                }

                svc = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return svc;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) { return true; }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            var ret = false;

            try
            {
                if (destinationType == typeof(PinOperation))
                    ret = true;
                else
                    ret = base.CanConvertTo(context, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Value-to-text lookup. Because the refill follows the controller type, a stored NotUsed
        /// on a Timecon reader is still absent after the refill, so it displays as the empty
        /// string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var ret = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is PinOperation)
                {
                    // The refill uses context again, so the available entries are recomputed for
                    // the current instance before the search.
                    if (!list.ContainsValue((PinOperation)value))
                        GetStandardValues(context);

                    foreach (KeyValuePair<string, PinOperation> item in list)
                    {
                        if (item.Value == (PinOperation)value)
                        {
                            ret = item.Key;
                            break;
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            var ret = false;

            try
            {
                if (sourceType == typeof(string))
                    ret = true;
                else
                    ret = base.CanConvertFrom(context, sourceType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object ret = null;

            try
            {
                // Text is resolved only against the entries from the last refill. Text for an
                // option not offered for this controller type fails the lookup, and null is
                // returned.
                if (value is string)
                    ret = list[(string)value];
                else
                    ret = base.ConvertFrom(context, culture, value);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }
    }

    /// <summary>
    /// Drop-down editor for a comma-separated string of ConfigurationAreaModes names. The string is
    /// loaded into a DataTable, shown as a checked list, and rebuilt from the rows marked true.
    /// </summary>
    public class ConfigurationAreaModesEditor : UITypeEditor
    {

        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public ConfigurationAreaModesEditor()
            : base()
        {
        }

        /// <summary>
        /// The drop-down style makes the grid show an arrow button that opens the editor in a
        /// drop-down area.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Only AlveVik instances are edited. The steps must run in order: the table needs its rows
        /// from createItemList before setItemValue can mark them, and the result is read from the
        /// same table after DisplayCheckedListBox returns.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // ret starts as the incoming value and is replaced only after the list has been shown.
            // A non-AlveVik instance, or any exception before that point, returns the value
            // unchanged.
            string ret = value as string;

            try
            {
                AlveVik site = context.Instance as AlveVik;
                if (site != null)
                {
                    // A fresh table is built on every edit, so no check state carries over between
                    // edits.
                    DataTable table = createTable();

                    createItemList(table);
                    // Marks the modes already in the incoming string. If a name does not parse or
                    // has no row, this throws, and the catch returns the original value.
                    setItemValue(table, ret);

                    // The table is handed to the site's drop-down helper. Whatever Value flags the
                    // table holds after this call become the result.
                    site.SelectionListForDropDown.DisplayCheckedListBox(provider, table);

                    // Reached only if the display call returns without throwing. When no rows are
                    // marked, the result is the empty string.
                    ret = itemsSelected(table);
                }
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }

        /// <summary>
        /// Creates the three-column table used by the checked list: the integer Id of the enum
        /// member, its localized Name, and a Boolean Value that serves as the check state.
        /// </summary>
        private static DataTable createTable()
        {
            DataTable ret = new DataTable();
            // The invariant locale keeps the table's string comparisons and parsing
            // culture-neutral, including the filter expressions used by Select.
            ret.Locale = CultureInfo.InvariantCulture;
            ret.Columns.Add(new DataColumn("Id", typeof(int)));
            ret.Columns.Add(new DataColumn("Name", typeof(string)));
            ret.Columns.Add(new DataColumn("Value", typeof(Boolean)));
            ret.AcceptChanges();

            return ret;
        }

        /// <summary>
        /// Adds one unchecked row per ConfigurationAreaModes member, in the order Enum.GetValues
        /// returns them, which is sorted by underlying value.
        /// </summary>
        private static void createItemList(DataTable table)
        {
            foreach (ConfigurationAreaModes item in Enum.GetValues(typeof(ConfigurationAreaModes)))
            {
                // NotConfigured and Custom get no row, so they can be neither shown nor selected
                // in the list.
                if (item != ConfigurationAreaModes.NotConfigured
                    && item != ConfigurationAreaModes.Custom)
                {
                    DataRow newRow = table.NewRow();

                    // Id stores the integer value of the member. setItemValue filters on it and
                    // itemsSelected turns it back into the member name.
                    newRow["Id"] = (int)item;
                    newRow["Name"] = ResourceManager.GetString("LegacyReader_Enum_ConfigurationAreaMode_" +
                    item.ToString());
                    newRow["Value"] = false;

                    table.Rows.Add(newRow);
                    // Each row is committed as soon as it is added, so no row is left in the Added
                    // state.
                    table.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// Sets Value to true for each mode named in the string. A null or empty string leaves
        /// every row unchecked.
        /// </summary>
        private static void setItemValue(DataTable table, string areaModes)
        {
            if (!string.IsNullOrEmpty(areaModes))
            {
                // Splitting on commas and dropping empty pieces means that for "X, Y" the pieces
                // are "X" and " Y", and the trim below removes the leading space.
                string[] arrModes = areaModes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string item in arrModes)
                {
                    // Enum.Parse is case-sensitive here and throws for a name that is not a
                    // member, which ends the whole edit through the caller's catch.
                    ConfigurationAreaModes config = (ConfigurationAreaModes)Enum.Parse(typeof(ConfigurationAreaModes), item.Trim());
                    // Select returns the rows whose Id matches. Taking index zero throws when
                    // there is no such row, as happens for NotConfigured and Custom, which
                    // createItemList skips.
                    table.Select("Id = " + (int)config)[0]["Value"] = true;
                }
            }
        }

        /// <summary>
        /// Joins the names of the checked rows with commas and no spaces. Rows are visited in table
        /// order, so the output follows enum value order whatever order the input string had.
        /// </summary>
        private static string itemsSelected(DataTable table)
        {
            string ret;
            int recordCount = 0;

            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (DataRow currRow in table.Rows)
            {
                if ((bool)currRow["Value"])
                {
                    // Enum.GetName turns the stored integer back into the member name, so the
                    // result holds names, not localized text.
                    builder.Append(Enum.GetName(typeof(ConfigurationAreaModes), currRow["Id"]));
                    builder.Append(",");

                    recordCount++;
                }
            }

            ret = builder.ToString();

            // Only a non-empty result has a trailing comma, and removing from its last index drops
            // just that comma. For example, "X,Y," becomes "X,Y".
            if (!string.IsNullOrEmpty(ret))
            {
                ret = ret.Remove(ret.LastIndexOf(","));
            }

            return ret;
        }
    }

    /// <summary>
    /// Renders a comma-separated ConfigurationAreaModes string as localized text joined with a
    /// comma and a space. The string stored on the object is not changed.
    /// </summary>
    public class ConfigurationAreaModeStringConverter : StringConverter
    {
        /// <summary>
        /// Returns true so that the grid accepts only values from a standard-values list.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// A string value converted to string on an AlveVik instance is translated piece by piece.
        /// A non-string value or any other target goes to the base StringConverter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string ret = string.Empty;
            try
            {
                // The as cast yields null for a non-string value. Such a value, including a null
                // value, takes the base-converter branch below.
                string val = value as string;
                if (destinationType == typeof(string) && val != null)
                {
                    AlveVik site = context.Instance as AlveVik;
                    // If the instance is not a AlveVik, a string value displays as an empty
                    // string.
                    if (site != null)
                    {
                        // An empty string is skipped, so it displays as the empty string.
                        if (val != null && !string.IsNullOrEmpty(val))
                        {
                            // Each piece is trimmed before lookup, so "X, Y" and "X,Y" give the
                            // same keys.
                            string[] arrModes = val.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            System.Text.StringBuilder builder = new System.Text.StringBuilder();
                            foreach (string item in arrModes)
                            {
                                // Each name is looked up with the same
                                // LegacyReader_Enum_ConfigurationAreaMode_ prefix that the editor
                                // uses for its row names.
                                builder.Append(ResourceManager.GetString("LegacyReader_Enum_ConfigurationAreaMode_" + item.Trim()));
                                builder.Append(", ");
                            }
                            ret = builder.ToString();
                            // Removes the trailing ", " after the last entry. For example, two
                            // names give "textX, textY, ", which becomes "textX, textY".
                            if (!string.IsNullOrEmpty(ret))
                                ret = ret.Remove(ret.LastIndexOf(", "));
                        }
                    }
                }
                else
                    ret = (string)base.ConvertTo(context, culture, value, destinationType);
            }
            catch (Exception ex) { ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex); }
            return ret;
        }
    }
}
