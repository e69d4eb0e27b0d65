/*
 * Configuration record for a user, holding a PIN, a name, a group and a schedule. Once SetDefaults
 * runs, its DefaultValue attributes give PIN 0, a null name, group 1 and schedule 0. The Id and
 * revision come from ConfigurationBase.
 */
namespace Solrovia.Core.Contracts
{
    using System.ComponentModel;
    using Attributes;

    public class UserConfigurationBase : ConfigurationBase
    {
        [DefaultValue(0)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.UserDetails, 1, ControllerConfigurationManagerAttributeFlag.Optional)]
        public int UserPin { get; set; }

        [DefaultValue(null)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.General, 2)]
        public string Name { get; set; }

        [DefaultValue(1)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.UserDetails, 2)]
        public int GroupId { get; set; }

        [DefaultValue(0)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.UserDetails, 6)]
        public int ScheduleId { get; set; }
    }
}
