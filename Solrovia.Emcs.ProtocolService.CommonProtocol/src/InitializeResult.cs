/*
 * Initialization outcomes are success, any other failure, or address in use; each later name
 * aliases one of these three.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum InitializeResult
    {
        Success,
        UnspecifiedFailure,
        AddressInUse,

        // Names the physical layers use (060, 061).
        OK = Success,
        ResultOk = Success,
        Failed = UnspecifiedFailure,
        OtherError = UnspecifiedFailure,
        PortInUse = AddressInUse
    }
}
