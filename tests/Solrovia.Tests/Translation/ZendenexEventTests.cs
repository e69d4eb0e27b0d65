using System;
using System.Collections.Generic;
using System.Linq;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Events;
using Xunit;

namespace Solrovia.Tests
{
    public class ZendenexEventTests
    {
        [Fact]
        public void DoorStatusReportKeepsItsAccessPointBytes()
        {
            // Length 15: five base bytes, an eight-byte door status mask, access point 4 (stored as 3)
            // and a flags byte for an out-reader.
            byte[] data = { 15, 0, 2, 1, 0, 0, 0x11, 0x22, 0x33, 0x44, 0x55, 0, 0, 0, 3, 0x01 };

            DoorStatusReportExtraParameters report = DoorStatusReportExtraParameters.Create(data, 0);
            Assert.Equal(4, report.AccessPointId);
            Assert.True(report.IsOutReader);
            Assert.Equal(data.Skip(1), report.GetBytes());
        }

        [Fact]
        public void EqualEventsAreFoundInAHashSet()
        {
            var time = new DateTime(2026, 6, 21, 14, 30, 15);
            var seen = new HashSet<ZendenexEvent> { new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time) };

            Assert.Contains(new ExternalAlarmSetEvent(ExternalAlarmType.GeneralAlarm, 3, 3, 1, VocabularyList.GreatBritain, 0, time), seen);
        }

        [Fact]
        public void StatusReportsWithoutExtraParametersReadZero()
        {
            var time = new DateTime(2026, 6, 21, 14, 30, 15);
            var restart = new RtuStatusRestartEvent(SolroviaDeviceType.LocalSystems, 1, time);
            Assert.Equal(0, restart.ControllerAddress);
            Assert.Equal(0, restart.Year);
            var report = new RtuStatusReportEvent(SolroviaDeviceType.ElevatorController, RtuStatusType.AccessGrantedForEnter, 2, time);
            Assert.Equal(0, report.DevicePhysicalAddress);
        }
    }
}
