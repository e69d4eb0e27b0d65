/*
 * Expansion card types coded 0 to 9 with None as zero; the codes run sequentially and are separate
 * from the digits inside each member name.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum ExpansionCardType
    {
        None = 0,

        Solrovia8201GprsCard = 1,

        Solrovia8202PstnCard = 2,

        Solrovia8203OutputCard = 3,

        Solrovia8204InputCard = 4,

        Solrovia8205SerialCard = 5,

        Solrovia8207StarCouplerCard = 6,

        Solrovia8208SartInputOutputCard = 7,

        Solrovia8209PstnCard = 8,

        Solrovia8210GprsCard = 9
    }
}
