using System;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Contains information about activation of the alert annunciation again after user intervention
    /// </summary>
    public class AlertAnnunciationReEnabledFeedbackEvent:Message
    {
        /// <summary>
        /// The parameterless constructor only fixes the message id 1173; origin and time stay at
        /// the base defaults.
        /// </summary>
        public AlertAnnunciationReEnabledFeedbackEvent():base(1173) {}
        public AlertAnnunciationReEnabledFeedbackEvent(byte origin, DateTime dt, bool isSyncMessage) : base(origin, 1173, dt, isSyncMessage) {}
        public AlertAnnunciationReEnabledFeedbackEvent(Common.Tools.ByteArrayReader D):base(D){}


        /// <summary>
        /// The description is built here from the origin rather than taken from the shared text
        /// tables.
        /// </summary>
        public override string EventDescription => $"Re-enable Alert Annunciation feedback from {OriginString}";                
    }
}
