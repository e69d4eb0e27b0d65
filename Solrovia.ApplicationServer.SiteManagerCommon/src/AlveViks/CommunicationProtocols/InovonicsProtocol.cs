/*
 * Holds an Inovonics protocol's configuration as one nested link-level object, and saves,
 * validates and fills defaults for it by handing each task to that object. The LinkLevel getter
 * creates the object on first use and copies this instance's DisplayProvider and
 * SelectionListForDropDown into it on every read, so callers always see the container's current
 * values.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;


namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.CommunicationProtocols
{
    [Serializable]
    public class InovonicsProtocol : SolroviaDefinedProtocol
    {
        private LinkLevelInovonicsProtocol linkLevel;

        [LocDisplayName("InovonicsProtocol_Display_LinkLevel")]
        [MainProperty(true)]
        [LocDescription("InovonicsProtocol_Description_LinkLevel")]
        [ObjectExplorerViewMode]
        [RtuConfigurationBlock("RN*")]
        public LinkLevelInovonicsProtocol LinkLevel
        {
            get
            {
                // Created lazily so the getter never returns null, even after the setter was given
                // null.
                if (linkLevel == null) linkLevel = new LinkLevelInovonicsProtocol();
                // These are copied on every read, not only at creation, so a link level assigned
                // through the setter also picks them up.
                linkLevel.DisplayProvider = DisplayProvider;
                linkLevel.SelectionListForDropDown = SelectionListForDropDown;
                return linkLevel;
            }
            set { linkLevel = value; }
        }

        #region Overrides of AlveVik

        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // Writes the runtime type's full name as a __ClassName entry at this path; the child
            // then writes its own entries under the path with ".LinkLevel" appended, so "P"
            // becomes "P.LinkLevel".
            AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            LinkLevel.GetPropertiesToSave(propertyPath + ".LinkLevel", propertiesToFill);
        }

        public override bool ValidateData()
        {
            bool valid = true;

            if (!LinkLevel.ValidateData())
            {
                valid = false;
                // The child's message is copied only on failure; on success ErrorMessage is left
                // unchanged.
                ErrorMessage = LinkLevel.ErrorMessage;
            }

            return valid;
        }

        #endregion

        public override void DefaultSetting()
        {
            // The serial defaults below are 9600 baud, 8 data bits, 1 stop bit and no parity, over
            // RS-232C.
            LinkLevel.AsynchronousDriver.BaudRateSetting = 9600;
            LinkLevel.AsynchronousDriver.NumberOfDataBitSetting = 8;
            LinkLevel.AsynchronousDriver.NumberOfStopBitSetting = 1;
            LinkLevel.AsynchronousDriver.ParitySetting = ParityOption.None;
            LinkLevel.AsynchronousDriver.ReceiveBufferSize = 17;
            LinkLevel.AsynchronousDriver.MaximumIdleTime = 1;
            LinkLevel.AsynchronousDriver.PhysicalLayerProtocol = PhysicalLayerInterfaceType.EiaRS232C;
            LinkLevel.AsynchronousDriver.EncodingMode = 0;
            // TimeSpan(hours, minutes, seconds): a 4-minute supervision window, a 20-second
            // receiver poll and a 5-minute SccResetTime.
            LinkLevel.InovonicsGeneralParameterSetting.SupervisionWindow = new TimeSpan(0, 4, 0);
            LinkLevel.InovonicsGeneralParameterSetting.ReceiverPollTime = new TimeSpan(0, 0, 20);
            LinkLevel.InovonicsGeneralParameterSetting.LogicalDeviceNumber = 1;
            LinkLevel.InovonicsGeneralParameterSetting.SccResetTime = new TimeSpan(0, 5, 0);
            LinkLevel.InovonicsGeneralParameterSetting.ApplicationId = 0;
        }
    }
}
