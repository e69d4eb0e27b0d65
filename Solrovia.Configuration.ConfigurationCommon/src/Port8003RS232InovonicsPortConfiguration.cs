/*
 * Configures an RS232 port for the Inovonics protocol. Protocol and port type are fixed by
 * getters, baud rate and parity are re-declared with new defaults, and two timing settings are
 * added. All values are plain auto-properties checked only through attributes.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{

using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;
using System;   
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;
  
  public class Port8003RS232InovonicsPortConfiguration : Port8003RS232PortConfiguration
  {    
    public override PortProtocol PortProtocol
    {
      get { return PortProtocol.InovonicsEchoStream; }
    }    
    
    /// <summary>
    /// These defaults differ from the base: Baud9600 instead of Baud115200, and parity None instead
    /// of Even.
    /// </summary>
    [Category("General", Order = 4), DefaultValue(RS232BaudRate.Baud9600)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public override RS232BaudRate RS232BaudRate
    {
      get;
      set;
    }

    [Category("General"), DefaultValue(SerialParity.None)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public override SerialParity Parity
    {
      get;
      set;
    }
    
    /// <summary>
    /// As with the other time settings, the default and limits are integers, and the default
    /// 1500000 falls within 180000..86400000. SerialReceiverCheckInTime's default of 100000
    /// likewise lies within 30000..3600000, and that property is marked as advanced.
    /// </summary>
    [Category("InovonicsSettings", Order = 5, CategoryOrder = 1, CategoryFieldOrder = 2), DefaultValue(1500000), TimeSpanDisplay(TimeSpanDisplayOption.InMinutes), TimeSpanRange(180000, 86400000)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.FormatInovonicsHost)]
    [UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.Inovonics, Order = 5)]
    public TimeSpan SupervisionWindow
    {
      get;
      set;
    }

    [Category("InovonicsSettings", IsAdvancedProperty = true, CategoryFieldOrder = 1), DefaultValue(100000), TimeSpanDisplay(TimeSpanDisplayOption.InSeconds), TimeSpanRange(30000, 3600000)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.FormatInovonicsHost)]
    [UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.Inovonics, Order = 6)]
    public TimeSpan SerialReceiverCheckInTime
    {
      get;
      set;
    }

    [Asn1Ignore]
    public override PortType PortType
    {
      get { return PortType.InovonicsEchoStream; }
    }
  }
}
