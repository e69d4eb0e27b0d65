/*
 * Describes one alarm-report channel on an 8001 port as a set of auto-properties. Attributes on
 * those properties supply defaults, allowed ranges, display categories and a link to a port node,
 * and the class has no logic beyond ToString. Timer defaults and ranges are written as integer
 * millisecond counts next to TimeSpan properties, with TimeSpanDisplay set to milliseconds.
 * Properties are grouped by Category into Installation, Advanced and IpEventReporting.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    
    using Solrovia.Core.Contracts;
    using Solrovia.Core.Attributes;
    using System.ComponentModel;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;
    
    public class AlarmReport8001Configuration : AlarmReportConfigurationBase
    {

        /// <summary>
        /// Id is limited to 1 through 4 and defaults to 1, so at most four distinct Id values are
        /// valid.
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 4)]
        public override int Id
        {
            get;
            set;
        }

        /// <summary>
        /// PortId holds an integer id that NodeRelation ties to a Port8001ConfigurationBase node.
        /// Its declared default of 0 is the plain integer default.
        /// </summary>
        [Category("Installation")]
        [DefaultValue(0)]
        [NodeRelation(typeof(Port8001ConfigurationBase))]
        public int PortId
        {
            get;
            set;
        }
 

        [Category("Installation")]
        [DefaultValue(AlarmReportingProtocol.SolroviaBaseStation)]
        public AlarmReportingProtocol AlarmReportingProtocol
        {
            get;
            set;
        }

        /// <summary>
        /// Each of the six entry strings defaults to an empty string, and none has a Range or
        /// format attribute.
        /// </summary>
        [DefaultValue("")]
        [Category("Installation")]
        public string AlarmReportingEntry1
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Installation")]
        public string AlarmReportingEntry2
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Installation")]
        public string AlarmReportingEntry3
        {
            get;
            set;
        }
        
        [DefaultValue("")]
        [Category("Installation")]
        public string AlarmReportingEntry4
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Installation")]
        public string AlarmReportingEntry5
        {
            get;
            set;
        }

        [DefaultValue("")]
        [Category("Installation")]
        public string AlarmReportingEntry6
        {
            get;
            set;
        }

        /// <summary>
        /// The default 60 * 1000 is 60000 ms, one minute, and the upper limit 17 * 60 * 60 * 1000
        /// works out to 61200000 ms. TertiaryActivateTimer below repeats the same default and
        /// range.
        /// </summary>
        [DefaultValue(60 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.UseMilliseconds)]
        [Range(0, ((17 * 60) * 60) * 1000)] // 17 Hours
        [Category("Installation")]
        public TimeSpan SecondaryActivateTimer
        {
            get;
            set;
        }

        [DefaultValue(60 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.UseMilliseconds)]
        [Range(0, ((17 * 60) * 60) * 1000)] // 17 Hours
        [Category("Installation")]
        public TimeSpan TertiaryActivateTimer
        {
            get;
            set;
        }

        [Category("Advanced")]
        [DefaultValue(true)]
        public bool AllowMultipleSiaMessages { get; set; }

        [Category("Advanced")]
        [DefaultValue(true)]
        public bool UseMessageFilters { get; set; }

        [Category("IpEventReporting")]
        [DefaultValue(AlarmReportingEncryption.Aes256)]
        public AlarmReportingEncryption AlarmReportingEncryption { get; set; }

        [Category("IpEventReporting")]
        [DefaultValue(true)]
        public bool IncludeMacAddress { get; set; }

        [Category("IpEventReporting")]
        [DefaultValue(true)]
        public bool IncludeTimeStamp { get; set; }

        [Category("IpEventReporting")]
        [DefaultValue(1)]
        [Range(1, 8)]
        public int PasswordIndex { get; set; }

        /// <summary>
        /// The default of 30000 ms is 30 seconds. The allowed span runs from 5000 ms (5 seconds) to
        /// 86400000 ms, so zero is excluded here, unlike the two activate timers.
        /// </summary>
        [DefaultValue(30 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.UseMilliseconds)]
        [Range(5 * 1000, ((24 * 60) * 60) * 1000)]     // 24 Hours
        [Category("IpEventReporting")]
        public TimeSpan ContactIdHeartbeatTime { get; set; }


        [Category("IpEventReporting")]
        [DefaultValue(AlarmReportingIpProtocol.TcpIp)]
        public AlarmReportingIpProtocol AlarmReportingIpProtocol { get; set; }


        /// <summary>
        /// Builds a label from Category, Id and ParentDeviceId, and adds Name after a colon only
        /// when Name is neither null nor empty. Example: with Id 2, ParentDeviceId 7 and Name
        /// "Main", the result is "[X 2] : 7:Main", where X is Category's text; without a Name it is
        /// "[X 2] : 7".
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Name))
                return string.Format("[{0} {1}] : {2}:{3}", Category, Id, ParentDeviceId, Name);
            else
                return string.Format("[{0} {1}] : {2}", Category, Id, ParentDeviceId);
        }
    }
}
