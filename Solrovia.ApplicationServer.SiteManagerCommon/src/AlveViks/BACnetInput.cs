/*
 * Holds the BACnet-specific settings of a BMS input and checks them before save. Each property
 * carries component-model display, ordering and resource-enum attributes plus an
 * RtuConfigurationBlock("BM2") tag. GetPropertiesToSave writes the class name and every property
 * as rows under the path the caller gives. ValidateData checks the fields in a fixed order and
 * stores the first failure's localized text in the inherited ErrorMessage. The owning BmsInput
 * passes the path "Settings" and calls ValidateData from checkBACnet, copying the message up.
 */
using System;
using System.Data;
using Solrovia.ApplicationServer.Common;
using System.ComponentModel;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]     
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Cnet")]
    public class BACnetInput : BmsInputSettings
    {
        /// <summary>
        /// Inclusive upper bound shared by the Device, NotificationClass and ObjectInstance range
        /// checks in ValidateData. 0x3FFFFE is 4,194,302, so each of those values must lie in
        /// 0..4,194,302.
        /// </summary>
        private const int MaxBACnetValue = 0x3FFFFE;

        /// <summary>
        /// ValidateData rejects the None value of this enum first, before any numeric field is
        /// examined.
        /// </summary>
        [LocDisplayName("BACnetInput_Display_Notification")]
        [PropertyOrder(2)]
        [ApplicationServer.Common.MainProperty(true)]
        [SolroviaResourceEnum("BACnetInput_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BACnetInput_Description_Notification")]
        [RtuConfigurationBlock("BM2")]
        public BACnetNotificationType Notification { get; set; }

        [LocDisplayName("BACnetInput_Display_Device")]
        [PropertyOrder(3)]
        [ApplicationServer.Common.MainProperty(true)]
        [LocDescription("BACnetInput_Description_Device")]
        [RtuConfigurationBlock("BM2")]
        public Int64 Device { get; set; }

        [LocDisplayName("BACnetInput_Display_NotificationClass")]
        [PropertyOrder(4)]
        [ApplicationServer.Common.MainProperty(true)]
        [LocDescription("BACnetInput_Description_NotificationClass")]
        [RtuConfigurationBlock("BM2")]
        public Int64 NotificationClass { get; set; }

        [LocDisplayName("BACnetInput_Display_ObjectType")]
        [PropertyOrder(5)]
        [ApplicationServer.Common.MainProperty(true)]
        [SolroviaResourceEnum("BACnet_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BACnetInput_Description_ObjectType")]
        [RtuConfigurationBlock("BM2")]
        public BACnetObjectType ObjectType { get; set; }

        [LocDisplayName("BACnetInput_Display_ObjectInstance")]
        [PropertyOrder(6)]
        [ApplicationServer.Common.MainProperty(true)]
        [LocDescription("BACnetInput_Description_ObjectInstance")]
        [RtuConfigurationBlock("BM2")]
        public Int64 ObjectInstance { get; set; }

        [LocDisplayName("BACnetInput_Display_EventType")]
        [PropertyOrder(7)]
        [ApplicationServer.Common.MainProperty(true)]
        [SolroviaResourceEnum("BACnetInput_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BACnetInput_Description_EventType")]
        [RtuConfigurationBlock("BM2")]
        public BACnetEventType EventType { get; set; }

        [LocDisplayName("BACnetInput_Display_PointType")]
        [PropertyOrder(8)]
        [ApplicationServer.Common.MainProperty(true)]
        [SolroviaResourceEnum("BACnetInput_Enum_{1}_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [LocDescription("BACnetInput_Description_PointType")]
        [RtuConfigurationBlock("BM2")]
        public BACnetPointType PointType { get; set; }

        /// <summary>
        /// ValidateData checks this value only for being non-zero. The ReferencingObject attribute
        /// names LogicArea as the referencing type and BmsInput as this object's type.
        /// </summary>
        [LocDisplayName("BACnetInput_Display_PointNumber")]
        [PropertyOrder(9)]
        [ApplicationServer.Common.MainProperty(true)]
        [TypeConverter(typeof(BACnetPointNumberConverter))]
        [LocDescription("BACnetInput_Description_PointNumber")]
        [RtuConfigurationBlock("BM2")]
        [ReferencingObject(ReferencingObjectType = OpenAlveVikType.LogicArea, CurrentObjectType = OpenAlveVikType.BmsInput)]
        public Int64 PointNumber { get; set; }

        /// <summary>
        /// Emits one row per value through AlveVik.AddPropertyValue, all under propertyPath, so the
        /// caller chooses the prefix; BmsInput passes "Settings". Enum properties are handed over
        /// as enum values and are not converted here.
        /// </summary>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The runtime type name is written first, under the same path, so the stored rows
            // record which settings subclass produced them.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Notification", Notification);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Device", Device);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "NotificationClass", NotificationClass);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ObjectType", ObjectType);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "ObjectInstance", ObjectInstance);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EventType", EventType);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PointType", PointType);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PointNumber", PointNumber);
        }

        /// <summary>
        /// Returns false on the first rule that fails and leaves the later rules unchecked, so
        /// ErrorMessage names one problem at a time. On success this object's ErrorMessage keeps
        /// whatever text it already had; checkBACnet in BmsInput copies it only when false is
        /// returned.
        /// </summary>
        public bool ValidateData()
        {
            bool valid = true;

            if (Notification == BACnetNotificationType.None)
            {
                ErrorMessage = ResourceManager.GetString("BACnetInput_Error_NoNotification");
                valid = false;
            }
            else if (Device < 0 || Device > MaxBACnetValue)
            {
                // Example: Device = 4194303 is one above the bound and ends up here, while 0 and
                // 4194302 both pass.
                ErrorMessage = ResourceManager.GetString("BACnetInput_Error_InvalidDevice");
                valid = false;
            }
            else if (NotificationClass < 0 || NotificationClass > MaxBACnetValue)
            {
                ErrorMessage = ResourceManager.GetString("BACnetInput_Error_InvalidNotificationClass");
                valid = false;
            }
            else if (ObjectInstance < 0 || ObjectInstance > MaxBACnetValue)
            {
                ErrorMessage = ResourceManager.GetString("BACnetInput_Error_InvalidObjectInstance");
                valid = false;
            }
            else if (PointNumber == 0)
            {
                // Zero is the only point number this method rejects.
                ErrorMessage = ResourceManager.GetString("BACnetInput_Error_NoPointNumber");
                valid = false;
            }
            
            return valid;
        }                       
    }
}
