/*
 * Response codes numbered 0 to 27. Ack is 0, and the Nak and DataLost variants follow in
 * declaration order up to 13.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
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

        // Names the Zendenex translators (077) use.
        Acknowledge = 14,
        BaseDoesNotRespond = 15,
        CommandConflict = 16,
        DeviceMessageBufferFull = 17,
        InternalError = 18,
        InvalidRequest = 19,
        NotAvailable = 20,
        NotEnoughRam = 21,
        OutputBankAuthenticationFailed = 22,
        OutputBankDriveStatus = 23,
        OutputBankNotAvailable = 24,
        OutputBankServiceCheckRequired = 25,
        OutputBankTooNearLimit = 26,
        TimeNotSet = 27,
    }
}
