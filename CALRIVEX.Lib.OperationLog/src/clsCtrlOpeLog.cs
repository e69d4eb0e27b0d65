namespace CALRIVEX.Lib.OperationLog
{
    /// <summary>
    /// Operation log of the controller: each panel's operations, written to
    /// OpeLog_yyyyMMdd.log in the operation-log folder (see OpeLogFile) as "&lt;group&gt;.&lt;panel&gt;.&lt;operation&gt;"
    /// with the monitor, camera, recorder or parameter the operation concerned.
    /// </summary>
    public static class clsCtrlOpeLog
    {
        private const string FilePrefix = "OpeLog";
        private static readonly OpeLogFile log = new OpeLogFile();

        /// <summary>The logged-on operator and this controller, written with each operation.</summary>
        public static void Init(string operatorID, string operatorName, string controllerID, string controllerName, string unitID)
        {
            log.OperatorID = operatorID;
            log.OperatorName = operatorName;
            log.ControllerID = controllerID;
            log.ControllerName = controllerName;
            log.UnitID = unitID;
        }

        /// <summary>The operation-log folder (ends with a directory separator).</summary>
        public static string GetOpeLogFolderPath()
        {
            return OpeLogFile.DefaultFolder;
        }

        /// <summary>
        /// Arguments for NDImageConverter ahead of the folder: operator ID and name, controller
        /// ID and name, unit, each quoted (clsNDConvOpeLog reads them back).
        /// </summary>
        public static string GetNDConvProcParam()
        {
            string[] values = { log.OperatorID, log.OperatorName, log.ControllerID, log.ControllerName, log.UnitID };
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = "\"" + (values[i] ?? "").Replace("\"", "") + "\"";
            }
            return string.Join(" ", values);
        }

        /// <summary>The server (main, backup) the log files are sent to.</summary>
        public static void SetFtpTransmissionRemoteSetting(string mainIPA, string backupIPA)
        {
            OpeLogFile.SetServers(mainIPA, backupIPA);
        }

        /// <summary>Minutes between two sendings (0: none).</summary>
        public static void SetFtpTransmissionIntervalSetting(int minutes)
        {
            OpeLogFile.SetInterval(GetOpeLogFolderPath(), minutes);
        }

        private static void Write(string opeType, bool isError, string monitor, string camera, string recorder, string param)
        {
            log.Write(GetOpeLogFolderPath(), FilePrefix, opeType, isError, monitor, camera, recorder, param);
        }

        private static string Id(int id)
        {
            return id.ToString();
        }

        public static class MonSep
        {
            public static class MonPanel
            {
                public enum OpeType { Select, SelectMonitor, Watch }

                public static void Write(OpeType opeType, bool isError, int monitorID)
                {
                    clsCtrlOpeLog.Write("MonSep.MonPanel." + opeType, isError, Id(monitorID), "", "", "");
                }
            }
        }

        public static class MonCtl
        {
            public static class MonCtlPanel
            {
                public enum OpeType
                {
                    MonitorLock, MonitorUnLock,
                    ChangeTextInfoDisplay, ChangeTextInfoNotDisplay, ChangeScreenIDDisplay, ChangeScreenIDNotDisplay,
                    ChangeCameraTitleDisplay, ChangeCameraTitleNotDisplay, ChangeDateTimeDisplay, ChangeDateTimeNotDisplay,
                    VoiceRepeaterOn, VoiceRepeaterOff, ChangeDec, ChangeMat
                }

                public static void Write(OpeType opeType, bool isError, int monitorID)
                {
                    clsCtrlOpeLog.Write("MonCtl.MonCtlPanel." + opeType, isError, Id(monitorID), "", "", "");
                }

                public static void Write(OpeType opeType, bool isError, string param)
                {
                    clsCtrlOpeLog.Write("MonCtl.MonCtlPanel." + opeType, isError, "", "", "", param);
                }

                public static void Write(OpeType opeType, int cameraID, bool isError)
                {
                    clsCtrlOpeLog.Write("MonCtl.MonCtlPanel." + opeType, isError, "", Id(cameraID), "", "");
                }
            }
        }

        public static class RecCtl
        {
            /// <summary>Playback of the selected monitor.</summary>
            public static class InstCtl
            {
                public enum OpeType { STOP, PAUSE, PLAY, FF, REW, COMA_NEXT, COMA_PREV, BACKPLAY, PLAYBACKSTATUS }

                public static void Write(OpeType opeType, int cameraID, bool isError)
                {
                    clsCtrlOpeLog.Write("RecCtl.InstCtl." + opeType, isError, "", Id(cameraID), "", "");
                }
            }

            /// <summary>Sync playback of several monitors.</summary>
            public static class SyncCtl
            {
                public enum OpeType { STOP, PAUSE, PLAY, FF, REW, COMA_NEXT, COMA_PREV, BACKPLAY, PLAYBACKLIVE }

                public static void Write(OpeType opeType, int cameraID, bool isError)
                {
                    clsCtrlOpeLog.Write("RecCtl.SyncCtl." + opeType, isError, "", Id(cameraID), "", "");
                }
            }

            public static class DvrMenu
            {
                public enum OpeType { RECORDERANUALREC, RECORDERANUALSTOP }

                public static void Write(OpeType opeType, bool isError, int recorderID)
                {
                    clsCtrlOpeLog.Write("RecCtl.DvrMenu." + opeType, isError, "", "", Id(recorderID), "");
                }
            }
        }

        public static class Alarm
        {
            public static class AlmPanel
            {
                public enum OpeType { AckButton, AllResetButton, ArmedButton, ResetButton, SelectButton, SuspendButton, Okaidan }

                public static void Write(OpeType opeType, bool isError)
                {
                    Write(opeType, isError, "");
                }

                public static void Write(OpeType opeType, bool isError, string alarmID)
                {
                    clsCtrlOpeLog.Write("Alarm.AlmPanel." + opeType, isError, "", "", "", alarmID);
                }
            }
        }

        public static class Seq
        {
            public static class TourPanel
            {
                public enum OpeType { SelectSeq, Stop, Pause, PtzPriorityOperation, PtzPriorityOperationCancel }

                public static void Write(OpeType opeType, bool isError, string seqID)
                {
                    clsCtrlOpeLog.Write("Seq.TourPanel." + opeType, isError, "", "", "", seqID);
                }
            }

            public static class GrpSeqPanel
            {
                public enum OpeType { SelectSeq, Stop, Pause, PtzPriorityOperation, PtzPriorityOperationCancel }

                public static void Write(OpeType opeType, bool isError, string seqID)
                {
                    clsCtrlOpeLog.Write("Seq.GrpSeqPanel." + opeType, isError, "", "", "", seqID);
                }
            }

            public static class GrpPresetPanel
            {
                public enum OpeType { GroupPresetSelect }

                public static void Write(OpeType opeType, bool isError, string presetID)
                {
                    clsCtrlOpeLog.Write("Seq.GrpPresetPanel." + opeType, isError, "", "", "", presetID);
                }
            }
        }

        public static class Srh
        {
            public static class DVREvent
            {
                public enum OpeType { PLAYBACK }

                public static void Write(OpeType opeType, int cameraID, bool isError)
                {
                    clsCtrlOpeLog.Write("Srh.DVREvent." + opeType, isError, "", Id(cameraID), "", "");
                }
            }
        }

        public static class Area
        {
            public static class AreaPanel
            {
                public enum OpeType { Change }

                public static void Write(OpeType opeType, bool isError)
                {
                    clsCtrlOpeLog.Write("Area.AreaPanel." + opeType, isError, "", "", "", "");
                }
            }
        }

        public static class Other
        {
            public static class OtherCont
            {
                public enum OpeType { Logout, APPEXIT }

                public static void Write(OpeType opeType, bool isError)
                {
                    clsCtrlOpeLog.Write("Other.OtherCont." + opeType, isError, "", "", "", "");
                }
            }
        }
    }
}
