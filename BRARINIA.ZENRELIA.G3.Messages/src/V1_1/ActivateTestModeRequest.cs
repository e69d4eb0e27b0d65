/*
 * Defines four zone-scoped test mode messages: requests to switch test mode on (1020) or off
 * (1021) for a zone, and reports that a zone's test mode was switched on (1022) or off (1023).
 * Each class only fixes its message id and adds text. The zone value and the binary reading and
 * writing come from ZoneMessage. EventDescription fills a text pattern with the zone, and
 * BuildString takes the base text line and overwrites its zone and event fields.
 */
using System;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class ActivateTestModeRequest : ZoneMessage
    {
        /// <summary>
        /// Starts with zone 0 when no zone is given.
        /// </summary>
        public ActivateTestModeRequest() : base(1020, 0) { }
        /// <summary>
        /// Reads the whole message, zone included, through ZoneMessage, because this class adds no
        /// fields of its own.
        /// </summary>
        public ActivateTestModeRequest(Common.Tools.ByteArrayReader D) : base(D) { }
        public ActivateTestModeRequest(ushort zone) : base(1020, zone) { }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                // The pattern gets the zone as {0} and an empty string as {1}, so a second
                // placeholder prints blank.
                return string.Format
                    (
                    ControlUnitTexts.EBL128.Texts.ActivateTestModeCommandEventPattern,
                    this.Zone,
                    ""
                    );
            }
        }
        #endregion

        protected override string BuildString()
        {
            // The base line is built first, and SetZone and SetEvent then edit their own fields in
            // that string by reference.
            string m = base.BuildString();

            BuildStringHelper.SetZone(ref m, Zone);
            BuildStringHelper.SetEvent(ref m, "TESTMODE ON");

            return m;
        }
    }

    public class DeActivateTestModeRequest : ZoneMessage
    {
        public DeActivateTestModeRequest() : base(1021, 0) { }
        public DeActivateTestModeRequest(Common.Tools.ByteArrayReader D) : base(D) { }
        /// <summary>
        /// Uses message id 1021 for the given zone.
        /// </summary>
        public DeActivateTestModeRequest(ushort zone) : base(1021, zone) { }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                // Like the activate request, the zone fills {0} and {1} is left empty.
                return string.Format
                    (
                    ControlUnitTexts.EBL128.Texts.DeActivateTestModeCommandEventPattern,
                    this.Zone,
                    ""
                    );
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetZone(ref m, Zone);
            BuildStringHelper.SetEvent(ref m, "TESTMODE OFF");

            return m;
        }
    }

    public class TestModeActivatedMessage : ZoneMessage
    {
        public TestModeActivatedMessage() : base(1022, 0) { }
        public TestModeActivatedMessage(Common.Tools.ByteArrayReader D) : base(D) { }

        /// <summary>
        /// Passes origin, timestamp and sync flag to ZoneMessage together with id 1022 and the
        /// zone.
        /// </summary>
        public TestModeActivatedMessage(byte origin, System.DateTime dt, bool isSyncMessage, ushort theZone)
            : base(origin, dt, isSyncMessage, 1022, theZone) { }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                return string.Format
                    (
                    ControlUnitTexts.EBL128.Texts.TestModeAlarmZoneActivatedEventPattern,
                    this.Zone,
                    ""
                    );
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetZone(ref m, Zone);
            // Shares the "TESTMODE ON" label with ActivateTestModeRequest, so the event text alone
            // does not tell the request from this report.
            BuildStringHelper.SetEvent(ref m, "TESTMODE ON");

            return m;
        }
    }

    public class TestModeDeActivatedMessage : ZoneMessage
    {
        public TestModeDeActivatedMessage() : base(1023, 0) { }
        public TestModeDeActivatedMessage(Common.Tools.ByteArrayReader D) : base(D) { }
        /// <summary>
        /// Report form with origin, timestamp and sync flag, under id 1023.
        /// </summary>
        public TestModeDeActivatedMessage(byte origin, System.DateTime dt, bool isSyncMessage, ushort theZone)
            : base(origin, dt, isSyncMessage, 1023, theZone) { }

        #region EventDescription
        public override string EventDescription
        {
            get
            {
                return string.Format
                    (
                    ControlUnitTexts.EBL128.Texts.TestModeAlarmZoneDeActivatedEventPattern,
                    this.Zone,
                    ""
                    );
            }
        }
        #endregion

        protected override string BuildString()
        {
            string m = base.BuildString();

            BuildStringHelper.SetZone(ref m, Zone);
            // Shares the "TESTMODE OFF" label with DeActivateTestModeRequest.
            BuildStringHelper.SetEvent(ref m, "TESTMODE OFF");

            return m;
        }
    }
}
