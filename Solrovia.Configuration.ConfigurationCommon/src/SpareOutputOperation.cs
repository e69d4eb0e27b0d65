namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// None = 0 is the default.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    /// <remarks> Only As of AlarmPro2.06 </remarks>
    public enum SpareOutputOperation
    { 
        None,
        ActiveOnShunt,
        ActiveOnExtendedAccess,
    }
}
