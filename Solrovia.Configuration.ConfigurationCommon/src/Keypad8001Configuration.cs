/*
 * Declares a keypad configuration that extends KeypadConfigurationBase with installation settings:
 * the keypad's own area ids, three flags, and one area-id list for each of eight LEDs. It has no
 * logic; defaults, ranges and links to Area8001Configuration are only attributes for other code to
 * read.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    public class Keypad8001Configuration : KeypadConfigurationBase
    {
        /// <summary>
        /// Starts as null, so code reading it must handle a missing array as well as an empty one.
        /// </summary>
        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] AreaIds { get; set; }

        /// <summary>
        /// DefaultValue only records true as the default; the C# auto-property still starts false
        /// until something assigns it.
        /// </summary>
        [DefaultValue(true)]
        [Category("Installation")]
        public bool Idle { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool DisableOnDay { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool CardAccess { get; set; }

        #region LED related

        /// <summary>
        /// Led1AreaIds through Led8AreaIds carry the same four attributes as AreaIds, so a rule
        /// change must be copied to all nine arrays.
        /// </summary>
        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led1AreaIds { get; set; }

        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led2AreaIds { get; set; }

        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led3AreaIds { get; set; }

        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led4AreaIds { get; set; }

        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led5AreaIds { get; set; }

        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led6AreaIds { get; set; }

        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led7AreaIds { get; set; }

        /// <summary>
        /// Also null until assigned, like the other LED lists.
        /// </summary>
        [DefaultValue(null)]
        [Range(1, 32)]
        [Category("Installation")]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] Led8AreaIds { get; set; }

        #endregion
    }
}
