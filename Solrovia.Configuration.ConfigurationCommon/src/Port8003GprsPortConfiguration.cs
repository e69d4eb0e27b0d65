/*
 * Declares the settings of a GPRS port: an initialization string, a dial modifier, PAP/CHAP
 * credentials and a UDP/IP port number. It fixes the port's type to Gprs. As in the other port
 * classes, attributes only carry defaults, ranges and display placement, and nothing in the class
 * enforces them.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using System.ComponentModel;
   using Solrovia.Core.Attributes;
   using Solrovia.Core.Contracts;
   using Solrovia.Serialization.Formatters.Asn1;
   using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

   public class Port8003GprsPortConfiguration : Port8003ConfigurationBase
   {
      #region Properties

      /// <summary>
      /// The override gives a default slot of ExpansionSlot1. Unlike the dial-up port, it sets no
      /// read-only control type.
      /// </summary>
      [DefaultValue(Solrovia8003PhysicalPort.ExpansionSlot1)]
      public override Solrovia8003PhysicalPort PortNumberOnParent { get; set; }

      #region Gprs Connection

      [Category("DialUp", Order = 6)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.TextOnly, 1)]
      public string InitializationString { get; set; }

      #endregion

      #region Pap/Chap Authentication Properties

      /// <summary>
      /// DefaultValue("") is metadata only, so the string is null, not empty, until a default is
      /// applied. The same holds for Password and Domain.
      /// </summary>
      [Category("PapChapAuthentication", Order = 8, IsAdvancedProperty = true, CategoryOrder = 3, CategoryFieldOrder=1)]
      [DefaultValue("")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Gprs, 3)]
      public string UserName { get; set; }

      [Category("PapChapAuthentication", IsAdvancedProperty = true, CategoryFieldOrder=3)]
      [DefaultValue("")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Gprs, 4)]
      public string Password { get; set; }

      /// <summary>
      /// Controller index 1 lists this field before Domain (2), UserName (3) and Password (4). It
      /// starts at Pap.
      /// </summary>
      [Category("PapChapAuthentication", IsAdvancedProperty = true)]
      [DefaultValue(GprsAuthenticationType.Pap)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Gprs, 1)]
      public GprsAuthenticationType AuthenticationType { get; set; }

      [Category("PapChapAuthentication", IsAdvancedProperty = true, CategoryFieldOrder=2)]
      [DefaultValue("")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Gprs, 2)]
      public string Domain { get; set; }

      #endregion

      [Category("DialUp")]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Menu, 2)]
      public string DialModifier { get; set; }

      #region UdpIp Properties

      /// <summary>
      /// The default of 3435 falls inside the 1024 to 65535 range. The ReadOnly,
      /// ShowInSystemConfiguration and RebootRequired flags are combined with a bitwise OR.
      /// </summary>
      [Category("UdpIp", Order = 7, CategoryOrder=2)]
      [DefaultValue(3435)]
      [Range(1024, 65535)]
      [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.IP_Ports, 1, ControllerConfigurationManagerAttributeFlag.ReadOnly | ControllerConfigurationManagerAttributeFlag.ShowInSystemConfiguration | ControllerConfigurationManagerAttributeFlag.RebootRequired)]
      public int SolroviaIsPortNumber { get; set; }

      #endregion

      #endregion

      /// <summary>
      /// This getter-only override gives every instance the type Gprs.
      /// </summary>
      [Asn1Ignore]
      public override Solrovia.Core.Contracts.PortType PortType
      {
         get { return Solrovia.Core.Contracts.PortType.Gprs; }
      }
   }
}
