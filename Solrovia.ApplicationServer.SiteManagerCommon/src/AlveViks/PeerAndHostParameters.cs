using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Peer-to-peer settings of a controller: whether it is the master, the port and address it
    /// reaches its peers through, and the alarm groups it does not pass on (FilterSetting holds
    /// AlarmOrMessageTypeFilters bits).
    /// </summary>
    [Serializable]
    public class PeerParameter : PropertyObjectBase, IAlveVikFactory
    {
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropdown;

        public PeerParameter()
        {
            UseCustomPropertyGrid = false;
            DefaultSetting();
        }

        [LocDisplayName("PeerParameter_Display_IsMaster")]
        [LocDescription("PeerParameter_Description_IsMaster")]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        public bool IsMaster { get; set; }

        [LocDisplayName("PeerParameter_Display_LocalPortId")]
        [LocDescription("PeerParameter_Description_LocalPortId")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TftpLocalPortIdConverter))]
        [Editor(typeof(LocalPortIdEditor), typeof(UITypeEditor))]
        public long LocalPortId { get; set; }

        [LocDisplayName("PeerParameter_Display_IpAddress")]
        [LocDescription("PeerParameter_Description_IpAddress")]
        [PropertyOrder(3)]
        public string InternetProtocolAddress { get; set; }

        [LocDisplayName("PeerParameter_Display_SendToAllPort")]
        [LocDescription("PeerParameter_Description_SendToAllPort")]
        [PropertyOrder(4)]
        public bool SendToAllPort { get; set; }

        [LocDisplayName("PeerParameter_Display_FilterSetting")]
        [LocDescription("PeerParameter_Description_FilterSetting")]
        [PropertyOrder(5)]
        [TypeConverter(typeof(PeerToPeerFilterSettingConverter))]
        [Editor(typeof(PeerToPeerFilterSettingEditor), typeof(UITypeEditor))]
        public int FilterSetting { get; set; }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return selectionListForDropdown; }
            set { selectionListForDropdown = value; }
        }

        [Browsable(false)]
        public DataTable AvailableLocalPortInfo { get; set; }

        public override bool Save()
        {
            return true;
        }

        /// <summary>
        /// The address must be a dotted IPv4 address unless it is 0.0.0.0 (none); the port id
        /// cannot be negative.
        /// </summary>
        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (InternetProtocolAddress != "0.0.0.0" && !CommonUtilities.IsValidIPAddress(InternetProtocolAddress))
            {
                ErrorMessage = ResourceManager.GetString("PeerParameter_Error_InvalidIpAddress");
                return false;
            }

            if (LocalPortId < 0)
            {
                ErrorMessage = ResourceManager.GetString("PeerParameter_Error_InvalidLocalPort");
                return false;
            }

            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "IsMaster", IsMaster);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LocalPortId", LocalPortId);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "InternetProtocolAddress", InternetProtocolAddress);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SendToAllPort", SendToAllPort);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterSetting", FilterSetting);
        }

        public void DefaultSetting()
        {
            IsMaster = false;
            LocalPortId = 0;
            InternetProtocolAddress = "0.0.0.0";
            SendToAllPort = false;
            FilterSetting = 0;
        }

        public void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
        {
            if (propertiesValue == null)
                throw new ArgumentNullException("propertiesValue");

            Utilities.ApplyValue<PeerParameter, bool>(this, propertiesValue, p => p.IsMaster, keyPrefix);
            Utilities.ApplyValue<PeerParameter, long>(this, propertiesValue, p => p.LocalPortId, keyPrefix);
            Utilities.ApplyValue<PeerParameter, string>(this, propertiesValue, p => p.InternetProtocolAddress, keyPrefix);
            Utilities.ApplyValue<PeerParameter, bool>(this, propertiesValue, p => p.SendToAllPort, keyPrefix);
            Utilities.ApplyValue<PeerParameter, int>(this, propertiesValue, p => p.FilterSetting, keyPrefix);
        }
    }

    /// <summary>
    /// Settings of a controller's high level interface to a host: the commands the host may send,
    /// the alarm message format and encryption, the SNMP community and the alarm groups filtered
    /// out (AlarmOrMessageTypeFilters bits).
    /// </summary>
    [Serializable]
    public class HighLevelInterfaceParameter : PropertyObjectBase, IAlveVikFactory
    {
        /// <summary>
        /// The community name fits an eight character field of the controller.
        /// </summary>
        private const int MaxCommunityLength = 8;

        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropdown;

        public HighLevelInterfaceParameter()
        {
            UseCustomPropertyGrid = false;
            DefaultSetting();
        }

        [LocDisplayName("HighLevelInterfaceParameter_Display_CommandTypeSupported")]
        [LocDescription("HighLevelInterfaceParameter_Description_CommandTypeSupported")]
        [PropertyOrder(1)]
        [SolroviaResourceEnum("HliCommandType_Enum_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public HliCommandType CommandTypeSupported { get; set; }

        [LocDisplayName("HighLevelInterfaceParameter_Display_EnableCondensedAlarmFormat")]
        [LocDescription("HighLevelInterfaceParameter_Description_EnableCondensedAlarmFormat")]
        [PropertyOrder(2)]
        public bool EnableCondensedAlarmFormat { get; set; }

        [LocDisplayName("HighLevelInterfaceParameter_Display_IncludeCRAndLFToAlarmMsg")]
        [LocDescription("HighLevelInterfaceParameter_Description_IncludeCRAndLFToAlarmMsg")]
        [PropertyOrder(3)]
        public bool IncludeCRAndLFToAlarmMsg { get; set; }

        [LocDisplayName("HighLevelInterfaceParameter_Display_UseRijndaelEncryption")]
        [LocDescription("HighLevelInterfaceParameter_Description_UseRijndaelEncryption")]
        [PropertyOrder(4)]
        public bool UseRijndaelEncryption { get; set; }

        [LocDisplayName("HighLevelInterfaceParameter_Display_CommunityName")]
        [LocDescription("HighLevelInterfaceParameter_Description_CommunityName")]
        [PropertyOrder(5)]
        public string CommunityName { get; set; }

        [LocDisplayName("HighLevelInterfaceParameter_Display_FilterSetting")]
        [LocDescription("HighLevelInterfaceParameter_Description_FilterSetting")]
        [PropertyOrder(6)]
        [TypeConverter(typeof(PeerToPeerFilterSettingConverter))]
        [Editor(typeof(PeerToPeerFilterSettingEditor), typeof(UITypeEditor))]
        public int FilterSetting { get; set; }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get { return selectionListForDropdown; }
            set { selectionListForDropdown = value; }
        }

        public override bool Save()
        {
            return true;
        }

        public override bool ValidateData()
        {
            ErrorMessage = string.Empty;
            if (CommunityName != null && CommunityName.Length > MaxCommunityLength)
            {
                ErrorMessage = ResourceManager.GetString("HighLevelInterfaceParameter_Error_CommunityName");
                return false;
            }

            return true;
        }

        public override bool ValidateData(string propName, object newValue)
        {
            return true;
        }

        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "CommandTypeSupported", CommandTypeSupported);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnableCondensedAlarmFormat", EnableCondensedAlarmFormat);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "IncludeCRAndLFToAlarmMsg", IncludeCRAndLFToAlarmMsg);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "UseRijndaelEncryption", UseRijndaelEncryption);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "CommunityName", CommunityName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterSetting", FilterSetting);
        }

        public void DefaultSetting()
        {
            CommandTypeSupported = HliCommandType.None;
            EnableCondensedAlarmFormat = false;
            IncludeCRAndLFToAlarmMsg = false;
            UseRijndaelEncryption = false;
            CommunityName = string.Empty;
            FilterSetting = 0;
        }

        public void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
        {
            if (propertiesValue == null)
                throw new ArgumentNullException("propertiesValue");

            Utilities.ApplyValue<HighLevelInterfaceParameter, HliCommandType>(this, propertiesValue, p => p.CommandTypeSupported, keyPrefix);
            Utilities.ApplyValue<HighLevelInterfaceParameter, bool>(this, propertiesValue, p => p.EnableCondensedAlarmFormat, keyPrefix);
            Utilities.ApplyValue<HighLevelInterfaceParameter, bool>(this, propertiesValue, p => p.IncludeCRAndLFToAlarmMsg, keyPrefix);
            Utilities.ApplyValue<HighLevelInterfaceParameter, bool>(this, propertiesValue, p => p.UseRijndaelEncryption, keyPrefix);
            Utilities.ApplyValue<HighLevelInterfaceParameter, string>(this, propertiesValue, p => p.CommunityName, keyPrefix);
            Utilities.ApplyValue<HighLevelInterfaceParameter, int>(this, propertiesValue, p => p.FilterSetting, keyPrefix);
        }
    }
}
