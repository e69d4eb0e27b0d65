using System;
using System.Collections.Generic;
using System.ComponentModel;
using Attr = Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Core.Access
{
    /// <summary>
    /// User record holding access group assignments, flags and validity dates. PIN, group and name
    /// come from the base class.
    /// </summary>
    public class User : UserConfigurationBase
    {
        /// <summary>
        /// List of access groups that this user has access to.
        /// </summary>
        [Attr.ControllerConfigurationManager(Attr.ControllerConfigurationManagerDisplayCategory.Access)]
        public UserAccess[] AccessGroups { get; set; }

        /// <summary>
        /// Access controller core. The flags a user can have.
        /// </summary>
        [Attr.ControllerConfigurationManager(Attr.ControllerConfigurationManagerDisplayCategory.Advanced,
            3, typeof(Access.UserFlagsDisplay))]
        [DefaultValue(UserFlags.None)]
        public UserFlags UserFlags { get; set; }

        /// <summary>
        /// Start date for the user. 
        /// </summary>
        [Attr.ControllerConfigurationManager(Attr.ControllerConfigurationManagerDisplayCategory.Advanced,
            4, Attr.ControllerConfigurationManagerAttributeFlag.DisplayDateOnly)]
        public DateTime ValidFrom { get; set; }

        /// <summary>
        /// End date for the user. 
        /// </summary>
        [Attr.ControllerConfigurationManager(Attr.ControllerConfigurationManagerDisplayCategory.Advanced,
            5, Attr.ControllerConfigurationManagerAttributeFlag.DisplayDateOnly)]
        public DateTime ValidTo { get; set; }

        /// <summary>
        /// User Authorised for Alarm.
        /// </summary>
        [Attr.ControllerConfigurationManager(Attr.ControllerConfigurationManagerDisplayCategory.Advanced,
            0)]
        public int AlarmUserId { get; set; }

        /// <summary>
        /// ToString Override.
        /// </summary>
        /// <returns>This entity represented as a printable string.</returns>
        public override string ToString()
        {
            // Name falls back to "Undefined" when null. ValidFrom and ValidTo are non-nullable, so
            // an unset value prints as DateTime.MinValue.
            return
                $"[User Id# {Id}] => [Pin# {UserPin}], [Group Id# = {GroupId}], [Valid From = {ValidFrom}], [Valid To = {ValidTo}], [Name = {(Name != null ? Name : "Undefined")}]";
        }
    }
}
