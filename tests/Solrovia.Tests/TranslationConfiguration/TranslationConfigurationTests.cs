using System;
using System.Data;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Collections.Generic;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Messaging;
using Xunit;

namespace Solrovia.Tests
{
    /// <summary>
    /// Site objects translated by 066 to their Zendenex configuration blocks, through the block's
    /// bytes, and back onto the site objects of the receiving side.
    /// </summary>
    public class TranslationConfigurationTests
    {
        // Answers the calls of an interface the translators are handed (the reader and the cache).
        private sealed class Fake<T> : RealProxy
        {
            private readonly Func<string, object[], object> answer;

            public Fake(Func<string, object[], object> answer) : base(typeof(T)) { this.answer = answer; }

            public T Object { get { return (T)GetTransparentProxy(); } }

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                return new ReturnMessage(answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
            }
        }

        private static IObjectCache cacheOf(Func<object[], AlveVik> getAlveVik)
        {
            return new Fake<IObjectCache>((name, args) =>
                name == "get_RemoteAddress" ? new LogicalAddress(1, 1, OpenAlveVikType.Controller, 1)
                : name == "GetAlveVik" ? getAlveVik(args) : null).Object;
        }

        [Fact]
        public void ControllerResistorSettingsGoToTheirBlockAndBack()
        {
            var sent = new Controller { AlarmResistor = 4.7f, SecureResistor = 2.2f, OverrideHitCount = 3, WideTolerance = true };
            var translator = new GlobalResistorSettingsTranslator(new Fake<IConfigurationDataReader>((n, a) => null).Object);

            var block = (GlobalResistorSettings)translator.ToPelnoZo(sent).Single();
            Assert.Equal(47, block.AlarmResistorValue);

            var received = new Controller();
            translator.ToOpenSolrovia(new GlobalResistorSettings(block.GetBinaryData()), cacheOf(a => received));

            Assert.Equal(4.7f, received.AlarmResistor, 3);
            Assert.Equal(2.2f, received.SecureResistor, 3);
            Assert.Equal(3, received.OverrideHitCount);
            Assert.True(received.WideTolerance);
            Assert.Throws<ArgumentNullException>(() => translator.ToPelnoZo(new Site()));
        }

        [Fact]
        public void ReaderDescriptionsGoToTheSiteBlockAndBackToTheReaders()
        {
            var sent = new LegacyReader { LogicalId = 3 };
            sent.DoorController.ShortName = "Front door";
            var rows = new DataTable();
            rows.Columns.Add("Id", typeof(long));
            rows.Rows.Add(30L);
            var reader = new Fake<IConfigurationDataReader>((name, args) =>
                name == "GetAlveVikCollectionNodeContentDetail" ? rows
                : name == "ReadConfigurationData" && Equals(args[0], 30L) ? sent : (object)null).Object;
            var translator = new ReaderDescriptionsTranslator(reader);

            var block = (ReaderDescriptions)translator.ToPelnoZo(new Site { SiteNumber = 5 }).Single();

            var received = new LegacyReader();
            translator.ToOpenSolrovia(new ReaderDescriptions(block.GetBinaryData()),
                cacheOf(a => (int)a[0] == 3 ? received : null));
            Assert.Equal("Front door", received.DoorController.ShortName.TrimEnd('\0', ' '));
        }

        [Fact]
        public void PrinterPortGoesToItsPortBlockAndBack()
        {
            var sent = new SolroviaPort { PortType = SolroviaPortType.SerialPort };
            sent.PortProtocolName = PortProtocol.PrinterOverSerialProtocol;
            var printer = ((PrinterOverSerialProtocol)sent.PortProtocolSetting).LinkLevel.GeneralParameterSetting;
            printer.AppendLinefeed = true;
            printer.FilterExternalAlarms = true;
            printer.CommandSupported = PrinterCommandLevel.ESC_PL_PP;
            var translator = new PortParameterTranslator(3);

            var block = (PrinterSerial)translator.ToPelnoZo(sent).Single();

            SolroviaPort received = null;
            var cache = new Fake<IObjectCache>((name, args) =>
            {
                if (name == "StoreAlveVik") received = (SolroviaPort)args[0];
                return name == "get_RemoteAddress" ? new LogicalAddress(1, 1, OpenAlveVikType.Controller, 1)
                    : name == "GetAlveVikLookup" ? new Dictionary<int, AlveVik>() : null;
            }).Object;
            translator.ToOpenSolrovia(new PrinterSerial(block.GetBinaryData(), false), cache);

            Assert.Equal(3, received.PhysicalId);
            Assert.Equal(PortProtocol.PrinterOverSerialProtocol, received.PortProtocolName);
            var got = ((PrinterOverSerialProtocol)received.PortProtocolSetting).LinkLevel.GeneralParameterSetting;
            Assert.True(got.AppendLinefeed);
            Assert.True(got.FilterExternalAlarms);
            Assert.False(got.FilterInternalAlarms);
            Assert.Equal(PrinterCommandLevel.ESC_PL_PP, got.CommandSupported);
        }

        [Fact]
        public void UdpPortWithTestFramesInhibitedGoesToItsBlockWithTestFramesOff()
        {
            // A new UDP port inhibits LLC test frame sending (the protocol's default).
            var sent = new SolroviaPort { PortType = SolroviaPortType.Ethernet };
            sent.PortProtocolName = PortProtocol.UdpTcpOverIPProtocol;
            var translator = new PortParameterTranslator(2);

            var block = (UdpIPProtocolOnEthernet)translator.ToPelnoZo(sent).Single();
            Assert.False(block.EnableLlcTestFrames);

            SolroviaPort received = null;
            var cache = new Fake<IObjectCache>((name, args) =>
            {
                if (name == "StoreAlveVik") received = (SolroviaPort)args[0];
                return name == "get_RemoteAddress" ? new LogicalAddress(1, 1, OpenAlveVikType.Controller, 1)
                    : name == "GetAlveVikLookup" ? new Dictionary<int, AlveVik>() : null;
            }).Object;
            translator.ToOpenSolrovia(new UdpIPProtocolOnEthernet(block.GetBinaryData(), false), cache);

            var got = (UdpTcpOverIPProtocol)received.PortProtocolSetting;
            Assert.True(got.LinkLevel.LanMacLevel.FlagSetting.LlcTestFrameSendingInhibited);
        }

        [Fact]
        public void SecondSiteGetsOnlyItsOwnHourProfiles()
        {
            // Site 1 opens its area on Mondays at 08:00, site 2 at 07:00.
            Func<int, Area> areaOpeningAt = hour =>
            {
                var area = new Area { LogicalId = 1, NormalHours = new NormalHours(), TemporaryHours = new TemporaryHours() };
                var monday = ((NormalHours)area.NormalHours).Monday;
                monday.PermanentSelection = PermanentNormalSelection.Default;
                monday.StaffEntry = new TimeSpan(hour, 0, 0);
                area.AtmHours.Monday.StartTime = new TimeSpan(hour, 0, 0);
                return area;
            };
            var reader = new Fake<IConfigurationDataReader>((name, args) =>
                name == "GetAllAreas" ? new List<Area> { areaOpeningAt((long)args[0] == 1 ? 8 : 7) } : null).Object;
            var normal = new NormalHoursProfilesTranslator(reader, false);
            var atmCleaner = new AtmCleanerHoursProfilesTranslator(reader);

            var firstNormalBlock = (NormalHoursProfiles)normal.ToPelnoZo(new Site { SiteNumber = 1 }).Single();
            var firstAtmCleanerBlock = (AtmCleanerHoursProfiles)atmCleaner.ToPelnoZo(new Site { SiteNumber = 1 }).Single();
            var normalBlock = (NormalHoursProfiles)normal.ToPelnoZo(new Site { SiteNumber = 2 }).Single();
            var atmCleanerBlock = (AtmCleanerHoursProfiles)atmCleaner.ToPelnoZo(new Site { SiteNumber = 2 }).Single();

            Assert.Equal(new TimeSpan(7, 0, 0), normalBlock.GetStaffEntry(1));
            Assert.Equal(TimeSpan.Zero, normalBlock.GetStaffEntry(2));
            Assert.Equal(new TimeSpan(7, 0, 0), atmCleanerBlock.GetStartTime(1));
            Assert.Equal(TimeSpan.Zero, atmCleanerBlock.GetStartTime(2));

            // Reading site 1's blocks back leaves profile 1 standing for 08:00 alone.
            normal.ToOpenSolrovia(new NormalHoursProfiles(false, firstNormalBlock.GetBinaryData()), cacheOf(a => null));
            atmCleaner.ToOpenSolrovia(new AtmCleanerHoursProfiles(firstAtmCleanerBlock.GetBinaryData()), cacheOf(a => null));
            Assert.StartsWith(new TimeSpan(8, 0, 0).Ticks + ",", normal.ProfileList.Single(p => p.Value == 1).Key);
            Assert.StartsWith(new TimeSpan(8, 0, 0).Ticks + ",", atmCleaner.ProfileList.Single(p => p.Value == 1).Key);
        }

        [Fact]
        public void TemporaryUserLosesAnAreaTheBlockNoLongerGrants()
        {
            // The stored temporary user of schedule 1 may enter areas 1 and 2.
            var user = new SolroviaAlarmUser { LogicalId = 10, UserId = 1, IsTemporaryUser = true };
            user.AlarmUserAreaSettings = new SolroviaAlarmUserAreaSettingEightAreas();
            user.AlarmUserAreaSettings.AreaSetting1.Enabled = true;
            user.AlarmUserAreaSettings.AreaSetting2.Enabled = true;
            var controller = new Controller();
            var site = new Site();
            var cache = new Fake<IObjectCache>((name, args) =>
                name == "get_RemoteAddress" ? new LogicalAddress(1, 1, OpenAlveVikType.Controller, 1)
                : name == "GetAlveVikLookup" ? new Dictionary<int, AlveVik> { { 10, user } }
                : name == "GetAlveVik" ? ((OpenAlveVikType)args[1] == OpenAlveVikType.Controller ? controller
                    : (OpenAlveVikType)args[1] == OpenAlveVikType.Site ? site
                    : (OpenAlveVikType)args[1] == OpenAlveVikType.SolroviaAlarmUser && (int)args[0] == 10 ? user : (AlveVik)null)
                : null).Object;

            // The panel now grants schedule 1 area 1 only.
            var block = new TemporarySchedulePool();
            block.SetAlarmUserId(1, 1);
            block.SetAreasAccessed(1, 1, true);
            new SolroviaAlarmUserTemporarySchedulePoolTranslator(null).ToOpenSolrovia(new TemporarySchedulePool(block.GetBinaryData()), cache);

            Assert.True(user.AlarmUserAreaSettings.AreaSetting1.Enabled);
            Assert.False(user.AlarmUserAreaSettings.AreaSetting2.Enabled);
        }
    }
}
