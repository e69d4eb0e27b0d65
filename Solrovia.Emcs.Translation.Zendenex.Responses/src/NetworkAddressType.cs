/*
 * Network address kinds, numbered from 0 for None through 6 in declaration order.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum NetworkAddressType
    {
        None,
        X25,
        Sna,
        IP,
        SingleByteDrop,
        TwoByteDrop, 
        TwoByteDropForDiebold
    }
}
