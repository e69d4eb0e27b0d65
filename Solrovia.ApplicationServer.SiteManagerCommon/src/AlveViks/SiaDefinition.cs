/*
 * Plain record pairing a Sia category with its code text, its description and a user-defined flag.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public class SiaDefinition
    {
        public Sia ID { get; set; }

        public string SiaCode { get; set; }

        public string SiaDescription { get; set; }

        public bool IsUserDefined { get; set; }
    }
}
