using System;
using System.ComponentModel;
using System.Diagnostics;
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.Configuration
{
    /// <summary>
    /// The protocol service settings of the system as the property grid edits them: device
    /// connections, heartbeat and disconnect times, logging and performance counters. Saved
    /// through the management controller.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    [CLSCompliant(false)]
    public sealed class ProtocolServiceSettingsData : ConfigurationPropertyObject
    {
        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_SystemId")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(1)]
        [ReadOnly(true)]
        [LocDescription("ProtocolServiceConfiguration_Description_SystemId")]
        public int SystemId { get; set; }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_MaxDeviceConnections")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(2)]
        [MainProperty(true)]
        [LocDescription("ProtocolServiceConfiguration_Description_MaxDeviceConnections")]
        public int MaxDeviceConnections { get; set; }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_AllowUnknownDeviceConnection")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(3)]
        [LocDescription("ProtocolServiceConfiguration_Description_AllowUnknownDeviceConnection")]
        public bool AllowUnknownDeviceConnection { get; set; }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_HeartbeatTime")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(4)]
        [LocDescription("ProtocolServiceConfiguration_Description_HeartbeatTime")]
        public TimeSpan HeartbeatTime { get; set; }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_DisconnectTime")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(5)]
        [LocDescription("ProtocolServiceConfiguration_Description_DisconnectTime")]
        public TimeSpan DisconnectTime { get; set; }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_LogBroadcastResponses")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(6)]
        [LocDescription("ProtocolServiceConfiguration_Description_LogBroadcastResponses")]
        public bool LogBroadcastResponses { get; set; }

        [LocDisplayName("ProtocolServiceConfiguration_PropertyName_PerformanceCounterEnabled")]
        [LocCategory("ProtocolServiceConfiguration_Category_General", 1)]
        [PropertyOrder(7)]
        [LocDescription("ProtocolServiceConfiguration_Description_PerformanceCounterEnabled")]
        public bool PerformanceCounterEnabled { get; set; }

        public override bool Save()
        {
            Debug.Assert(Controller != null, "Must have a non-null controller to save the ProtocolServiceSettingsData class.");
            Controller.SaveProtocolServiceSettingsData(this);
            return true;
        }

        /// <summary>
        /// At least one device connection, and a disconnect time longer than the heartbeat time.
        /// </summary>
        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (MaxDeviceConnections <= 0)
                ErrorMessage = ResourceManager.GetString("ProtocolServiceConfiguration_Error_MaxDeviceConnections");
            else if (DisconnectTime <= HeartbeatTime)
                ErrorMessage = ResourceManager.GetString("ProtocolServiceConfiguration_Error_DisconnectTime");

            return ErrorMessage.Length == 0;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }
    }
}
