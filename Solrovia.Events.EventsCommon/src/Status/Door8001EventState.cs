/*
 * A door node state of boolean flags for force, ajar and open, isolation, contact, strike, egress
 * and spare-input trouble, disabled contact or strike, interlock, and spare input and output
 * activity. Flags with a Category attribute are grouped as Intrusion, AccessControl, Log or
 * Tamper, while Open, Interlock and the four spare activity flags carry none.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Door8001EventState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Door;

        [Category("Intrusion")]
        public bool Force { get; set; }

        [Category("AccessControl")]
        public bool Ajar { get; set; }

        public bool Open { get; set; }

        [Category("Log")]
        public bool Isolate { get; set; }

        [Category("Tamper")]
        public bool ContactTrouble { get; set; }

        [Category("Tamper")]
        public bool StrikeTrouble { get; set; }

        /// <summary>
        /// StrikeAlarm is grouped with Force under Intrusion, while StrikeTrouble goes to Tamper
        /// and StrikeDisable goes to Log.
        /// </summary>
        [Category("Intrusion")]
        public bool StrikeAlarm { get; set; }

        [Category("Tamper")]
        public bool EgressTrouble { get; set; }

        [Category("Log")]
        public bool ContactDisable { get; set; }

        [Category("Log")]
        public bool StrikeDisable { get; set; }

        public bool Interlock { get; set; }

        public bool SpareOutputInActive { get; set; }

        public bool SpareOutputOutActive { get; set; }

        public bool SpareInputInActive { get; set; }

        public bool SpareInputOutActive { get; set; }

        [Category("Tamper")]
        public bool SpareInputInTrouble { get; set; }

        [Category("Tamper")]
        public bool SpareInputOutTrouble { get; set; }
    }
}
