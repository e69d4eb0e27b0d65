using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using Xunit;

namespace BRARINIA.Tests
{
    public class TypesTests
    {
        [Fact]
        public void TechnicalNumberAsIntAndAsBytes()
        {
            var t = new TechnicalNumber(21017);
            Assert.Equal(2, t.ControlUnit);
            Assert.Equal(1, t.Loop);
            Assert.Equal(17, t.Address);
            Assert.Equal(21017, t.ToInt());

            var w = new ExpandableByteArrayWriter();
            t.ToByteArrayWriter(w);
            Assert.Equal(new byte[] { 2, 1, 17 }, w.Data);
            var back = new TechnicalNumber();
            back.FromByteArrayReader(new ByteArrayReader(w.Data));
            Assert.Equal(t, back);
        }

        [Fact]
        public void TechnicalLoopNumberBytesCarryTheLoopUnitOfAZoneLine()
        {
            var loop = new TechnicalLoopNumber(3, eTechnicalLoopNumberType.BS4, 2, 5);
            var w = new ExpandableByteArrayWriter();
            loop.ToByteArrayWriter(w);
            Assert.Equal(new byte[] { 3, (byte)eTechnicalLoopNumberType.BS4, 2, 5 }, w.Data);

            var zoneLine = new TechnicalLoopNumber(new TechnicalNumber(1, 2, 33), 1);
            w = new ExpandableByteArrayWriter();
            zoneLine.ToByteArrayWriter(w);
            var r = new ByteArrayReader(w.Data);
            var back = new TechnicalLoopNumber();
            back.FromByteArrayReader(r);
            Assert.Equal(0, r.Remaining);
            Assert.Equal(zoneLine, back);
            Assert.Equal(33, back.TechNo.Address);
            Assert.NotEqual(zoneLine, new TechnicalLoopNumber(new TechnicalNumber(1, 2, 34), 1));
        }

        [Fact]
        public void SerialNumbersCompareByNumber()
        {
            var a = new LoopUnitSerialNumber();
            a.FromSaveString("305419896");
            var w = new ExpandableByteArrayWriter();
            a.ToByteArrayWriter(w);
            var b = new LoopUnitSerialNumber();
            b.FromByteArrayReader(new ByteArrayReader(w.Data));
            Assert.True(a == b);
            Assert.True(b.IsValid());
            b.FromSaveString("not a number");
            Assert.True(a != b);
            Assert.False(b.IsValid());
        }

        [Fact]
        public void SSDIsVerifiedOnlyWhenTheChecksumsMatch()
        {
            Assert.True(new SSDVerifyResultRecord(1, 0x1A2B, 0x1A2B).ChecksumOK);
            Assert.False(new SSDVerifyResultRecord(1, 0x1A2B, 0x1A2C).ChecksumOK);
            Assert.False(new SSDVerifyResultRecord(1, true).ChecksumOK);
        }

        [Fact]
        public void EveryProtocolVersionsNameOfAFaultStateIsThatState()
        {
            // The factories hand these to the fault messages, which the fault lists compare with
            // Activated/Serviced/Acknowledged; on the wire they are 0, 1 and 2.
            Assert.Equal(FaultState.Activated, FaultState.fsVisible);
            Assert.Equal(FaultState.Activated, FaultState.FAULT_ACTIVATE);
            Assert.Equal(FaultState.Serviced, FaultState.fsInvisible);
            Assert.Equal(FaultState.Acknowledged, FaultState.REACKNOWLEDGED);
            Assert.Equal(2, (byte)FaultState.eAcknowledged);
        }

        [Fact]
        public void ShortCircuitFromControlUnitToFirstUnitStaysAShortCircuit()
        {
            var code = eControlPanelEBL512LoopFaultType.SC_CU_0;
            Assert.Equal(eEBL512LoopFaultType.ShortCircuit, Converter.Convert(code));
            Assert.Equal(code, Converter.Convert(Converter.Convert(code), Converter.FromSCI(code), Converter.ToSCI(code)));
        }

        [Fact]
        public void ValidSensorValueRecordIsReadBackValid()
        {
            var rec = new SensorValueRecord(eLoopUnitType.None, 1, 2, 3, 4, 5, 6, 7, 8, 9, 3, true);
            var w = new ExpandableByteArrayWriter();
            rec.ToByteArrayWriter(w);
            var back = new SensorValueRecord();
            back.FromByteArrayReader(new ByteArrayReader(w.Data));
            Assert.True(back.Valid);
            Assert.Equal(3, back.CurrentAlgorithmHeat);
        }
    }
}
