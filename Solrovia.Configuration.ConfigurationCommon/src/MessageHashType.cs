namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// MD5 = 0, so a hash field that is never set reads as MD5.
    /// </summary>
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum MessageHashType
    {
        MD5,
        Sha256,      // NIST Approved

        // Names the protocol-service configuration (056) uses.
        SHA1 = 2,
    }
}
