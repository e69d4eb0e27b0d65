using System;
using System.Collections.Concurrent;
using CALRIVEX.Lib.Alarm;
using SX850Lib;
using Xunit;

namespace CALRIVEX.Tests
{
    // The controller's session with the matrix unit (stubs/SX850Lib) and the notices its
    // handlers take in.
    public class MatrixUnitTests
    {
        static T Next<T>(BlockingCollection<T> events)
        {
            T e;
            Assert.True(events.TryTake(out e, 5000));
            return e;
        }

        [Fact]
        public void ALogonIsAnsweredWithTheLogonNoticeTheControllerWaitsFor()
        {
            COSX850Disp3 mpu = new COSX850Disp3Class();
            var statuses = new BlockingCollection<COSYS_STATUS3>();
            var results = new BlockingCollection<int>();
            mpu.SystemStatus += s => statuses.Add(s);
            mpu.ErrorState += (code, text, id, request, descr) => results.Add(code);

            // As the controller's login: the server address, then LogOn with the operator.
            mpu.IPRemoteAddress = "127.0.0.1";
            mpu.NotifyAlmChange = true;
            mpu.LogOn(0, 1234);
            Assert.Equal(COSX850Disp3Class.ERR_AUTH, Next(results));
            mpu.LogOn(42, 1234);
            Assert.Equal(COSX850Disp3Class.ERR_NONE, Next(results));

            COSYS_STATUS3 logon = Next(statuses);
            Assert.Equal(RequestType.LogonEvBrowserReceive, logon.RequestType);
            Assert.False(string.IsNullOrEmpty(mpu.IPLocalAddress));

            // The controller then selects its home monitor and a camera; the notices carry what
            // its monitor cache keeps.
            mpu.MonitorSelect(0, 101);
            Assert.Equal(RequestType.MonitorGet, Next(statuses).RequestType);
            mpu.CameraSelect(0, 3, 12);
            COSYS_STATUS3 camera = Next(statuses);
            Assert.Equal(RequestType.CameraGet, camera.RequestType);
            Assert.Equal(101, camera.MonitorID);
            Assert.Equal(3, camera.CameraUnitID);
            Assert.Equal(12, camera.CameraID);
        }

        [Fact]
        public void AlarmStatesOfTheUnitReachTheAlarmModelAsTheControllerHandsThemOn()
        {
            var mpu = new COSX850Disp3Class { IPRemoteAddress = "127.0.0.1" };
            var alarm = new ClsAlarm();
            var updates = new BlockingCollection<int>();
            // m_mpu_AlarmStatus: the arrays are copied and handed to ClsAlarm.setAlarmState.
            mpu.AlarmStatus += (int requestID, ref Array ids, ref Array states, ref Array sources) =>
            {
                int[] id = new int[ids.Length];
                ids.CopyTo(id, 0);
                short[] state = new short[states.Length];
                states.CopyTo(state, 0);
                short[] source = new short[sources.Length];
                sources.CopyTo(source, 0);
                alarm.setAlarmState(id, state, source);
                updates.Add(requestID);
            };
            mpu.LogOn(42, 1234);
            mpu.RaiseAlarm(5, 0);
            mpu.RaiseAlarm(6, 1);

            // The controller acknowledges alarm 5: select, then AlarmControl with code 1.
            mpu.AlarmSelect(0, 5);
            mpu.AlarmControl(1);
            Array groups = new int[0];
            mpu.AlarmStatusRequest(ref groups);
            while (Next(updates) == 0)
            {
            }

            Assert.Equal(2, alarm.AlmDataList.Count);
            Assert.Equal((short)AlarmStatus.AlarmAcknowledge, alarm.AlmDataList[0].nAlarmState);
            Assert.Equal((short)AlarmStatus.AlarmActive, alarm.AlmDataList[1].nAlarmState);
            Assert.Equal(1, alarm.AlmDataList[1].nSourceType);
        }
    }
}
