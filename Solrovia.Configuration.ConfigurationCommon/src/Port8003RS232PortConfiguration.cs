namespace Solrovia.Configuration.ConfigurationCommon
{

using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System;   
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;
  
#if OTHER_VERSION // another version of these enums; the copies in their own files are built
  /// <summary>
  /// Members hold implicit indices 0 to 8, not the rates themselves; Baud9600 is 3.
  /// </summary>
  public enum RS232BaudRate
  {
    Baud1200,
    Baud2400,
    Baud3600,
    Baud9600,
    Baud19200,
    Baud28800,
    Baud38400,
    Baud57600,
    Baud115200
  }
  
  /// <summary>
  /// Values are explicit; Unused is 0 and the gaps are intentional numbering.
  /// </summary>
  public enum PortProtocol
  {
    Unused,
    Rs232Debug = 4,
    InovonicsEchoStream = 6,
    SolriRexAperio = 7
  }
  
  /// <summary>
  /// There is no 0 member, so default(StopBits) is not a named value; DefaultValue supplies One.
  /// </summary>
  public enum StopBits
  {
    One = 1,
    Two = 2
  }
#endif
  
  /// <summary>
  /// Implicit values from 0; reordering renumbers them.
  /// </summary>
  public enum StreamDataType
  {
    AaceRawData,
    AaceExtRawData,
    SmartData
  }
  
  public abstract class Port8003RS232PortConfiguration : Port8003ConfigurationBase
  {
    /// <summary>
    /// Subclasses override this with a fixed protocol; the base reports Unused.
    /// </summary>
    public virtual PortProtocol PortProtocol
    {
      get { return PortProtocol.Unused; }
    }
    
    [DefaultValue(Solrovia.Configuration.ConfigurationCommon.Solrovia8003PhysicalPort.RS232)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public override Solrovia8003PhysicalPort PortNumberOnParent
    {
      get;
      set;
    }      
    
    [Category("General", Order = 4, CategoryFieldOrder = 2), DefaultValue(RS232BaudRate.Baud115200)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public virtual RS232BaudRate RS232BaudRate
    {
      get;
      set;
    }

    /// <summary>
    /// DataBits accepts 5 to 8, with 8 as the default.
    /// </summary>
    [Category("General", CategoryFieldOrder = 3), DisplayList(true), DefaultValue(8), Range(5, 8)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public virtual Int32 DataBits
    {
      get;
      set;
    }

    [Category("General", CategoryFieldOrder = 4), DefaultValue(StopBits.One)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public virtual StopBits StopBits
    {
      get;
      set;
    }

    [Category("General", CategoryFieldOrder = 5), DefaultValue(SerialParity.Even)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.SerialCommunication)]
    public virtual SerialParity Parity
    {
      get;
      set;
    }
  }
}
