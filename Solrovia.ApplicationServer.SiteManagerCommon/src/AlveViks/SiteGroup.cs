using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Holds configuration information relating to a site group.
    /// </summary>
    [Serializable]
    public class SiteGroup
    {
    }
}
