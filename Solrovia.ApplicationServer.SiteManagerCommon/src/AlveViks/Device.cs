/*
 * Models one hardware device attached to a controller at a site. It pairs the shared AlveVik
 * identity with a DeviceHardware detail object, and the HardwareType setter chooses that object's
 * concrete class. Setting HardwareType first proposes an address through getNextAddress, then
 * builds the matching hardware object and hands it the Viewer and DisplayProvider. The
 * DeviceHardware getter fills in controller-dependent data lazily, such as port tables, Controller
 * and SiteId. ValidateData runs an ordered chain of checks that stops at the first failure and
 * leaves its text in ErrorMessage; most checks ask the Controller for a serialized DataTable of
 * site objects and filter it with DataTable expressions. Without a Controller, most lookups are
 * skipped and defaults are used.
 */
#region Using Statements
using System;
using System.Text;
using System.IO;
using System.Linq;
using System.Data;
using System.Resources;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Messaging;
using Solrovia.Messaging.Contracts;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using PortProtocol = Solrovia.ApplicationServer.SiteManagerCommon.Enums.PortProtocol;
#endregion  // Using Statements

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks 
{
  /// <summary>
  /// An object representing a hardware component.  Covers all types of physical devices, including I/O device, Reader modules, control modules etcs.
  /// </summary>
  [Serializable]
  [DefaultProperty("LogicalId")]
  [TypeConverter(typeof(PropertySorter))]
  public class Device : AlveVik, ICommonProperties
  {
    #region Private variables

    /// <summary>
    /// Read directly by HasAnyDefinedIOs; everywhere else it is read through the HardwareType
    /// getter, which also refreshes the hardware object's Viewer and DisplayProvider.
    /// </summary>
    private HardwareType hardwareType;        // Type of hardware device.
    private string serialNumber;              // Serial Number of the hardware device.
    private string location;                  // Location of the hardware device.

    /// <summary>
    /// The HardwareType setter replaces this only when the requested type needs a different
    /// concrete class, so re-selecting the same type keeps the existing hardware settings.
    /// </summary>
    private DeviceHardware deviceHardware;    // A class containing the details of the hardware
                                              // The type of this class depends on the HardwareType.

    private bool enable1065CctvOperation;     // ECC validation value

    // Inovonic is a collection attribute for the controller but single device attribute for the device

    private int inovonicsSupervisionWindow;
    /// <summary>
    /// Device-level Inovonics values. They seed a newly built DeviceSolroviaInovonic, they fill in
    /// its values whenever those read as zero, and the matching properties return them unless the
    /// hardware has an FA400 receiver.
    /// </summary>
    private int inovonicsApplicationId;

    private bool autoCreateIOs;               // determines whether to auto create device hardware I/0s

    /// <summary>
    /// Written by the HardwareType setter: true when the Inovonics hardware was built with the
    /// controller's supported-port table, false when it was built without a Controller.
    /// </summary>
    private bool inovonicsSupportedPortsDefined; // host checks if supported ports have been defined
    #endregion  // Private variables

    #region Constructors

    /// <summary>
    /// Initialises a new instance of the Device class
    /// </summary>
    public Device() : base(OpenAlveVikType.Device)
    {
      // Every constructor turns I/O auto-creation on, whatever the DefaultValue attribute on the
      // property says.
      this.autoCreateIOs = true;
    }

    /// <summary>
    /// Initialises a new instance of the Device class
    /// </summary>
    /// <param name="deviceType">Type of Device</param>
    public Device(HardwareType deviceType) : base(OpenAlveVikType.Device)
    {
      // Writes the field directly rather than going through the setter, so no DeviceHardware is
      // built here; it appears only when HardwareType is assigned later.
      this.hardwareType = deviceType;
      this.autoCreateIOs = true;      
    }

    /// <summary>
    /// Initialises a new instance of the Device class
    /// </summary>
    /// <param name="deviceType">Type of Device</param>
    /// <param name="logicalId">LogicalId of Device</param>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public Device(HardwareType deviceType, int logicalId) : base(OpenAlveVikType.Device, logicalId)
    {
      // Goes through the virtual property setter, which builds the matching DeviceHardware; that
      // is why CA2214 is suppressed. If no Controller is available yet, getNextAddress falls back
      // to address 1 and Inovonics hardware is built without its port table.
      this.HardwareType = deviceType;
      this.autoCreateIOs = true;
    }

    /// <summary>
    /// Initialises a new instance of the Device class
    /// </summary>
    /// <param name="deviceType">Type of Device</param>
    /// <param name="logicalId">LogicalId of Device</param>
    /// <param name="controllerId">Devices to list Id of Controller</param>
    public Device(HardwareType deviceType, int logicalId, long controllerId)
      : this(deviceType, logicalId)
    {
      // A base.ParentId assignment calls the base setter non-virtually, so the override below and
      // its IdentifyRtuType step do not run here. The hardware was already built by the chained
      // constructor before this controller id was set.
      base.ParentId = controllerId;
    }

    /// <summary>
    /// Id of Controller that Device connects to
    /// </summary>
    [Browsable(true)]
    [LocDisplayName("Device_Display_ControllerId")]
    [LocCategory("Device_Category_Connection", 2)]
    [PropertyOrder(1)]
    [MainProperty(true)]
    [TypeConverter(typeof(ControllerIdConverter))]
    [RefreshProperties(RefreshProperties.All)]
    [LocDescription("Device_Description_ControllerId")]
    public override long ParentId
    {
      get
      {
        return base.ParentId;
      }
      set
      {
        base.ParentId = value;
        // The RTU type is recomputed whenever the parent controller changes, because address
        // limits, Inovonics port filters and the slot-to-port mapping all depend on RtuType. Port
        // tables the hardware already holds are not refetched here; the DeviceHardware getter
        // fills them only while they are null.
        IdentifyRtuType();
      }
    }

    /// <summary>
    /// Serial Number of the hardware device
    /// </summary>
    [LocDisplayName("Device_Display_SerialNumber")]
    [LocCategory("Device_Category_General", 4)]
    [PropertyOrder(4)]
    [MainProperty(true)]
    [LocDescription("Device_Description_SerialNumber")]
    public string SerialNo
    {
      get
      {
        return (this.serialNumber);
      }
      set
      {
        this.serialNumber = value;        
      }
    }

    /// <summary>
    /// Location of the hardware device
    /// </summary>
    [LocDisplayName("Device_Display_Location")]
    [LocCategory("Device_Category_General", 4)]
    [PropertyOrder(5)]
    [MainProperty(true)]
    [LocDescription("Device_Description_Location")]
    public string Location
    {
      get
      {
        return (this.location);
      }
      set
      {
        this.location = value;        
      }
    }


    /// <summary>
    /// Type of hardware device
    /// </summary>
    [LocDisplayName("Device_Display_HardwareType")]
    [LocCategory("Device_Category_HardwareType", 3)]
    [PropertyOrder(1)]
    [MainProperty(true)]
    [TypeConverter(typeof(HardwareTypeConverter))]
    [DefaultValue(HardwareType.Unknown)]
    [RefreshProperties(RefreshProperties.All)]
    [LocDescription("Device_Description_HardwareType")]
    [RtuConfigurationBlock("RA0", 52, 2, CheckRelevantBytesOnly = true)]
    public HardwareType HardwareType
    {
      get
      {
        // Reading DeviceHardware here runs its getter, so even a plain read of HardwareType can
        // trigger controller port lookups or Controller/SiteId rebinding before the display
        // settings are copied across.
        if (this.DeviceHardware != null)
        {
          this.DeviceHardware.Viewer = this.Viewer;
          this.DeviceHardware.DisplayProvider = this.DisplayProvider;
        }
        
        return this.hardwareType;
      }
      set
      {
        // Stays null when the current hardware already has the wanted class or the type is not
        // listed (for example Unknown); in both cases the existing DeviceHardware is kept as it
        // is.
        DeviceHardware deviceHardwareNew = null;
        // The field is assigned before getNextAddress runs, because that method switches on
        // HardwareType to decide which device family to scan, and addressUsed uses the same value
        // to filter clashes.
        this.hardwareType = value;

        // Computed for every type, even when the hardware ignores it or is kept unchanged, and it
        // costs controller round trips when a Controller is set. Example: if the site's 1064/1065
        // family has devices at addresses 3 and 5, a new 1067 is proposed address 6, unless
        // address 6 is already taken.
        int nextAddress = this.getNextAddress();

        switch (value)
        {
          case HardwareType.Solrovia1050O:
            // Each case builds new hardware only when none exists or its exact runtime class
            // differs; the comparison uses GetType() equality, not an 'is' check.
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1050O)))
            {
              deviceHardwareNew = new DeviceSolrovia1050O(nextAddress);
            }
            break;
          case HardwareType.Solrovia1050I:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1050I)))
            {
              deviceHardwareNew = new DeviceSolrovia1050I(nextAddress);
            }
            break;
          case HardwareType.Solrovia1058:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1058)))
            {
              // The 1058 hardware is built without the proposed address, unlike most cases here;
              // checkAddress later accepts only address 1 for it.
              deviceHardwareNew = new DeviceSolrovia1058();
            }
            break;
          case HardwareType.Solrovia1061:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1061)))
            {
              deviceHardwareNew = new DeviceSolrovia1061(nextAddress);
            }
            break;
          case HardwareType.Solrovia1062:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1062)))
            {
              deviceHardwareNew = new DeviceSolrovia1062(nextAddress);
            }
            break;
          case HardwareType.Solrovia1064Cri:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1064Cri)))
            {
              deviceHardwareNew = new DeviceSolrovia1064Cri(nextAddress);
            }
            break;
          case HardwareType.Solrovia1064IO:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1064IO)))
            {
              deviceHardwareNew = new DeviceSolrovia1064IO(nextAddress);
            }
            break;
          case HardwareType.Solrovia1065:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1065)))
            {
              deviceHardwareNew = new DeviceSolrovia1065(nextAddress);
            }
            break;
          case HardwareType.Solrovia1067:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1067)))
            {
              deviceHardwareNew = new DeviceSolrovia1067(nextAddress);
            }
            break;
          case HardwareType.Solrovia1068:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1068)))
            {
              deviceHardwareNew = new DeviceSolrovia1068(nextAddress);
            }
            break;
          case HardwareType.Solrovia1076Cri:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1076Cri)))
            {
              deviceHardwareNew = new DeviceSolrovia1076Cri(nextAddress);
            }
            break;
          case HardwareType.Solrovia1076VC:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1076VC)))
            {
              deviceHardwareNew = new DeviceSolrovia1076VC(nextAddress);
            }
            break;
          case HardwareType.Solrovia1076IO:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1076IO)))
            {
              deviceHardwareNew = new DeviceSolrovia1076IO(nextAddress);
            }
            break;
          case HardwareType.SolroviaInovonics:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolroviaInovonic)))
            {
              // With a Controller, the supported-port table is fetched now using the current
              // RtuType. Otherwise the hardware is built without ports, and the DeviceHardware
              // getter fills them in on a later read if they are still null.
              if (this.Controller != null)
              {
                DataTable ports = this.getInovonicSupportedPorts(this.RtuType);

                // Inovonics hardware is built with address 0 and the controller id instead of
                // nextAddress, and it is seeded with this device's stored application id and
                // supervision window.
                deviceHardwareNew = new DeviceSolroviaInovonic(0, this.ParentId, ports, this.inovonicsApplicationId, this.inovonicsSupervisionWindow);
                this.inovonicsSupportedPortsDefined = true;
              }
              else
              {
                deviceHardwareNew = new DeviceSolroviaInovonic(0, this.ParentId, this.inovonicsApplicationId, this.inovonicsSupervisionWindow);
                this.inovonicsSupportedPortsDefined = false;
              }
            }
            break;
          case HardwareType.ThirdPartyDevice:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceThirdParty)))
            {
              // Third-party hardware receives the controller's full, unfiltered port table instead
              // of an address.
              deviceHardwareNew = new DeviceThirdParty();
              ((DeviceThirdParty)deviceHardwareNew).PortsOnController = this.getListOfPorts();
            }
            break;
          case HardwareType.Solrovia1065EC:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1065EC)))
            {
              // The 1065EC hardware takes the Controller and SiteId as well as the address. OnSafe
              // and SpiderLock below take only the Controller and SiteId, which the DeviceHardware
              // getter rebinds on every read.
              deviceHardwareNew = new DeviceSolrovia1065EC(nextAddress, this.Controller, this.SiteId);
            }
            break;
          case HardwareType.Solrovia1064Efm:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1064Efm)))
            {
              deviceHardwareNew = new DeviceSolrovia1064Efm(nextAddress);
            }
            break;
          case HardwareType.Solrovia1065Efm:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia1065Efm)))
            {
              deviceHardwareNew = new DeviceSolrovia1065Efm(nextAddress);
            }
            break;
          case HardwareType.Solrovia8203O:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia8203O)))
            {
              deviceHardwareNew = new DeviceSolrovia8203O(nextAddress);
            }
            break;
          case HardwareType.Solrovia8204I:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia8204I)))
            {
              deviceHardwareNew = new DeviceSolrovia8204I(nextAddress);
            }
            break;
          case HardwareType.Solrovia8501:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia8501)))
            {
              deviceHardwareNew = new DeviceSolrovia8501(nextAddress);
            }
            break;
          case HardwareType.Solrovia8601Cri:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolrovia8601Cri)))
            {
              deviceHardwareNew = new DeviceSolrovia8601Cri(nextAddress);
            }
            break;
          case HardwareType.SolroviaSart:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolroviaSart)))
            {
              deviceHardwareNew = new DeviceSolroviaSart(nextAddress);
            }
            break;
          case HardwareType.SolroviaIris:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSolroviaIris)))
            {
              // Iris hardware takes no address; it receives only the controller ports whose
              // protocol is Iris over serial.
              deviceHardwareNew = new DeviceSolroviaIris();
              (deviceHardwareNew as DeviceSolroviaIris).PortsOnController = this.getListOfPortsWithIris();
            }
            break;
          case HardwareType.SolroviaOnSafe:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceOnSafe)))
            {
              deviceHardwareNew = new DeviceOnSafe(this.Controller, this.SiteId);
            }
            break;
          case HardwareType.SolroviaSpiderLock:
            if ((this.DeviceHardware == null) || (this.DeviceHardware.GetType() != typeof(DeviceSpiderLock)))
            {
              deviceHardwareNew = new DeviceSpiderLock(this.Controller, this.SiteId);
            }
            break;
          default:
            // Unlisted types leave deviceHardwareNew null, so the guard below keeps whatever
            // hardware was there before.
            deviceHardwareNew = null;
            break;
        }

        if (deviceHardwareNew != null)
        {
          // New hardware gets the display settings before it is stored, so its first use already
          // has the current Viewer and DisplayProvider.
          deviceHardwareNew.Viewer = this.Viewer;
          deviceHardwareNew.DisplayProvider = this.DisplayProvider;

          this.DeviceHardware = deviceHardwareNew;
        }
      }
    }

    /// <summary>
    /// Provides more details about the type of hardware device.  The actual type of this property depends of the value of the HardwareType property.
    /// </summary>
    [LocDisplayName("Device_Display_DeviceHardware")]
    [LocCategory("Device_Category_HardwareType", 3)]
    [MainProperty(true)]
    [PropertyOrder(2)]
    [LocDescription("Device_Description_DeviceHardware")]
    [RtuConfigurationBlock("RA0")]
    [RtuConfigurationBlock("RC10")]
    [RtuConfigurationBlock("RA25")]

    public DeviceHardware DeviceHardware
    {
      get
      {
        // The getter doubles as lazy initialisation. Each read checks the exact hardware class and
        // fills in controller-dependent data that was unavailable when the object was built.
        if (this.deviceHardware != null)
        {
          // Because the checks compare exact types, only these classes are refreshed, and the 'as'
          // casts that follow each match cannot produce null.
          if (this.deviceHardware.GetType() == typeof(DeviceThirdParty))
          {
            DeviceThirdParty device = this.deviceHardware as DeviceThirdParty;
            if ((device != null) && (device.PortsOnController == null))
            {
              // The port table is fetched only while it is still null. Once filled, it is not
              // refreshed on later reads, even after ParentId changes.
              device.PortsOnController = this.getListOfPorts();
            }
          }
          else if (this.deviceHardware.GetType() == typeof(DeviceSolroviaIris))
          {
            DeviceSolroviaIris device = this.deviceHardware as DeviceSolroviaIris;
            if ((device != null) && (device.PortsOnController == null))
            {
              device.PortsOnController = this.getListOfPortsWithIris();
            }
          }
          else if (this.deviceHardware.GetType() == typeof(DeviceSolroviaInovonic))
          {
            DeviceSolroviaInovonic deviceInovonic = this.deviceHardware as DeviceSolroviaInovonic;
            if (deviceInovonic != null)
            {
              if (deviceInovonic.AvailControllerPorts == null)
              {
                // RtuType must be identified before it drives the port filter; an unrecognised RTU
                // falls to the default branch of getInovonicSupportedPorts, where no port matches.
                if (!this.IsRtuTypeIdentified)
                {
                  this.IdentifyRtuType();
                }

                deviceInovonic.AvailControllerPorts = this.getInovonicSupportedPorts(this.RtuType);
              }

              // Zero is read as "not set": a hardware value of 0 is replaced by the device-level
              // value on every read, so 0 cannot be kept while the device field is non-zero.
              if (deviceInovonic.InovonicsApplicationId == 0)
              {
                deviceInovonic.InovonicsApplicationId = this.inovonicsApplicationId;
              }

              if (deviceInovonic.InovonicsSupervisionWindow == 0)
              {
                deviceInovonic.InovonicsSupervisionWindow = this.inovonicsSupervisionWindow;
              }
            }
          }
          else if (this.deviceHardware.GetType() == typeof(DeviceOnSafe))
          {
            DeviceOnSafe deviceOnSafe = this.deviceHardware as DeviceOnSafe;
            if (deviceOnSafe != null)
            {
              // Unlike the null-guarded cases above, OnSafe and SpiderLock hardware are rebound to
              // the current Controller and SiteId on every read.
              deviceOnSafe.Controller = this.Controller;
              deviceOnSafe.SiteId = this.SiteId;
            }
          }
          else if (this.deviceHardware.GetType() == typeof(DeviceSpiderLock))
          {
            DeviceSpiderLock deviceSpiderLock = this.deviceHardware as DeviceSpiderLock;
            if (deviceSpiderLock != null)
            {
              deviceSpiderLock.Controller = this.Controller;
              deviceSpiderLock.SiteId = this.SiteId;
            }
          }
        }

        return (this.deviceHardware);
      }
      set
      {
        // Stores the value as given; a null clears the hardware, and any type-specific refresh
        // happens only on the next read through the getter.
        this.deviceHardware = value;
      }
    }

    /// <summary>
    /// validate common property on RTU.
    /// </summary>
    [ReadOnly(false)]
    [LocDisplayName("Device_Display_Enable1065CctvOperation")]
    [LocCategory("Device_Category_Miscellaneous", 5)]
    [PropertyOrder(1)]
    [TypeConverter(typeof(Solrovia1065Dependent))]
    [DefaultValue(false)]
    [CommonProperty]
    [LocDescription("Device_Description_Enable1065CctvOperation")]
    [RtuConfigurationBlock("RA4", 27, 1)]
    public bool Enable1065CctvOperation
    {
      get
      {
        return this.enable1065CctvOperation;
      }

      set
      {
        // The old and new values are compared before assignment, so repeated writes of the same
        // value, such as the one made by SyncCommonDeviceProperties, do not raise the warning
        // again.
        bool isChanged = (this.enable1065CctvOperation != value);
        this.enable1065CctvOperation = value;

        // Only when this property was changed and the Hardware type is SOLROVIA1065 ,
        //  the DisplayInfo method will be called.
        if (isChanged && (this.HardwareType == HardwareType.Solrovia1065))
        {
          this.displayCommonProperty();
        }
      }
    }

    /// <summary>
    /// Controls auto creation of I/O collection
    /// </summary>
    [LocDisplayName("Device_Display_AutoCreateIOs")]
    [LocCategory("Device_Category_Miscellaneous", 5)]
    [DefaultValue(false)]
    [PropertyOrder(2)]
    [MainProperty(true)]
    [LocDescription("Device_Description_AutoCreateIOs")]
    public bool AutoCreateIOs
    {
      get
      {
        return (this.autoCreateIOs);
      }

      set
      {
        this.autoCreateIOs = value;
      }
    }

    /// <summary>
    /// Hide Areas property since Device does not have areas
    /// </summary>
    [Browsable(false)]
    public override string Areas
    {
      get
      {
        // Overridden only to attach Browsable(false); the value still passes straight through to
        // the base.
        return base.Areas;
      }

      set
      {
        base.Areas = value;
      }
    }

    /// <summary>
    /// Hide PhysicalId property since Device does not have it
    /// </summary>
    [Browsable(false)]
    public override int PhysicalId
    {
      get
      {
        // Same pass-through as Areas; the override differs from the base only in hiding the
        // property from browsing.
        return base.PhysicalId;
      }

      set
      {
        base.PhysicalId = value;
      }
    }

    /// <summary>
    /// Validate the common property on RTU
    /// </summary>
    [CommonProperty]
    [Browsable(false)]
    [RtuConfigurationBlock("RA16", 11, 1, MaximumValue = 255)]
    public int InovonicsSupervisionWindow
    {
     get
      {
        // With Inovonics hardware that uses an FA400 receiver, the hardware's value is returned
        // instead of the field, so the field and the reported value can differ. For any other
        // hardware, or none, the field is returned.
        if ((this.DeviceHardware != null) && (this.DeviceHardware.GetType() == typeof(DeviceSolroviaInovonic)) && (((DeviceSolroviaInovonic)this.DeviceHardware).ReceiverType == InovonicReceiverType.FA400))
        {
          return ((DeviceSolroviaInovonic)this.DeviceHardware).InovonicsSupervisionWindow;
        }
        else
        {
          return (this.inovonicsSupervisionWindow);
        }
      }

      set
      {
         // Writes only the field. With an FA400 receiver, the getter keeps returning the
         // hardware's value, and the new value reaches the hardware only if the hardware's own
         // value is 0 when DeviceHardware is next read.
         this.inovonicsSupervisionWindow = value;
      }
    }

    /// <summary>
    /// Validate the common property on RTU
    /// </summary>
    [CommonProperty]
    [Browsable(false)]
    [RtuConfigurationBlock("RA16", 12, 1, MaximumValue = 255)]
    public int InovonicsApplicationId
    {
      get
      {
        // Same FA400 rule as InovonicsSupervisionWindow: the hardware's application id wins over
        // the device field for that receiver type.
        if ((this.DeviceHardware != null) && (this.DeviceHardware.GetType() == typeof(DeviceSolroviaInovonic)) && (((DeviceSolroviaInovonic)this.DeviceHardware).ReceiverType == InovonicReceiverType.FA400))
        {
          return ((DeviceSolroviaInovonic)this.DeviceHardware).InovonicsApplicationId;
        }
        else
        {
          return (this.inovonicsApplicationId);
        }
      }

      set
      {
        // Like the supervision window setter, this updates only the device field; FA400 hardware
        // copies it only while its own value is 0.
        this.inovonicsApplicationId = value;
      }
    }

    /// <summary>
    /// Keeps a flag indicating whether the Inovontic hardware has been assigned a Controller Port already or not.
    /// </summary>
    [Browsable(false)]
    public bool InovonicsSupportedPortsDefined
    {
      get
      {
        return this.inovonicsSupportedPortsDefined;
      }

      set
      {
        this.inovonicsSupportedPortsDefined = value;
      }
    }

    #endregion // Constructors

    #region Overrides

    /// <summary>
    /// Get all properties and its values of the Device, includes HardwareType and DeviceHardware
    /// </summary>
    /// <param name="propertiesToFill">A DataTable passed to host to be filled up.</param>
    /// <param name="addClassProperty">Indicates whether to add the fill path of the object for host to construct it at the client.</param>
    /// <exception cref="T:System.ArgumentNullException">propertiesToFill is null.</exception>
    public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
    {
      if (propertiesToFill == null)
      {
        throw new ArgumentNullException("propertiesToFill");
      }

      // The class-name row lets a reader of the table rebuild the same concrete type. The base
      // call below passes false so that this row is not added a second time.
      if (addClassProperty)
      {
        AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", this.GetType().FullName);
      }

      // Row order is base properties first, then this device's own scalars, then the hardware rows
      // under the "DeviceHardware" path, then custom properties.
      base.GetPropertiesToSave(propertiesToFill, false);

      // Saved as the enum name, which is the same form the HardwareType filters elsewhere in this
      // class compare against.
      AddPropertyValue(propertiesToFill, string.Empty, "HardwareType", this.HardwareType.ToString());
      AddPropertyValue(propertiesToFill, string.Empty, "SerialNo", this.SerialNo);
      AddPropertyValue(propertiesToFill, string.Empty, "Location", this.Location);

      // Reading DeviceHardware here can trigger the getter's lazy controller lookups before the
      // hardware writes its own rows.
      if (this.DeviceHardware != null)
        this.DeviceHardware.GetPropertiesToSave("DeviceHardware", propertiesToFill);

      this.GetCustomPropertiesToSave(propertiesToFill);
    }

    /// <summary>
    /// Method to return the identying details(AlveVikId, ParentID) required to correctly save the object
    /// </summary>
    /// <param name="alveVikId">AlveVik ID needed when object was first created so that host can find it.</param>
    /// <param name="nodeType">Nodetype(only valid when this object is CollectionNode)</param>
    /// <param name="nodeId">Valid only when this object is CollectionNode)</param>
    /// <param name="name">Object Name to store in ObjectName.</param>
    /// <param name="idOfParent">Parent Id of object in database</param>
    /// <param name="id">Object Id as presented in the SOLROVIA UI. Most commonly use LogicalId for this purpose.</param>
    /// <param name="regionId">RegionId required for the object.</param>
    public override void GetAlveVikSaveParameters(out long alveVikId,
                                                      out string nodeType,
                                                      out long? nodeId,
                                                      out string name,
                                                      out long? idOfParent,
                                                      out int id,
                                                      out int? regionId)
    {
      alveVikId = this.Id;
      nodeType = null;
      nodeId = null;
      // Every device is saved under the fixed name "IODevice", whatever its hardware type. The
      // node fields stay null because a device is not a collection node.
      name = "IODevice";
      // The parent is the controller id held in ParentId, and the displayed id is LogicalId.
      idOfParent = this.ParentId;
      id = this.LogicalId;
      regionId = null;
    }

    /// <summary>
    /// Validation for the common properties of RTU
    /// </summary>
    /// <returns>
    /// True: the entered values are acceptable.
    /// False: the entered values are not acceptable.
    /// </returns>
    public override bool ValidateData()
    {
      bool isValid = true;

      // Cleared first so that a message from an earlier run does not linger when this run passes.
      this.ErrorMessage = string.Empty;
      // The else-if chain stops at the first branch that matches, so the order decides which
      // single error is reported. An Inovonics device, for example, never reaches the address,
      // port or door-controller checks.
      if (this.LogicalId <= 0)
      {
        this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoLogicalId");
        isValid = false;
      }
      else if (this.SiteId <= 0)
      {
        this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoSiteId");
        isValid = false;
      }
      else if (this.ParentId <= 0)
      {
        this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoController");
        isValid = false;
      }
      else if (this.HardwareType == HardwareType.Unknown)
      {
        this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_NoHardwareType");
        isValid = false;
      }
      else if (this.HardwareType == HardwareType.SolroviaInovonics)
      {
        // Inovonics devices are judged only by their hardware validation and the site-wide
        // transmitter clash scan.
        isValid = this.checkInovonic();
      }
      else if ((this.HardwareType != HardwareType.ThirdPartyDevice) &&
               (this.HardwareType != HardwareType.SolroviaIris) &&
               (this.HardwareType != HardwareType.SolroviaOnSafe) &&
               (this.HardwareType != HardwareType.SolroviaSpiderLock) &&
               (!this.checkAddress()))
      {
        isValid = false;
      }
      else if (this.HardwareType == HardwareType.Solrovia1065EC)
      {
        // Reached only after checkAddress has passed. The 1065EC hardware validates itself against
        // this device's Id and returns a resource key, which is empty when valid; that key is
        // translated into the message, and the door-controller and port checks below are skipped
        // for this type.
        string validation = ((DeviceSolrovia1065EC)this.DeviceHardware).ValidateData(this.Id);
         
        if (!string.IsNullOrEmpty(validation))
        {
          this.ErrorMessage = ResourceManagement.ResourceManager.GetString(validation);
        }

        isValid = validation.Length == 0;
      }
      else if (this.checkDoorControllerCreated())
      {
        isValid = false;
      }
      else if (this.usedByPort())
      {
        isValid = false;
      }
      else if ((this.HardwareType == HardwareType.ThirdPartyDevice) && (!this.checkThirdParty()))
      {
        isValid = false;
      }
      else if ((this.HardwareType == HardwareType.SolroviaSart) && (!this.checkSart()))
      {
        isValid = false;
      }
      else if ((this.HardwareType == HardwareType.SolroviaIris) && (!this.checkIris()))
      {
        isValid = false;
      }
      else if ((this.HardwareType == HardwareType.SolroviaOnSafe) && (!this.checkOnSafe()))
      {
        isValid = false;
      }
      else if ((this.HardwareType == HardwareType.SolroviaSpiderLock) && (!this.checkSpiderLock()))
      {
        isValid = false;
      }

      return isValid;
    }

    #endregion // Overrides

    #region Methods

    /// <summary>
    /// Force Ref Common Properties from Controller
    /// </summary>
    public void SyncCommonDeviceProperties()
    {
      if (this.Controller != null)
      {
        // The controller returns a device carrying the controller-wide common values, cast to
        // Device here. The values are copied through the setters, so changing
        // Enable1065CctvOperation on a 1065 can show the common-settings warning.
        var deviceSynchronise = (Device)this.Controller.SyncCommonProperties(this);
        this.Enable1065CctvOperation = deviceSynchronise.Enable1065CctvOperation;
        // These setters write only the device fields; with FA400 receiver hardware, the getters
        // keep reporting the hardware's own values.
        this.InovonicsApplicationId = deviceSynchronise.InovonicsApplicationId;
        this.InovonicsSupervisionWindow = deviceSynchronise.InovonicsSupervisionWindow;
      }
    }


    /// <summary>
    /// Gets the ports of the controller that support Inovonics devices
    /// </summary>
    /// <returns>DataTable, particular to host format</returns>
    public DataTable GetInovonicSupportedPorts()
    {
      // Uses the current RtuType as it stands; unlike the DeviceHardware getter, this does not
      // identify the RTU type first.
      return this.getInovonicSupportedPorts(this.RtuType);
    }

    /// <summary>
    /// Method to determine if a device has any IO enabled
    /// </summary>
    /// <returns>true - if any IO has been created, false otherwise</returns>
    public bool HasAnyDefinedIOs()
    {
      // These three types are reported as having I/O without any controller lookup.
      if ((this.hardwareType == HardwareType.Solrovia1064Efm) ||
          (this.hardwareType == HardwareType.Solrovia1065Efm) ||
          (this.hardwareType == HardwareType.Solrovia1065EC))
      {
        return true;
      }

      if (this.Controller != null)
      {
        // now we need to check if null number of IO
        object[] paramsForAddLogicalId = { OpenAlveVikType.IOCollection, this.SiteId, this.ParentId };
        byte[] dataSerializedBytes;
        dataSerializedBytes = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsForAddLogicalId));
        DataTable existingIOsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
        // The query is keyed by site and by ParentId (the controller), not by this device's own
        // Id.
        if (existingIOsInTheSite.Rows.Count > 0)
        {
          return(true);
        }

          // Output collections are queried only when no I/O collection rows came back; a non-empty
          // result from either query gives true.
          paramsForAddLogicalId = new object[] { OpenAlveVikType.OutputCollection, this.SiteId, this.ParentId };
        dataSerializedBytes = Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsForAddLogicalId));
        DataTable existingOutputsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
        return (existingOutputsInTheSite.Rows.Count > 0);
      }

      // Without a Controller nothing can be counted, and the method answers true.
      return true;
    }

    /// <summary>
    /// Compares one device to another.
    /// </summary>
    /// <param name="other">An object to compare with this object.</param>
    /// <returns>Whether devices are equal or not(True/False).</returns>
    public override bool Equals(AlveVik other)
    {
      bool isEqual = false;

      if (other != null)
      {
        // now we can compare the objects
        Device otherDevice = other as Device;
        if (otherDevice != null)
        {
          // Null and empty SerialNo or Location values are both turned into empty strings, so a
          // null and an empty value compare as equal.
          isEqual = base.Equals(other) &&
                    (otherDevice.HardwareType == this.HardwareType) &&
                    ((string.IsNullOrEmpty(otherDevice.SerialNo) ? string.Empty : otherDevice.SerialNo) == (string.IsNullOrEmpty(this.SerialNo) ? string.Empty : this.SerialNo)) &&
                    ((string.IsNullOrEmpty(otherDevice.Location) ? string.Empty : otherDevice.Location) == (string.IsNullOrEmpty(this.Location) ? string.Empty : this.Location));
          // When neither side has hardware, the result rests on the scalar comparison alone; when
          // exactly one side has hardware, the devices are never equal.
          if (otherDevice.DeviceHardware == null && this.DeviceHardware == null) 
            return isEqual;

          if (otherDevice.DeviceHardware != null && this.DeviceHardware != null)
          {
            // Each side's hardware writes its rows into a fresh table, which is then serialized to
            // XML with invariant culture. The XML texts are compared, so the same values written
            // in a different row order count as different.
            DataTable leftProperties = createPropertiesTable("DeviceHardware");
            otherDevice.DeviceHardware.GetPropertiesToSave("DeviceHardware", leftProperties);
            TextWriter writerLeft = new StringWriter(CultureInfo.InvariantCulture);
            leftProperties.WriteXml(writerLeft);

            DataTable rightProperties = createPropertiesTable("DeviceHardware");
            this.DeviceHardware.GetPropertiesToSave("DeviceHardware", rightProperties);
            TextWriter writerRight = new StringWriter(CultureInfo.InvariantCulture);
            rightProperties.WriteXml(writerRight);

            isEqual = isEqual && (writerLeft.ToString().CompareTo(writerRight.ToString()) == 0);

          }
          else isEqual = false;
        }
      }

      return isEqual;
    }

    /// <summary>
    /// Sends a message to be show at the pagex level.
    /// </summary>
    private void displayCommonProperty()
    {
      // Without a DisplayProvider the change goes unreported; the two arguments are passed through
      // unchanged.
      if (this.DisplayProvider != null)
      {
        this.DisplayProvider.DisplayInfo("Device_Warning_CommonSettings", "Device_Warning_Caption");
      }
    }


    /// <summary>
    /// Create column for save method
    /// </summary>
    /// <param name="name">column name</param>
    /// <returns>Column</returns>
    private static DataTable createPropertiesTable(string name)
    {
      // Invariant culture keeps the XML produced from this table in Equals independent of the
      // machine's regional settings.
      DataTable table = new DataTable(name);
      table.Locale = CultureInfo.InvariantCulture;

      // The six columns give the property-row layout that the hardware's GetPropertiesToSave
      // writes into when Equals compares two devices.
      table.Columns.Add(new DataColumn("PropertyPath", typeof(string)));
      table.Columns.Add(new DataColumn("PropertyName", typeof(string)));
      table.Columns.Add(new DataColumn("PropertyValue", typeof(object)));
      table.Columns.Add(new DataColumn("PropertyType", typeof(string)));
      table.Columns.Add(new DataColumn("PropertyOrder", typeof(int)));
      table.Columns.Add(new DataColumn("Category", typeof(string)));

      // Leaves the empty table with no pending changes before any rows are added.
      table.AcceptChanges();

      return table;
    }

    /// <summary>
    /// Validation of the address of the device
    /// </summary>
    /// <returns>Correctly or not</returns>
    private bool checkAddress()
    {
      bool isValid = true;
      // Stays 0 when the hardware object is missing or of another class, and 0 always fails the
      // range check below.
      int address = 0;
      int lowerLimit = 0;
      // By default the accepted range is 1..128: the test below rejects address <= lowerLimit and
      // address > upperLimit, so lowerLimit is exclusive and upperLimit inclusive.
      int upperLimit = 128;

      switch (this.HardwareType)
      {
        case HardwareType.Solrovia1050O:
          DeviceSolrovia1050O device1050O = this.DeviceHardware as DeviceSolrovia1050O;
          if (device1050O != null)
          {
            address = device1050O.Address;
          }

          // On a 1057 RTU, 1050 modules may use 1..2. On a 1058 RTU the only allowed address is 2,
          // because a lowerLimit of 1 excludes address 1. Other RTUs keep 1..128.
          switch (this.RtuType)
          {
            case HardwareType.Solrovia1057:
              upperLimit = 2;
              break;

            case HardwareType.Solrovia1058:
              lowerLimit = 1;
              upperLimit = 2;
              break;
          }
          break;

        case HardwareType.Solrovia1050I:
          DeviceSolrovia1050I device1050I = this.DeviceHardware as DeviceSolrovia1050I;
          if (device1050I != null)
          {
            address = device1050I.Address;
          }

          switch (this.RtuType)
          {
            case HardwareType.Solrovia1057:
              upperLimit = 2;
              break;

            case HardwareType.Solrovia1058:
              lowerLimit = 1;
              upperLimit = 2;
              break;
          }
          break;

        case HardwareType.Solrovia1058:
          DeviceSolrovia1058 device1058 = this.DeviceHardware as DeviceSolrovia1058;
          if (device1058 != null)
          {
            address = device1058.Address;
          }

          // A 1058 device may only use address 1.
          upperLimit = 1;
          break;

        case HardwareType.Solrovia1061:
          DeviceSolrovia1061 device1061 = this.DeviceHardware as DeviceSolrovia1061;
          if (device1061 != null)
          {
            address = device1061.Address;
          }
          break;

        case HardwareType.Solrovia1062:
          DeviceSolrovia1062 device1062 = this.DeviceHardware as DeviceSolrovia1062;
          if (device1062 != null)
          {
            address = device1062.Address;
          }
          break;

        case HardwareType.Solrovia1064Cri:
          DeviceSolrovia1064Cri device1064Cri = this.DeviceHardware as DeviceSolrovia1064Cri;
          if (device1064Cri != null)
          {
            address = device1064Cri.Address;
          }
          break;

        case HardwareType.Solrovia1064IO:
          DeviceSolrovia1064IO device1064IO = this.DeviceHardware as DeviceSolrovia1064IO;
          if (device1064IO != null)
          {
            address = device1064IO.Address;
          }
          break;

        case HardwareType.Solrovia1065:
          DeviceSolrovia1065 device1065 = this.DeviceHardware as DeviceSolrovia1065;
          if (device1065 != null)
          {
            address = device1065.Address;
          }
          break;

        case HardwareType.Solrovia1067:
          DeviceSolrovia1067 device1067 = this.DeviceHardware as DeviceSolrovia1067;
          if (device1067 != null)
          {
            address = device1067.Address;
          }
          break;

        case HardwareType.Solrovia1068:
          DeviceSolrovia1068 device1068 = this.DeviceHardware as DeviceSolrovia1068;
          if (device1068 != null)
          {
            address = device1068.Address;
          }
          break;

        case HardwareType.Solrovia1076VC:
          DeviceSolrovia1076VC device1076VC = this.DeviceHardware as DeviceSolrovia1076VC;
          if (device1076VC != null)
          {
            address = device1076VC.Address;
          }
          break;

        case HardwareType.Solrovia1076Cri:
          DeviceSolrovia1076Cri device1076Cri = this.DeviceHardware as DeviceSolrovia1076Cri;
          if (device1076Cri != null)
          {
            address = device1076Cri.Address;
          }
          break;

        case HardwareType.Solrovia1076IO:
          DeviceSolrovia1076IO device1076IO = this.DeviceHardware as DeviceSolrovia1076IO;
          if (device1076IO != null)
          {
            address = device1076IO.Address;
          }
          break;

          case HardwareType.Solrovia1065EC:
          DeviceSolrovia1065EC expanderCard = this.DeviceHardware as DeviceSolrovia1065EC;
          if (expanderCard != null)
          {
            address = expanderCard.Address;
          }
          // The 1065EC, 1064Efm and 1065Efm types accept 1..255.
          upperLimit = 255;
          break;

        case HardwareType.Solrovia1064Efm:
          DeviceSolrovia1064Efm device1064Efm = this.DeviceHardware as DeviceSolrovia1064Efm;
          if (device1064Efm != null)
          {
            address = device1064Efm.Address;
          }
          upperLimit = 255;
          break;

        case HardwareType.Solrovia1065Efm:
          DeviceSolrovia1065Efm device1065Efm = this.DeviceHardware as DeviceSolrovia1065Efm;
          if (device1065Efm != null)
          {
            address = device1065Efm.Address;
          }
          upperLimit = 255;
          break;

        case HardwareType.Solrovia8203O:
          DeviceSolrovia8203O device8203O = this.DeviceHardware as DeviceSolrovia8203O;
          if (device8203O != null)
          {
            address = device8203O.Address;
          }
          // The 8203O, 8204I and SART types accept 1..6.
          upperLimit = 6;
          break;

        case HardwareType.Solrovia8204I:
          DeviceSolrovia8204I device8204I = this.DeviceHardware as DeviceSolrovia8204I;
          if (device8204I != null)
          {
            address = device8204I.Address;
          }
          upperLimit = 6;
          break;

        case HardwareType.Solrovia8501:
          DeviceSolrovia8501 device8501 = this.DeviceHardware as DeviceSolrovia8501;
          if (device8501 != null)
          {
            address = device8501.Address;
          }
          // The 8501, 8601Cri and the other types without an explicit limit keep the default range
          // of 1..128.
          break;

        case HardwareType.Solrovia8601Cri:
          DeviceSolrovia8601Cri device8601Cri = this.DeviceHardware as DeviceSolrovia8601Cri;
          if (device8601Cri != null)
          {
            address = device8601Cri.Address;
          }
          break;

        case HardwareType.SolroviaSart:
          DeviceSolroviaSart deviceSolroviaSart = this.DeviceHardware as DeviceSolroviaSart;
          if (deviceSolroviaSart != null)
          {
            address = deviceSolroviaSart.Address;
          }
          upperLimit = 6;
          break;
      }

      // The message reports lowerLimit + 1 as the first allowed value. Example: an 8203O at
      // address 7 reports the range 1 to 6, and a 1050I at address 1 on a 1058 RTU reports 2 to 2.
      if ((address <= lowerLimit) || (address > upperLimit))
      {
        this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressNotXToY"), (lowerLimit + 1), upperLimit);
        isValid = false;
      }
      else if (this.addressUsed(address))
      {
        // Only in-range addresses are checked for clashes, and addressUsed sets its own message
        // when it finds one.
        isValid = false;
      }

      return isValid;
    }

    /// <summary>
    /// Check if the Address has been used.
    /// </summary>
    /// <param name="address">address of device</param>
    /// <returns>if address has been used</returns>
    private bool addressUsed(int address)
    {
      bool addressWasUsed = false;

      if (this.Controller != null)
      {
        // Fetches every Device at the site, keyed by SiteId only, so clashes are looked for across
        // all controllers at the site.
        object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
        byte[] dataSerializedBytes;
        dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
        DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
        DataTable selectPods = existingPodsInTheSite.Copy();

        StringBuilder filterRows = new StringBuilder();

        // Clashes are checked only within an address family. The 1050 inputs and outputs share one
        // address space, the CRI, I/O, 1065, 1067, 1068, 1076, 8501 and 8601Cri types share a
        // second, and 8203O, 8204I and SART share a third.
        switch (this.HardwareType)
        {
          case HardwareType.Solrovia1050O:
          case HardwareType.Solrovia1050I:
            filterRows.Append("HardwareType IN ('");
            filterRows.Append(HardwareType.Solrovia1050O.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1050I.ToString() + "')");
            // Example: a 1050I with LogicalId 4 at address 2 yields HardwareType IN
            // ('Solrovia1050O','Solrovia1050I') AND LogicalId <> 4 AND Address = 2, which leaves
            // out the device's own row.
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());
            filterRows.Append(" AND Address = " + address.ToString());

            break;

          case HardwareType.Solrovia1064Cri:
          case HardwareType.Solrovia1064IO:
          case HardwareType.Solrovia1065:
          case HardwareType.Solrovia1067:
          case HardwareType.Solrovia1068:
          case HardwareType.Solrovia1076Cri:
          case HardwareType.Solrovia1076IO:
          case HardwareType.Solrovia1065EC:
          case HardwareType.Solrovia1064Efm:
          case HardwareType.Solrovia1065Efm:
          case HardwareType.Solrovia8501:
          case HardwareType.Solrovia8601Cri:
            filterRows.Append("HardwareType IN ('");
            filterRows.Append(HardwareType.Solrovia1064Cri.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1064Efm.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1064IO.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1065EC.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1065Efm.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1065.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1067.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1068.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1076Cri.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1076IO.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia8501.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia8601Cri.ToString() + "')");
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());
            filterRows.Append(" AND Address = " + address.ToString());

            break;

          case HardwareType.Solrovia8203O:
          case HardwareType.Solrovia8204I:
          case HardwareType.SolroviaSart:
            filterRows.Append("HardwareType IN ('");
            filterRows.Append(HardwareType.Solrovia8203O.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia8204I.ToString() + "','");
            filterRows.Append(HardwareType.SolroviaSart.ToString() + "')");
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());
            filterRows.Append(" AND Address = " + address.ToString());

            break;
        }

        // Types outside the three families, such as 1058, 1061 and 1062, build no filter, so no
        // device clash is looked for.
        if (filterRows.Length > 0)
        {
          DataRow[] usedByDoorController = selectPods.Select(filterRows.ToString());
          if (usedByDoorController.Length != 0)
          {
            addressWasUsed = true;
            // Only the first clashing row is named in the message.
            string devName = CommonUtilities.FormatObjectName((int)usedByDoorController[0]["LogicalId"], (string)usedByDoorController[0]["ObjectName"]);
            string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");

            this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressUsed"), devName, collName);
          }
        }

        if (!addressWasUsed)
        {
          // Door controllers, keypads, vaults and power supplies are checked only when no device
          // clash was found, and only for this family without 8601Cri. The || chain stops at the
          // first clash, so only that checker's message is set.
          switch (this.HardwareType)
          {
            // Also need to check IODevice which is using same PodsConnectedtoController table
            case HardwareType.Solrovia1064Cri:
            case HardwareType.Solrovia1064IO:
            case HardwareType.Solrovia1065:
            case HardwareType.Solrovia1067:
            case HardwareType.Solrovia1068:
            case HardwareType.Solrovia1076Cri:
            case HardwareType.Solrovia1076IO:
            case HardwareType.Solrovia1065EC:
            case HardwareType.Solrovia1064Efm:
            case HardwareType.Solrovia1065Efm:
            case HardwareType.Solrovia8501:
              if (this.addressUsedByDoorController(address) || 
                  this.addressUsedByKeypad(address) ||
                  this.addressUsedByVault(address)  ||
                  this.addressUsedByPowerSupply(address))
              {
                addressWasUsed = true;
              }
              break;
          }
        }
    }

      return addressWasUsed;
    }

    /// <summary>
    /// A method checking whether the address has been used by a DoorController
    /// </summary>
    /// <param name="address">Address of DoorController</param>
    /// <returns>True - has been used/False - has not been used</returns>
    private bool addressUsedByDoorController(int address)
    {
      bool addressWasUsed = false;

      if (this.Controller != null)
      {
        // Fetches every door controller at the site, keyed by SiteId only.
        object[] paramsContentDetail = { OpenAlveVikType.DoorController, this.SiteId };
        byte[] dataSerializedBytes;
        dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
        DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
        DataTable selectPods = existingPodsInTheSite.Copy();

        StringBuilder filterRows = new StringBuilder();

        filterRows.Append("InterfaceType IN ('");
        filterRows.Append(DoorControllerType.Solrovia1061.ToString() + "','");
        filterRows.Append(DoorControllerType.Solrovia1062Cri.ToString() + "','");
        filterRows.Append(DoorControllerType.Solrovia1062Keypad.ToString() + "'");
        // A door controller of this device's own CRI kind is left out of the list, so it is not
        // reported here; checkDoorControllerCreated handles that pairing. Example: a 1067 at
        // address 3 yields InterfaceType IN
        // ('Solrovia1061','Solrovia1062Cri','Solrovia1062Keypad','Solrovia1064Cri','Solrovia1076Cri','Solrovia8601Cri')
        // AND Address = 3.
        if (this.HardwareType != HardwareType.Solrovia1064Cri)
          filterRows.Append(",'" + DoorControllerType.Solrovia1064Cri.ToString() + "'");
        if (this.HardwareType != HardwareType.Solrovia1067)
          filterRows.Append(",'" + DoorControllerType.Solrovia1067Cri.ToString() + "'");
        if (this.HardwareType != HardwareType.Solrovia1076Cri)
          filterRows.Append(",'" + DoorControllerType.Solrovia1076Cri.ToString() + "'");
        if (this.HardwareType != HardwareType.Solrovia8601Cri)
          filterRows.Append(",'" + DoorControllerType.Solrovia8601Cri.ToString() + "'");
        filterRows.Append(") AND Address = " + address.ToString());

        DataRow[] usedByDoorController = selectPods.Select(filterRows.ToString());
        if (usedByDoorController.Length != 0)
        {
          addressWasUsed = true;
          string devName = CommonUtilities.FormatObjectName((int)usedByDoorController[0]["LogicalId"], (string)usedByDoorController[0]["ObjectName"]);
          string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DoorControllerCollection");

          this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_AddressUsed"), devName, collName);
        }
      }

      return addressWasUsed;
    }

    /// <summary>
    /// Check whether the Address has been used by a Keypad
    /// </summary>
    /// <param name="address">Address of Keypad</param>
    /// <returns>True - used/ False - None</returns>
    private bool addressUsedByKeypad(int address)
    {
      bool addressWasUsed = false;
      string errorMsg;

      // The lookup and its message come from CommonUtilities; ErrorMessage is replaced only when a
      // clash is found.
      if (CommonUtilities.AddressUsedByKeypad(address, this.Controller, this.SiteId, out errorMsg))
      {
        addressWasUsed = true;
        this.ErrorMessage = errorMsg;
      }

      return addressWasUsed;
    }

    /// <summary>
    /// Check whether Address has been used by Vault
    /// </summary>
    /// <param name="address">Address</param>
    /// <returns>True - used/ False - None</returns>
    private bool addressUsedByVault(int address)
    {
      bool addressWasUsed = false;
      string errorMsg;

      // Same pattern as addressUsedByKeypad, applied to vaults.
      if (CommonUtilities.AddressUsedByVault(address, this.Controller, this.SiteId, out errorMsg))
      {
        addressWasUsed = true;
        this.ErrorMessage = errorMsg;
      }

      return addressWasUsed;
    }

    /// <summary>
    /// Check whether Address has been used by PowerSupply
    /// </summary>
    /// <param name="address">Address of PowerSupply</param>
    /// <returns>True - used/ False - None</returns>
    private bool addressUsedByPowerSupply(int address)
    {
      bool addressWasUsed = false;
      string errorMsg;

      // Same pattern as addressUsedByKeypad, applied to power supplies.
      if (CommonUtilities.AddressUsedByPowerSupply(address, this.Controller, this.SiteId, out errorMsg))
      {
        addressWasUsed = true;
        this.ErrorMessage = errorMsg;
      }

      return addressWasUsed;
    }

    /// <summary>
    /// A method to retrieve the next address to be used in the creation of device.
    /// </summary>
    /// <returns>Next address to be used in the creation of device</returns>
    private int getNextAddress()
    {
      // Stays 1 when there is no Controller, when the type belongs to no address family, or when
      // no device of the family exists yet.
      int nextAddress = 1;

      if (this.Controller != null)
      {
        object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
        byte[] dataSerializedBytes;
        dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
        DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
        DataTable selectPods = existingPodsInTheSite.Copy();

        StringBuilder filterRows = new StringBuilder();

        switch (this.HardwareType)
        {
          case HardwareType.Solrovia1050O:
          case HardwareType.Solrovia1050I:
            // On a 1058 RTU, 1050 modules are proposed address 2, the only address checkAddress
            // accepts for them there.
            if (this.RtuType == HardwareType.Solrovia1058)
            {
              nextAddress = 2;
            }
            else
            {
              filterRows.Append("HardwareType IN ('");
              filterRows.Append(HardwareType.Solrovia1050O.ToString() + "','");
              filterRows.Append(HardwareType.Solrovia1050I.ToString() + "')");
            }
            break;

          case HardwareType.Solrovia1064Cri:
          case HardwareType.Solrovia1064IO:
          case HardwareType.Solrovia1065:
          case HardwareType.Solrovia1067:
          case HardwareType.Solrovia1068:
          case HardwareType.Solrovia1076Cri:
          case HardwareType.Solrovia1076IO:
          case HardwareType.Solrovia1065EC:
          case HardwareType.Solrovia1064Efm:
          case HardwareType.Solrovia1065Efm:
          case HardwareType.Solrovia8501:
          case HardwareType.Solrovia8601Cri:
            filterRows.Append("HardwareType IN ('");
            filterRows.Append(HardwareType.Solrovia1064Cri.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1064Efm.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1064IO.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1065EC.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1065Efm.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1065.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1067.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1068.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1076Cri.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia1076IO.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia8501.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia8601Cri.ToString() + "')");
            break;

          case HardwareType.Solrovia8203O:
          case HardwareType.Solrovia8204I:
          case HardwareType.SolroviaSart:
            filterRows.Append("HardwareType IN ('");
            filterRows.Append(HardwareType.Solrovia8203O.ToString() + "','");
            filterRows.Append(HardwareType.Solrovia8204I.ToString() + "','");
            filterRows.Append(HardwareType.SolroviaSart.ToString() + "')");
            break;
        }

        if (filterRows.Length > 0)
        {
          // Compute returns DBNull when no row matches the filter, which leaves nextAddress at 1.
          // Otherwise the highest used address in the family plus one is proposed.
          object maxAddress = selectPods.Compute("Max(Address)", filterRows.ToString());
          if (maxAddress != DBNull.Value)
          {
            nextAddress = ((int)maxAddress) + 1;
          }
        }

        // The candidate is still checked for clashes against the HardwareType the setter has just
        // assigned; on a clash, CommonUtilities.NextDeviceAddress chooses instead. A clash found
        // here also leaves an address-used message in ErrorMessage.
        if (this.addressUsed(nextAddress))
        {
          nextAddress = CommonUtilities.NextDeviceAddress(this.Controller, this.SiteId);
        }
      }

      return nextAddress;
    }

    /// <summary>
    /// Get a list of available RS485 ports that are supported for use with SOLROVIA Inovonics devices
    /// </summary>
    /// <param name="RtuType">Type of RTU</param>
    /// <returns>ports that supports SOLROVIA Inovonics </returns>
    private DataTable getInovonicSupportedPorts(HardwareType RtuType)
    {
      DataTable ports = null;

      if (this.Controller != null)
      {
        DataTable existingPortsInTheSite;

        // Only ports under this device's controller at the site are considered.
        object[] getTablePortsparams = { OpenAlveVikType.Port, this.SiteId, this.ParentId };
        byte[] paramsSerializeBytes;

        paramsSerializeBytes = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(getTablePortsparams));
        existingPortsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(paramsSerializeBytes).Copy();

        ports = new DataTable();
        ports.Locale = CultureInfo.InvariantCulture;
        // Clone copies only the schema, so ports starts empty with the same columns as the source
        // table.
        ports = existingPortsInTheSite.Clone();

        StringBuilder filterRows = new StringBuilder();
        // Example: on a 1058 RTU the filter becomes (PhysicalId = 3 OR PhysicalId = 4) AND
        // (PortProtocolName = 'InovonicsProtocol').
        switch (RtuType)
        {
          // Valid ports as per HW Reference Manual and coming from PORTCONTROLLERIO configuration variables 
          //       - Port 1 has been excluded as RS485
          //       - Port 7 and Port 11 has been excluded as expansion ports
          case HardwareType.Solrovia1057:
            filterRows.Append("(PhysicalId = 3 OR PhysicalId = 4 OR PhysicalId = 6 OR PhysicalId = 9 OR PhysicalId = 12)");
            break;

          case HardwareType.Solrovia1058:
            filterRows.Append("(PhysicalId = 3 OR PhysicalId = 4)");
            break;

          case HardwareType.Solrovia8001:
          case HardwareType.Solrovia8002:
            filterRows.Append("(PhysicalId = 1 OR PhysicalId = 3 OR PhysicalId = 4 OR PhysicalId = 9 OR PhysicalId = 10)");
            break;

          default:
            // Port has not been supported
            filterRows.Append("(1 = 0)");
            // (1 = 0) never matches, so any other RTU type, including Solrovia8003, gets an empty
            // table rather than null.
            break;
        }

        // Supports Inovonics protocol
        filterRows.Append(" AND (PortProtocolName = '");
        filterRows.Append(PortProtocol.InovonicsProtocol.ToString());
        filterRows.Append("')");

        DataRow[] selectPorts = existingPortsInTheSite.Select(filterRows.ToString());

        foreach (DataRow dr in selectPorts)
        {
          // Matching rows are copied value by value into the cloned table, and AcceptChanges marks
          // each one unchanged after it is added.
          DataRow newRow = ports.NewRow();
          newRow.ItemArray = dr.ItemArray;
          ports.Rows.Add(newRow);
          ports.AcceptChanges();
        }
      }

      // Null only when there is no Controller; otherwise it is a table that may be empty.
      return ports;
    }


    /// <summary>
    /// A private method to support Iris SmartRSS collection
    /// </summary>
    /// <returns>Set of connection ports to be used for configuring iris devices</returns>
    private DataTable getListOfPortsWithIris()
    {
      DataTable ports = null;
      if (this.Controller != null)
      {
        object[] getTablePortsparams = { OpenAlveVikType.Port, this.SiteId, this.ParentId };
        byte[] paramsSerializeBytes = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(getTablePortsparams));
        DataTable existingPortsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(paramsSerializeBytes);
        DataTable selectPorts = existingPortsInTheSite.Copy();

        // Keeps only ports whose PortProtocolName equals the Iris-over-serial protocol name;
        // ToTable produces a standalone table with the same columns.
        if (selectPorts != null)
          ports = selectPorts.AsEnumerable().Where(order => order.Field<string>("PortProtocolName") == PortProtocol.IrisOverSerialProtocol.ToString()).AsDataView().ToTable();
        else
          ports = new DataTable { Locale = CultureInfo.InvariantCulture };
      }

      return ports;
    }

    /// <summary>
    /// A private method to get a list of ports from the controller being configured
    /// </summary>
    /// <returns>Set of ports on the controller being configured</returns>
    private DataTable getListOfPorts()
    {
      DataTable ports = null;
      if (this.Controller != null)
      {
        object[] getTablePortsparams = { OpenAlveVikType.Port, this.SiteId, this.ParentId };
        byte[] paramsSerializeBytes = this.Controller.GetAlveViksOfOneSiteConnectedToParticularParentObject(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(getTablePortsparams));
        DataTable existingPortsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(paramsSerializeBytes);
        // Returns every port under the controller without any protocol filter, or null when there
        // is no Controller.
        ports = existingPortsInTheSite.Copy();
      }

      return ports;
    }

    /// <summary>
    /// A method checking whether a door controller with I/O enabled uses the address of this CRI device
    /// </summary>
    /// <returns>True - such a door controller exists/ False - none</returns>
    private bool checkDoorControllerCreated()
    {
      bool doorControllerExists = false;

      // Only the four CRI types are examined. For them, a door controller of the matching CRI kind
      // at the same address is an error only if that door controller has I/O enabled.
      if (this.Controller != null && (this.HardwareType == HardwareType.Solrovia1064Cri || this.HardwareType == HardwareType.Solrovia1067 || this.HardwareType == HardwareType.Solrovia1076Cri || this.HardwareType == HardwareType.Solrovia8601Cri))
      {
        object[] paramsContentDetail = { OpenAlveVikType.DoorController, this.SiteId };
        byte[] paramsSerializedBytes;
        paramsSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
        DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(paramsSerializedBytes);
        DataTable selectPods = existingPodsInTheSite.Copy();

        int address = 0;
        DoorControllerType cfgDoorControllerType = DoorControllerType.Unknown;

        switch (this.HardwareType)
        {
          case HardwareType.Solrovia1064Cri:
            DeviceSolrovia1064Cri device1064Cri = this.DeviceHardware as DeviceSolrovia1064Cri;
            if (device1064Cri != null)
            {
              address = device1064Cri.Address;
            }
            cfgDoorControllerType = DoorControllerType.Solrovia1064Cri;
            break;

          case HardwareType.Solrovia1067:
            DeviceSolrovia1067 device1067 = this.DeviceHardware as DeviceSolrovia1067;
            if (device1067 != null)
            {
              address = device1067.Address;
            }
            cfgDoorControllerType = DoorControllerType.Solrovia1067Cri;
            break;

          case HardwareType.Solrovia1076Cri:
            DeviceSolrovia1076Cri device1076Cri = this.DeviceHardware as DeviceSolrovia1076Cri;
            if (device1076Cri != null)
            {
              address = device1076Cri.Address;
            }
            cfgDoorControllerType = DoorControllerType.Solrovia1076Cri;
            break;

          case HardwareType.Solrovia8601Cri:
            DeviceSolrovia8601Cri device8601Cri = this.DeviceHardware as DeviceSolrovia8601Cri;
            if (device8601Cri != null)
            {
              address = device8601Cri.Address;
            }
            cfgDoorControllerType = DoorControllerType.Solrovia8601Cri;
            break;
        }

        StringBuilder filterRows = new StringBuilder();
        filterRows.Append("InterfaceType = '");
        filterRows.Append(cfgDoorControllerType.ToString());
        filterRows.Append("' AND Address = " + address.ToString());

        DataRow[] cardReaderRows = selectPods.Select(filterRows.ToString());
        if (cardReaderRows.Length != 0)
        {
          // The door controller object is loaded by its row Id because EnableIO is read from the
          // object; only the first matching row is examined.
          DoorController door = (DoorController)this.Controller.GetAlveVik((long)cardReaderRows[0]["Id"]);
          if (door != null && door.EnableIO)
          {
            doorControllerExists = true;
            string devName = CommonUtilities.FormatObjectName((int)cardReaderRows[0]["LogicalId"], (string)cardReaderRows[0]["ObjectName"]);
            string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DoorControllerCollection");

            this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_DoorControllerIoEnabled"), devName, collName);
          }
        }
      }

      return doorControllerExists;
    }

    /// <summary>
    /// Used by PORT
    /// </summary>
    /// <returns>Correctly or not</returns>
    private bool usedByPort()
    {
      bool usedByAnotherPort = false;

      if (this.Controller != null)
      {
        // Each checked device has its expansion address turned into a port PhysicalId, which is
        // then looked up among the site's ports.
        switch (this.RtuType)
        {
          case HardwareType.Solrovia1057:
          case HardwareType.Solrovia1058:
            if (this.HardwareType == HardwareType.Solrovia1050I)
            {
              DeviceSolrovia1050I device = this.DeviceHardware as DeviceSolrovia1050I;
              if (device != null)
              {
                usedByAnotherPort = this.inUseByPort(this.convertExpansionToPhysicalId(device.Address));
              }
            }
            else if (this.HardwareType == HardwareType.Solrovia1050O)
            {
              DeviceSolrovia1050O device = this.DeviceHardware as DeviceSolrovia1050O;
              if (device != null)
              {
                usedByAnotherPort = this.inUseByPort(this.convertExpansionToPhysicalId(device.Address));
              }
            }
            break;

          case HardwareType.Solrovia8001:
          case HardwareType.Solrovia8002:
            if (this.HardwareType == HardwareType.Solrovia8203O)
            {
              DeviceSolrovia8203O device = this.DeviceHardware as DeviceSolrovia8203O;
              if (device != null)
              {
                usedByAnotherPort = this.inUseByPort(this.convertExpansionToPhysicalId(device.Address));
              }
            }
            else if (this.HardwareType == HardwareType.Solrovia8204I)
            {
              DeviceSolrovia8204I device = this.DeviceHardware as DeviceSolrovia8204I;
              if (device != null)
              {
                usedByAnotherPort = this.inUseByPort(this.convertExpansionToPhysicalId(device.Address));
              }
            }
            else if (this.HardwareType == HardwareType.SolroviaSart)
            {
              DeviceSolroviaSart device = deviceHardware as DeviceSolroviaSart;
              if (device != null)
              {
                usedByAnotherPort = this.inUseByPort(this.convertExpansionToPhysicalId(device.Address));
              }
            }
            break;
        }
      }

      return usedByAnotherPort;
    }

    /// <summary>
    /// Physical Id of PORT
    /// </summary>
    /// <param name="expansionSlot">Expansion Slot</param>
    /// <returns>Physical Id of PORT</returns>
    private int convertExpansionToPhysicalId(int expansionSlot)
    {
      // Stays 0 for any RTU type or slot number that is not listed.
      int physicalId = 0;

      switch (this.RtuType)
      {
        // Example: slot 2 on a 1057 gives PhysicalId 7, and slot 4 on an 8001 gives 9.
        case HardwareType.Solrovia1057:
          switch (expansionSlot)
          {
            case 1:
              physicalId = 5;
              break;

            case 2:
              physicalId = 7;
              break;
          }
          break;

        case HardwareType.Solrovia1058:
          // On a 1058 every slot maps to 9; the 1050 module there is limited to address 2.
          physicalId = 9;
          break;

        case HardwareType.Solrovia8001:
        case HardwareType.Solrovia8002:
        case HardwareType.Solrovia8003:
          switch (expansionSlot)
          {
            case 1:
              physicalId = 1;
              break;

            case 2:
              physicalId = 3;
              break;

            case 3:
              physicalId = 4;
              break;

            case 4:
              physicalId = 9;
              break;

            case 5:
              physicalId = 10;
              break;
          }
          break;
      }

      return physicalId;
    }

    /// <summary>
    /// PORT in use by
    /// </summary>
    /// <param name="physicalId">Physical Id of PORT</param>
    /// <returns>Use or not</returns>
    private bool inUseByPort(int physicalId)
    {
      bool usedByPort = false;

      if (this.Controller != null)
      {
        // Ports are fetched by SiteId only, and only the first row with the PhysicalId is
        // examined.
        object[] paramsContentDetail = { OpenAlveVikType.Port, this.SiteId };
        byte[] dataSerializedBytes;
        dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
        DataTable existingPortsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
        DataTable selectPorts = existingPortsInTheSite.Copy();

        string filterRows = "PhysicalId = " + physicalId.ToString();

        DataRow[] usedByPorts = selectPorts.Select(filterRows);
        if (usedByPorts.Length != 0)
        {
          // A port conflicts unless its PortType is IOExpansion, and ports 9 and 10 on 8001/8002
          // RTUs never conflict. Example: an 8204I at slot 4 on an 8001 maps to port 9 and is
          // accepted whatever that port is configured as.
          if (((string)usedByPorts[0]["PortType"] != SolroviaPortType.IOExpansion.ToString()) &&
              !(((this.RtuType == HardwareType.Solrovia8001) || (this.RtuType == HardwareType.Solrovia8002)) &&
              ((physicalId == 9) || (physicalId == 10))))
          {
            usedByPort = true;
            string itemName = CommonUtilities.FormatObjectName((int)usedByPorts[0]["LogicalId"], (string)usedByPorts[0]["ObjectName"]);

            this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_PortUsed"), itemName);
          }
        }
      }

      return usedByPort;
    }

    /// <summary>
    /// Inovonic devices
    /// </summary>
    /// <returns>True - no other inovonic device used this Physical Id, False - used</returns>
    private bool checkInovonic()
    {
      bool result = true;
      DeviceSolroviaInovonic device = this.DeviceHardware as DeviceSolroviaInovonic;
      if (device != null)
      {
        // The hardware's own validation runs first, and the site scan happens only if it passes; a
        // device without Inovonics hardware passes this check.
        if (!device.ValidateData())
        {
          this.ErrorMessage = device.ErrorMessage;
          result = false;
        }
        else
        {
          if (this.Controller != null)
          {
            object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
            byte[] dataSerializedBytes;
            dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
            DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
            DataTable selectPods = existingPodsInTheSite.Copy();

            StringBuilder filterRows = new StringBuilder();

            filterRows.Append("HardwareType = '");
            filterRows.Append(HardwareType.SolroviaInovonics.ToString() + "'");
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());

            // Every other Inovonics device at the site is loaded through GetAlveVik so that its
            // hardware can be compared. Reading each one's DeviceHardware runs that device's
            // getter, which may make further controller queries.
            DataRow[] row = selectPods.Select(filterRows.ToString());

            foreach (DataRow dr in row)
            {
              Device selectedDevice = this.Controller.GetAlveVik((long)dr["Id"]) as Device;
              if (selectedDevice != null)
              {
                DeviceSolroviaInovonic inovonicTransmitter = selectedDevice.DeviceHardware as DeviceSolroviaInovonic;

                if (inovonicTransmitter != null)
                {
                  // A clash needs both the same Address and the same TransmitterNumber; the loop
                  // stops at the first clash, which is the one named in the message.
                  if (device.Address == inovonicTransmitter.Address && device.TransmitterNumber == inovonicTransmitter.TransmitterNumber)
                  {
                    result = false;
                    string devName = CommonUtilities.FormatObjectName((int)dr["LogicalId"], (string)dr["ObjectName"]);
                    string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");
                    this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_InovonicUsed"), devName, collName);
                  }
                }
              }

              if (!result)
              {
                break;
              }
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Device third party
    /// </summary>
    /// <returns>True - exists, False - others</returns>
    private bool checkThirdParty()
    {
      bool result = true;
      DeviceThirdParty thirdParty = this.DeviceHardware as DeviceThirdParty;
      if (thirdParty != null)
      {
        if (!thirdParty.ValidateData())
        {
          this.ErrorMessage = thirdParty.ErrorMessage;
          result = false;
        }
        else
        {
          if (this.Controller != null)
          {
            #region Compare Collection of Device
            object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
            byte[] dataSerializedBytes;
            dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
            DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
            DataTable selectPods = existingPodsInTheSite.Copy();

            // Third-party rows are taken from the site-wide device table, keyed by SiteId only.
            var selectDeviceRows = from deviceRow in selectPods.AsEnumerable()
                                    where deviceRow.Field<string>("HardwareType") == HardwareType.ThirdPartyDevice.ToString()
                                    select deviceRow;

            // For BACnet, any other BACnet third-party device at the site is a conflict, so only
            // one is allowed per site. For other kinds, a conflict is another non-BACnet
            // third-party device using the same controller port.
            var deviceRowWithProblem = thirdParty.ThirdPartyDeviceType == ThirdPartyDeviceType.BACnet ?
                                        from deviceRow in selectDeviceRows
                                        where deviceRow.Field<string>("ThirdPartyDeviceType") == ThirdPartyDeviceType.BACnet.ToString() &&
                                              deviceRow.Field<int>("LogicalId") != this.LogicalId
                                        select deviceRow :
                                        from deviceRow in selectDeviceRows
                                        where deviceRow.Field<string>("ThirdPartyDeviceType") != ThirdPartyDeviceType.BACnet.ToString() &&
                                              deviceRow.Field<long>("ControllerPortUsed") == thirdParty.ControllerPortUsed &&
                                              deviceRow.Field<int>("LogicalId") != this.LogicalId
                                        select deviceRow;

            // The query is deferred: Count() runs it once, and each ElementAt(0) runs it again to
            // read the first problem row.
            if (deviceRowWithProblem.Count() > 0)
            {
              string devName = CommonUtilities.FormatObjectName((int)deviceRowWithProblem.ElementAt(0)["LogicalId"], (string)deviceRowWithProblem.ElementAt(0)["ObjectName"]);
              this.ErrorMessage = thirdParty.ThirdPartyDeviceType == ThirdPartyDeviceType.BACnet ?
                string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_BACnetAlreadyExist"), devName) :
                string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_ThirdPartyWithSamePort"), devName);
              result = false;
            }
            #endregion

            #region Protocol Validation Problem

            else if (thirdParty.ThirdPartyDeviceType == ThirdPartyDeviceType.Modbus)
            {
              // Reached only for Modbus when no duplicate was found. The chosen port is loaded by
              // its id and must use the Modbus-over-serial protocol.
              SolroviaPort selectedPort = (SolroviaPort)this.Controller.GetAlveVik(thirdParty.ControllerPortUsed);
              if (selectedPort.PortProtocolName != PortProtocol.ModbusOverSerialProtocol)
              {
                this.ErrorMessage = ResourceManagement.ResourceManager.GetString("Device_Error_PortNotModbus");
                result = false;
              }
            }
            #endregion
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Device SolroviaSart
    /// </summary>
    /// <returns>True - successful</returns>
    private bool checkSart()
    {
      bool result = true;
      DeviceSolroviaSart deviceSolroviaSartHardware = this.DeviceHardware as DeviceSolroviaSart;
      if (deviceSolroviaSartHardware != null)
      {
        // SART devices rely only on their hardware's own validation; no site-wide scan is made for
        // them.
        if (!deviceSolroviaSartHardware.ValidateData())
        {
          this.ErrorMessage = deviceSolroviaSartHardware.ErrorMessage;
          result = false;
        }
      }

      return result;
    }

    /// <summary>
    /// Device SolroviaIris
    /// </summary>
    /// <returns>True - Successful</returns>
    private bool checkIris()
    {
      bool result = true;
      DeviceSolroviaIris deviceSolroviaIrisHardware = this.DeviceHardware as DeviceSolroviaIris;
      if (deviceSolroviaIrisHardware != null)
      {
        if (!deviceSolroviaIrisHardware.ValidateData())
        {
          this.ErrorMessage = deviceSolroviaIrisHardware.ErrorMessage;
          result = false;
        }
        else
        {
          if (this.Controller != null)
          {
            #region Compare Collection of Device
            object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
            byte[] dataSerializedBytes;
            dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
            DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
            DataTable selectPods = existingPodsInTheSite.Copy();

            StringBuilder filterRows = new StringBuilder();

            filterRows.Append("HardwareType = '");
            filterRows.Append(HardwareType.SolroviaIris.ToString() + "'");
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());

            DataRow[] row = selectPods.Select(filterRows.ToString());

            foreach (DataRow dr in row)
            {
              Device selectedDevice = this.Controller.GetAlveVik((long)dr["Id"]) as Device;
              if (selectedDevice != null)
              {
                // A device whose hardware is not Iris counts as using port 0, so it clashes with
                // this device when this device's ControllerPortUsed is also 0.
                long controllerPortUsed = 0;
                if (selectedDevice.DeviceHardware is DeviceSolroviaIris)
                  controllerPortUsed = ((DeviceSolroviaIris)selectedDevice.DeviceHardware).ControllerPortUsed;

                // Two Iris devices at the site may not use the same controller port; the first
                // clash ends the loop.
                if (deviceSolroviaIrisHardware.ControllerPortUsed == controllerPortUsed)
                {
                  result = false;
                  string devName = CommonUtilities.FormatObjectName((int)dr["LogicalId"], (string)dr["ObjectName"]);
                  string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");
                  this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_ControllerPortUsed"), devName, collName);
                }
              }

              if (!result)
              {
                break;
              }
            }
            #endregion
          }
        }
      }
      return result;
    }

        /// <summary>
    /// Device OnSafe
    /// </summary>
    /// <returns>True - Successful</returns>
    private bool checkOnSafe()
    {
      bool result = true;
      DeviceOnSafe deviceOnSafeHardware = this.DeviceHardware as DeviceOnSafe;
      if (deviceOnSafeHardware != null)
      {
        if (!deviceOnSafeHardware.ValidateData())
        {
          this.ErrorMessage = deviceOnSafeHardware.ErrorMessage;
          result = false;
        }
        else
        {
          if (this.Controller != null)
          {
            #region Compare Collection of Device
            object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
            byte[] dataSerializedBytes;
            dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
            DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
            DataTable selectPods = existingPodsInTheSite.Copy();

            StringBuilder filterRows = new StringBuilder();

            filterRows.Append("HardwareType = '");
            filterRows.Append(HardwareType.SolroviaOnSafe.ToString() + "'");
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());

            DataRow[] row = selectPods.Select(filterRows.ToString());

            foreach (DataRow dr in row)
            {
              Device selectedDevice = this.Controller.GetAlveVik((long)dr["Id"]) as Device;
              if (selectedDevice != null)
              {
                // Same pattern as checkIris but keyed on GpipUsedByOnSafe; only other OnSafe
                // devices are compared, and non-OnSafe hardware counts as GPIP 0.
                long gpipUsedByOnSafe = 0;
                if (selectedDevice.DeviceHardware is DeviceOnSafe)
                  gpipUsedByOnSafe = ((DeviceOnSafe)selectedDevice.DeviceHardware).GpipUsedByOnSafe;

                // A matching GPIP value is a clash; the first one found sets the message and ends
                // the loop.
                if (deviceOnSafeHardware.GpipUsedByOnSafe == gpipUsedByOnSafe)
                {
                  result = false;
                  string devName = CommonUtilities.FormatObjectName((int)dr["LogicalId"], (string)dr["ObjectName"]);
                  string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");
                  this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_GpipUsed"), devName, collName);
                }
              }

              if (!result)
              {
                break;
              }
            }
            #endregion
          }
        }
      }
      return result;
    }
    
    /// <summary>
    /// Device SpiderLock
    /// </summary>
    /// <returns>True - Successful</returns>
    private bool checkSpiderLock()
    {
      bool result = true;
      DeviceSpiderLock deviceSpiderLock = this.DeviceHardware as DeviceSpiderLock;
      if (deviceSpiderLock != null)
      {
        if (!deviceSpiderLock.ValidateData())
        {
          this.ErrorMessage = deviceSpiderLock.ErrorMessage;
          result = false;
        }
        else
        {
          if (this.Controller != null)
          {
            #region Compare Collection of Device
            object[] paramsContentDetail = { OpenAlveVikType.Device, this.SiteId };
            byte[] dataSerializedBytes;
            dataSerializedBytes = Controller.GetAlveVikCollectionNodeContentDetail(Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(paramsContentDetail));
            DataTable existingPodsInTheSite = Solrovia.Serialization.SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(dataSerializedBytes);
            DataTable selectPods = existingPodsInTheSite.Copy();

            StringBuilder filterRows = new StringBuilder();

            filterRows.Append("HardwareType = '");
            filterRows.Append(HardwareType.SolroviaSpiderLock.ToString() + "'");
            filterRows.Append(" AND LogicalId <> " + this.LogicalId.ToString());

            DataRow[] row = selectPods.Select(filterRows.ToString());

            foreach (DataRow dr in row)
            {
              Device selectedDevice = this.Controller.GetAlveVik((long)dr["Id"]) as Device;
              if (selectedDevice != null)
              {
                // Same pattern keyed on GpipUsedBySpiderLock, and it uses the same message key as
                // OnSafe; OnSafe and SpiderLock devices are never compared with each other.
                long gpipUsedBySpiderLock = 0;
                if (selectedDevice.DeviceHardware is DeviceSpiderLock)
                  gpipUsedBySpiderLock = ((DeviceSpiderLock)selectedDevice.DeviceHardware).GpipUsedBySpiderLock;

                if (deviceSpiderLock.GpipUsedBySpiderLock == gpipUsedBySpiderLock)
                {
                  result = false;
                  string devName = CommonUtilities.FormatObjectName((int)dr["LogicalId"], (string)dr["ObjectName"]);
                  string collName = ResourceManagement.ResourceManager.GetString("ObjectExplorerGeneral_DeviceCollection");
                  this.ErrorMessage = string.Format(CultureInfo.InvariantCulture, ResourceManagement.ResourceManager.GetString("Device_Error_GpipUsed"), devName, collName);
                }
              }

              if (!result)
              {
                break;
              }
            }
            #endregion
          }
        }
      }
      return result;
    }
    
    /// <summary>
    /// Gets any properties that need to saved for the common properties
    /// </summary>
    /// <param name="propertiesToFill">Properties to fill</param>
    public void GetCommonPropertiesToSave(DataTable propertiesToFill)
    {
      if (propertiesToFill == null)
      {
        throw new ArgumentNullException("propertiesToFill");
      }

      // Enable1065CctvOperation is always written. The two Inovonics values are written only for
      // FA400 receiver hardware, and they are taken from the hardware rather than from the device
      // fields.
      AddPropertyValue(propertiesToFill, string.Empty, "Enable1065CctvOperation", this.Enable1065CctvOperation);

      if ((this.DeviceHardware != null) && (this.DeviceHardware.GetType() == typeof(DeviceSolroviaInovonic)) && (((DeviceSolroviaInovonic)this.DeviceHardware).ReceiverType == InovonicReceiverType.FA400))
      {
        AddPropertyValue(propertiesToFill, string.Empty, "InovonicsSupervisionWindow", ((DeviceSolroviaInovonic)this.DeviceHardware).InovonicsSupervisionWindow);
        AddPropertyValue(propertiesToFill, string.Empty, "InovonicsApplicationId", ((DeviceSolroviaInovonic)this.DeviceHardware).InovonicsApplicationId);
      }
    }
    #endregion
  }
}
