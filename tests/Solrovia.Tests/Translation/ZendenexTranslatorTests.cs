using System;
using System.IO;
using System.Linq;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Commands.Output;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Solrovia.Emcs.Translation.Zendenex.Translation;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Xunit;

namespace Solrovia.Tests
{
    public class ZendenexTranslatorTests
    {
        // A head-end computer of system 7 that talks to its RTUs directly.
        private static readonly LogicalAddress computer = new LogicalAddress(7, NodeType.Computer, 1);

        private static InputEventMessage translate(ZendenexTranslator translator, ZendenexEvent alarm)
        {
            byte[] frame = new ZendenexMessage(42, 0, false, false, alarm).GetBytes();
            return translator.ToMessage(frame).OfType<InputEventMessage>().Single();
        }

        [Fact]
        public void AlarmEventBytesBecomeAnInputEventOfTheRtu()
        {
            var translator = new ZendenexTranslator(computer, null);
            var time = new DateTime(2026, 6, 21, 14, 30, 15);

            InputEventMessage alarm = translate(translator, new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time));
            Assert.Equal(InputEventType.Alarm, alarm.EventType);
            Assert.False(alarm.Restore);
            Assert.Equal(3u, alarm.ObjectId);
            Assert.Equal(new LogicalAddress(7, 42), alarm.EventAddress);
            Assert.Equal(new LogicalAddress(7, NodeType.Rtu, 42, OpenAlveVikType.Controller, 1), alarm.LogicalSourceAddress);

            InputEventMessage reset = translate(translator, new ExternalAlarmResetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time));
            Assert.Equal(InputEventType.Alarm, reset.EventType);
            Assert.True(reset.Restore);
        }

        [Fact]
        public void OutputCommandsBecomeTheOutputFramesOfTheirRtu()
        {
            var translator = new ZendenexTranslator(computer, null);
            var rtu42 = new LogicalAddress(7, 42);

            var on = new ZendenexMessage(translator.GetBytes(new OutputActivateCommand(computer, rtu42, TimeSpan.FromMinutes(4), 5, false)), 0);
            Assert.Equal(ZendenexFunctionCode.ActivateOrIsolateOutput, on.FunctionCode);
            Assert.Equal(42, on.RtuNumber);
            var activate = Assert.IsAssignableFrom<ActivateOrIsolateOutputCommand>(on.Payload);
            Assert.Equal(5, activate.OutputNumber);
            Assert.Equal(ActivateIsolateOutputCommandType.Activate, activate.CommandType);

            var off = new ZendenexMessage(translator.GetBytes(new OutputActivateCommand(computer, rtu42, TimeSpan.FromMinutes(4), 5, true)), 0);
            Assert.Equal(ZendenexFunctionCode.DeactivateOrDeisolateOutput, off.FunctionCode);
            var deactivate = Assert.IsAssignableFrom<DeactivateOrDeisolateOutputCommand>(off.Payload);
            Assert.Equal(5, deactivate.OutputNumber);
            Assert.Equal(DeactivateDeisolateOutputCommandType.Deactivate, deactivate.CommandType);
        }

        // A network stream that hands over at most three bytes a read.
        private sealed class TrickleStream : MemoryStream
        {
            public TrickleStream(byte[] data) : base(data) { }
            public override int Read(byte[] buffer, int offset, int count) { return base.Read(buffer, offset, Math.Min(count, 3)); }
        }

        [Fact]
        public void TranslatorsOfTwoSystemsEachAddressTheirOwnSystem()
        {
            var system7 = new ZendenexTranslator(computer, null);
            new ZendenexTranslator(new LogicalAddress(8, NodeType.Computer, 1), null);

            InputEventMessage alarm = translate(system7, new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, DateTime.UtcNow));
            Assert.Equal(new LogicalAddress(7, 42), alarm.EventAddress);
        }

        [Fact]
        public void FrameArrivingInPiecesIsReadWhole()
        {
            byte[] frame = new ZendenexMessage(42, 0, false, false, new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, DateTime.UtcNow)).GetBytes();

            InputEventMessage alarm = new ZendenexTranslator(computer, null).ToMessage(new TrickleStream(frame)).OfType<InputEventMessage>().Single();
            Assert.Equal(InputEventType.Alarm, alarm.EventType);
            Assert.Equal(3u, alarm.ObjectId);
        }

        [Fact]
        public void MidLevelCommunicationsFailureReportRaisesTheAlarm()
        {
            var report = new NetworkStatusReportEvent(SolroviaNetworkType.BaseStationCommunication, NetworkStatusType.MidLevelCommunicationsFailure, 1, DateTime.UtcNow);
            byte[] frame = new ZendenexMessage(42, 0, false, false, report).GetBytes();

            BaseStationEventMessage failure = new ZendenexTranslator(computer, null).ToMessage(frame).OfType<BaseStationEventMessage>().Single();
            Assert.Equal(BaseStationEventType.MidLevelCommunications, failure.EventType);
            Assert.False(failure.Restore);
        }

        [Fact]
        public void RebootPortProtocolCommandNamesItsUdpLinkProtocol()
        {
            var translator = new ZendenexTranslator(computer, null);
            Func<LinkProtocol, PortProtocolType> reboot = link => translator.ToMessage(new ZendenexMessage(42, 0, false, false,
                new RebootPortProtocolCommand(3, 0, (byte)ApplicationProtocol.SolroviaForUDPInPPP, (byte)SessionProtocol.SolroviaForUDPInPPP, (byte)link)).GetBytes())
                .OfType<PortRebootCommand>().Single().PortProtocolType;

            Assert.Equal(PortProtocolType.UdpIpOnPpp, reboot(LinkProtocol.UDPInPPP));
            Assert.Equal(PortProtocolType.UdpIpOnEthernet, reboot(LinkProtocol.EthernetUDP));
        }

        // Site 42 keeps its clocks five hours ahead of UTC.
        private sealed class SiteFiveHoursAhead : ISiteTimeZones
        {
            public TimeZoneInfo GetTimeZone(long siteId) { return null; }
            public DateTime ConvertTimeToUtc(long siteId, DateTime localTime) { return siteId == 42 ? localTime.AddHours(-5) : localTime; }
            public DateTime ConvertTimeFromUtc(long siteId, DateTime utcTime) { return siteId == 42 ? utcTime.AddHours(5) : utcTime; }
            public void LoadConfiguration(EmcsConfigurationChangeTypes change) { }
        }

        [Fact]
        public void ThirdPartyApplicationAlarmOnAControllerCarriesTheSiteTime()
        {
            var translator = new ZendenexTranslator(computer, new SiteFiveHoursAhead());
            var alarm = new ThirdPartyApplicationEventMessage(new LogicalAddress(7, NodeType.Controller, 42), new LogicalAddress(7, 42),
                new DateTime(2026, 6, 21, 12, 0, 0, DateTimeKind.Utc), 3, null, null, CauseType.None, null, ThirdPartyApplicationEventType.Fire, false, MessageFormat.None, null);

            var frame = new ZendenexMessage(translator.GetBytes(alarm), 0);
            Assert.Equal(42, frame.RtuNumber);
            Assert.Equal(17, ((ZendenexEvent)frame.Payload).Time.Hours);
        }

        [Fact]
        public void OpenVaultCommandOpensTheVaultItNames()
        {
            var translator = new ZendenexTranslator(computer, null);

            var frame = new ZendenexMessage(translator.GetBytes(new VaultOpenCommand(computer, new LogicalAddress(7, 42), TimeSpan.FromMinutes(4), 3, VaultOpenType.Temporary)), 0);
            var open = Assert.IsType<VaultControllerCommand>(frame.Payload);
            Assert.Equal(VaultCommandType.OpenVault, open.CommandType);
            Assert.Equal(3, open.Vault);
        }
    }
}
