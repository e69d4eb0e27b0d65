using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Xunit;

namespace Solrovia.Tests
{
    public enum SampleSeverity { Low = 1, High = 7 }

    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public class SampleAddress
    {
        public long NodeId { get; set; }
        public string Name { get; set; }
    }

    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public class SampleAlarmMessage
    {
        public int Sequence { get; set; }
        public string Text { get; set; }
        public string Comment { get; set; }
        public SampleSeverity Severity { get; set; }
        public bool Acknowledged { get; set; }
        public byte[] Payload { get; set; }
        public DateTime RaisedUtc { get; set; }
        public TimeSpan Delay { get; set; }
        public int? Zone { get; set; }
        public SampleAddress Source { get; set; }
        public int[] Points { get; set; }
        public List<string> Tags { get; set; }
        [Asn1Ignore]
        public string Cached { get; set; }
    }

    /// <summary>
    /// Like the bus messages: no class attribute, so explicit type tags use the hash of its name.
    /// </summary>
    [Serializable]
    public class SampleStatusMessage : SampleAlarmMessage
    {
    }

    public class Asn1RoundTripTests
    {
        private static T sample<T>() where T : SampleAlarmMessage, new()
        {
            return new T
            {
                Sequence = -300,
                Text = "Door forced \u00e9 " + new string('x', 300),
                Comment = null,
                Severity = SampleSeverity.High,
                Acknowledged = true,
                Payload = new byte[] { 0, 0x80, 0xFF },
                RaisedUtc = new DateTime(2024, 5, 6, 7, 8, 9, DateTimeKind.Utc),
                Delay = TimeSpan.FromMilliseconds(1500),
                Zone = 12,
                Source = new SampleAddress { NodeId = 5000000000L, Name = "Panel" },
                Points = new[] { 1, 200, 70000 },
                Tags = new List<string> { "a", "b" },
                Cached = "not encoded"
            };
        }

        private static void assertSame(SampleAlarmMessage expected, SampleAlarmMessage actual)
        {
            Assert.Equal(expected.Sequence, actual.Sequence);
            Assert.Equal(expected.Text, actual.Text);
            Assert.Null(actual.Comment);
            Assert.Equal(expected.Severity, actual.Severity);
            Assert.True(actual.Acknowledged);
            Assert.Equal(expected.Payload, actual.Payload);
            Assert.Equal(expected.RaisedUtc, actual.RaisedUtc.ToUniversalTime());
            Assert.Equal(expected.Delay, actual.Delay);
            Assert.Equal(expected.Zone, actual.Zone);
            Assert.Equal(expected.Source.NodeId, actual.Source.NodeId);
            Assert.Equal(expected.Source.Name, actual.Source.Name);
            Assert.Equal(expected.Points, actual.Points);
            Assert.Equal(expected.Tags, actual.Tags);
            Assert.Null(actual.Cached);
        }

        [Fact]
        public void TypedFormatterRoundTripsAnAttributedMessageAsADerSet()
        {
            var formatter = new Asn1DerFormatter(typeof(SampleAlarmMessage), false, new StreamingContext());
            byte[] bytes = formatter.ToByteArray(sample<SampleAlarmMessage>());

            // A constructed universal SET (long form length), its members under context tags [0], [1] ...
            Assert.Equal(new byte[] { 0x31, 0x82 }, new[] { bytes[0], bytes[1] });
            Assert.Equal(0x80, bytes[4]);
            assertSame(sample<SampleAlarmMessage>(), formatter.FromByteArray<SampleAlarmMessage>(bytes));
        }

        [Fact]
        public void ExplicitTypeTagsLetAnUntypedFormatterFindTheMessageType()
        {
            var lookup = new HashTypeLookup(new List<Assembly> { typeof(SampleStatusMessage).Assembly });
            var writer = new Asn1DerFormatter(true);
            var reader = new Asn1DerFormatter(lookup, true);

            byte[] bytes = writer.ToByteArray(sample<SampleStatusMessage>());
            object decoded = reader.FromByteArray<object>(bytes);

            Assert.Equal(0x9F, bytes[0]); // context specific, high tag number form
            assertSame(sample<SampleStatusMessage>(), Assert.IsType<SampleStatusMessage>(decoded));
        }

        [Fact]
        public void DerIntegersUseTheShortestTwosComplementForm()
        {
            Assert.Equal(new byte[] { 0x00, 0x80 }, Asn1Der.GetBytes(128L));
            Assert.Equal(new byte[] { 0xFF, 0x7F }, Asn1Der.GetBytes(-129L));
            Assert.Equal(-129L, Asn1Der.ReadInteger(new byte[] { 0xFF, 0x7F }, 2));
            Assert.Equal(128L, Asn1Der.ReadInteger(new byte[] { 0x00, 0x80 }, 2));
        }
    }
}
