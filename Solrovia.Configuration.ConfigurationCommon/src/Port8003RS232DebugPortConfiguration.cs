/*
 * Fixes an RS232 port to the debug protocol and port type through read-only getters. The baud rate
 * is overridden only to re-declare its attributes, and its default stays Baud115200, as in the
 * base. PortType is computed, has no setter and carries Asn1Ignore.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  public class Port8003RS232DebugPortConfiguration : Port8003RS232PortConfiguration
  {    
    public override PortProtocol PortProtocol
    {
      get { return PortProtocol.Rs232Debug; }
    }    
    
    [Category("General", Order = 4, CategoryOrder = 1, CategoryFieldOrder = 1), DefaultValue(RS232BaudRate.Baud115200)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public override RS232BaudRate RS232BaudRate
    {
      get;
      set;
    }    
    
    [Asn1Ignore]
    public override PortType PortType
    {
      get { return PortType.Rs232Debug; }
    }
  }
}
