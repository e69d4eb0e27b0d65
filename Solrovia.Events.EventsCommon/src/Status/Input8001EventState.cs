using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a 8001/XP input point (<see cref="NodeCategory.Input"/>:<see cref="NodeType.Default"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8001/XP input node.
    /// </summary>
    public sealed class Input8001EventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Input;

        /// <summary>
        /// Gets or sets a value indicating whether the input has an alarm or not.
        /// </summary>
        [Category("Intrusion")]
        public bool Alarm { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has been bypassed or not.
        /// </summary>
        public bool Bypass { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is isolated or not.
        /// </summary>
        public bool Isolate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has an open circuit or not.
        /// </summary>
        [Category("Tamper")]
        public bool OpenCircuit { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a short circuit or not.
        /// </summary>
        [Category("Tamper")]
        public bool ShortCircuit { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has an alarm trouble or not.
        /// </summary>
        [Category("Tamper")]
        public bool Trouble { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a fire alarm or not.
        /// </summary>
        [Category("Fire")]
        public bool Fire { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a raid alarm or not.
        /// </summary>
        [Category("Assault")]
        public bool Raid { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a vault alarm or not.
        /// </summary>
        [Category("Intrusion")]
        public bool Vault { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a supervisory alarm or not.
        /// </summary>
        [Category("Log")]
        public bool Supervisory { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a fire supervisory alarm or not.
        /// </summary>
        [Category("Log")]
        public bool FireSupervisory { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is an environmental alarm or not.
        /// </summary>
        [Category("EnvironmentAlarm")]
        public bool Environmental { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is shunted or not.
        /// </summary>
        public bool Shunt { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a fire fail alarm or not.
        /// </summary>
        [Category("ServiceAlarm")]
        public bool FireFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is an auxiliary input or not.
        /// </summary>
        [Category("Intrusion")]
        public bool Auxiliary { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a panic alrm or not.
        /// </summary>
        [Category("Panic")]
        public bool Panic { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has a fire smoke alarm or not.
        /// </summary>
        [Category("Fire")]
        public bool FireSmoke { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a suspicion alarm was raised or not.
        /// </summary>
        [Category("PreWarning")]
        public bool Suspicion { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a duress alarm was raised or not.
        /// </summary>
        [Category("Assault")]
        public bool Duress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a tamper soak alarm was raised or not.
        /// </summary>
        [Category("Tamper")]
        public bool Soak { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is in a guard tour or not.
        /// </summary>
        public bool GuardTour { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a tamper alarm was raised or not.
        /// </summary>
        [Category("Tamper")]
        public bool Tamper { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a battery is low or not.
        /// </summary>
        [Category("Fault")]
        public bool BatteryLow { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a general failure has occurred or not.
        /// </summary>
        [Category("SystemError")]
        public bool GeneralFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input experienced a soak alarm or not.
        /// </summary>
        public bool SoakAlarm { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has exited test mode or not.
        /// </summary>
        [Category("Log")]
        public bool TestModeExit { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has experienced a test fail or not.
        /// </summary>
        [Category("ServiceAlarm")]
        public bool TestFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input is test overdue or not.
        /// </summary>
        [Category("ServiceAlarm")]
        public bool TestOverdue { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has passed a test or not.
        /// </summary>
        public bool TestOk { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has failed test or not.
        /// </summary>
        public bool TestFailTest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has masked or not.
        /// </summary>
        public bool Mask { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the input has had a range reduction or not.
        /// </summary>
        public bool RangeReduction { get; set; }
    }
}
