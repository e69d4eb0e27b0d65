/*
 * Plain data holder pairing a property's name and reflection info with its default value, display
 * name and description resource.
 */
using System.Reflection;

namespace Solrovia.Core.Contracts
{
    public class ConfigurationCapabilities
    {
        public string PropertyName { get; set; }
        public PropertyInfo PropertyData { get; set; }
        public object DefaultValue { get; set; }
        public string DisplayName { get; set; }
        public string DescriptionResource { get; set; }
    }
}
