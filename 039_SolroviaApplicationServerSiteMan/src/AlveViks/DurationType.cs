using System;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Indefinite is 0. TimeSpan means a length is held elsewhere.
    /// </summary>
    public enum DurationType
    {
        Indefinite,

        TimeSpan
    }
}
