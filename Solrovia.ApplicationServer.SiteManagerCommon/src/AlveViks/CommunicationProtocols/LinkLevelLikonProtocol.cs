/*
 * Holds the serial link settings for the Likon protocol, which has only an asynchronous driver
 * block and no general block. The driver block is created on first read, and each read pushes this
 * object's display settings to it. Saving and validation both delegate to that single block.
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

    public class LinkLevelLikonProtocol : ProtocolLayerParameter
    {
        #region properties
        /// <summary>
        /// Stays null until the getter creates a block or the setter assigns one.
        /// </summary>
        private AsynchronousDriverParameter asynchronousDriver;
        [LocDisplayName("LinkLevelLikonProtocol_Display_AsynchronousDriver")]
        [MainProperty(true)]
        [LocDescription("LinkLevelLikonProtocol_Description_AsynchronousDriver")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public AsynchronousDriverParameter AsynchronousDriver
        {
            get
            {
                // Null, including null set through the setter, becomes a default block, so the
                // property never returns null.
                if (asynchronousDriver == null)
                    asynchronousDriver = new AsynchronousDriverParameter();
                // Both providers are applied on each read, so a block assigned through the setter
                // also receives them.
                asynchronousDriver.DisplayProvider = DisplayProvider;
                asynchronousDriver.SelectionListForDropDown = SelectionListForDropDown;
                return asynchronousDriver;
            }
            set
            {
                asynchronousDriver = value;
            }
        }
        #endregion

        #region methods

        public override void GetPropertiesToSave(string propertyPath, System.Data.DataTable propertiesToFill)
        {
            // Writes the runtime class name at propertyPath, then the driver's rows under
            // propertyPath + ".AsynchronousDriver".
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AsynchronousDriver.GetPropertiesToSave(propertyPath + ".AsynchronousDriver", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool validity = true;
            // This protocol's validity depends entirely on the driver block. Its message is copied
            // on failure.
            if (!AsynchronousDriver.ValidateData())
            {
                ErrorMessage = AsynchronousDriver.ErrorMessage;
                validity = false;
            }
            // A passing check leaves any previous ErrorMessage untouched.
            return validity;
        }
        #endregion
    }
}
