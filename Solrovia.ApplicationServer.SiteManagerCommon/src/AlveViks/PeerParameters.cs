using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Linq.Expressions;
using Solrovia.ApplicationServer.Common;
using Solrovia.Core;
using Solrovia.Emcs.Configuration;
using Solrovia.ApplicationServer.SiteManagerCommon.Helpers;
using Solrovia.Configuration;
using Solrovia.ResourceManagement;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    // Utilities stands in the SiteManagerCommon namespace; this file calls it as Helpers.Utilities.
    using Helpers = Solrovia.ApplicationServer.SiteManagerCommon;
    /// <summary>
    /// TFTPDownload Parameter Class
    /// </summary>
    [Serializable]
    public class TftpDownloadParameter : PropertyObjectBase, IAlveVikFactory
    {
        #region Private Fields

        // Controller ID.
        private long controllerId;

        // Site ID.
        private long siteId;

        // Site Number.
        private int siteNumber;

        // IP Address
        private string ipAddress;

        // Port Number
        private int portNumber;

        // Local Port Id.
        private long localPortId;

        // Update Time Type
        private UpdateTimeType timeType;

        // Time
        private ushort time;

        // File Size
        private ushort fileSize;

        // File Name.
        private string name;

        // File Extension.
        private string extension;

        // Filter Setting.
        private int filterSetting;

        // Selection list information.
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropdown;

        // For available local port information
        private DataTable availableLocalPortInfo;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TftpDownloadParameter class.
        /// </summary>
        public TftpDownloadParameter()
        {
            UseCustomPropertyGrid = false;
            // DefaultSetting runs in the constructor so the strings that ValidateData measures are
            // never null on a new instance. It does not touch the ID fields, LocalPortId or the
            // lookup data.
            DefaultSetting();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets or sets Controller ID.
        /// </summary>
        [Browsable(false)]
        public long ControllerId
        {
            get
            {
                return controllerId;
            }

            set
            {
                controllerId = value;
            }
        }

        /// <summary>
        /// Gets or sets Site ID.
        /// </summary>
        [Browsable(false)]
        public long SiteId
        {
            get
            {
                return siteId;
            }

            set
            {
                siteId = value;
            }
        }

        /// <summary>
        /// Gets or sets the site number.
        /// </summary>
        [Browsable(false)]
        public int SiteNumber
        {
            get
            {
                return siteNumber;
            }

            set
            {
                siteNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets IP Address.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_IpAddress")]
        [LocCategory("TftpDownloadParameter_Category_IpAddress")]
        [LocDescription("TftpDownloadParameter_Description_IpAddress")]
        [PropertyOrder(1)]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RN24", 14, 1)]
        public string IPAddress
        {
            get
            {
                return ipAddress;
            }

            set
            {
                ipAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets Port Number.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_PortNumber")]
        [LocCategory("TftpDownloadParameter_Category_PortNumber")]
        [LocDescription("TftpDownloadParameter_Description_PortNumber")]
        [PropertyOrder(2)]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RN24", 37, 1)]
        public int PortNumber
        {
            get
            {
                return portNumber;
            }

            set
            {
                portNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets Local Port Id.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_PortType")]
        [LocCategory("TftpDownloadParameter_Category_PortType")]
        [LocDescription("TftpDownloadParameter_Description_PortType")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(TftpLocalPortIdConverter))]
        [Editor(typeof(LocalPortIdEditor), typeof(UITypeEditor))]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RN24", 39, 1)]
        public long LocalPortId
        {
            get
            {
                return localPortId;
            }

            set
            {
                localPortId = value;
            }
        }

        /// <summary>
        /// Gets or sets Update Time Type.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_TimeType")]
        [LocCategory("TftpDownloadParameter_Category_TimeType")]
        [LocDescription("TftpDownloadParameter_Description_TimeType")]
        [PropertyOrder(3)]
        [SolroviaResourceEnum("UpdateTimeType_Enum_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RN24", 13, 1)]
        public UpdateTimeType TimeType
        {
            get
            {
                return timeType;
            }

            set
            {
                timeType = value;
                // Time only has meaning when TimeType is AfterSpecifiedTime. Any other type forces
                // time to 0, so a value left over from that mode is not saved. ValidateData
                // range-checks Time only in that mode and relies on this reset for the others.
                if (timeType != UpdateTimeType.AfterSpecifiedTime)
                {
                    time = 0;
                }
            }
        }

        /// <summary>
        /// Gets or sets Time.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_Time")]
        [LocCategory("TftpDownloadParameter_Category_Time")]
        [LocDescription("TftpDownloadParameter_Description_Time")]
        [TypeConverter(typeof(TimeTypeDependentConverter))]
        [PropertyOrder(4)]
        [RtuConfigurationBlock("RN24", 13, 1)]
        public ushort Time
        {
            get
            {
                return time;
            }

            set
            {
                time = value;
            }
        }

        /// <summary>
        /// Gets or sets File Size.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_FileSize")]
        [LocCategory("TftpDownloadParameter_Category_FileSize")]
        [LocDescription("TftpDownloadParameter_Description_FileSize")]
        [PropertyOrder(5)]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RN24", 12, 1)]
        public ushort FileSize
        {
            get
            {
                return fileSize;
            }

            set
            {
                fileSize = value;
            }
        }

        /// <summary>
        /// Gets or sets File Name.
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_Name")]
        [LocCategory("TftpDownloadParameter_Category_Name")]
        [LocDescription("TftpDownloadParameter_Description_Name")]
        [PropertyOrder(6)]
        [RtuConfigurationBlock("RN24", 18, 1)]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets File Extension. 
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_Extension")]
        [LocCategory("TftpDownloadParameter_Category_Extension")]
        [LocDescription("TftpDownloadParameter_Description_Extension")]
        [PropertyOrder(7)]
        [RtuConfigurationBlock("RN24", 26, 1)]
        public string Extension
        {
            get
            {
                return extension;
            }

            set
            {
                extension = value;
            }
        }

        /// <summary>
        /// Gets or sets Filter Setting. 
        /// </summary>
        [LocDisplayName("TftpDownloadParameter_Display_FilterSetting")]
        [LocCategory("TftpDownloadParameter_Category_FilterSetting")]
        [LocDescription("TftpDownloadParameter_Description_FilterSetting")]
        [TypeConverter(typeof(PeerToPeerFilterSettingConverter))]
        [Editor(typeof(PeerToPeerFilterSettingEditor), typeof(UITypeEditor))]
        [PropertyOrder(8)]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RN24", 11, 1)]
        public int FilterSetting
        {
            get
            {
                return filterSetting;
            }

            set
            {
                filterSetting = value;
            }
        }

        /// <summary>
        /// Gets or sets SelectionListForDropDown.
        /// </summary>
        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown
        {
            get
            {
                return selectionListForDropdown;
            }

            set
            {
                selectionListForDropdown = value;
            }
        }
        
        /// <summary> 
        /// Gets or sets the AvailableLocalPortInfo
        /// </summary> 
        [Browsable(false)]
        public DataTable AvailableLocalPortInfo
        {
            get
            {
                return availableLocalPortInfo;
            }

            set
            {
                availableLocalPortInfo = value;
            }
        }

       #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// Save data
        /// </summary>
        /// <returns>
        /// Result of Save operation
        /// </returns>
        [Browsable(false)]
        public override bool Save()
        {
            return true;
        }

        /// <summary>
        /// Data validation.
        /// </summary>
        /// <returns>
        /// Validation result
        /// </returns>
        [Browsable(false)]
        public override bool ValidateData()
        {
            bool retVal = true;
            if (ipAddress != "0.0.0.0" && !CommonUtilities.IsValidIPAddress(ipAddress))
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("PeerParameter_Error_InvalidIpAddress");
            }
            else if (Name.Length > 8)
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("TftpDownloadParameter_Error_FileName");
            }
            else if (localPortId < 0)
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("TftpDownloadParameter_Error_LocalPortId");
            }
            else if (extension.Length > 3)
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("TftpDownloadParameter_Error_FileExtension");
            }
            else if (timeType == UpdateTimeType.AfterSpecifiedTime && (time > 254 || time < 1))
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("TftpDownloadParameter_Error_Time");
            }
            else if (fileSize > 64 || fileSize < 0)
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("TftpDownloadParameter_Error_FileSize");
            }
            else if (portNumber > 65535 || portNumber < 0)
            {
                retVal = false;
                ErrorMessage = ResourceManager.GetString("TftpDownloadParameter_Error_PortNumber");
            }
            return retVal;
        }

        /// <summary>
        /// Data validation per property.
        /// </summary>
        /// <param name="propName">
        /// Name of the updated property
        /// </param>
        /// <param name="newValue">
        /// Value of the updated property
        /// </param>
        /// <returns>
        /// Result of the validation
        /// </returns>
        [Browsable(false)]
        public override bool ValidateData(string propName, object newValue)
        {
            // Every value passes here. All range and length checks happen in ValidateData() once
            // the full object is known.
            return true;
        }

        /// <summary>
        /// Get all properties to save in cfg file
        /// </summary>
        /// <param name="propertyPath">
        /// Property path of the property.
        /// </param>
        /// <param name="propertiesToFill">
        /// properties to fill in.
        /// </param>
        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The __ClassName row goes first and holds the full type name of this instance. Each
            // other key equals the property name that Construct selects. Renaming a property
            // without changing its key here breaks reloading. ControllerId, SiteId, SiteNumber and
            // the two UI-only properties are not written, so whoever loads the object must set
            // them.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "IPAddress", this.IPAddress);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PortNumber", this.PortNumber);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LocalPortId", this.LocalPortId);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeType", this.TimeType);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Time", this.Time);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FileSize", this.FileSize);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Name", this.Name);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "Extension", this.Extension);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "FilterSetting", this.FilterSetting);
        }

        /// <summary>
        /// Default property values
        /// </summary>
        public void DefaultSetting()
        {
            ipAddress = "0.0.0.0";
            portNumber = 0;
            timeType = UpdateTimeType.OnChange;
            time = 0;
            fileSize = 1;
            name = string.Empty;
            extension = string.Empty;
            filterSetting = 0;
        }

        /// <summary>
        /// Set property values using the specified dictionary instance.
        /// </summary>
        /// <param name="propertiesValue">
        /// A dictionary instance that contains property names and their string value.
        /// </param>
        /// <param name="keyPrefix">
        /// A string value containing key prefix.
        /// </param>
        public void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
        {
            // Only the dictionary is checked. A null keyPrefix goes on to ApplyValue unchanged.
            if (propertiesValue == null)
                throw new System.ArgumentNullException("propertiesValue");

            Helpers.Utilities.ApplyValue<TftpDownloadParameter, string>(this, propertiesValue, param => param.IPAddress, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, int>(this, propertiesValue, param => param.PortNumber, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, long>(this, propertiesValue, param => param.LocalPortId, keyPrefix);
            // TimeType is applied before Time. If ApplyValue goes through the property setters,
            // the TimeType setter's reset runs first, and the stored Time value is then written
            // over it. Swapping these two lines would let the reset clear a Time just loaded
            // whenever the type is not AfterSpecifiedTime.
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, UpdateTimeType>(this, propertiesValue, param => param.TimeType, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, ushort>(this, propertiesValue, param => param.Time, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, ushort>(this, propertiesValue, param => param.FileSize, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, string>(this, propertiesValue, param => param.Name, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, string>(this, propertiesValue, param => param.Extension, keyPrefix);
            Helpers.Utilities.ApplyValue<TftpDownloadParameter, int>(this, propertiesValue, param => param.FilterSetting, keyPrefix);
        }
        #endregion Public Methods

        #region Private class

        /// <summary>
        /// Represents the type converter for the Time
        /// </summary>
        private class TimeTypeDependentConverter : UInt16Converter
        {
            /// <summary>
            /// Returns whether this converter can convert an object of the given type to 
            /// the type of this converter.
            /// </summary>
            /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
            /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
            /// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
                "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                bool canConvert = false;
                try
                {
                    // Time text can be typed in the grid only while the owning
                    // TftpDownloadParameter is in AfterSpecifiedTime mode. In every other mode, or
                    // when the instance is of another type, this returns false for any source
                    // type, including string. Any exception is shown through the instance's
                    // display provider, and the method then returns false.
                    TftpDownloadParameter param = context.Instance as TftpDownloadParameter;
                    if (param != null)
                    {
                        // This reads the private field directly, which a nested class may do. It
                        // sees the mode already stored, not a value still being edited.
                        if (param.timeType == UpdateTimeType.AfterSpecifiedTime)
                        {
                            canConvert = true;
                        }
                        else
                        {
                            canConvert = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ((Solrovia.Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
                }

                return canConvert;
            }
        }
        #endregion Private class
    }

    /// <summary>
    /// SNMP Parameter Class
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(PropertySorter))]
    public class SnmpParameter : PropertyObjectBase, IAlveVikFactory
    {
        #region Private Fields

        /// <summary>
        /// This must stay equal to the length 8 in CommunityName's RtuConfigurationBlock("RN22", 8,
        /// 8). Otherwise a name that passes validation might not fit its block.
        /// </summary>
        private const int MaxCommunityLength = 8;

        /// <summary>
        /// This must stay equal to the length 16 in MessageText's RtuConfigurationBlock("RN22", 16,
        /// 16). The four RN22 blocks sit end to end: 0+4=4, 4+4=8, 8+8=16, 16+16=32.
        /// </summary>
        private const int MaxMessageTextLength = 16;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the SnmpParameter class.
        /// </summary>
        public SnmpParameter()
        {
            UseCustomPropertyGrid = false;
            // Defaults are set here so a new instance validates without any further setup.
            DefaultSetting();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets or sets Internet Protocol Address1.
        /// </summary>
        [LocDisplayName("SnmpParameter_Display_IpAddress1")]
        [PropertyOrder(1)]
        [LocDescription("SnmpParameter_Description_IpAddress1")]
        [RtuConfigurationBlock("RN22", 0, 4)]
        public string InternetProtocolAddress1 { get; set; }

        /// <summary>
        /// Gets or sets Internet Protocol Address2.
        /// </summary>
        [LocDisplayName("SnmpParameter_Display_IpAddress2")]
        [PropertyOrder(2)]
        [LocDescription("SnmpParameter_Description_IpAddress2")]
        [RtuConfigurationBlock("RN22", 4, 4)]
        public string InternetProtocolAddress2 { get; set; }

        /// <summary>
        /// Gets or sets Community Name.
        /// </summary>
        [LocDisplayName("SnmpParameter_Display_CommunityName")]
        [PropertyOrder(3)]
        [LocDescription("SnmpParameter_Description_CommunityName")]
        [RtuConfigurationBlock("RN22", 8, 8)]
        public string CommunityName { get; set; }

        /// <summary>
        /// Gets or sets Message Text.
        /// </summary>
        [LocDisplayName("SnmpParameter_Display_MessageText")]
        [PropertyOrder(4)]
        [LocDescription("SnmpParameter_Description_MessageText")]
        [RtuConfigurationBlock("RN22", 16, 16)]
        public string MessageText { get; set; }

        /// <summary>
        /// Gets or sets Controller Id.
        /// </summary>
        [Browsable(false)]
        public long ControllerId { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Save data
        /// </summary>
        /// <returns>
        /// Result of Save operation
        /// </returns>
        [Browsable(false)]
        public override bool Save()
        {
            return true;
        }

        /// <summary>
        /// Data validation.
        /// </summary>
        /// <returns>
        /// Validation result
        /// </returns>
        [Browsable(false)]
        public override bool ValidateData()
        {
            bool isValid = true;
            // The message is cleared first, so a passing validation never leaves an earlier error
            // text behind.
            ErrorMessage = string.Empty;
            if (InternetProtocolAddress1 != "0.0.0.0" && !CommonUtilities.IsValidIPAddress(InternetProtocolAddress1))
            {
                ErrorMessage = ResourceManager.GetString("SnmpParameter_Error_InternetProtocolAddress1");
                isValid = false;
            }
            else if (InternetProtocolAddress2 != "0.0.0.0" && !CommonUtilities.IsValidIPAddress(InternetProtocolAddress2))
            {
                ErrorMessage = ResourceManager.GetString("SnmpParameter_Error_InternetProtocolAddress2");
                isValid = false;
            }
            else if (CommunityName.Length > MaxCommunityLength)
            {
                ErrorMessage = ResourceManager.GetString("SnmpParameter_Error_CommunityNameTooLong");
                isValid = false;
            }
            else if (MessageText.Length > MaxMessageTextLength)
            {
                ErrorMessage = ResourceManager.GetString("SnmpParameter_Error_MessageTextTooLong");
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// Data validation per property
        /// </summary>
        /// <param name="propName">
        /// Name of the updated property
        /// </param>
        /// <param name="newValue">
        /// Value of the updated property
        /// </param>
        /// <returns>
        /// Result of the validation
        /// </returns>
        [Browsable(false)]
        public override bool ValidateData(string propName, object newValue)
        {
            // Every value passes here. All checks run in ValidateData() instead.
            return true;
        }

        /// <summary>
        /// Get all properties to save in cfg file
        /// </summary>
        /// <param name="propertyPath">
        /// Property path of the property.
        /// </param>
        /// <param name="propertiesToFill">
        /// properties to fill in.
        /// </param>
        public void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The __ClassName row goes first, followed by the four editable values. The keys match
            // the property names selected in Construct. ControllerId is not written and must be
            // supplied separately after loading.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", this.GetType().FullName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "InternetProtocolAddress1", this.InternetProtocolAddress1);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "InternetProtocolAddress2", this.InternetProtocolAddress2);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "CommunityName", this.CommunityName);
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "MessageText", this.MessageText);
        }

        /// <summary>
        /// Default property values
        /// </summary>
        public void DefaultSetting()
        {
            InternetProtocolAddress1 = "0.0.0.0";
            InternetProtocolAddress2 = "0.0.0.0";
            CommunityName = string.Empty;
            MessageText = string.Empty;
        }

        /// <summary>
        /// Construct SnmpParameter object from the specified dictionary.
        /// </summary>
        /// <param name="propertiesValue">
        /// A dictionary instance that contains property names and their string value.
        /// </param>
        /// <param name="keyPrefix">
        /// A string value containing key prefix.
        /// </param>
        public void Construct(IDictionary<string, string> propertiesValue, string keyPrefix)
        {
            // Only the dictionary is checked. A null keyPrefix goes on to ApplyValue unchanged.
            if (propertiesValue == null)
                throw new System.ArgumentNullException("propertiesValue");
           
            Helpers.Utilities.ApplyValue<SnmpParameter, string>(this, propertiesValue, param => param.InternetProtocolAddress1, keyPrefix);
            Helpers.Utilities.ApplyValue<SnmpParameter, string>(this, propertiesValue, param => param.InternetProtocolAddress2, keyPrefix);
            Helpers.Utilities.ApplyValue<SnmpParameter, string>(this, propertiesValue, param => param.CommunityName, keyPrefix);
            Helpers.Utilities.ApplyValue<SnmpParameter, string>(this, propertiesValue, param => param.MessageText, keyPrefix);
        }
        #endregion Public Methods
    }
}
