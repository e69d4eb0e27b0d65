using System.Collections.Generic;
using System.Linq;
using CALRIVEX.control.GUI.Setup;
using CALRIVEX.Lib.Alarm;
using CALRIVEX.Lib.RegistryAccess;
using Xunit;

namespace CALRIVEX.Tests
{
    // The setup window's panels (Ctrl_Setup): settings stored where the controller reads them and
    // reported under the names its setting handler knows; the alarm suspension list.
    public class SetupTests
    {
        const string TestKey = ClsRegAccess.STR_REG + "\\UnitTest";

        [Fact]
        public void FaceSettingIsStoredUnderTheRegistryNameAndReportedUnderTheControllersName()
        {
            var reg = new ClsRegAccess();
            var values = new SettingValues(SetupSettings.Face());
            values.Load(reg);
            int before = values[ClsRegAccess.STR_REG_FACE_AUTODISP];
            try
            {
                values[ClsRegAccess.STR_REG_FACE_AUTODISP] = 1 - before;
                Assert.True(values.Changed);
                Assert.Equal(new List<string> { "AutoDisplay" }, values.Commit(reg));
                // As the controller's FM_SetRegData reads it.
                Assert.Equal(1 - before, reg.getRegData("SOFTWARE\\Lorvolin\\ASM970\\FaceMatching", "AutoDisp", 0, 0, 1));
                Assert.Empty(values.Commit(reg));
            }
            finally
            {
                reg.setRegData(SetupSettings.FaceKey, ClsRegAccess.STR_REG_FACE_AUTODISP, before);
            }
        }

        [Fact]
        public void ValuesOutsideASettingAreRefusedAndResetTakesTheDefaults()
        {
            var reg = new ClsRegAccess();
            var language = new RegSetting(TestKey, "Language", "Language", 0, 0, 3) { Values = new[] { 0, 1, 3 } };
            var minutes = new RegSetting(TestKey, "Download", "Download", 30, 5, 30);
            reg.setRegData(TestKey, "Language", 2);
            reg.setRegData(TestKey, "Download", 10);
            var values = new SettingValues(new[] { language, minutes });
            values.Load(reg);
            Assert.Equal(0, values["Language"]);
            values["Download"] = 99;
            Assert.Equal(10, values["Download"]);
            Assert.False(values.Changed);

            values.Reset();
            Assert.Equal(new List<string> { "Download" }, values.Commit(reg));
            Assert.Equal(30, reg.getRegData(TestKey, "Download", 0, 0, 100));
        }

        [Fact]
        public void SuspensionAsksToArmOrDisarmOnlyTheChangedAlarms()
        {
            var alarm = new ClsAlarm();
            alarm.AlmDataList = new List<AlarmData>
            {
                new AlarmData { nAlarmID = 1, nAlarmState = (short)AlarmStatus.AlarmArmed },
                new AlarmData { nAlarmID = 2, nAlarmState = (short)AlarmStatus.AlarmDisarmed },
                new AlarmData { nAlarmID = 3, nAlarmState = (short)AlarmStatus.AlarmActive, myStructAlmXML = new AlarmDataXML { strDisplay = "Gate" } },
            };
            var list = new SuspendList();
            list.Load(alarm);
            Assert.Equal("Gate", list.Entries[2].Name);
            Assert.True(list.Entries[2].Armed);

            list.Entries[0].Checked = false;
            list.Entries[1].Checked = true;
            Assert.Equal(new[] { "1:3", "2:2" },
                list.Requests().Select(r => r.nAlarmID + ":" + r.nAlarmState).ToArray());

            list.Reset();
            Assert.False(list.Changed);
            Assert.Empty(list.Requests());
        }
    }
}
