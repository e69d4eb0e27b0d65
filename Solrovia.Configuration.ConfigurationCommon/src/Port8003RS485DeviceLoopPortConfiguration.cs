/*
 * Specializes the RS485 port configuration for a device loop. It pins the protocol and port type
 * to their device-loop values and adds a first device address. It also adds two hidden settings
 * whose defaults depend on compliance level.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using System.ComponentModel;
   using Solrovia.Core.Attributes;
   using Solrovia.Core.Contracts;
   using Solrovia.Serialization.Formatters.Asn1;
   using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

   public class Port8003RS485DeviceLoopPortConfiguration : Port8003RS485PortConfiguration
   {
      /// <summary>
      /// Without a setter, every instance reports SolroviaDeviceLoopProtocol whatever its base
      /// class would return.
      /// </summary>
      public override PortProtocol PortProtocol
      {
         get { return Configuration.ConfigurationCommon.PortProtocol.SolroviaDeviceLoopProtocol; }
      }

      /// <summary>
      /// The controller entry gives index 1000000 and names DeviceLoopPortFirstDeviceAddresses as
      /// its list type. The default address is 1.
      /// </summary>
      [Category("Connection", CategoryOrder=2, CategoryFieldOrder=2)]
      [DisplayList(true)]
      [DefaultValue(1)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Menu, 1000000, typeof(DeviceLoopPortFirstDeviceAddresses))]
      public int FirstDeviceAddress {get;set;}

      /// <summary>
      /// Only ComplianceLevel.Level2 sets the default to true. Level0, Operational and Level1 all
      /// set false, matching the plain default.
      /// </summary>
      [HideProperty(true)]
      [DefaultValue(false)]
      [ComplianceLevelDefaultValue(false, ComplianceLevel.Level0)]
      [ComplianceLevelDefaultValue(false, ComplianceLevel.Operational)]
      [ComplianceLevelDefaultValue(false, ComplianceLevel.Level1)]
      [ComplianceLevelDefaultValue(true, ComplianceLevel.Level2)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSaver)]
      public bool UseEncryption { get; set; }

      /// <summary>
      /// Level2 lowers the default from 32 to 4. Every other listed level keeps 32.
      /// </summary>
      [HideProperty(true)]
      [DefaultValue(32)]
      [ComplianceLevelDefaultValue(32, ComplianceLevel.Level0)]
      [ComplianceLevelDefaultValue(32, ComplianceLevel.Operational)]
      [ComplianceLevelDefaultValue(32, ComplianceLevel.Level1)]
      [ComplianceLevelDefaultValue(4, ComplianceLevel.Level2)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.PowerSaver)]
      public int LimitDeviceConnections { get; set; }

      /// <summary>
      /// This getter-only override gives every instance the type RS485DeviceLoop.
      /// </summary>
      [Asn1Ignore]
      public override Solrovia.Core.Contracts.PortType PortType
      {
         get { return Solrovia.Core.Contracts.PortType.RS485DeviceLoop; }
      }
   }
}
