/*
 * Holds the settings for an IP network port. Each property's attributes give the configuration
 * tools its category, order, default, range and flags. The IPv4 fields are read-only in the
 * manager and shown in system configuration, and the two port numbers need a reboot. PortType
 * always reports IpAddress and is left out of ASN.1 encoding.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using System.ComponentModel;
   using Solrovia.Core.Attributes;
   using Solrovia.Core.Contracts;
   using Solrovia.Serialization.Formatters.Asn1;
   using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

   /// <summary>
   /// Unlike the dial-up and GPRS ports, no InitializationString or modem fields exist here; all
   /// editable settings sit in the single UdpIp category.
   /// </summary>
   public class Port8003IPPortConfiguration : Port8003ConfigurationBase
   {
      /// <summary>
      /// Defaults to the Ethernet physical port, where the dial-up and GPRS port classes default to
      /// ExpansionSlot1.
      /// </summary>
      [DefaultValue(Solrovia8003PhysicalPort.Ethernet)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Ethernet)]
      public override Solrovia8003PhysicalPort PortNumberOnParent { get; set; }

      #region Udp Ip Properties

      /// <summary>
      /// Only this first UdpIp property carries Order and CategoryOrder; the later UdpIp properties
      /// give just the category name. Manager number 1 puts the DHCP switch ahead of the address
      /// fields numbered 2 to 5.
      /// </summary>
      [Category("UdpIp", Order = 4, CategoryOrder=1)]
      [DefaultValue(false)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 1)]
      public bool UseDhcpServer { get; set; }

      /// <summary>
      /// Address fields are plain strings with no format check here.
      /// </summary>
      [Category("UdpIp")]
      [DefaultValue("10.1.1.1")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 2, ControllerConfigurationManagerAttributeFlag.ReadOnly|ControllerConfigurationManagerAttributeFlag.ShowInSystemConfiguration)]
      public string IPAddress { get; set; }

      [Category("UdpIp")]
      [DefaultValue("255.255.0.0")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 3, ControllerConfigurationManagerAttributeFlag.ReadOnly | ControllerConfigurationManagerAttributeFlag.ShowInSystemConfiguration)]
      public string SubnetMask { get; set; }

      [Category("UdpIp")]
      [DefaultValue("0.0.0.0")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 4, ControllerConfigurationManagerAttributeFlag.ReadOnly | ControllerConfigurationManagerAttributeFlag.ShowInSystemConfiguration)]
      public string DnsServer { get; set; }

      /// <summary>
      /// Manager number 5 closes the IPv4 block; the IPv6 fields follow as 6 to 8.
      /// </summary>
      [Category("UdpIp")]
      [DefaultValue("0.0.0.0")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 5, ControllerConfigurationManagerAttributeFlag.ReadOnly | ControllerConfigurationManagerAttributeFlag.ShowInSystemConfiguration)]
      public string DefaultGateway { get; set; }

      /// <summary>
      /// IPv6 fields are flagged Optional; an empty address means IPv6 is not set.
      /// </summary>
      [Category("UdpIp")]
      [DefaultValue("")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 6, ControllerConfigurationManagerAttributeFlag.Optional)]
      public string IPv6Address { get; set; }

      /// <summary>
      /// Prefix length must be 1 through 128; 64 is the default.
      /// </summary>
      [Category("UdpIp")]
      [DefaultValue(64)]
      [Range(1, 128)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 7)]
      public int IPv6PrefixLength { get; set; }

      /// <summary>
      /// Optional like IPv6Address, so an empty default is allowed.
      /// </summary>
      [Category("UdpIp")]
      [DefaultValue("")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_IPv4, 8, ControllerConfigurationManagerAttributeFlag.Optional)]
      public string IPv6DefaultGateway { get; set; }

      /// <summary>
      /// Shares the 3435 default with SolroviaIsPortNumber; changing either needs a reboot.
      /// </summary>
      [Category("UdpIp", CategoryFieldOrder=7)]
      [DefaultValue(3435)]
      [Range(1024, 65535)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_Ports, 10, ControllerConfigurationManagerAttributeFlag.ReadOnly | ControllerConfigurationManagerAttributeFlag.RebootRequired)]
      public int IPDeviceLoopPortNumber { get; set; }

      /// <summary>
      /// CategoryFieldOrder 6 and manager number 9 both place this port before
      /// IPDeviceLoopPortNumber (7 and 10). Only this one of the two is shown in system
      /// configuration.
      /// </summary>
      [Category("UdpIp", CategoryFieldOrder=6)]
      [DefaultValue(3435)]
      [Range(1024, 65535)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_Ports, 9, ControllerConfigurationManagerAttributeFlag.ReadOnly | ControllerConfigurationManagerAttributeFlag.ShowInSystemConfiguration | ControllerConfigurationManagerAttributeFlag.RebootRequired)]
      public int SolroviaIsPortNumber { get; set; }

      #endregion

      /// <summary>
      /// Getter-only, so the value comes from the class type and cannot be changed after loading.
      /// </summary>
      [Asn1Ignore]
      public override Solrovia.Core.Contracts.PortType PortType
      {
         get { return Solrovia.Core.Contracts.PortType.IpAddress; }
      }
   }
}
