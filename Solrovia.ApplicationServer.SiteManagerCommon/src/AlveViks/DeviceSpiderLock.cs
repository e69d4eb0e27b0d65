using System;
using System.Data;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A spider lock device with a fixed shape of 10 inputs and 0 outputs. Its one editable value
    /// is the GPIP id, chosen from the SpiderLock-protocol inputs of the same site.
    /// </summary>
    [Serializable]
    public class DeviceSpiderLock : DeviceHardware
    {
        #region Private Members
        /// <summary>
        /// Holds current Gpip Used
        /// </summary>
        private long gpipUsed;

        /// <summary>
        /// This field is not serialized, so a deserialized DeviceSpiderLock has a null controller
        /// until Controller is assigned again. GpipSpiderLockIdConverter calls Controller to build
        /// the GPIP list, so it must be set before that list is opened.
        /// </summary>
        [NonSerialized]
        private IAlveVikController controller;

        /// <summary>
        /// Holds the siteId.
        /// </summary>
        private long siteId;
        #endregion

        /// <summary>
        /// Default Constructor
        /// </summary>
        public DeviceSpiderLock()
        {
        }

        /// <summary>
        /// Custom Constructor which sets controller and siteId.
        /// </summary>
        /// <param name="controller">Controller for SiteManagerEditor</param>
        /// <param name="siteId">Contains Site Id</param>
        public DeviceSpiderLock(IAlveVikController controller, long siteId)
        {
            // The GPIP dropdown reads both Controller and SiteId from this object. An instance
            // built with the default constructor needs both set before that property is edited.
            this.controller = controller;
            this.siteId = siteId;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets Maximum Input Point for SpiderLockPTS.
        /// </summary>
        [ReadOnly(true)]
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [RtuConfigurationBlock("RA0")]

        public override int MaxInputPoints
        {
            // The setter discards assigned values, so GetPropertiesToSave always writes 10.
            get { return 10; }
            set { ;}
        }

        /// <summary>
        /// Gets or sets Maximum Output Points.
        /// </summary>
        [Browsable(false)]
        public override int MaxOutputPoints
        {
            // Always 0 and hidden from the grid. Assignments are discarded.
            get { return 0; }
            set { ;}
        }

        /// <summary>
        /// Gets or sets Gpip Used.
        /// </summary>
        [LocDisplayName("Device_Display_GpipUsed")]
        [MainProperty(true)]
        [PropertyOrder(2)]
        [TypeConverter(typeof(GpipSpiderLockIdConverter))]
        [LocDescription("Device_Description_GpipUsed")]
        [RtuConfigurationBlock("RA0")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.IoInput, CurrentObjectType = OpenAlveVikType.DeviceSolroviaInovonic)]
        public long GpipUsedBySpiderLock
        {
            get { return gpipUsed; }
            set
            {
                // No range check here. ValidateData rejects any value of 0 or less.
                gpipUsed = value;
            }
        }

        /// <summary>
        /// Gets or sets SiteId.
        /// </summary>
        [Browsable(false)]
        public long SiteId
        {
            get { return siteId; }
            set { siteId = value; }
        }

        /// <summary>
        /// Gets or sets Controller.
        /// </summary>
        [Browsable(false)]
        public IAlveVikController Controller
        {
            get { return controller; }
            set { controller = value; }
        } 
        #endregion

        #region Public Functions

        /// <summary>
        /// Added Latest SpiderLock PTS Configuration data to propertiesToFill Structure.
        /// </summary>
        /// <param name="propertyPath">Contains Property Path.</param>
        /// <param name="propertiesToFill">Datatable collection.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Writes three rows under propertyPath: the concrete type name, the fixed input count
            // and the chosen GPIP id. SiteId, Controller and ErrorMessage are not written.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MaxInputPoints", MaxInputPoints);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "GpipUsedBySpiderLock", GpipUsedBySpiderLock);
        }

        /// <summary>
        /// Validates data for empty records.        
        /// </summary>
        /// <returns>Bool value true/false.</returns>
        public bool ValidateData()
        {
            bool returnValue = true;

            // An id of 0 or less counts as no GPIP chosen. ErrorMessage is written only on this
            // path, so its text is meaningful only after a false return.
            if (GpipUsedBySpiderLock <= 0)
            {
                this.ErrorMessage = ResourceManager.GetString("DeviceSpiderLock_Error_NoGpipSet");
                returnValue = false;
            }
            return returnValue;
        } 
        #endregion

        #region IPropertyObject

        /// <summary>
        /// Gets or sets Error Message for SpiderLockPTS.
        /// </summary>
        [Browsable(false)]
        public string ErrorMessage { get; set; }

        #endregion
    }

    /// <summary>
    /// Device Hardware Converter.
    /// </summary>
    public class DeviceHardwareConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Can convert to the specific type. 
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>true/false.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reports true for DeviceHardware targets and passes other types to
            // ExpandableObjectConverter. On an exception the error is shown through the
            // DisplayProvider of the edited DeviceHardware, if there is one, and false is
            // returned.
            bool returnValue = false;

            try
            {
                if (destinationType == typeof(DeviceHardware))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Convert To Destination type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="culture">CultureInfo instance.</param>
        /// <param name="value">Value.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>Object value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                DeviceHardware deviceHardware = value as DeviceHardware;
                // A DeviceHardware value shows as empty text on its own grid row, so its content
                // appears only in the expanded child properties.
                if (destinationType == typeof(string) && deviceHardware != null)
                {
                    returnValue = "";
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }

            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Can convert from the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>true/false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            bool returnValue = false;
            try
            {
                // Strings are refused, so the collapsed row text cannot be typed over and edits go
                // through the child properties.
                if (sourceType == typeof(string))
                {
                    returnValue = false;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Convert From specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="culture">CultureInfo instance.</param>
        /// <param name="value">Value.</param>
        /// <returns>Object value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
        {
            Object returnValue = null;
            try
            {
                string stringValue = value as string;

                // A string value is never converted and leaves null as the result. Only non-string
                // values reach the base converter.
                if (stringValue == null)
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Called to determine if the given context supports properties.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <returns>true/false.</returns>
        public override Boolean GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Called to determine the properties of this type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="value">Object value.</param>
        /// <param name="attributes">Collection of attributes associated with the type.</param>
        /// <returns>Properties collection.</returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, Object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection returnValue = null;
            try
            {
                // Child properties come from PropertySorter. If that throws, the error is shown
                // and null is returned.
                returnValue = (new PropertySorter()).GetProperties(context, value, attributes);
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return returnValue;
        }
    }

    /// <summary>
    /// Image Editor.
    /// </summary>
    public class ImageEditor : System.Drawing.Design.UITypeEditor
    {
        /// <summary>
        /// Get Custom Icons Constructor.
        /// </summary>
        [System.Security.Permissions.EnvironmentPermission(System.Security.Permissions.SecurityAction.LinkDemand, Unrestricted = true)]
        public ImageEditor()
        {
        }

        /// <summary>
        /// Gets UITypeEditorEditStyle.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext object.</param>
        /// <returns>UITypeEditorEditStyle instance.</returns>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Modal style makes the grid show a button that calls EditValue, rather than a
            // dropdown.
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Displays the image named by the value.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext.</param>
        /// <param name="provider">IServiceProvider.</param>
        /// <param name="value">Object value.</param>
        /// <returns>object value.</returns>
        [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            try
            {
                // The value's ToString is used as the resource image name, and for a
                // DeviceResourceImage that is ImagePath. A null value throws here and is reported
                // like any other failure.
                System.Drawing.Image imageType = ResourceManager.GetImage(value.ToString()); 
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.Viewer.DisplayImage(imageType);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    DeviceHardware alveVik = context.Instance as DeviceHardware;
                    if (alveVik != null)
                        alveVik.DisplayProvider.DisplayError(ex);
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Device Resource Image.
    /// </summary>
    [Serializable]
    public class DeviceResourceImage
    {
        /// <summary>
        /// Empty Constructor.
        /// </summary>
        public DeviceResourceImage() { }

        /// <summary>
        /// Contructor with Image.
        /// </summary>
        /// <param name="image">image string value.</param>
        public DeviceResourceImage(string image)
        {
            ImagePath = image;
        }

        /// <summary>
        /// Gets ImagePath.
        /// </summary>
        [Browsable(false)]
        public string ImagePath { get; set; }

        /// <summary>
        /// Override method to display the Image.
        /// </summary>
        /// <returns>ToString of Image.</returns>
        public override string ToString()
        {
            // This text is both what the grid shows and the name ImageEditor passes to
            // ResourceManager.GetImage.
            return ImagePath;
        }
    }

    /// <summary>
    /// Inovonic Receiver Type Converter.
    /// </summary>
    public class InovonicReceiverTypeConverter : EnumConverter
    {
        /// <summary>
        /// Maps localized display text to the enum value. Only GetStandardValues fills it, and
        /// ConvertFrom can resolve text only after that fill.
        /// </summary>
        private Dictionary<string, InovonicReceiverType> list = new Dictionary<string, InovonicReceiverType>();

        /// <summary>
        /// Constructor with type.
        /// </summary>
        /// <param name="type">Specific Type.</param>
        public InovonicReceiverTypeConverter(Type type)
            : base(type)
        { }

        /// <summary>
        /// Indicates whether this object supports a standard set of values that can be picked from a list.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>true/false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Gets a collection of standard values that this object supports.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>StandardValuesCollection value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection returnValue = null;
            try
            {
                list.Clear();
                // The resource key ends with the enum member name, for example
                // Inovonic_Enum_ReceiverType_EN4000. If both lookups return the same text, the
                // second Add throws, the error is shown and null is returned.
                list.Add(ResourceManager.GetString("Inovonic_Enum_ReceiverType_" + InovonicReceiverType.EN4000) , InovonicReceiverType.EN4000);
                list.Add(ResourceManager.GetString("Inovonic_Enum_ReceiverType_" + InovonicReceiverType.FA400) , InovonicReceiverType.FA400);            
                returnValue = new StandardValuesCollection(list.Values);
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets a value indicating whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues()
        /// is an exclusive list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>true/false.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // The list is exclusive, so the grid shows a closed dropdown and only the two listed
            // receiver types can be picked.
            return true;
        }

        /// <summary>
        /// Can convert to the specific type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>true/false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;
            try
            {
                if (destinationType == typeof(InovonicReceiverType))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Convert To Destination type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="culture">CultureInfo instance.</param>
        /// <param name="value">Value.</param>
        /// <param name="destinationType">Type.</param>
        /// <returns>Object value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is InovonicReceiverType)
                {
                    // The map is rebuilt when the value is missing, which also covers a first call
                    // before any dropdown has opened. A value still absent after the rebuild
                    // yields empty text.
                    if (!list.ContainsValue((InovonicReceiverType)value))
                    {
                        GetStandardValues(context);
                    }

                    foreach (KeyValuePair<string, InovonicReceiverType> receiverType in list)
                    {
                        if (receiverType.Value == (InovonicReceiverType)value)
                        {
                            returnValue = receiverType.Key;
                            break;
                        }
                    }
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Can convert from the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>true/false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Convert From given object.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="culture">CultureInfo instance.</param>
        /// <param name="value">Value.</param>
        /// <returns>Object value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            object returnValue = null;
            try
            {
                string stringValue = value as string;

                if (stringValue != null)
                {
                    // Text must equal a current display string exactly. Otherwise
                    // KeyNotFoundException is caught and shown, and null is returned.
                    returnValue = list[stringValue];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Base Class of all port number converters
    /// </summary>
    public abstract class BaseControllerPortNumberConverter : Int64Converter
    {
        /// <summary>
        /// Maps display name to port id. Subclasses fill it through List in GetStandardValues,
        /// while ConvertTo and ConvertFrom here only read it.
        /// </summary>
        private Dictionary<string, long> list = new Dictionary<string, long>();

        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list,
        /// using the specified context.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <returns>true/false.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returns whether the collection of standard values returned from System.ComponentModel.TypeConverter.GetStandardValues()
        /// is an exclusive list of possible values, using the specified context.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <returns>true/false.</returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Can convert to Destination Type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="destinationType">DestinationType object.</param>
        /// <returns>true/false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool returnValue = false;
            try
            {
                if (destinationType == typeof(long))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Convert to specific object.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext object.</param>
        /// <param name="culture">ICulture object.</param>
        /// <param name="value">Object.</param>
        /// <param name="destinationType">Destination type.</param>
        /// <returns>Object instance.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            string returnValue = string.Empty;
            try
            {
                if (destinationType == typeof(string) && value is long)
                {
                    // The list is refilled when the id is not yet known, which also covers the
                    // first call before any dropdown has opened. An id still missing after the
                    // refill shows as the unknown-port text instead of empty text.
                    if (!list.ContainsValue((long)value))
                    {
                        GetStandardValues(context);
                    }
                    foreach (KeyValuePair<string, long> port in list)
                    {
                        if (port.Value == (long)value)
                        {
                            returnValue = port.Key;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(returnValue) == true)
                        returnValue = ResourceManager.GetString("DefaultPortNameConstants_UnknownPort");
                }
                else
                {
                    returnValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Can convert from the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>true/false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(string))
                {
                    returnValue = true;
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }

        /// <summary>
        /// Convert from specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="culture">CultureInfo instance.</param>
        /// <param name="value">A Generic Object.</param>
        /// <returns>Object instance.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
        {
            Object returnValue = null;
            try
            {
                string stringValue = value as string;

                if (stringValue != null)
                {
                    // Typed text must equal a key exactly, using ordinal and case-sensitive
                    // comparison. Any other text throws KeyNotFoundException, which is shown, and
                    // null is returned.
                    returnValue = list[stringValue];
                }
                else
                {
                    returnValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                if (context != null)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Gets Dictonary List.
        /// </summary>
        public Dictionary<string, long> List
        {
            // Returns the same dictionary instance the base conversions read, so entries added by
            // a subclass are visible to them.
            get { return this.list; }
        }
    }

    /// <summary>
    /// Controller Port Number Converter.
    /// </summary>
    public class ControllerPortNumberConverter : BaseControllerPortNumberConverter
    {
        /// <summary>
        /// Gets a collection of standard values that this object supports.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>StandardValuesCollection value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DeviceSolroviaInovonic device = null;
            if (context != null)
                device = context.Instance as DeviceSolroviaInovonic;

            // With no DeviceSolroviaInovonic instance the list is neither cleared nor refilled, so
            // the previous contents are returned.
            if (device != null)
            {
                try
                {
                    List.Clear();
                    // Id 0 is always offered first under the unknown-port text, so a stored 0
                    // converts back to that text. If a formatted port name equals that text, Add
                    // throws and the list ends there.
                    List.Add(ResourceManager.GetString("DefaultPortNameConstants_UnknownPort"), 0);
                    if (device.AvailControllerPorts != null)
                    {
                        foreach (DataRow controllerPort in device.AvailControllerPorts.Rows)
                        {
                            // LogicalId must be a boxed int and Id a boxed long. Unboxing any
                            // other type or DBNull throws and leaves a partial list. A duplicate
                            // formatted name also throws.
                            string name = CommonUtilities.FormatObjectName((int)controllerPort["LogicalId"], (string)controllerPort["ObjectName"]);
                            List.Add(name, (long)controllerPort["Id"]);
                        }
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

            return new StandardValuesCollection(List.Values);
        }

        /// <summary>
        /// Can convert from the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>true/false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            bool returnValue = false;
            try
            {
                if (sourceType == typeof(String))
                {
                    // Typed port text is accepted unless the receiver is FA400.
                    // InovonicsReceiverTypeDependentConverter applies the opposite test, so for
                    // any receiver type exactly one of the two accepts input. An instance that is
                    // not a DeviceSolroviaInovonic fails the cast, and the result is false.
                    returnValue = !((DeviceSolroviaInovonic)(context.Instance)).ReceiverType.Equals((InovonicReceiverType.FA400));
                }
                else
                {
                    returnValue = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return returnValue;
        }
    }

    /// <summary>
    /// Solrovia Iris Port Number Converter.
    /// </summary>
    public class SolroviaIrisPortNumberConverter : BaseControllerPortNumberConverter
    {
        /// <summary>
        /// Gets a collection of standard values that this object supports.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>StandardValuesCollection value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DeviceSolroviaIris device = null;
            if (context != null)
                device = context.Instance as DeviceSolroviaIris;

            // With no DeviceSolroviaIris instance the list is neither cleared nor refilled, so the
            // previous contents are returned.
            if (device != null)
            {
                try
                {
                    List.Clear();
                    // Id 0 is always offered first under the unknown-port text. If a formatted
                    // port name equals that text, Add throws and the list ends there.
                    List.Add(ResourceManager.GetString("DefaultPortNameConstants_UnknownPort"), 0);
                    if (device.PortsOnController != null)
                    {
                        foreach (DataRow controllerPort in device.PortsOnController.Rows)
                        {
                            // LogicalId must be a boxed int and Id a boxed long. Unboxing any
                            // other type or DBNull throws and leaves a partial list.
                            string name = CommonUtilities.FormatObjectName((int)controllerPort["LogicalId"], (string)controllerPort["ObjectName"]);
                            List.Add(name, (long)controllerPort["Id"]);
                        }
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

            return new StandardValuesCollection(List.Values);
        }
    }

    /// <summary>
    /// Third party Port Number converter.
    /// </summary>
    public class ThirdPartyControllerPortNumberConverter : BaseControllerPortNumberConverter
    {
        /// <summary>
        /// Returns whether this object supports a standard set of values that can be picked from a list, using the specified context.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext object.</param>
        /// <returns>bool value.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            bool returnValue = false;
            try
            {
                DeviceThirdParty tpDevice = context.Instance as DeviceThirdParty;
                if (tpDevice != null)
                {
                    // Virtual third-party devices get no port dropdown. An instance that is not a
                    // DeviceThirdParty also gets false.
                    returnValue = tpDevice.ThirdPartyDeviceType != ThirdPartyDeviceType.Virtual;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets a collection of standard values that this object supports.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>StandardValuesCollection value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DeviceThirdParty device = null;
            if (context != null)
                device = context.Instance as DeviceThirdParty;

            // With no DeviceThirdParty instance the list is neither cleared nor refilled, so the
            // previous contents are returned.
            if (device != null)
            {
                try
                {
                    List.Clear();
                    // Id 0 is always offered first under the unknown-port text. If a formatted
                    // port name equals that text, Add throws and the list ends there.
                    List.Add(ResourceManager.GetString("DefaultPortNameConstants_UnknownPort"), 0);
                    if (device.PortsOnController != null)
                    {
                        foreach (DataRow controllerPort in device.PortsOnController.Rows)
                        {
                            // LogicalId must be a boxed int and Id a boxed long. Unboxing any
                            // other type or DBNull throws and leaves a partial list.
                            string name = CommonUtilities.FormatObjectName((int)controllerPort["LogicalId"], (string)controllerPort["ObjectName"]);
                            List.Add(name, (long)controllerPort["Id"]);
                        }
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

            return new StandardValuesCollection(List.Values);
        }

        /// <summary>
        /// Can convert from the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>true/false.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Input from any source type is accepted exactly when the dropdown is offered. As a
            // result, Virtual devices cannot get a port through the grid.
            return GetStandardValuesSupported(context);
        }
    }

    /// <summary>
    /// Inovonics Receiver Type Dependent Converter.
    /// </summary>
    public class InovonicsReceiverTypeDependentConverter : Int32Converter
    {
        /// <summary>
        /// Can convert from the specified type.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext instance.</param>
        /// <param name="sourceType">Type.</param>
        /// <returns>true/false.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool returnValue = false;
            try
            {
                DeviceSolroviaInovonic device = context.Instance as DeviceSolroviaInovonic;
                if (device != null)
                {
                    // True only for FA400, whatever sourceType is. This mirrors
                    // ControllerPortNumberConverter.CanConvertFrom.
                    returnValue = device.ReceiverType == InovonicReceiverType.FA400;
                }
            }
            catch (Exception ex)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }
            return returnValue;
        }
    }

    /// <summary>
    /// Gpip On Safe Id Converter.
    /// </summary>
    public class GpipOnSafeIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public GpipOnSafeIdConverter()
            : base(OpenAlveVikType.IoInput)
        { }

        /// <summary>
        /// Gets a collection of standard values that this object supports.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>StandardValuesCollection value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            DeviceOnSafe device = null;
            if (context != null)
                device = context.Instance as DeviceOnSafe;

            // The body also needs Instance to be a DeviceOnSafe with Controller set. Otherwise the
            // dereference throws, and the error is shown through the instance's DisplayProvider.
            if (context.Instance != null)
            {
                try
                {
                    // Get Containers  under the SiteId  where objecttype = IoInput and Protocol = OnSafe Gpip
                    object[] data = { OpenAlveVikType.IoInput, device.SiteId };
                    // The request is an object array holding the object type and the device's
                    // SiteId, serialized with BinaryFormatter. The reply must deserialize to a
                    // DataTable. If the call or the deserialization throws, the clear below never
                    // runs and List keeps its earlier entries.
                    byte[] objectdata = device.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(data));
                    DataTable dtGpips = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(objectdata).Copy();

                    // Empty the List Elements.
                    List.Clear();

                    // Each row's Protocol text goes through Enum.Parse, which accepts a member
                    // name or its number and is case-sensitive. Text that matches neither throws
                    // and ends the loop, leaving only the rows already added.
                    foreach (DataRow gpip in dtGpips.Rows)
                    {
                        // Filter Gpips by OnSafe only
                        GpipProtocolType protocol = (GpipProtocolType)(Enum.Parse(typeof(GpipProtocolType), gpip["Protocol"].ToString()));
                        if (protocol == GpipProtocolType.OnSafe)
                        {
                            // LogicalId must be a boxed int and ObjectName a string, because
                            // unboxing fails for any other column type or DBNull. Two rows that
                            // produce the same formatted name make Add throw on the second.
                            string name = CommonUtilities.FormatObjectName((int)gpip["LogicalId"], (string)gpip["ObjectName"]);
                            // Id is read as text and then int.Parse. An Id of 42 stored as a long
                            // becomes the entry 42. An Id above Int32.MaxValue throws
                            // OverflowException and stops the loop. No 0 entry is added here,
                            // unlike in the port converters.
                            List.Add(name, int.Parse(gpip["Id"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
                        }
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

            return new StandardValuesCollection(List.Values);
        }
    }

    /// <summary>
    /// Gpip Spider Lock Id Converter.
    /// </summary>
    public class GpipSpiderLockIdConverter : BaseDatabaseIdConverter
    {
        /// <summary>
        /// Default Constructor.
        /// </summary>
        public GpipSpiderLockIdConverter()
            : base(OpenAlveVikType.IoInput)
        { }

        /// <summary>
        /// Gets a collection of standard values that this object supports.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext value.</param>
        /// <returns>StandardValuesCollection value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // This converter supplies the choices for DeviceSpiderLock.GpipUsedBySpiderLock. It
            // reads that device's SiteId and Controller, which is why the device constructor takes
            // both.
            DeviceSpiderLock device = null;
            if (context != null)
                device = context.Instance as DeviceSpiderLock;

            // The body also needs Instance to be a DeviceSpiderLock with Controller set. Otherwise
            // the dereference throws, and the error is shown through the instance's
            // DisplayProvider.
            if (context.Instance != null)
            {
                try
                {
                    // Get Containers  under the SiteId  where objecttype = IoInput and Protocol = SpiderLock Gpip
                    object[] data = { OpenAlveVikType.IoInput, device.SiteId };
                    // The request is an object array holding the object type and the device's
                    // SiteId, serialized with BinaryFormatter. The reply must deserialize to a
                    // DataTable. If the call or the deserialization throws, the clear below never
                    // runs and List keeps its earlier entries.
                    byte[] objectdata = device.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(data));
                    DataTable dtGpips = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(objectdata).Copy();

                    // Empty the List Elements.
                    List.Clear();

                    foreach (DataRow gpip in dtGpips.Rows)
                    {
                        // Filter Gpips by SpiderLock only
                        GpipProtocolType protocol = (GpipProtocolType)(Enum.Parse(typeof(GpipProtocolType), gpip["Protocol"].ToString()));
                        // Only SpiderLock-protocol inputs are listed. OnSafe inputs are offered by
                        // GpipOnSafeIdConverter instead.
                        if (protocol == GpipProtocolType.SpiderLock)
                        {
                            string name = CommonUtilities.FormatObjectName((int)gpip["LogicalId"], (string)gpip["ObjectName"]);
                            // Id is read as text and then int.Parse. An Id of 42 becomes the entry
                            // 42. An Id above Int32.MaxValue throws OverflowException and stops
                            // the loop. No 0 entry is added here.
                            List.Add(name, int.Parse(gpip["Id"].ToString(), System.Globalization.CultureInfo.InvariantCulture));
                        }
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

            return new StandardValuesCollection(List.Values);
        }
    }
}
