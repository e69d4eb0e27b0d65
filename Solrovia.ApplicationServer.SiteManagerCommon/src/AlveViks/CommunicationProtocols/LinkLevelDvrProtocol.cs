/*
 * Holds the serial link settings for the DVR protocol as an asynchronous driver block and a
 * DVR-specific general block. Both are created lazily by their getters, which also push this
 * object's DisplayProvider and SelectionListForDropDown on every read. GetPropertiesToSave records
 * the runtime class name and then delegates to each child under a dotted sub-path. ValidateData
 * adds a protocol-specific limit on the driver's MaximumIdleTime between the driver's own checks
 * and the general block's checks. It reports only the first failure.
 */
using System;
using System.Text;

using Solrovia.ApplicationServer.Common;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]

    public class LinkLevelDvrProtocol : ProtocolLayerParameter
    {
        #region properties
        /// <summary>
        /// Stays null until first read or assignment; the getter fills it in.
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver;
        [LocDisplayName("LinkLevelDvrProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelDvrProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // The setter accepts null. The next read then builds a fresh default block, so
                // callers never receive null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();
                // Assignments copy nothing into the child, so both providers are refreshed on
                // every read. That lets a block set through the setter share this object's display
                // settings.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;
                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }

        private DvrOverSerialGeneralParameter parameterSetting;

        [LocDisplayName("LinkLevelDvrProtocol_Display_DvrOverSerialGeneralParameterSetting")]
        [LocDescription("LinkLevelDvrProtocol_Description_DvrOverSerialGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public DvrOverSerialGeneralParameter GeneralParameterSetting
        {
            get
            {
                if (parameterSetting == null)
                    parameterSetting = new DvrOverSerialGeneralParameter();
                // This block gets both providers, the same as the driver block.
                parameterSetting.DisplayProvider = DisplayProvider;
                parameterSetting.SelectionListForDropDown = SelectionListForDropDown;
                return parameterSetting;
            }
            set
            {
                parameterSetting = value;
            }
        }
        #endregion

        #region methods
        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // The class name row comes first, at propertyPath itself. Each child then writes under
            // propertyPath plus its property name, for example "Link" becomes
            // "Link.AsynchronousDriver".
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            GeneralParameterSetting.GetPropertiesToSave(propertyPath + ".GeneralParameterSetting", propertiesToFill);
        }

        /// <summary>
        /// The largest MaximumIdleTime this protocol accepts. The test is strictly greater-than, so
        /// 200 passes and 201 fails.
        /// </summary>
        private const int MaxMaximumIdleTime = 200;

        public override bool ValidateData()
        {
            bool validity = true;
            // The checks run in a fixed order: the driver's own validation, then the idle-time
            // limit, then the general block. The first failure sets ErrorMessage and skips the
            // rest.
            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                validity = false;
            }
            else if (AsynchronousDriver.MaximumIdleTime > MaxMaximumIdleTime)
            {
                // This check runs only after the driver's own validation has passed. A driver that
                // fails its own checks reports that message instead.
                ErrorMessage = ResourceManager.GetString("LinkLevelDvrProtocol_Error_MaximumIdleTime");
                validity = false;
            }
            else if (!GeneralParameterSetting.ValidateData())
            {
                ErrorMessage = GeneralParameterSetting.ErrorMessage;
                validity = false;
            }
            // A successful run leaves any earlier ErrorMessage in place.
            return validity;
        }
        #endregion
    }
}
