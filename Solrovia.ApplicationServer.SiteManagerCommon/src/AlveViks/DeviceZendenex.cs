using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.ComponentModel.Design.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Diagnostics;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    ///   A class that provides information about when the property 
    ///   can be viewed and edited. In this case we want 
    ///   <see cref="DeviceHardware.Address"/> to be displayed as not editable when <see cref="Device.HardwareType"/> is not <see cref="HardwareType.Solrovia1065"/>.
    ///   Thus this class will return true when the HardwareType is <see cref="HardwareType.Solrovia1065"/>
    /// </summary>
    public class Solrovia1065Dependent : NoTextBooleanConverter
    {
        #region Overridable Functions

        /// <summary>
        ///   Checks the context the Hardware Type is correct to edit the property.
        /// </summary>
        /// <param name="context">Topmost object being viewed.</param>
        /// <returns>True if the Hardware Type is <see cref="HardwareType.Solrovia1065"/>.</returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Starts as false so that any path which does not positively find a 1065 device leaves
            // the property locked, including a null or non-Device instance.
            bool result = false;

            try
            {
                // The instance under inspection is the owning Device, not the DeviceHardware being
                // edited, so the rule follows the device's selected hardware type.
                Device device = context.Instance as Device;

                if (device != null)
                {
                    // Only the exact Solrovia1065 hardware type unlocks the property. Every other
                    // type, including ones added later, stays read-only unless this test is
                    // widened.
                    if (device.HardwareType == HardwareType.Solrovia1065)
                        result = true;
                }
                
                // This runs on every query, not just when the result is true, so the check box is
                // switched back to disabled if the hardware type changes away from 1065. The
                // argument is inverted because the helper takes a "disable" flag.
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !result);
            }
            catch (Exception error)
            {
                ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(error);
            }

            // The same flag drives both the check box state and whether standard values are
            // offered, so the two cannot disagree.
            return result;
        }

        #endregion

        #region Overrides of TypeConverter

        /// <summary>
        /// Conversion into the property is gated by the same hardware-type test. Values typed or
        /// pasted into the grid are refused unless the device is a 1065.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // This calls the override above, so it also updates the check box as a side effect.
            return GetStandardValuesSupported(context);
        }

        #endregion
    }

    /// <summary>
    ///   Class to hold device hardware properties
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(DeviceHardwareConverter))]
    public abstract class DeviceHardware
    {
        #region Member Variables
        /// <summary>
        /// The viewer and display provider are runtime services supplied by the host. They are left
        /// out of serialization, so after a round trip both are null until the owner assigns them
        /// again.
        /// </summary>
        [NonSerialized]
        private IImageViewer viewer;
        [NonSerialized]
        private IDisplayError displayProvider;
        #endregion

        #region Properties
        /// <summary>
        /// These attributes describe the grid row for derived classes that do not redeclare them.
        /// Each derived class here repeats or replaces them on its override.
        /// </summary>
        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        /// <summary>
        ///     Gets the maximum number of inputs that can be configured on an RTU.
        /// </summary>
        public abstract int MaxInputPoints { get; set; }
        
        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        /// <summary>
        ///     Gets the maximum number of outputs that can be configured on an RTU.
        /// </summary>
        public abstract int MaxOutputPoints { get; set; }

        /// <summary>
        /// Hidden from the property grid because it is a service reference, not a configurable
        /// value.
        /// </summary>
        [Browsable(false)]
        public IImageViewer Viewer
        {
            get { return viewer; }
            set { viewer = value; }
        }

        /// <summary>
        /// Gets and sets the display provider from the device
        /// </summary>
        [Browsable(false)]
        public IDisplayError DisplayProvider
        {
            get { return displayProvider; }
            set { displayProvider = value; }
        }
        #endregion

        /// <summary>
        ///   <para>
        ///     Get a table of properties that should be saved in the "RTU Properties" table
        ///     in the site database. These will (eventually) be saved in the PacCfg.DeviceProperties
        ///     table for the device.
        ///   </para>
        ///   <para>
        ///     The reason for requiring a table as a way to add values is that the
        ///     overriding function needs to be able to add all of the properties of any
        ///     sub-objects instead of just itself.
        ///   </para>
        /// </summary>
        /// <param name="propertyPath">
        ///   A text description of the property path used to get to this sub-object
        ///   from the top level device.  For the data at the device level, this value is
        ///   null.  For a sub-object, the sub-object property name is appended.  If the
        ///   property is in a collection, the value is in the format {0}[N] where {0} is the
        ///   property name and N is the index number in the collection.
        /// </param>
        /// <param name="propertiesToFill">A <see cref="DataTable"/> to fill with a table with
        ///   two columns "PropertyName" and "PropertyValue".  The values in these properties
        ///   will be used to save the information in the database.
        /// </param>
        /// <remarks>
        ///     <para>
        ///       Note that the values in the <paramref name="propertiesToFill"/> must be simple
        ///       object types such as an integer, string, or boolean.
        ///     </para>
        /// </remarks>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);
    }

    /// <summary>
    /// Class to hold Solrovia 1050O properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1050O : DeviceHardware
    {
        #region Member Variables

        /// <summary>
        /// Defaults to 0 when the parameterless constructor is used, and stays 0 until Address is
        /// set.
        /// </summary>
        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        /// <summary>
        /// A parameterless constructor is kept alongside the address constructor so the object can
        /// be created before its address is known. Address is then 0.
        /// </summary>
        public DeviceSolrovia1050O()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1050O class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1050O(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hidden because this module has no inputs. A zero-capacity row would only clutter the
        /// grid.
        /// </summary>
        [Browsable(false)]
        public override int MaxInputPoints
        {
            get { return 0; }
            // Capacity is fixed by the module type. The setter exists only to satisfy the abstract
            // declaration and ignores the value.
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            // Fixed output capacity for this module type. Edits are discarded by the empty setter.
            get { return 8; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            // The image is created on first read and then reused for the life of the instance. The
            // resource key names the picture for this module type.
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1050O");

                return image;
            }
            // Assignments from the image editor are ignored, so the picture always comes from the
            // resource key above.
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        
        public virtual int Address
        {
            // Any int is accepted. No range check is done here.
            get { return address; }
            set { address = value; }
        }


        /// <summary>
        /// Writes one row per stored value. "__ClassName" comes first and holds the full type name,
        /// so renaming this class or its namespace changes what is saved for existing sites.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Only the type name and Address are saved. Capacities and the image are not stored
            // because they follow from the type.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // The address is saved as a plain int, which keeps it to the simple value types the
            // table allows.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1050I properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1050I : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1050I()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1050I class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1050I(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed input capacity for this module type. Writes are discarded.
            get { return 16; }
            set { /* Nothing */ }
        }

        /// <summary>
        /// Hidden because this module has no outputs.
        /// </summary>
        [Browsable(false)]
        public override int MaxOutputPoints
        {
            get { return 0; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                // Created on first use with this type's own resource key, then cached.
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1050I");

                return image;
            }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Saves the runtime type name, so a subclass records its own name, not this one.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1058 properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1058 : DeviceHardware
    {
        #region Member Variables

        /// <summary>
        /// This type keeps no address field. Its address is constant, as shown by the Address
        /// property below.
        /// </summary>
        DeviceResourceImage image = null;
        
        #endregion

        #region Constructor

        /// <summary>
        /// This is the only constructor, because there is no address to pass in.
        /// </summary>
        public DeviceSolrovia1058()
        {
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Input and output capacities are fixed at 8 and 4 for this module type.
            get { return 8; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 4; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1058");

                return image;
            }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        public virtual int Address
        {
            // Always reports 1, and the empty setter drops any edit. A saved site therefore always
            // stores Address = 1 for this type.
            get { return 1; }
            set { /* Nothing */ }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Reads the constant Address, so the saved value is 1 regardless of what was assigned.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1061 properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1061 : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1061()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1061 class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1061(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed at 3 inputs and 5 outputs for this module type.
            get { return 3; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 5; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1061");

                return image;
            }
            set { /* Nothing */ }
        }

        /// <summary>
        /// The address row uses the keypad display text and description rather than the device text
        /// used by other modules.
        /// </summary>
        [LocDisplayName("Keypad_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Keypad_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1062 properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1062 : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1062()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1062 class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1062(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed at 2 inputs and 6 outputs for this module type.
            get { return 2; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 6; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia8101");

                return image;
            }
            set { /* Nothing */ }
        }

        /// <summary>
        /// Uses the keypad display text and description, like the 1061.
        /// </summary>
        [LocDisplayName("Keypad_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Keypad_Description_Address")]

        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]
        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The stored class name is this type's full name, which is what is used to tell module
            // types apart in the saved table.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1064 CRI properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1064Cri : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1064Cri()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1064Cri class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1064Cri(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed at 4 inputs and 4 outputs for this module type.
            get { return 4; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 4; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1064Cri");

                return image;
            }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        
        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1064 IO properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1064IO : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1064IO()
        {
        }


        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1064IO class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1064IO(int address)
        {
            this.address = address;
        }


        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed at 6 inputs and 4 outputs for this module type.
            get { return 6; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 4; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1064IO");

                return image;
            }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        
        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1065 properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1065 : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image;

        #endregion

        #region Constructor

        public DeviceSolrovia1065()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1065 class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1065(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // This module type has the largest capacity here: 48 inputs and 20 outputs.
            get { return 48; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 20; }
            set { /* Nothing */ }
        }


        /// <summary>
        /// Uses grid order 4 rather than 3, and Address uses 5, so position 3 is left unused in
        /// this class.
        /// </summary>
        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            // This is the same lazy, create-once caching as the other modules, written with the
            // null-coalescing operator. The field has no initializer and starts as null by
            // default.
            get { return image ?? (image = new DeviceResourceImage("Device_Image_Solrovia1065")); }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(5)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Follows the same two-row save layout as every other module, so one loader can read
            // all types.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1067 properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1067 : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1067()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1067 class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1067(int address)
        {
            this.address = address;
        }

        #endregion



        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed at 8 inputs and 4 outputs for this module type.
            get { return 8; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 4; }
            set { /* Nothing */ }
        }


        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1067");
                
                return image;
            }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        public virtual int Address
        {
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class

    /// <summary>
    /// Class to hold Solrovia 1068 properties
    /// </summary>
    [Serializable]
    public class DeviceSolrovia1068 : DeviceHardware
    {
        #region Member Variables

        int address;

        DeviceResourceImage image = null;

        #endregion

        #region Constructor

        public DeviceSolrovia1068()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the DeviceSolrovia1068 class.
        /// </summary>
        /// <param name="address">The Address.</param>
        public DeviceSolrovia1068(int address)
        {
            this.address = address;
        }

        #endregion

        #region Properties

        [LocDisplayName("Device_Display_MaxInputPoints")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxInputPoints")]
        [ReadOnly(true)]
        public override int MaxInputPoints
        {
            // Fixed at 2 inputs and 1 output for this module type.
            get { return 2; }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_MaxOutputPoints")]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("Device_Description_MaxOutputPoints")]
        [ReadOnly(true)]
        public override int MaxOutputPoints
        {
            get { return 1; }
            set { /* Nothing */ }
        }

        
        [LocDisplayName("Device_Display_Image")]
        [PropertyOrder(3)]
        [MainProperty(true)]
        [Editor(typeof(ImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocDescription("Device_Description_Image")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId="value")]
        public DeviceResourceImage Image
        {
            get
            {
                if (image == null)
                    image = new DeviceResourceImage("Device_Image_Solrovia1068");

                return image;
            }
            set { /* Nothing */ }
        }

        [LocDisplayName("Device_Display_Address")]
        [PropertyOrder(4)]
        [MainProperty(true)]
        [LocDescription("Device_Description_Address")]
        /// <summary>
        ///   This property will be placed in "RA0" and try to be saved in the DevicePropertyWire.ConfigHex_RA0.
        /// </summary>
        [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly=true)]

        public int Address
        {
            // Unlike the other module types, this Address is not virtual, so a subclass cannot
            // override it.
            get { return address; }
            set { address = value; }
        }


        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Saves the type name first and then the address, the same as the other modules.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Address", Address);
        }
        #endregion

    } // end of class
}
