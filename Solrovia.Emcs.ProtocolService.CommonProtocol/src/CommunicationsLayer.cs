/*
 * Names the four protocol layers, from the physical port up to translation.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum CommunicationsLayer
    {
        Physical = 0,
        Link = 1,
        Session = 2,
        Translation = 3
    }
}
