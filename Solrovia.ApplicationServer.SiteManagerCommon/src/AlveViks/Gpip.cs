using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A general purpose IP interface of a controller: the protocol it speaks (OnSafe, Inovonics,
    /// IP series lock, SpiderLock, ContactId, EyeLock ...), the local port it goes out on and the
    /// two IP ports it uses. Choosing a protocol creates its settings block (ProtocolObject).
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    [TypeConverter(typeof(PropertySorter))]
    public class Gpip : AlveVik
    {
        private GpipProtocolType protocol;
        private GpipProtocol protocolObject;

        public Gpip()
            : base(OpenAlveVikType.Gpip)
        {
        }

        [Browsable(true)]
        [LocDisplayName("Common_Display_ControllerId")]
        [LocCategory("Common_Category_Connection", 2)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Common_Description_ControllerId")]
        public override long ParentId
        {
            get { return base.ParentId; }
            set
            {
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        [Browsable(false)]
        public override string Areas
        {
            get { return null; }
        }

        [LocDisplayName("Gpip_Display_Protocol")]
        [LocCategory("Gpip_Category_IPSettings", 3)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [LocDescription("Gpip_Description_Protocol")]
        public GpipProtocolType Protocol
        {
            get { return protocol; }
            set
            {
                if (protocol != value || protocolObject == null)
                {
                    protocolObject = createProtocolObject(value);
                }

                protocol = value;
            }
        }

        [LocDisplayName("Gpip_Display_ProtocolObject")]
        [LocCategory("Gpip_Category_IPSettings", 3)]
        [PropertyOrder(2)]
        [LocDescription("Gpip_Description_ProtocolObject")]
        public GpipProtocol ProtocolObject
        {
            get { return protocolObject; }
            set { protocolObject = value; }
        }

        [LocDisplayName("Gpip_Display_LocalPortId")]
        [LocCategory("Gpip_Category_Ports", 4)]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [LocDescription("Gpip_Description_LocalPortId")]
        public long LocalPortId { get; set; }

        [LocDisplayName("Gpip_Display_PortOne")]
        [LocCategory("Gpip_Category_Ports", 4)]
        [PropertyOrder(2)]
        [LocDescription("Gpip_Description_PortOne")]
        public int PortOne { get; set; }

        [LocDisplayName("Gpip_Display_PortTwo")]
        [LocCategory("Gpip_Category_Ports", 4)]
        [PropertyOrder(3)]
        [LocDescription("Gpip_Description_PortTwo")]
        public int PortTwo { get; set; }

        /// <summary>The transport (TCP or UDP) and the address the interface talks to, as the panel block holds them.</summary>
        public ProtocolType TransportLayerProtocolType { get; set; }

        public string IPAddress { get; set; }

        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
                throw new ArgumentNullException("propertiesToFill");

            if (addClassProperty)
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);

            base.GetPropertiesToSave(propertiesToFill, false);
            AddPropertyValue(propertiesToFill, string.Empty, "Protocol", Protocol.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "LocalPortId", LocalPortId);
            AddPropertyValue(propertiesToFill, string.Empty, "PortOne", PortOne);
            AddPropertyValue(propertiesToFill, string.Empty, "PortTwo", PortTwo);
            AddPropertyValue(propertiesToFill, string.Empty, "TransportLayerProtocolType", TransportLayerProtocolType.ToString());
            AddPropertyValue(propertiesToFill, string.Empty, "IPAddress", IPAddress);
            if (protocolObject != null)
                protocolObject.GetPropertiesToSave("ProtocolObject", propertiesToFill);
            GetCustomPropertiesToSave(propertiesToFill);
        }

        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = ObjectName;
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Needs a number, a site and a local port; both IP ports must be port numbers.
        /// </summary>
        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (LogicalId <= 0)
                ErrorMessage = ResourceManager.GetString("Gpip_Error_NoLogicalId");
            else if (SiteId <= 0)
                ErrorMessage = ResourceManager.GetString("Gpip_Error_NoSiteId");
            else if (LocalPortId <= 0)
                ErrorMessage = ResourceManager.GetString("Gpip_Error_LocalPortId");
            else if (PortOne < 0 || PortOne > 65535)
                ErrorMessage = ResourceManager.GetString("Gpip_Error_PortOne");
            else if (PortTwo < 0 || PortTwo > 65535)
                ErrorMessage = ResourceManager.GetString("Gpip_Error_PortTwo");

            return ErrorMessage.Length == 0;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            ErrorMessage = string.Empty;
            return true;
        }

        private GpipProtocol createProtocolObject(GpipProtocolType type)
        {
            GpipProtocol created;
            switch (type)
            {
                case GpipProtocolType.OnSafe:
                    created = new GpipOnsafe();
                    break;
                case GpipProtocolType.Inovonics:
                    created = new GpipInovonics();
                    break;
                case GpipProtocolType.IPSeriesLock:
                    created = new GpipSeriesLock();
                    break;
                case GpipProtocolType.SpiderLock:
                    created = new GpipSpiderLock();
                    break;
                case GpipProtocolType.ContactId:
                    created = new GpipContactId();
                    break;
                case GpipProtocolType.EyeLock:
                    created = new GpipEyeLock();
                    break;
                default:
                    return null;
            }

            created.DisplayProvider = DisplayProvider;
            return created;
        }
    }
}
