/*
 * Describes an RS485 port that runs the SolriRexAperio protocol; the class fixes its protocol and
 * port type, and adds a settable RS485 baud rate.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  public class Port8003RS485AperioPortConfiguration : Port8003RS485PortConfiguration
  {
    /// <summary>
    /// There is no setter, so every instance reports the same protocol.
    /// </summary>
    public override PortProtocol PortProtocol
    {
      get { return PortProtocol.SolriRexAperio; }
    }    
    
    /// <summary>
    /// PortType is derived from the class, so Asn1Ignore leaves it out of ASN.1 serialisation.
    /// </summary>
    [Asn1Ignore]
    public override PortType PortType
    {
      get { return PortType.SolriRexAperio; }
    }

    /// <summary>
    /// Uses the RS485 rate enum, unlike the RS232 ports; the default is 19200.
    /// </summary>
    [Category("General", Order = 4, CategoryOrder = 1, CategoryFieldOrder = 3), DefaultValue(RS485BaudRate.Baud19200)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Communications3, 1)]
    public RS485BaudRate RS485BaudRate
    {
      get;
      set;
    }
  }
}
