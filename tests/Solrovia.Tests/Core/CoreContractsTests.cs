using System;
using System.ComponentModel;
using System.Linq;
using Solrovia.Commands.CommandsCommon;
using Solrovia.Core.Access;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;
using Solrovia.Events.EventsCommon.Status;
using Solrovia.Events.EventsCommon.Status.Device;
using Xunit;
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

namespace Solrovia.Tests
{
    public class CoreContractsTests
    {
        public sealed class TimerConfiguration : ConfigurationBase
        {
            [DefaultValue(25000)]
            [ComplianceLevelDefaultValue(30000, ComplianceLevel.Grade3)]
            public TimeSpan EntryTime { get; set; }

            [DefaultValue(false)]
            [ComplianceLevelDefaultValue(true, ComplianceLevel.TypeB)]
            public bool Latch { get; set; }
        }

        [Fact]
        public void SetDefaultsResetsEveryPropertyThatNamesADefault()
        {
            var user = new User { Id = 9, GroupId = 4, UserPin = 1234, Name = "A", AlarmUserId = 3, UserFlags = (UserFlags)1 };
            user.SetDefaults();

            Assert.Equal(1, user.Id);
            Assert.Equal(1, user.GroupId);
            Assert.Equal(0, user.UserPin);
            Assert.Null(user.Name);
            Assert.Equal(UserFlags.None, user.UserFlags);
            Assert.Equal(3, user.AlarmUserId);
        }

        [Fact]
        public void ComplianceLevelDefaultsApplyOnlyForTheirLevel()
        {
            var configuration = new TimerConfiguration();
            configuration.SetDefaults();
            Assert.Equal(TimeSpan.FromSeconds(25), configuration.EntryTime);

            // Grade3 is the callers' name for EN50131Grade3.
            configuration.SetComplianceLevelDefaults(ComplianceLevel.EN50131Grade3);
            Assert.Equal(TimeSpan.FromSeconds(30), configuration.EntryTime);
            Assert.False(configuration.Latch);

            configuration.SetComplianceLevelDefaults(ComplianceLevel.TypeB);
            Assert.True(configuration.Latch);
            Assert.Equal(TimeSpan.FromSeconds(30), configuration.EntryTime);
        }

        [Fact]
        public void RestorableEventsReportTheirStateAndTopic()
        {
            var trouble = new TroubleEvent(ConfirmedType.Confirmed) { SourceAddress = "1.2.3.4.5", Address = "1.2.3.5.1" };
            Assert.Equal(1, trouble.Value);
            trouble.Restore = true;
            Assert.Equal(0, trouble.Value);
            Assert.Equal(-1, trouble.UserId);
            Assert.Equal("messageType=Event;logicalSourceAddress=1.2.3.4.5;eventAddress=1.2.3.5.1;objectType=Common", trouble.Topic);

            var offline = new OfflineEvent { HardwareType = HardwareType.Device1064DC };
            Assert.Equal("messageType=Event;objectType=Device", offline.Topic);
            Assert.Equal(HardwareType.Solrovia1064DoorController, offline.HardwareType);
        }

        [Fact]
        public void FlagsEventsCarryTheChangedAndCurrentBits()
        {
            var isolate = new DeviceIsolateEvent();
            isolate.SetStateValue(0x0002, 0x000A);

            Assert.Equal(EventSourceLatchOrIsolateType.Tamper, isolate.StateValueChange);
            Assert.Equal(EventSourceLatchOrIsolateType.Tamper | EventSourceLatchOrIsolateType.BatteryFail, isolate.StateValueCurrent);
            Assert.Equal(0x000A, isolate.Value);
            Assert.Equal(NodeCategory.Device, isolate.Category);
            Assert.Equal(EventSourceLatchOrIsolateType.BatteryFail, EventSourceLatchOrIsolateType.DCBatteryFailure);
        }

        [Fact]
        public void EventStateMasksDecodeThePanelWords()
        {
            // Device8003: PowerFail plus Tamper is 0x000A.
            Assert.Equal(Device8003EventStateMask.PowerFail | Device8003EventStateMask.Tamper, (Device8003EventStateMask)0x000A);
            Assert.Equal("Tamper, PowerFail", ((Device8003EventStateMask)0x000A).ToString());
            // The 1076 door controller skips 0x0004; the power supplies put TemperatureFail where 8003 has InternalBatteryFail.
            Assert.Equal(Device1076DCEventStateMask.InternalBatteryFail, (Device1076DCEventStateMask)0x0008);
            Assert.Equal(Device8303PowerSupplyEventStateMask.TemperatureFail, (Device8303PowerSupplyEventStateMask)Device8003EventStateMask.InternalBatteryFail);
            Assert.True(((ReaderEventStateMask)0x0011).HasFlag(ReaderEventStateMask.Lockout));
            Assert.False(((DoorEventStateMask)0x003D).HasFlag(DoorEventStateMask.Ajar));
        }

        [Fact]
        public void BatteryAndMainsFailuresOfDeviceStatesGroupUnderFault()
        {
            foreach (var state in new DeviceEventState[] { new Device8501DCEventState { BatteryFail = BatteryFailState.Low, PowerFail = PowerFailState.Fail },
                new Device8603DCEventState { BatteryFail = BatteryFailState.Low, PowerFail = PowerFailState.Fail },
                new Device1065IOEventState { BatteryFail = BatteryFailState.Low, PowerFail = PowerFailState.Fail } })
            {
                var faults = TypeDescriptor.GetProperties(state).Cast<PropertyDescriptor>()
                    .Where(p => (p.Attributes[typeof(CategoryAttribute)] as CategoryAttribute)?.CategoryName == "Fault" && p.ShouldSerializeValue(state)).Select(p => p.Name);
                Assert.Equal(new[] { "BatteryFail", "PowerFail" }, faults.OrderBy(n => n));
            }
        }

        [Fact]
        public void AScheduleWithoutRecordsCanBeShown()
        {
            Assert.Equal("Id = 4, Data = ", new Schedule { Id = 4 }.ToString());
        }
    }
}
