/*
 * Defines four control-unit messages for application lifecycle events: a shutdown request (1218),
 * an application shutdown report (1219), a startup report (1221) and a sleeping notice (1211).
 * Each one can be built from a fixed id plus a control unit, or decoded from a byte reader. It
 * then turns itself into text in two ways. EventDescription fills a localized pattern, and
 * BuildString, where overridden, edits the base message string through BuildStringHelper.
 * ShutDownRequest and ApplicationSleepingMessage do not override BuildString, so they keep the
 * base text unchanged.
 */
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Shutdown kiado
    /// </summary>
    public class ShutDownRequest : ControlUnitMessage
    {
        /// <summary>
        /// Message id 1218; the parameterless form targets control unit 0.
        /// </summary>
        public ShutDownRequest()
            : base(1218, 0) { }

        public ShutDownRequest(byte theControlUnit)
            : base(1218, theControlUnit) { }

        /// <summary>
        /// Decodes a received message, so the id and control unit come from the data rather than
        /// from the fixed 1218 used by the other constructors.
        /// </summary>
        public ShutDownRequest(Common.Tools.ByteArrayReader theData) : base(theData) { }


        public override string EventDescription
        {
            get
            {
                // Passing string.Empty means a {0} placeholder in the pattern formats as blank
                // instead of causing a format exception.
                return string.Format(ControlUnitTexts.EBL128.Texts.ShutDownCommandEventPattern, string.Empty);
            }
        }
    }

    /// <summary>
    /// Shutdownt jelzo ablakos message
    /// </summary>
    public class ApplicationShutDown : ControlUnitMessage
    {
        /// <summary>
        /// Message id 1219.
        /// </summary>
        public ApplicationShutDown()
            : base(1219, 0) { }

        public ApplicationShutDown(Common.Tools.ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// In this base overload the message id comes second, after origin, and the control unit
        /// comes last.
        /// </summary>
        public ApplicationShutDown(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, 1219, dt, isSyncMessage, theControlUnit)
        { }

        public override string EventDescription
        {
            get
            {
                return string.Format(ControlUnitTexts.EBL128.Texts.ApplicationShutDownEventPattern, string.Empty);
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // Only the SHUTDOWN event is written here; unlike the startup message, no control unit
            // field is set on the string.
            BuildStringHelper.SetEvent(ref m, "SHUTDOWN");

            return m;
        }

    }

    /// <summary>
    /// Applicationt inditó Message
    /// </summary>
    public class ApplicationStartupMessage : ControlUnitMessage, ZENRELIA.IMsgDev.ICollectionClearingMessage
    {
        /// <summary>
        /// Message id 1221.
        /// </summary>
        public ApplicationStartupMessage() : base(1221, 0) { }

        public ApplicationStartupMessage(Common.Tools.ByteArrayReader theData) : base(theData) { }

        /// <summary>
        /// Builds an outgoing startup message for one unit; passing 99 or 98 switches
        /// EventDescription to the synchronization texts.
        /// </summary>
        public ApplicationStartupMessage(byte theControlUnit)
            : base(1221, theControlUnit) { }

        public ApplicationStartupMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, 1221, dt, isSyncMessage, theControlUnit)
        { }

        public override string EventDescription
        {
            get
            {
                // Control unit values 99 and 98 select synchronization start texts instead of the
                // normal startup text.
                if (this.ControlUnit == 99)
                {
                    return string.Format(ControlUnitTexts.EBL128.Texts.Win128StartSyncronizationCommandEventPattern, string.Empty);
                }
                else if (this.ControlUnit == 98)
                {
                    return string.Format(ControlUnitTexts.EBL128.Texts.Web128StartSyncronizationCommandEventPattern, string.Empty);
                }
                else
                {
                    return string.Format(ControlUnitTexts.EBL128.Texts.ApplicationStartupEventPattern, string.Empty);
                }
            }
        }

        /// <summary>
        /// Always true, so every startup message asks receivers to clear their collected messages.
        /// </summary>
        public bool ShouldClear
        {
            get { return true; }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetControlUnit(ref m, this.ControlUnit);
            // General code and restart address are both written as 0 before the RESTART event is
            // set.
            BuildStringHelper.SetGeneralCode(ref m, 0);
            BuildStringHelper.SetRestartAddress(ref m, 0);
            BuildStringHelper.SetEvent(ref m, "RESTART");

            return m;
        }
    }

    /// <summary>
    /// Applicationt elaltato message
    /// </summary>
    public class ApplicationSleepingMessage : ControlUnitMessage
    {
        /// <summary>
        /// Message id 1211.
        /// </summary>
        public ApplicationSleepingMessage(byte theControlUnit)
            : base(1211, theControlUnit) { }

        public ApplicationSleepingMessage()
            : base(1211, 0) { }

        public ApplicationSleepingMessage(Common.Tools.ByteArrayReader D) : base(D) { }

        public override string EventDescription
        {
            get
            {
                // Unlike the other messages, this uses the EBLG3 text set and supplies the control
                // unit number as {0}, so unit 3 appears as 3 in the text.
                return string.Format(ControlUnitTexts.EBLG3.Texts.ApplicationSleepingEventPattern, this.ControlUnit);
            }
        }
    }
}
