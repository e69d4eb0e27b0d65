namespace Solrovia.Configuration
{
    /// <summary>
    /// Why the licence check found the licence invalid, as an InvalidLicenseSystemMessage reports
    /// it (the texts are "TransactionProvider_InvalidLicenseSystemMessage" plus the name).
    /// </summary>
    public enum InvalidLicenseType
    {
        Unknown = 0,
        None,
        MissingLicense,
        CorruptedLicense,
        CorruptedRecord,
        InvalidServer
    }
}
