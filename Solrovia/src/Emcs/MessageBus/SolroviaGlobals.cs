namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// Rules shared by the server parts.
    /// </summary>
    public static class SolroviaGlobals
    {
        private const int MinimumSiteNumber = 1;
        private const int MaximumSiteNumber = 100000;

        /// <summary>
        /// True for a site number from 1 to 100000, the range the site editor states.
        /// </summary>
        public static bool ValidateSiteNumber(int siteNumber)
        {
            return siteNumber >= MinimumSiteNumber && siteNumber <= MaximumSiteNumber;
        }
    }
}
