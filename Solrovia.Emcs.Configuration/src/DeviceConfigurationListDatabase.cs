namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Data;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Messaging.Enums;

    /// <summary>Reads the known-devices table (SiteNumber, SerialNumber, ControllerType) into a device list.</summary>
    public static class DeviceConfigurationListDatabase
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Applies the table and the unknown-device setting to the monitor. A row whose site number
        /// is missing or not a number is skipped.
        /// </summary>
        public static void UpdateData(DataTable incomingData, bool allowUnknownDeviceConnection, DeviceConfigurationListMonitor configurationList)
        {
            configurationList.AllowUnknownDeviceConnection = allowUnknownDeviceConnection;
            if (incomingData == null)
                return;

            var devices = new DeviceConfigurationList();
            foreach (DataRow row in incomingData.Rows)
            {
                try
                {
                    var entry = new KnownDeviceEntry { SiteNumber = Convert.ToInt64(row["SiteNumber"]) };
                    if (incomingData.Columns.Contains("SerialNumber"))
                        entry.SerialNumber = row["SerialNumber"] as string;
                    if (incomingData.Columns.Contains("ControllerType") && row["ControllerType"] != DBNull.Value)
                        entry.ControllerType = (ControllerType)Convert.ToInt32(row["ControllerType"]);
                    devices.Devices[entry.SiteNumber] = entry;
                }
                catch (Exception exception)
                {
                    if (exception is InvalidCastException || exception is FormatException)
                        log.Error("Known device row skipped : ", exception);
                    else
                        throw;
                }
            }
            configurationList.ApplyConfiguration(devices);
        }
    }
}
