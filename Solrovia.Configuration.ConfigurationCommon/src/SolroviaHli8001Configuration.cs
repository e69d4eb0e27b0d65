namespace Solrovia.Configuration.ConfigurationCommon
{

using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  public enum SolroviaHli8001SpecialTelegrams
  {
    None,
    Poll,
    Status,
    Message,
    Alarm
  }

#if OTHER_VERSION // another version of these enums; the copies in their own files are built
  public enum SolroviaHli8001CommandLevel
  {
    None,
    Read,
    Write,
    ReadWrite
  }

  public enum Limited8001MessageFilter
  {
    None,
    CardEvents,
    Diagnostics,
    CardEventsAndDiagnostics,
    AlarmsAndCardEvents,
    AlarmsAndDiagnostics,
    All
  }  
#endif
  
  public class SolroviaHli8001Configuration : ProtocolConfigurationBase
  {
    /// <summary>
    /// Only 4 protocol instances are allowed.
    /// </summary>
    [DefaultValue(1), Range(1, 4)]
    public override Int32 Id
    {
      get;
      set;
    }

    [Category("Installation"), DefaultValue(false)]
    public Boolean UseCondensedAlarmFormat
    {
      get;
      set;
    }
    
    /// <summary>
    /// Encryption is on by default; the other flags default to off.
    /// </summary>
    [Category("Installation"), DefaultValue(true)]
    public Boolean UseRijndaelEncryption
    {
      get;
      set;
    }
    
    [Category("Installation"), DefaultValue(false)]
    public Boolean IncludeCrLf
    {
      get;
      set;
    }
    
    /// <summary>
    /// The default community string is "SOLROVIA".
    /// </summary>
    [Category("Installation", Order = 3), DefaultValue("SOLROVIA")]
    public String CommunityName
    {
      get;
      set;
    }

    /// <summary>
    /// None is the default, so commands are refused until a level is chosen.
    /// </summary>
    [Category("Installation"), DefaultValue(SolroviaHli8001CommandLevel.None)]
    public SolroviaHli8001CommandLevel CommandLevel
    {
      get;
      set;
    }

    [Category("Installation"), DefaultValue(Limited8001MessageFilter.None)]
    public Limited8001MessageFilter MessageFilter
    {
      get;
      set;
    }
    
    public override string ToString ()
    {
      // A null or empty Name drops the trailing ":Name" part.
      if (!String.IsNullOrEmpty(Name))
        return String.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name); 
      else
        return String.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
    }    
  }
}
