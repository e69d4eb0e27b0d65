/*
 * Names connection kinds; Ttc and TimeconServer take zero and one implicitly, and the rest have
 * explicit values.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum TimeconConnectionType
    {
        Ttc = 0,
        TimeconServer,
        // Names the translation configuration (066) uses.
        Tca1010 = 2,
        TimeconAccess = 3,
        Concentrator = 4,
        Tcp = 5,
    }
}
