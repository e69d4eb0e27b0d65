using System;
using System.ComponentModel;
using System.Linq;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Xunit;

namespace Solrovia.Tests
{
    // The site objects load WinForms (editors, the property grid): the classes of this collection run one after another.
    [Collection("Site object forms")]
    public class SiteObjectPropertyTests
    {
        [Fact]
        public void SitePropertiesComeSortedWithTheirLocalizedCategories()
        {
            var site = new Site { SiteNumber = 12, SiteName = "North depot", Street = "1 Quay Road" };

            // The property grid asks the object's converter (PropertySorter) for the browsable properties.
            TypeConverter converter = TypeDescriptor.GetConverter(site);
            Assert.True(converter.GetPropertiesSupported(null));
            PropertyDescriptorCollection properties = converter.GetProperties(null, site, new Attribute[] { BrowsableAttribute.Yes });

            PropertyDescriptor number = properties["SiteNumber"];
            Assert.Equal("Identification", number.Category);
            Assert.Equal("Site Number", number.DisplayName);
            Assert.Equal("Site Name", properties["SiteName"].DisplayName);
            Assert.Equal("Address", properties["Street"].Category);
            Assert.Equal(12L, number.GetValue(site));

            // Sorted by localized category, then by PropertyOrder: Site Number comes just before Site Name.
            var names = properties.Cast<PropertyDescriptor>().Select(p => p.Name).ToList();
            Assert.Equal(names.IndexOf("SiteNumber") + 1, names.IndexOf("SiteName"));
            var categories = properties.Cast<PropertyDescriptor>().Select(p => p.Category).ToList();
            Assert.True(categories.IndexOf("Address") < categories.IndexOf("Identification"));
        }

        // Mends of the site objects.

        /// <summary>
        /// The site manager's data service as far as the compliance check of a port asks it: the port's
        /// controller record, the site, and the site's users (none).
        /// </summary>
        private sealed class SiteDataStandIn : System.Runtime.Remoting.Proxies.RealProxy
        {
            private readonly System.Collections.Generic.Dictionary<long, AlveVik> records;

            public SiteDataStandIn(System.Collections.Generic.Dictionary<long, AlveVik> records)
                : base(typeof(Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IAlveVikController))
            {
                this.records = records;
            }

            public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage message)
            {
                var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)message;
                object result = null;
                if (call.MethodName == "GetAlveVik")
                    result = records[(long)call.Args[0]];
                else if (call.MethodName == "GetAlveVikCollectionNodeContentDetail")
                {
                    var users = new System.Data.DataTable("Users");
                    users.Columns.Add("GroupId", typeof(int));
                    result = Solrovia.Serialization.SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(users);
                }
                return new System.Runtime.Remoting.Messaging.ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void IPPortComplianceCheckAsksForTheUsersOfItsControllersSite()
        {
            var controller = new AlveVikGeneric(new Solrovia.Configuration.ConfigurationCommon.Device8003Configuration(), Solrovia.Messaging.OpenAlveVikType.Device8003Configuration, 1) { Id = 5, SiteId = 12 };
            var site = new Site { SiteNumber = 12, SiteName = "North depot" };
            var port = new AlveVikGeneric(new Solrovia.Configuration.ConfigurationCommon.Port8003IPPortConfiguration(), Solrovia.Messaging.OpenAlveVikType.Port8003IPPortConfiguration, 1) { ParentId = 5, SiteId = 12 };
            port.Controller = (Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IAlveVikController)new SiteDataStandIn(
                new System.Collections.Generic.Dictionary<long, AlveVik> { { 5, controller }, { 12, site } }).GetTransparentProxy();

            Assert.False(port.ValidateDataToMeetComplianceLevel(Solrovia.Core.Attributes.ComplianceLevel.EN50131Grade3));
            Assert.Contains("No Users For EN", port.ComplianceLevelWarningMessage);
        }

        [Fact]
        public void AlarmUserAreasFollowTheControllerModeAndTheTemporaryFlag()
        {
            var standard = new Controller(Solrovia.ApplicationServer.SiteManagerCommon.HardwareType.Solrovia8001)
            {
                Id = 5,
                AlarmPanelOperatingMode = Solrovia.ApplicationServer.SiteManagerCommon.AlarmPanelOperatingMode.StandardMode
            };
            var enhanced = new Controller(Solrovia.ApplicationServer.SiteManagerCommon.HardwareType.Solrovia8001)
            {
                Id = 6,
                AlarmPanelOperatingMode = Solrovia.ApplicationServer.SiteManagerCommon.AlarmPanelOperatingMode.EnhancedMode
            };
            var user = new SolroviaAlarmUser();
            user.Controller = (Solrovia.ApplicationServer.SiteManagerCommon.Interfaces.IAlveVikController)new SiteDataStandIn(
                new System.Collections.Generic.Dictionary<long, AlveVik> { { 5, standard }, { 6, enhanced } }).GetTransparentProxy();

            user.ParentId = 5;
            Assert.IsType<SolroviaAlarmUserAreaSettingEightAreas>(user.AlarmUserAreaSettings);
            // Moved to a controller in enhanced mode: thirty-two areas.
            user.ParentId = 6;
            Assert.IsType<SolroviaAlarmUserAreaSettingThirtyTwoAreas>(user.AlarmUserAreaSettings);
            // Made temporary: each area carries only the temporary setting.
            user.IsTemporaryUser = true;
            Assert.IsType<SolroviaAlarmUserAreaTemporarySetting>(user.AlarmUserAreaSettings.AreaSetting1);
        }

        [Fact]
        public void GprsPortContainerWithAnInitializationStringComesBackFromSerialization()
        {
            var port = new AlveVikGeneric(new Solrovia.Configuration.ConfigurationCommon.Port8003GprsPortConfiguration(), Solrovia.Messaging.OpenAlveVikType.Port8003Configuration, 3);
            AlveVikGenericNodeContainer container = port.Container;
            container.InitializationStrings = 2;

            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            using (var stream = new System.IO.MemoryStream())
            {
                formatter.Serialize(stream, container);
                stream.Position = 0;
                var copy = (AlveVikGenericNodeContainer)formatter.Deserialize(stream);

                Assert.Equal(2, copy.InitializationStrings);
                Assert.IsType<Solrovia.Configuration.ConfigurationCommon.Port8003GprsPortConfiguration>(copy.DataObject);
            }
        }

        [Fact]
        public void DoorWithItsWarningOutputSetStillHasItsDebounceTimeChecked()
        {
            var door = new Door { LogicalId = 2, SiteId = 12, DoorController = new DoorController() };
            door.IOEnableDoorWarning = true;
            door.IODoorWarningOutputId = 7;
            Assert.True(door.ValidateData());

            door.DoorInputDebounceTime = TimeSpan.FromSeconds(10);
            Assert.False(door.ValidateData());
            Assert.NotEmpty(door.ErrorMessage);
        }

        [Fact]
        public void DoorControllersDifferingOnlyInEnableIOAreNotEqual()
        {
            var stored = new DoorController { LogicalId = 4, SiteId = 12, ShortName = "Gate" };
            var edited = new DoorController { LogicalId = 4, SiteId = 12, ShortName = "Gate" };
            Assert.True(edited.Equals((AlveVik)stored));

            edited.EnableIO = true;
            Assert.False(edited.Equals((AlveVik)stored));
        }

        // Site objects of the site manager (039).

        [Fact]
        public void ChangingTheSelfTestTypeAwayFromTimedTamperTestClearsTheDay()
        {
            var input = new Input();
            input.SelfTestType = Emcs.Translation.Zendenex.Configuration.TestType.TimedTamperTest;
            input.SelfTestOnDay = 12;
            Assert.Equal(12, input.SelfTestOnDay);

            // The day belongs to the timed tamper test only: it must not stay stored (and be sent) with another type.
            input.SelfTestType = Emcs.Translation.Zendenex.Configuration.TestType.SelfTestWhileInactive;
            Assert.Equal(0, input.SelfTestOnDay);
        }

        [Fact]
        public void ANewTelephoneNumberBlockValidatesWithItsFieldsUnset()
        {
            var numbers = new ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks.TelephoneNumber();
            Assert.True(numbers.ValidateData());

            numbers.Alarm1 = new string('1', 40);
            Assert.False(numbers.ValidateData());
        }

        // Site objects of the site manager (039).

        [Fact]
        public void OpenTimeSchedulesInFiveMinuteStepsCanBeCompared()
        {
            var stored = new SolroviaOpenTimeSchedule(IncrementalStep.FiveMinutes, TimeScheduleHardwareType.None);
            var edited = new SolroviaOpenTimeSchedule(IncrementalStep.FiveMinutes, TimeScheduleHardwareType.None);
            Assert.True(edited.Equals((AlveVik)stored));

            edited.TimeScheduleCollection[1].Monday.Start = TimeSpan.FromHours(8);
            Assert.False(edited.Equals((AlveVik)stored));
        }

        [Fact]
        public void ADayTypeThatFailsToSaveStaysModified()
        {
            // A renamed day type whose new name is empty: its save is refused.
            var day = new ApplicationServer.Common.TimeScheduling.DayType(3, "Holiday", 1);
            day.DayTypeName = string.Empty;
            var list = new ApplicationServer.Common.TimeScheduling.DayTypeList();
            list.DayTypes.Add(day);

            Assert.False(list.Save());
            // The edit is still pending, so it is saved (or reported) again, not dropped.
            Assert.True(day.IsModified);
        }
    }
}
