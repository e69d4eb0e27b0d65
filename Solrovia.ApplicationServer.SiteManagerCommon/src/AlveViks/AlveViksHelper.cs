namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Text;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Solrovia.Attributes;
    using Solrovia.ApplicationServer.Common;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Diagnostics;
    using Solrovia.Messaging;
    using Solrovia.ResourceManagement;
    using Solrovia.Serialization;
    
    /// <summary>
    /// SpareOutputActivationTypeConverter
    /// </summary>
    public class SpareOutputActivationTypeConverter : EnumConverter
    {
        /// <summary>
        /// list
        /// </summary>
        private Dictionary<string, Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType> list = new Dictionary<string, Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType>();
       
        /// <summary>
        /// Initializes a new instance of the <see cref="SpareOutputActivationTypeConverter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public SpareOutputActivationTypeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The dropdown is offered only for EyelockAccess and RelockVariable controllers. Every
            // other interface type, and any instance that is not a Door, gets false. As in every
            // converter in this file, an exception is not thrown. It is shown through the
            // instance's DisplayProvider, and the method returns whatever value it held at that
            // point.
            bool retVal = false;
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    switch (door.DoorController.InterfaceType)
                    {
                        case DoorControllerType.EyelockAccess:
                        case DoorControllerType.RelockVariable:
                            retVal = true;
                            break;
                    }
                }
            }   
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            } 
            return retVal;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <returns>
        /// A <see cref="TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The list is rebuilt on every call and is keyed by the localized display text, so
            // ConvertTo and ConvertFrom translate between label and enum member through it. Only
            // these three members are offered, whatever else the enum defines.
            StandardValuesCollection retVal = null;
            try
            {
                // Clearing first keeps a repeated call from adding the same labels again.
                // Dictionary.Add throws on a duplicate key, and that exception would be shown and
                // null returned. The same happens if two resource strings come back equal.
                list.Clear();
                list.Add(ResourceManager.GetString("Door_Enum_SpareOutputActivationType_" + Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType.Momentary.ToString()), Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType.Momentary);
                list.Add(ResourceManager.GetString("Door_Enum_SpareOutputActivationType_" + Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType.OffWhenClosed.ToString()), Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType.OffWhenClosed);
                list.Add(ResourceManager.GetString("Door_Enum_SpareOutputActivationType_" + Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType.OffWhenOpen.ToString()), Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType.OffWhenOpen);
                retVal = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <returns>
        /// true if the collection returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so the grid accepts only one of the listed values and not free text.
            return true;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <param name="destinationType">A <see cref="T:System.Type"/> that represents the type you wish to convert to.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="destinationType"/> parameter is null.
        /// </exception>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool retVal = false;

            try
            {
                // The property's own enum type is reported as a valid target. ConvertTo below
                // handles only string itself and passes this case to the base converter.
                if (destinationType == typeof(Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType))
                {
                    retVal = true;
                }
                else
                {
                    retVal = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the <paramref name="value"/> parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="destinationType"/> parameter is null.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The conversion cannot be performed.
        /// </exception>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;

            try
            {
                // An enum value is shown by its localized label, not by its member name.
                if (destinationType == typeof(string) && value is Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType)
                {
                    // The list is empty until GetStandardValues has run, for example when the grid
                    // paints the value before the dropdown is opened. Refilling it here lets the
                    // label be found. A value outside the three offered members is still missing
                    // after the refill, and an empty string is returned.
                    if (!list.ContainsValue((Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType)value))
                    {
                        this.GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType> pair in list)
                    {
                        if (pair.Value == (Solrovia.Emcs.Translation.Zendenex.Configuration.SpareOutputActivationType)value)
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
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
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
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="culture">The <see cref="T:System.Globalization.CultureInfo"/> to use as the current culture.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        /// <exception cref="T:System.NotSupportedException">
        /// The conversion cannot be performed.
        /// </exception>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object retVal = null;

            try
            {
                string stringValue = value as string;
                if (stringValue != null)
                {
                    // The text must be one of the labels now in the list. Any other string throws
                    // KeyNotFoundException, which is shown, and null is returned. The lookup
                    // depends on the list having been filled earlier by GetStandardValues or
                    // ConvertTo.
                    retVal = list[stringValue];
                }
                else
                {
                    retVal = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }

    /// <summary>
    /// IOEnableDoorWarningDependent
    /// </summary>
    public class IOEnableDoorWarningDependent : MinSecConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Editing follows the door's IOEnableDoorWarning flag. With the flag off, false tells
            // the grid that no text can be converted in, so the value cannot be typed. Instances
            // that are not a Door stay editable, and sourceType is never consulted.
            bool retVal = true;
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if (!door.IOEnableDoorWarning)
                        retVal = false;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }

    /// <summary>
    /// IODoorWarningOutputIdConverter
    /// </summary>
    public class IODoorWarningOutputIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The output picker is offered only while IOEnableDoorWarning is set and the
            // controller is not EyelockAccess. IODoorStrikeOutputIdConverter derives from this
            // class and requires EyelockAccess instead, so the two pickers are never offered
            // together for the same door.
            bool retVal = true; 
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if (!door.IOEnableDoorWarning || door.DoorController.InterfaceType == DoorControllerType.EyelockAccess)
                        retVal = false;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <returns>
        /// A <see cref="TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection retVal = null;

            try
            {
                // With no Door in the context, List is neither cleared nor refilled, so whatever
                // it held from an earlier call is returned.
                Door door = null;
                if (context != null)
                    door = context.Instance as Door;

                if (door != null)
                {
                    // The request is serialized as a two-element array, with the object type first
                    // and the site id second. The reply is a DataTable serialized the same way.
                    object[] parameters = new object[] { OpenAlveVikType.Output, door.SiteId };
                    byte[] containerObjects = door.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    DataTable dTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(containerObjects).Copy();

                    // Cleared so the list reflects only the outputs of the current door's site.
                    this.List.Clear();

                    StringBuilder noneOption = new StringBuilder();
                    noneOption.Append("0. ");
                    noneOption.Append(ResourceManager.GetString("LegacyReader_DoorController_None"));
                    // Entry zero comes first and maps to database id 0, so choosing it stores 0
                    // rather than an output id. Its label is built as "0. " plus the localized
                    // text, to match the "LogicalId. ObjectName" form of the rows below.
                    this.List.Add(noneOption.ToString(), 0);

                    foreach (DataRow row in dTable.Rows)
                    {
                        // Outputs with a logical id above 63 are left out, so only logical ids up
                        // to 63 appear. The cast expects the LogicalId column to hold int values.
                        if ((int)row["LogicalId"] > 63)
                            continue;

                        StringBuilder s = new StringBuilder();
                        s.Append(row["LogicalId"]);
                        s.Append(". ");
                        s.Append(row["ObjectName"]);

                        // Each label reads "LogicalId. ObjectName": logical id 5 and name "Relay
                        // A" give "5. Relay A". The stored value is the row's database Id, unboxed
                        // as long.
                        this.List.Add(s.ToString(), (long)row["Id"]);
                    }
                }

                retVal = new StandardValuesCollection(this.List.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Typing is allowed exactly when the dropdown is offered, so a picker that is switched
            // off is read-only in the grid too. GetStandardValuesSupported is virtual, so a
            // subclass that overrides it changes this answer as well.
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// IOEnableExtendedTimeDependent
    /// </summary>
    public class IOEnableExtendedTimeDependent : MinSecConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // This check also writes to the door. Each time the grid asks while
            // IOEnableExtendedTime is off, IOExtendedTime is reset to zero, so a disabled extended
            // time never keeps an earlier value.
            bool retVal = true;
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if (!door.IOEnableExtendedTime)
                    {
                        retVal = false;
                        door.IOExtendedTime = new TimeSpan(0, 0, 0);
                    }
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }

    /// <summary>
    /// EmergencyInputIdConverter
    /// </summary>
    public class EmergencyInputIdConverter : InputIdConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // The input picker is offered only while EmergencyInputEnable is set. Instances that
            // are not a Door keep the picker.
            bool retVal = true;

            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if (!door.EmergencyInputEnable)
                        retVal = false;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Same condition as the dropdown, so text entry is locked together with it.
            return GetStandardValuesSupported(context);
        }
    }
    
    /// <summary>
    /// EmergencyInputEnableDependent
    /// </summary>
    public class EmergencyInputEnableDependent : NoTextBooleanConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Enabled only while EmergencyInputEnable is set. Non-Door instances stay enabled.
            bool retVal = true;

            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if (!door.EmergencyInputEnable)
                        retVal = false;
                }

                // Runs on every query with the negated result. The check box is therefore disabled
                // as soon as the flag goes off and enabled again once it is back on.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !retVal);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// InterlockReadersEditor
    /// </summary>
    public class InterlockReadersEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InterlockReadersEditor"/> class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public InterlockReadersEditor()
            : base()
        { 
        }

        /// <summary>
        /// Gets the editor style.
        /// </summary>
        /// <param name="context">context.</param>
        /// <returns>The editor style.</returns>
        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // With interlock off, the grid shows no dropdown button.
            UITypeEditorEditStyle style = UITypeEditorEditStyle.DropDown;

            if (context != null)
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    try
                    {
                        if (!door.InterlockEnableOperation)
                        {
                            style = UITypeEditorEditStyle.None;
                        }
                        else
                        {
                            // With interlock on, the stored reader list is pruned against the
                            // site's current readers before the editor opens, so ids of readers no
                            // longer listed drop out of InterlockReaders. This style query
                            // therefore writes to the door.
                            InterlockReadersEditor.validateString(door);
                        }
                    }
                    catch (Exception ex)
                    {
                        ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                    }
                }
            }

            return style;
        }

        /// <summary>
        /// Edits the value.
        /// </summary>
        /// <param name="context">context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="value">The value.</param>
        /// <returns>An updated value.</returns>
        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value is a comma-separated list of reader database ids. A value that is not a
            // string, including null, is returned as it is without opening the list.
            string stringValue = value as string;
            if (stringValue != null)
            {
                try
                {
                    string[] array = stringValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    ArrayList arrayList = new ArrayList();
                    long retVal;

                    foreach (string item in array)
                    {
                        // Entries that do not parse as long are dropped: " 12, x,15" yields 12 and
                        // 15.
                        if (long.TryParse(item.Trim(), out retVal))
                        {
                            arrayList.Add(retVal);
                        }
                    }

                    // Id holds the logical id, Name the label, Value the check state and
                    // DatabaseId the stored id. The result below is built from the DatabaseId of
                    // the checked rows.
                    DataTable readers = new DataTable();
                    readers.Locale = CultureInfo.InvariantCulture;
                    readers.Columns.Add(new DataColumn("Id", typeof(int)));
                    readers.Columns.Add(new DataColumn("Name", typeof(string)));
                    readers.Columns.Add(new DataColumn("Value", typeof(bool)));
                    readers.Columns.Add(new DataColumn("DatabaseId", typeof(long)));
                    readers.AcceptChanges();

                    // Only an AlveVik instance gets the list. For any other instance the string
                    // goes back unchanged.
                    AlveVik instance = context.Instance as AlveVik;
                    if (instance != null)
                    {
                        object[] parameters = new object[] { OpenAlveVikType.Reader, instance.SiteId };
                        byte[] containerObjects = instance.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                        DataTable dTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(containerObjects).Copy();

                        foreach (DataRow row in dTable.Rows)
                        {
                            DataRow dr = readers.NewRow();
                            dr["Id"] = row["LogicalId"];
                            StringBuilder tempStringBuilder = new StringBuilder();
                            tempStringBuilder.Append(row["LogicalId"]);
                            tempStringBuilder.Append(". ");
                            tempStringBuilder.Append(row["ObjectName"]);
                            dr["Name"] = tempStringBuilder.ToString();

                            // ArrayList.Contains compares boxed values with Equals, and a boxed
                            // long equals only another boxed long. Preselection therefore depends
                            // on the Id column holding long values, the type parsed above.
                            if (arrayList.Contains(row["Id"]))
                                dr["Value"] = true;
                            else
                                dr["Value"] = false;

                            dr["DatabaseId"] = row["Id"];
                            readers.Rows.Add(dr);
                            readers.AcceptChanges();

                        }

                        // The check states are read back from this same table after the call, so
                        // the user's choices are expected in its Value column.
                        instance.SelectionListForDropDown.DisplayCheckedListBox(provider, readers);

                        StringBuilder returnString = new StringBuilder();
                        // Ids are written in table row order, not in the order of the incoming
                        // string. If reader 15's row comes before reader 12's and both are
                        // checked, the result is "15,12".
                        foreach (DataRow dr1 in readers.Rows)
                        {
                            if ((bool)dr1["Value"])
                            {
                                returnString.Append(dr1["DatabaseId"]);
                                returnString.Append(",");
                            }
                        }

                        // The trailing comma is cut off. With nothing checked the string stays
                        // empty, and that empty string is returned as the new value.
                        stringValue = returnString.ToString();
                        if (!string.IsNullOrEmpty(stringValue))
                            stringValue = stringValue.Remove(stringValue.LastIndexOf(","));
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return stringValue;
        }

        /// <summary>
        /// Validates the string.
        /// </summary>
        /// <param name="door">The door.</param>
        private static void validateString(Door door)
        {
            // Get Readers
            string readers = door.InterlockReaders;
            // A null or empty list is left as it is, and the controller is not called.
            if (!string.IsNullOrEmpty(readers))
            {
                // Split it up
                string[] array = readers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                StringBuilder sb = new StringBuilder();

                object[] parameters = new object[] { OpenAlveVikType.Reader, door.SiteId };
                byte[] containerObjects = door.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                DataTable dTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(containerObjects).Copy();

                long retVal;
                foreach (string item in array)
                {
                    // Only ids that parse as long and exist in the site's reader table survive,
                    // and each kept entry keeps its trimmed original text. For example, "12,
                    // 99,abc" with only reader 12 present becomes "12". The filter is built from
                    // the parsed number, so the expression is always numeric.
                    if (long.TryParse(item.Trim(), out retVal))
                    {
                        if (dTable.Select("Id = " + retVal.ToString()).Length != 0)
                        {
                            sb.Append(item.Trim());
                            sb.Append(",");
                        }
                    }
                }

                // If every entry is dropped, an empty string is saved.
                readers = sb.ToString();
                if (!string.IsNullOrEmpty(readers))
                    readers = readers.Remove(readers.LastIndexOf(","));

                // Save the string
                door.InterlockReaders = readers;
            }
        }
    }

    /// <summary>
    /// InterlockReadersConverter
    /// </summary>
    public class InterlockReadersConverter : StringConverter
    {
        /// <summary>
        /// Returns whether the collection of standard values returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if the collection returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // Exclusive, so the grid does not take free text for the reader list. Changes come
            // through InterlockReadersEditor.
            return true;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the <paramref name="value"/> parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="destinationType"/> parameter is null.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The conversion cannot be performed.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string retVal = string.Empty;

            try
            {
                // The displayed text is built from door.InterlockReaders, not from value; value
                // only has to be a string. Anything other than a Door, or an empty reader list,
                // shows an empty string.
                if (destinationType == typeof(string) && value is string)
                {
                    Door door = context.Instance as Door;
                    if (door != null)
                    {
                        if(!string.IsNullOrEmpty(door.InterlockReaders))
                        {
                            // Get the database, so we can convert from database to logical id.
                            object[] parameters = new object[] { OpenAlveVikType.Reader, door.SiteId };
                            byte[] containerObjects = door.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                            DataTable readers = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(containerObjects).Copy();

                            string[] array = door.InterlockReaders.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                             
                            StringBuilder logicalIdStringBuilder = new StringBuilder();
                            foreach (string item in array)
                            {                                
                                // Stored database ids are shown as logical ids. Stored "12,15"
                                // with readers whose LogicalId is 3 and 4 shows "3, 4". Ids with
                                // no matching reader are skipped.
                                DataRow[] readersDataRow = readers.Select("Id = " + item);
                                if (readersDataRow.Length != 0)
                                {
                                    logicalIdStringBuilder.Append(readersDataRow[0]["LogicalId"]);
                                    logicalIdStringBuilder.Append(", ");
                                }    
                            }

                            retVal = logicalIdStringBuilder.ToString();
                            if (!string.IsNullOrEmpty(retVal))
                                retVal = retVal.Remove(retVal.LastIndexOf(", "));
                        } 
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }

    /// <summary>
    /// IORemoteInterfaceAddressDependent
    /// </summary>
    public class IORemoteInterfaceAddressDependent : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Offered only when IOEnableDoorWarning is off and the controller is not Timecon.
            // IODoorWarningOutputIdConverter requires the warning to be on, so the two pickers are
            // never offered at the same time.
            bool retVal = true; 
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if(door.IOEnableDoorWarning || door.DoorController.InterfaceType == DoorControllerType.Timecon)
                        retVal = false;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns a collection of standard values for the data type this type converter is designed for when provided with a format context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <returns>
        /// A <see cref="TypeConverter.StandardValuesCollection"/> that holds a standard set of valid values, or null if the data type does not support a standard set of values.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection retVal = null;

            try
            {
                Door door = null;
                if (context != null)
                    door = context.Instance as Door;

                if (door != null)
                {
                    // Lists the site's doors. The entry-zero label and the "LogicalId. ObjectName"
                    // labels match the output picker, but there is no logical id limit here.
                    object[] parameters = new object[] { OpenAlveVikType.Door, door.SiteId };
                    byte[] containerObjects = door.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(parameters));
                    DataTable dTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(containerObjects).Copy();
                    
                    this.List.Clear();

                    StringBuilder noneOption = new StringBuilder();
                    noneOption.Append("0. ");
                    noneOption.Append(ResourceManager.GetString("LegacyReader_DoorController_None"));
                    this.List.Add(noneOption.ToString(), 0);

                    foreach (DataRow row in dTable.Rows)
                    {
                        StringBuilder s = new StringBuilder();
                        s.Append(row["LogicalId"]);
                        s.Append(". ");
                        s.Append(row["ObjectName"]);

                        this.List.Add(s.ToString(), (long)row["Id"]);
                    }
                }

                retVal = new StandardValuesCollection(this.List.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// PeopleCountModeEditor
    /// </summary>
    public class PeopleCountModeEditor : UITypeEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PeopleCountModeEditor"/> class.
        /// </summary>
        [EnvironmentPermission(SecurityAction.LinkDemand, Unrestricted = true)]
        public PeopleCountModeEditor()
            : base()
        { 
        }

        /// <summary>
        /// Gets the editor style.
        /// </summary>
        /// <param name="context">context.</param>
        /// <returns>The editor style.</returns>
        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Always a dropdown, whatever the door's settings.
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Edits the value.
        /// </summary>
        /// <param name="context">context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="value">The value.</param>
        /// <returns>An updated value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [PermissionSetAttribute(SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The value is a comma-separated list of PeopleCountMode member names. Non-Door
            // instances get it back unchanged.
            string peopleCountModes = value as string;
            
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    // The order matters here. Rows must exist before setItemValue marks them, and
                    // the selection is read from the table only after the check list closes.
                    DataTable readers = createTable();
                    createItemList(readers);
                    setItemValue(readers, peopleCountModes);
                    
                    door.SelectionListForDropDown.DisplayCheckedListBox(provider, readers);

                    peopleCountModes = itemsSelected(readers);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return peopleCountModes;
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        /// <returns>The data table.</returns>
        private static DataTable createTable()
        {
            DataTable retVal = new DataTable();
            retVal.Locale = CultureInfo.InvariantCulture;
            retVal.Columns.Add(new DataColumn("Id", typeof(int)));
            retVal.Columns.Add(new DataColumn("Name", typeof(string)));
            retVal.Columns.Add(new DataColumn("Value", typeof(bool)));
            retVal.AcceptChanges();

            return retVal;
        }

        /// <summary>
        /// Creates the item list.
        /// </summary>
        /// <param name="table">The table.</param>
        private static void createItemList(DataTable table)
        {
            foreach (PeopleCountMode value in Enum.GetValues(typeof(PeopleCountMode)))
            {
                // None gets no row, so it can never be checked. Nothing checked gives an empty
                // string.
                if (value == PeopleCountMode.None)
                    continue;

                DataRow dr = table.NewRow();
                dr["Id"] = (int)value;
                dr["Name"] = ResourceManager.GetString("Door_Enum_PeopleCountMode_" + value.ToString());
                dr["Value"] = false;
                table.Rows.Add(dr);
                table.AcceptChanges();
            }
        }

        /// <summary>
        /// Sets the item value.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <param name="peopleCountModes">The people count text.</param>
        private static void setItemValue(DataTable table, string peopleCountModes)
        {
            if (!string.IsNullOrEmpty(peopleCountModes))
            {
                string[] array = peopleCountModes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in array)
                {
                    // Enum.Parse is case-sensitive here and throws on a name that is not a member.
                    // A stored "None" parses but has no row, so the [0] index throws. In both
                    // cases EditValue shows the error and returns the value unchanged without
                    // opening the list.
                    PeopleCountMode peopleCountMode = (PeopleCountMode)Enum.Parse(typeof(PeopleCountMode), item.Trim());
                    table.Select("Id = " + ((int)peopleCountMode).ToString())[0]["Value"] = true;
                }
            }
        }

        /// <summary>
        /// Returns the selected items.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns>A string containing all selected items.</returns>
        private static string itemsSelected(DataTable table)
        {
            string retVal;
            int selectedCount = 0;
            StringBuilder returnString = new StringBuilder();
            foreach (DataRow dr in table.Rows)
            {
                if ((bool)dr["Value"])
                {
                    // Names come out in enum declaration order, not in the order they were checked
                    // or stored.
                    returnString.Append(Enum.GetName(typeof(PeopleCountMode), dr["Id"]));
                    returnString.Append(",");
                    selectedCount += 1;
                }
            }

            retVal = returnString.ToString();
            if (!string.IsNullOrEmpty(retVal))
            {
                retVal = retVal.Remove(retVal.LastIndexOf(","));
            }

            return retVal;
        }
    }

    /// <summary>
    /// PeopleCountModeStringConverter
    /// </summary>
    public class PeopleCountModeStringConverter : StringConverter
    {
        /// <summary>
        /// Returns whether the collection of standard values returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exclusive list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if the collection returned from <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> is an exhaustive list of possible values; false if other values are possible.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Converts the given value object to the specified type, using the specified context and culture information.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context that can be used to extract additional information about the environment from which this converter is invoked. This parameter or properties of this parameter can be null.</param>
        /// <param name="culture">A <see cref="CultureInfo"/>. If null is passed, the current culture is assumed.</param>
        /// <param name="value">The <see cref="T:System.Object"/> to convert.</param>
        /// <param name="destinationType">The <see cref="T:System.Type"/> to convert the <paramref name="value"/> parameter to.</param>
        /// <returns>
        /// An <see cref="T:System.Object"/> that represents the converted value.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="destinationType"/> parameter is null.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The conversion cannot be performed.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Member names are shown as localized labels joined by ", ". The resource keys use the
            // same "Door_Enum_PeopleCountMode_" prefix as the editor. Non-Door instances, and an
            // empty value, show an empty string.
            string retVal = string.Empty;

            try
            {
                string stringValue = value as string;
                if (destinationType == typeof(string) && stringValue != null)
                {
                    Door door = context.Instance as Door;
                    if (door != null)
                    {
                        if (stringValue != null && !string.IsNullOrEmpty(stringValue))
                        {
                            string[] array = stringValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            StringBuilder peopleCountModeString = new StringBuilder();
                            foreach (string item in array)
                            {
                                // Names are not checked against the enum. Each one is looked up in
                                // the resources as written, after trimming.
                                peopleCountModeString.Append(ResourceManager.GetString("Door_Enum_PeopleCountMode_" + item.Trim()));
                                peopleCountModeString.Append(", ");
                            }

                            retVal = peopleCountModeString.ToString();
                            if (!string.IsNullOrEmpty(retVal))
                                retVal = retVal.Remove(retVal.LastIndexOf(", "));
                        }
                    }
                }
                else
                {
                    retVal = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }
    
    /// <summary>
    /// BooleanInterfaceTypeDependent
    /// </summary>
    public class BooleanInterfaceTypeDependent : NoTextBooleanConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Disabled only for EyelockAccess controllers. The check box state is reset on every
            // query, so it follows the interface type both ways.
            bool retVal = true;

            try
            {
                Door door = context.Instance as Door;
                if (door != null && door.DoorController.InterfaceType == DoorControllerType.EyelockAccess)
                    retVal = false;

                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !retVal);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// TimeSpanInterfaceTypeDependent
    /// </summary>
    public class TimeSpanInterfaceTypeDependent : TimeSpanInHundredMiliSecondConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Text entry is blocked for EyelockAccess controllers only. Other instance types stay
            // editable.
            bool retVal = true;

            try
            {
                Door door = context.Instance as Door;
                if (door != null && door.DoorController.InterfaceType == DoorControllerType.EyelockAccess)
                    retVal = false;
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }

    /// <summary>
    /// IODoorStrikeOutputIdConverter
    /// </summary>
    public class IODoorStrikeOutputIdConverter : IODoorWarningOutputIdConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Reverses the base condition: the picker is offered only when the door warning is on
            // and the controller is EyelockAccess. The inherited CanConvertFrom calls this
            // override, so typing follows the same rule. The inherited GetStandardValues still
            // lists outputs with logical ids up to 63, plus entry zero.
            bool retVal = false; 
            try
            {
                Door door = context.Instance as Door;
                if (door != null)
                {
                    if (door.IOEnableDoorWarning && door.DoorController.InterfaceType == DoorControllerType.EyelockAccess)
                        retVal = true;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }
    }

    /// <summary>
    /// InterfaceTypeInputIdConverter
    /// </summary>
    public class InterfaceTypeInputIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InterfaceTypeInputIdConverter"/> class.
        /// </summary>
        public InterfaceTypeInputIdConverter()
            : base(OpenAlveVikType.Input, true)
        { 
        }

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Defaults to false, so non-Door instances get no picker. Only EyelockAccess
            // controllers are offered one.
            bool retVal = false; 
            
            try
            {
                Door door = context.Instance as Door;
                if (door != null && door.DoorController.InterfaceType == DoorControllerType.EyelockAccess)
                    retVal = true;
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type" /> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="ArgumentNullException">The <paramref name="sourceType" /> parameter is null.</exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// ShuntOutputDependentConverter
    /// </summary>
    public class ShuntOutputDependentConverter : NoTextBooleanConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <returns>
        /// true if <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues"/> should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Offered for every controller type except the three listed Cri types. Non-Door
            // instances default to false, so their check box is disabled as well.
            bool retVal = false;

            try
            {
                Door door = context.Instance as Door;
                if (door != null && door.DoorController.InterfaceType != DoorControllerType.Solrovia1067Cri
                                 && door.DoorController.InterfaceType != DoorControllerType.Solrovia1076Cri
                                 && door.DoorController.InterfaceType != DoorControllerType.Solrovia1064Cri)
                    retVal = true;

                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !retVal);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return retVal;
        }

        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
        /// <param name="sourceType">A <see cref="T:System.Type"/> that represents the type you wish to convert from.</param>
        /// <returns>
        /// true if this converter can perform the conversion; otherwise, false.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        /// The <paramref name="sourceType"/> parameter is null.
        /// </exception>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return GetStandardValuesSupported(context);
        }
    }
}
