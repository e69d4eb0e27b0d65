using System;
using System.Globalization;
using BRARINIA.ZENRELIA.G3;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using Poll = BRARINIA.ZENRELIA.G3.Messages.Poll;

namespace BRARINIA.ZENRELIA.MonitoringSystem.Messages
{
    /// <summary>
    /// Reads a line of the monitoring-system link back into its message. The line is what the
    /// messages' GetString writes: origin, sync flag, date and time in the first columns, the fields
    /// at the columns of MonitoringSystemStringPositions and "*" plus the event text from column 129.
    /// An event this link does not carry throws, as does a line too short to hold an event.
    /// </summary>
    public static class MessageParser
    {
        public static IMessage Parse(string S)
        {
            byte origin = byte.Parse(S.Substring(MonitoringSystemStringPositions.PosOrigin + 1, MonitoringSystemStringPositions.LengthOrigin - 1));
            bool isSync = S[MonitoringSystemStringPositions.PosSyncFlag] == '+';
            DateTime dt = DateTime.ParseExact(
                S.Substring(MonitoringSystemStringPositions.PosDateStamp + 1, MonitoringSystemStringPositions.LengthDateStamp - 1) + " " +
                S.Substring(MonitoringSystemStringPositions.PosTimeStamp + 1, MonitoringSystemStringPositions.LengthTimeStamp - 1),
                "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            string ev = S.Substring(MonitoringSystemStringPositions.PosEvent).Trim();

            switch (ev)
            {
                case "PING":
                    return new Poll();
                case "QUIT":
                    return new QuitRequest();
                case "GETSTATUS":
                    return new StatusRequest(origin, dt, isSync);
                case "SYNC REQUEST":
                    return new SyncRequested(origin, dt, isSync, Field(S, MonitoringSystemStringPositions.PosCode + 1, MonitoringSystemStringPositions.LengthCode - 1));
                case "RS232":
                    return new RS232StatusMessage(origin, dt, isSync, S[MonitoringSystemStringPositions.PosZone] == '1');
                case "KEY":
                    return new LicenseKeyMessage(origin, dt, isSync, S.Substring(MonitoringSystemStringPositions.PosZone, MonitoringSystemStringPositions.PosEvent - 1 - MonitoringSystemStringPositions.PosZone).Trim());
                case "FIRE ALARM":
                    return new AlarmPointFireMessage(origin, dt, isSync,
                        (ushort)Field(S, MonitoringSystemStringPositions.PosZone + 1, MonitoringSystemStringPositions.LengthZone - 1),
                        (byte)Field(S, MonitoringSystemStringPositions.PosAddress + 1, MonitoringSystemStringPositions.LengthAddress - 1),
                        0, 0, 0,
                        (eAlarmSource)Field(S, MonitoringSystemStringPositions.PosAlarmSource + 3, MonitoringSystemStringPositions.LengthAlarmSource - 3),
                        (byte)Field(S, MonitoringSystemStringPositions.PosAlgorithm + 3, MonitoringSystemStringPositions.LengthAlgorithm - 3),
                        (byte)Field(S, MonitoringSystemStringPositions.PosCode + 1, MonitoringSystemStringPositions.LengthCode - 1));
                default:
                    throw new FormatException("Unknown monitoring-system event: " + ev);
            }
        }

        private static int Field(string S, int Start, int Length)
        {
            return int.Parse(S.Substring(Start, Length).Trim(), CultureInfo.InvariantCulture);
        }
    }
}
