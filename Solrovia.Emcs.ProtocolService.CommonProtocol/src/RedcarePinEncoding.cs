/*
 * Four PIN encoding choices, from Single as 0 to BCD as 3.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum RedcarePinEncoding
    {
        Single = 0,
        Dual,
        TwoBytesPerPin,
        BCD,
    }
}
