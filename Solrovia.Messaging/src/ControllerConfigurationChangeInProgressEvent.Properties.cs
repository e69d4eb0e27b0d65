using Solrovia.Attributes;

namespace Solrovia.Messaging
{
    /// <summary>
    /// The name of the configuration being changed, which the event carries.
    /// </summary>
    public sealed partial class ControllerConfigurationChangeInProgressEvent
    {
        [PropertyPrivateImplementer(ConfigurationNameTag), RequiredForLookup, DescriptionFormatProperty(false)]
        public string ConfigurationName { get; set; }
    }
}
