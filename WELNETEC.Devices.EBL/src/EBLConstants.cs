/*
 * Holds the fixed GUID that identifies the EBL device type.
 */
using System;

namespace WELNETEC.Devices.EBL
{
    public static class EBLConstants
    {
        const int EBLPropertyVersion = 999;

        public static readonly System.Guid DeviceTypeID = new Guid("{f7cafa71-79ef-467d-9a39-d90b335c1f17}");
    }
}
