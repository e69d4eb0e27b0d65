using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Macro for the 8003 family. Conditions and Actions are kept as raw string arrays with no
    /// default, so they start as null and readers must handle a null array as well as an empty one.
    /// </summary>
    public class Macro8003Configuration : MacroConfigurationBase
    {
        /// <summary>
        /// Gets or sets the macro conditions.
        /// </summary>
        /// <value>
        /// The macro conditions.
        /// </value>
         [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced, 1)]
        public string[] Conditions { get; set; }

        /// <summary>
        /// Gets or sets the macro actions.
        /// </summary>
        /// <value>
        /// The macro actions.
        /// </value>
         [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Advanced, 2)]
        public string[] Actions { get; set; }

        /// <summary>
        /// The text gives the category, the Id and the parent device. For Category "Macro", Id 5
        /// and ParentDeviceId 2, it yields "[Macro 5] : 2:Macro".
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0} {1}] : {2}:Macro", Category, Id, ParentDeviceId);
        }

    }
}
