/*
 * Holds Ethernet driver settings as a protocol parameter block: two integers, a time span and four
 * switches, each tagged with a display order, localized name and description keys, and an
 * RtuConfigurationBlock mapping. GetPropertiesToSave flattens the values into rows of the caller's
 * DataTable under one property path. ValidateData range-checks the numeric values and leaves the
 * first failure's text in ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ResourceManagement;
using Solrovia.ApplicationServer.Common;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    [Serializable]
    public class EthernetDriverParameter : ProtocolParameterBlock
    {
        [RtuConfigurationBlock("RN*", 61, 1)]
        [PropertyOrder(1), LocDisplayName("EthernetDriverParameter_Display_Persistence"), LocDescription("EthernetDriverParameter_Description_Persistence")]
        public int Persistence { get; set; }

        [RtuConfigurationBlock("RN*", 62, 1)]
        [PropertyOrder(2), LocDisplayName("EthernetDriverParameter_Display_ReceiverBufferSize"), LocDescription("EthernetDriverParameter_Description_ReceiverBufferSize")]
        public int ReceiverBufferSize { get; set; }

        /// <summary>
        /// Edited through the minute-based converter, so validation measures it in minutes, while
        /// saving writes raw ticks.
        /// </summary>
        [RtuConfigurationBlock("RN*", 63, 1)]
        [PropertyOrder(3), LocDisplayName("EthernetDriverParameter_Display_TimeToResetScc"), LocDescription("EthernetDriverParameter_Description_TimeToResetScc")]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        public TimeSpan TimeToResetScc { get; set; }

        /// <summary>
        /// The four switches share identical RtuConfigurationBlock arguments, unlike the three
        /// numeric settings, which each have their own.
        /// </summary>
        [RtuConfigurationBlock("RN*", 60, 1)]
        [PropertyOrder(4), LocDisplayName("EthernetDriverParameter_Display_EnableSqe"), LocDescription("EthernetDriverParameter_Description_EnableSqe")]
        public bool EnableSqe { get; set; }

        [RtuConfigurationBlock("RN*", 60, 1)]
        [PropertyOrder(5), LocDisplayName("EthernetDriverParameter_Display_EnableFullDuplexOperation"), LocDescription("EthernetDriverParameter_Description_EnableFullDuplexOperation")]
        public bool EnableFullDuplexOperation { get; set; }

        [RtuConfigurationBlock("RN*", 60, 1)]
        [PropertyOrder(6), LocDisplayName("EthernetDriverParameter_Display_EnableLinkHeartbeatPulses"), LocDescription("EthernetDriverParameter_Description_EnableLinkHeartbeatPulses")]
        public bool EnableLinkHeartbeatPulses { get; set; }

        [RtuConfigurationBlock("RN*", 60, 1)]
        [PropertyOrder(7), LocDisplayName("EthernetDriverParameter_Display_OperateInPromiscuousMode"), LocDescription("EthernetDriverParameter_Description_OperateInPromiscuousMode")]
        public bool OperateInPromiscuousMode { get; set; }


        /// <summary>
        /// Inclusive upper bounds used by ValidateData; the lower bound for all three is zero, and
        /// MaxTimeToResetScc is compared against minutes.
        /// </summary>
        private const int MaxPersistence = 9;
        private const int MaxReceiverBufferSize = 255;
        private const int MaxTimeToResetScc = 255;

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The concrete type's full name is written under "__ClassName" before the values, so
            // the saved rows name the block class they came from.
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Persistence", this.Persistence);
            AddPropertyValue(propertiesToFill, propertyPath, "ReceiverBufferSize", this.ReceiverBufferSize);
            // Saved as a tick count, not minutes: 5 minutes is written as 3,000,000,000 ticks.
            AddPropertyValue(propertiesToFill, propertyPath, "TimeToResetScc", this.TimeToResetScc.Ticks);
            AddPropertyValue(propertiesToFill, propertyPath, "EnableSqe", this.EnableSqe);
            AddPropertyValue(propertiesToFill, propertyPath, "EnableFullDuplexOperation", this.EnableFullDuplexOperation);
            AddPropertyValue(propertiesToFill, propertyPath, "EnableLinkHeartbeatPulses", this.EnableLinkHeartbeatPulses);
            AddPropertyValue(propertiesToFill, propertyPath, "OperateInPromiscuousMode", this.OperateInPromiscuousMode);
        }

        public override bool ValidateData()
        {
            bool valid = true;
            // Cleared up front so a message from an earlier failed validation does not survive a
            // passing run.
            this.ErrorMessage = string.Empty;

            // The else-if chain stops at the first out-of-range value, so only one message is
            // reported even when several settings are bad; e.g. Persistence 10 fails here and
            // ReceiverBufferSize is not examined.
            if (this.Persistence < 0 || this.Persistence > MaxPersistence)
            {
                this.ErrorMessage = ResourceManager.GetString("EthernetDriverParameter_Error_Persistence");
                valid = false;
            }
            else if (this.ReceiverBufferSize < 0 || this.ReceiverBufferSize > MaxReceiverBufferSize)
            {
                this.ErrorMessage = ResourceManager.GetString("EthernetDriverParameter_Error_ReceiverBufferSize");
                valid = false;
            }
            else if (this.TimeToResetScc.TotalMinutes < 0 || this.TimeToResetScc.TotalMinutes > MaxTimeToResetScc)
            {
                this.ErrorMessage = ResourceManager.GetString("EthernetDriverParameter_Error_TimeToResetScc");
                valid = false;
            }

            return valid;
        }
    }
}
