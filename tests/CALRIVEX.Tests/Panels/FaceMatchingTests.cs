using System;
using System.Collections.Generic;
using System.Linq;
using CALRIVEX.control.GUI.FMPanel.FaceMatching;
using Xunit;

namespace CALRIVEX.Tests
{
    // The face matching screen's alarm list (093): newest first, at most the controller's
    // DisplayFaceMaxNum, with the camera names of the unit's XML server.
    public class FaceMatchingTests
    {
        [Fact]
        public void AlarmListKeepsTheNewestUpToTheMaximumWithCameraNames()
        {
            using (var unit = new UnitXmlServer())
            {
                var list = new FaceAlarmList();
                list.LoadCameraNames(unit.LoggedIn());
                list.SetFaceData(new Dictionary<string, int> { { "DisplayFaceMaxNum", 2 } });
                DateTime t = new DateTime(2024, 3, 1, 10, 0, 0);
                list.Add(new FaceAlarmData { CamId = "300012", Time = t.AddDays(-1), Name = "A" });
                list.Add(new FaceAlarmData { CamId = "300012", Time = t, Name = "B" });
                list.Add(new FaceAlarmData { CamId = "300099", Time = t.AddMinutes(1), Name = "C" });

                Assert.Equal(new[] { "C", "B" }, list.Alarms.Select(a => a.Name).ToArray());
                Assert.Equal("Gate", list.Alarms[1].CameraName);
                Assert.Null(list.Alarms[0].CameraName);
                Assert.Equal(2, list.OfDay(t).Count);
            }
        }
    }
}
