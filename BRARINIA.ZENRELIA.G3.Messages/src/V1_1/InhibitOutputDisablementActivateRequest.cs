/*
 * Two control unit commands without payload: id 1188 activates inhibit output disablement and id
 * 1189 deactivates it. Both keep the base binary and text forms, and differ only in id and in the
 * resource pattern, which receives the control unit number.
 */
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Kimeneti inhibit letiltasa
    /// </summary>
    public class InhibitOutputDisablementActivateRequest : ControlUnitMessage
    {
        /// <summary>
        /// Starts with control unit 0.
        /// </summary>
        public InhibitOutputDisablementActivateRequest()
            : base(1188, 0) { }

        public InhibitOutputDisablementActivateRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }

        public override string EventDescription
        {
            get
            {
                // The control unit number fills the pattern's first placeholder.
                return string.Format(ResManager.EventPatternInhibitOutputActivated, this.ControlUnit);
            }
        }
    }

    /// <summary>
    /// Kimeneti inhibit engedelyezese
    /// </summary>
    public class InhibitOutputDisablementDeActivateRequest : ControlUnitMessage
    {
        public InhibitOutputDisablementDeActivateRequest()
            : base(1189, 0) { }

        public InhibitOutputDisablementDeActivateRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }

        public override string EventDescription
        {
            get
            {
                // Same as the activate form, with the deactivation pattern.
                return string.Format(ResManager.EventPatternInhibitOutputDeActivated, this.ControlUnit);
            }
        }
    }
}
