namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Implicit values starting with Ack at 0. Inserting or reordering members shifts every later
    /// code.
    /// </summary>
    public enum ResponseCode
    {
        Ack, 
        Nak, 
        DataLost, 
        NakInactive, 
        NakInvalid, 
        NakNotSupported, 
        NakCommandRejected, 
        NakDeviceBusy, 
        NakMessageTooBig, 
        DataLostMessageTooBig, 
        NakCpuInBackupMode, 
        NakNoDataAvailable, 
        NakConfigurationConflict, 
        NakLicensedFeatureNotEnabled, 
    }
}
