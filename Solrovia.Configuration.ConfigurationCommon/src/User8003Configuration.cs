/*
 * Adds area and user privilege settings to the base user configuration, grouped for display by
 * ControllerConfigurationManager categories.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class User8003Configuration : UserConfigurationBase
    {
        #region Area Privileges
        /// <summary>
        /// The blank line below does not detach this attribute; it still applies to AreaIds, and
        /// neither array declares a default.
        /// </summary>
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreaPrivileges)]

        public int[] AreaIds { get; set; }

        /// <summary>
        /// This property shares its name with its element type, AreaAccessPrivilege, which C#
        /// allows.
        /// </summary>
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreaPrivileges)]
        public AreaAccessPrivilege[] AreaAccessPrivilege { get; set; }

        #endregion


        #region User Privilieges
        /// <summary>
        /// All three user privilege settings declare false as their default.
        /// </summary>
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.UserPrivileges, 3)]
        public bool OutsideHoursAccess { get; set; }

        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.UserPrivileges, 4)]        
        public bool UserManagementPrivilege { get; set; }

        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.UserPrivileges, 7)]
        [DefaultValue(false)]
        public bool AutoIsolateDeisolatePoints { get; set; }
        #endregion
    }
}
