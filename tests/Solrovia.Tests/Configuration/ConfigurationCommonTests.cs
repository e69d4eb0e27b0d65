using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Access;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;
using Xunit;

namespace Solrovia.Tests
{
    public class ConfigurationCommonTests
    {
        [Fact]
        public void ControllerDownloadStreamReadsBackThroughAsn1Der()
        {
            var device = new Device8003Configuration();
            device.SetDefaults();
            device.Id = 7;
            device.WebserverEnabled = false;
            device.PowerFailReportingDelay = TimeSpan.FromSeconds(30);
            device.DebugLoggingSubCategory = DebugLoggingSubCategory.Alarms | DebugLoggingSubCategory.Aperio;
            var port = new Port8003IPPortConfiguration();
            port.SetDefaults();
            port.Id = 2;
            port.IPAddress = "127.0.0.1";
            var table = new ControllerConnection8003Table();
            table.SetDefaults();
            table.Id = 1;
            table.ConnectionEntry = new[]
            {
                new ControllerConnection8003Entry { IPDestinationAddress = "127.0.0.1", IPDestinationPort = 3436, ProtocolType = MessageFormat.MessageFormat8003, HashType = MessageHashType.Sha256 },
                new ControllerConnection8003Entry { HighLevelAddress = "GPRS", LowPriorityConnection = true }
            };

            // Written as the protocol service's download does, one object after another, and read
            // with its type lookup over the configuration assemblies.
            var stream = new MemoryStream();
            foreach (var node in new ConfigurationBase[] { device, port, table })
                new Asn1DerFormatter(true) { SerializeDefaultValues = true }.Serialize(stream, node);
            stream.Position = 0;
            var reader = new Asn1DerFormatter(new HashTypeLookup(new[] { typeof(Area8003Configuration).Assembly, typeof(User).Assembly, typeof(DeviceInformation).Assembly }), true);
            var read = new List<object>();
            while (stream.Position < stream.Length)
                read.Add(reader.Deserialize(stream));

            Assert.Equal(3, read.Count);
            var deviceBack = Assert.IsType<Device8003Configuration>(read[0]);
            Assert.Equal(7, deviceBack.Id);
            Assert.False(deviceBack.WebserverEnabled);
            Assert.Equal(TimeSpan.FromSeconds(30), deviceBack.PowerFailReportingDelay);
            Assert.Equal(device.DebugLoggingSubCategory, deviceBack.DebugLoggingSubCategory);
            Assert.Equal(device.KeypadOperationalMode, deviceBack.KeypadOperationalMode);
            var portBack = Assert.IsType<Port8003IPPortConfiguration>(read[1]);
            Assert.Equal("127.0.0.1", portBack.IPAddress);
            Assert.Equal(3435, portBack.SolroviaIsPortNumber);
            var tableBack = Assert.IsType<ControllerConnection8003Table>(read[2]);
            Assert.Equal("Solrovia", tableBack.Password);
            Assert.Equal(2, tableBack.ConnectionEntry.Length);
            Assert.Equal(3436, tableBack.ConnectionEntry[0].IPDestinationPort);
            Assert.Equal(MessageFormat.Asn1, tableBack.ConnectionEntry[0].ProtocolType);
            Assert.Equal(MessageHashType.Sha256, tableBack.ConnectionEntry[0].HashType);
            Assert.Equal("GPRS", tableBack.ConnectionEntry[1].HighLevelAddress);
            Assert.True(tableBack.ConnectionEntry[1].LowPriorityConnection);
        }

        [Fact]
        public void ComplianceLevelDefaultsAndRangesOfThe8003Controller()
        {
            // As the data access loads a controller: plain defaults, then those of its level.
            var device = new Device8003Configuration();
            device.SetDefaults();
            Assert.True(device.WebserverEnabled);
            Assert.Equal(KeypadOperationalMode.SolroviaDefault, device.KeypadOperationalMode);
            Assert.Equal(DebugLoggingSubCategory.None, device.DebugLoggingSubCategory);
            Assert.Equal(TimeSpan.Zero, device.PowerFailReportingDelay);

            device.SetComplianceLevelDefaults(ComplianceLevel.Level3);
            Assert.False(device.WebserverEnabled);
            Assert.True(device.LatchTamperAlarms);
            Assert.Equal(KeypadOperationalMode.EN50131Grade4, device.KeypadOperationalMode);
            Assert.Equal(DuressType.SpecialCode, device.DuressType);
            Assert.Equal(TimeSpan.FromSeconds(10), device.PowerFailReportingDelay);
            Assert.False(device.ReportOfflineDevicesImmediately);
            device.SetComplianceLevelDefaults(ComplianceLevel.Level4);
            Assert.True(device.ReportOfflineDevicesImmediately);

            // The level's range refuses the plain default of 0 ms that the level default replaces.
            var range = typeof(Device8003Configuration).GetProperty("PowerFailReportingDelay")
                .GetCustomAttributes<ComplianceLevelTimeSpanRangeAttribute>().Single(a => a.Level == ComplianceLevel.Level4);
            Assert.False(range.TryValidate(TimeSpan.Zero));
            Assert.True(range.TryValidate(device.PowerFailReportingDelay));
        }

        [Fact]
        public void ChildPointsOfThe8003ControllerFollowItsChildCounts()
        {
            var device = new Device8003Configuration { Id = 5 };
            var children = device.Create8003ChildPoints().ToList();

            var inputs = children.OfType<Input8003Configuration>().ToList();
            Assert.Equal(new[] { 1, 2 }, inputs.Select(i => i.PointNumberOnParent));
            Assert.All(inputs, i => Assert.Equal(5, i.ParentDeviceId));
            Assert.All(inputs, i => Assert.Equal(0, i.Id));
            Assert.Equal(3, inputs[0].HitCount);
            Assert.Empty(children.OfType<Output8003Configuration>());
            Assert.Equal(4, children.OfType<Reader8003Configuration>().Count());
            Assert.Equal(2, children.OfType<Door8003Configuration>().Count());
            Assert.Single(children.OfType<Area8003Configuration>());
            Assert.Equal(2, children.OfType<ControllerConnection8003Table>().Count());
            Assert.Equal(4, DeviceConfigurationBase.GetAllDevicesWithChildType(typeof(Reader8003Configuration))[typeof(Device8003Configuration)]);
            Assert.Equal(16, typeof(Device8003Configuration).GetCustomAttributes<MaximumNodesAttribute>()
                .Single(a => a.NodeType == typeof(Reader8003Configuration)).Maximum);
        }

        [Fact]
        public void ADefaultInput8001HitCountPassesItsRangeCheck()
        {
            // The site manager refuses a record whose value fails one of its validation attributes.
            var input = new Input8001Configuration();
            input.SetDefaults();
            var hitCount = typeof(Input8001Configuration).GetProperty("HitCount");
            Assert.True(hitCount.GetCustomAttribute<RangeAttribute>().TryValidate(hitCount.GetValue(input)));
        }
    }
}
