using System;
using System.ComponentModel;

using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Activation for 8001 outputs. MaximumNodes caps the linked Output8001Configuration nodes at
    /// 4. OutputIds and AreaIds default to null, not to empty arrays, so code that reads them must
    /// check for null. TimeDelay and TimeLimit are TimeSpans whose ranges are read in milliseconds.
    /// TimeDelay runs from 0 to 60000, which is up to one minute. TimeLimit runs from 0 to
    /// 65535000, which is 65535 seconds or about 18.2 hours, and defaults to 120000, which is 2
    /// minutes.
    /// </summary>
    [MaximumNodes(typeof(Output8001Configuration), 4)]
    public class OutputActivation8001Configuration : OutputActivationConfigurationBase
    {
        #region Properties
        /// <summary>
        /// Gets or sets the outputs configured.
        /// </summary>
        [DefaultValue(null)]
        [NodeRelation(typeof(Output8001Configuration))]
        public int[] OutputIds { get; set; }

        /// <summary>
        /// Gets or sets the area selected.
        /// </summary>
        [DefaultValue(null)]
        [NodeRelation(typeof(Area8001Configuration))]
        public int[] AreaIds { get; set; }
        
        /// <summary>
        /// Gets or sets the type of the output.
        /// </summary>
        [DefaultValue(OutputType.Output)]
        public OutputType OutputType { get; set; }

        /// <summary>
        /// Gets or sets the activation mode.
        /// </summary>
        [DefaultValue(OutputActivationMode.None)]
        public OutputActivationMode ActivationMode { get; set; }

        /// <summary>
        /// Gets or sets the activation profile.
        /// </summary>
        [DefaultValue(OutputActivationProfiles.None)]
        public OutputActivationProfiles ActivationProfile { get; set; }


        /// <summary>
        /// Gets or sets the time delay.
        /// </summary>
        [Range(0, 60000)]
        [DefaultValue(0)]
        [TimeSpanDisplay(TimeSpanDisplayOption.InMilliSeconds)]
        public TimeSpan TimeDelay { get; set; }

        /// <summary>
        /// Gets or sets the time limit.
        /// </summary>
        [Range(0, 65535000)]
        [DefaultValue(120000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.InMilliSeconds)]
        public TimeSpan TimeLimit { get; set; }
        #endregion
    }
}
