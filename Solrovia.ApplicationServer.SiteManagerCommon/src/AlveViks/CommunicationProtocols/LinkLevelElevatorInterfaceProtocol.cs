/*
 * Models the serial link settings for the elevator interface protocol as two child blocks, one for
 * the asynchronous driver and one for protocol-specific general settings. Each getter builds its
 * block on first use and pushes both DisplayProvider and SelectionListForDropDown from this object
 * on every read. Saving writes a class-name entry and then lets each child add its own rows under
 * a sub-path of the caller's path. Validation checks the driver first and reports only the first
 * failing block's message.
 */
using System;

using Solrovia.ApplicationServer.Common;
using Solrovia.Configuration.ConfigurationCommon;
using Solrovia.Core.Attributes;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]

    public class LinkLevelElevatorInterfaceProtocol : ProtocolLayerParameter
    {
        #region properties

        /// <summary>
        /// Null until the getter or setter runs.
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver;
        [LocDisplayName("LinkLevelElevatorInterfaceProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelElevatorInterfaceProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // A null field, whether never assigned or cleared through the setter, is replaced
                // by a new default block. The getter never returns null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();
                // The providers are copied onto the child on each read rather than once, so later
                // changes on this object reach the child at its next read.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;
                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }

        private ElevatorInterfaceOverSerialGeneralParameter parameterSetting;

        [LocDisplayName("LinkLevelElevatorInterfaceProtocol_Display_ElevatorInterfaceOverSerialGeneralParameterSetting")]
        [LocDescription("LinkLevelElevatorInterfaceProtocol_Description_ElevatorInterfaceOverSerialGeneralParameterSetting")]
        [MainProperty(false)]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public ElevatorInterfaceOverSerialGeneralParameter GeneralParameterSetting
        {
            get
            {
                if (parameterSetting == null)
                    parameterSetting = new ElevatorInterfaceOverSerialGeneralParameter();
                // Like the driver block, this block receives both providers.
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
            // Writes the runtime type's full name under "__ClassName" at propertyPath. The driver
            // and general blocks then follow under propertyPath + ".AsynchronousDriver" and
            // propertyPath + ".GeneralParameterSetting".
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
            GeneralParameterSetting.GetPropertiesToSave(propertyPath + ".GeneralParameterSetting", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool validity = true;
            // The getters create any missing child before it is validated. If the driver fails,
            // the general block is not checked and ErrorMessage carries the driver's message.
            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                validity = false;
            }
            else if (!GeneralParameterSetting.ValidateData())
            {
                ErrorMessage = GeneralParameterSetting.ErrorMessage;
                validity = false;
            }
            // ErrorMessage is not reset when validation passes, so it may still hold an older
            // message.
            return validity;
        }
        #endregion
    }
}
