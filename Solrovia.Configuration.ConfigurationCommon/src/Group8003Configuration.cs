/*
 * Holds a group's name and engineer flag as editor-annotated properties and renders the group as
 * text from its inherited Id and its name.
 */
using System.ComponentModel;

using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public class Group8003Configuration : ConfigurationBase
    {
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Group, 2)]
        public string Name { get; set; }

        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Security, 1)]
        public bool IsEngineer { get; set; }

        public override string ToString()
        {
            // A null or empty Name drops the suffix: Id 4 gives "[Group 4]", and with Name "Night"
            // it gives "[Group 4] : Night".
            if (!string.IsNullOrEmpty(Name))
                return string.Format("[Group {0}] : {1}", Id, Name);
            else
                return string.Format("[Group {0}]", Id);
        }
    }
}
