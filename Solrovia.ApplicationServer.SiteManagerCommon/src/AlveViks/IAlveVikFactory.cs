/*
 * Contract for an object that builds itself from a string-to-string property map and a key prefix.
 */
using System.Collections.Generic;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public interface IAlveVikFactory
    {
        void Construct(IDictionary<string, string> propertiesValue, string keyPrefix);
    }
}
