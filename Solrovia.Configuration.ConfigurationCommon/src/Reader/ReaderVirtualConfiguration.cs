/*
 * Adds nothing to ReaderConfigurationBase, so virtual readers share its settings unchanged.
 */
namespace Solrovia.Configuration.ConfigurationCommon.Reader
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
 
    public class ReaderVirtualConfiguration : ReaderConfigurationBase
    {
    }
}
