using System.Collections.Generic;
using BRARINIA.ZENRELIA.Deviation;
using BRARINIA.ZENRELIA.G3.Deviation;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using Xunit;

namespace BRARINIA.Tests
{
    public class DeviationTests
    {
        [Fact]
        public void AlarmWithAnInvalidPanelDateKeepsItsZoneAndAddress()
        {
            // 31 April is no date: the alarm takes the local clock but keeps what the panel sent.
            var alarm = new Alarm(5, 12, 3, new TechnicalNumber(1, 2, 7), eAlarmState.FIRE_1, eAlarmSource.MCP, true, 2024, 4, 31, 10, 20, 30);

            Assert.Equal(12, alarm.Zone);
            Assert.Equal(3, alarm.Address);
            Assert.Equal(12007, alarm.TechNo.ToInt());
            Assert.True(alarm.HausAlarm);
        }

        [Fact]
        public void ReportAddressFaultWithoutZoneStillGivesItsText()
        {
            var fault = new ExpansionBoardInputFault(5, FaultState.Activated, 2024, 3, 15, 10, 20, 30, 1, 2, 3, 0, 0, eExpansionBoardInputFaultType.ReportAddress);

            Assert.NotEmpty(fault.ToString());
        }

        [Fact]
        public void DeviationsBuiltFromTwoReportsOfTheSameThingAreFoundInAHashSet()
        {
            var pairs = new (IDeviation, IDeviation)[]
            {
                (new Alarm(5, 12, 3, new TechnicalNumber(1, 2, 7), eAlarmState.FIRE_1, eAlarmSource.MCP, false, 2024, 3, 15, 10, 20, 30),
                 new Alarm(5, 12, 3, new TechnicalNumber(1, 2, 7), eAlarmState.FIRE_1, eAlarmSource.MCP, false, 2024, 3, 15, 10, 25, 0)),
                (new LoopUnitFault(5, FaultState.Activated, 2024, 3, 15, 10, 20, 30, BRARINIA.ZENRELIA.G3.Types.eLoopUnitFaultType.NoReply, new TechnicalNumber(1, 2, 7), 12, 3, eOutputTypeFlags.None),
                 new LoopUnitFault(5, FaultState.Acknowledged, 2024, 3, 15, 10, 25, 0, BRARINIA.ZENRELIA.G3.Types.eLoopUnitFaultType.NoReply, new TechnicalNumber(1, 2, 7), 12, 3, eOutputTypeFlags.None)),
                (new ExpansionBoardInputFaultV2_3(5, FaultState.Activated, 2024, 3, 15, 10, 20, 30, 1, 2, 3, 12, 3, eExpansionBoardInputFaultType.ZoneLineInputFault),
                 new ExpansionBoardInputFaultV2_3(5, FaultState.Acknowledged, 2024, 3, 15, 10, 25, 0, 1, 2, 3, 12, 3, eExpansionBoardInputFaultType.ZoneLineInputFault)),
                (new AlarmZoneDisablement(5, new System.DateTime(2024, 3, 15, 10, 20, 30), 12, eDisableReason.ManualBlock),
                 new AlarmZoneDisablement(5, new System.DateTime(2024, 3, 15, 10, 25, 0), 12, eDisableReason.ManualBlock)),
            };

            foreach (var (stored, reported) in pairs)
            {
                Assert.Equal(stored, reported);
                Assert.Contains(reported, new HashSet<IDeviation> { stored });
            }

            // The same channel and unit number between another pair of control units is another fault.
            var fault = new BRARINIA.ZENRELIA.Deviation.V3_0.NetworkCommunicationFault(5, FaultState.Activated, new System.DateTime(2024, 3, 15), 0, 1, 2, 1);
            Assert.NotEqual(fault, new BRARINIA.ZENRELIA.Deviation.V3_0.NetworkCommunicationFault(5, FaultState.Activated, new System.DateTime(2024, 3, 15), 0, 1, 3, 1));
        }
    }
}
