using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Enums;
using System;
using System.ComponentModel;
using System.Data;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks
{
    /// <summary>
    /// Represent a General Comms Over Serial General Parameter.
    /// </summary>
    [Serializable]
    public class GeneralCommsOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Stored as a TimeSpan but edited and checked in whole minutes, so the valid range is 0 to
        /// 255 minutes, not ticks or seconds.
        /// </summary>
        private TimeSpan callBackTime;

        private GeneralPurposeDriverTypeOption generalPurposeDriverType;

        private TimeSpan sccResetTimeWhenOffline;

        /// <summary>
        /// Upper bound in minutes for CallbackTime; ValidateData compares TotalMinutes against it,
        /// so 255 means 4 hours 15 minutes.
        /// </summary>
        const int MaxCallbackTime = 255;

        /// <summary>
        /// Upper bound in minutes for SccResetTimeWhenOffline, compared against TotalMinutes in
        /// ValidateData.
        /// </summary>
        const int MaxSccResetTimeWhenOffline = 255;

        /// <summary>
        /// Gets or sets the Callback Time.
        /// </summary>
        /// <value>The Callback Time.</value>
        [LocDisplayName("GeneralCommsOverSerialGeneralParameter_Display_CallbackTime")]
        [PropertyOrder(1)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("GeneralCommsOverSerialGeneralParameter_Description_CallbackTime")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public TimeSpan CallbackTime
        {
            get
            {
                return this.callBackTime;
            }
            set
            {
                this.callBackTime = value;
            }
        }

        /// <summary>
        /// Gets or sets the Type of the General Purposer Driver.
        /// </summary>
        /// <value>The Type of the General Purposer Driver.</value>
        [LocDisplayName("GeneralCommsOverSerialGeneralParameter_Display_GeneralPurposeDriverType")]
        [PropertyOrder(2)]
        [TypeConverter(typeof(GeneralPurposeDriverTypeOptionConverter))]
        [LocDescription("GeneralCommsOverSerialGeneralParameter_Description_GeneralPurposeDriverType")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public GeneralPurposeDriverTypeOption GeneralPurposeDriverType
        {
            get
            {
                return this.generalPurposeDriverType;
            }
            set
            {
                this.generalPurposeDriverType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Scc Reset Time When Offline.
        /// </summary>
        /// <value>The Scc Reset Time When Offline.</value>
        [LocDisplayName("GeneralCommsOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(3)]
        [TypeConverter(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("GeneralCommsOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 8, 1)]
        public TimeSpan SccResetTimeWhenOffline
        {
            get
            {
                return this.sccResetTimeWhenOffline;
            }
            set
            {
                this.sccResetTimeWhenOffline = value;
            }
        }

        /// <summary>
        /// Get General  Comms Over Serial General Parameters into a datatable to save.
        /// </summary>
        /// <param name="propertyPath">The property path of the protocol block.</param>
        /// <param name="propertiesToFill">The Data table to fill the port properties.</param>
        public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill)
        {
            // The class name row is written first so the saved rows record which block type they
            // belong to.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            // Saved as ticks rather than minutes, so one minute is stored as 600000000.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "CallbackTime", CallbackTime.Ticks);
            // The enum is saved by name, so renaming a GeneralPurposeDriverTypeOption member
            // changes what gets stored.
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "GeneralPurposeDriverType", GeneralPurposeDriverType.ToString());
            AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
        }

        /// <summary>
        /// Determines whether the protocol parameter block is valid, and if not, provides a reason.
        /// </summary>
        /// <returns>True when the protocol parameter block is valid.</returns>
        public override bool ValidateData()
        {
            bool bIsValid = true;

            // Only the first failing check sets ErrorMessage; a later out-of-range value is
            // reported only after this one is corrected.
            if (this.CallbackTime.TotalMinutes < 0 ||
                this.CallbackTime.TotalMinutes > GeneralCommsOverSerialGeneralParameter.MaxCallbackTime)
            {
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Error_CallbackTime");
                bIsValid = false;
            }
            else if (this.SccResetTimeWhenOffline.TotalMinutes < 0 ||
                this.SccResetTimeWhenOffline.TotalMinutes > GeneralCommsOverSerialGeneralParameter.MaxSccResetTimeWhenOffline)
            {
                this.ErrorMessage = Solrovia.ResourceManagement.ResourceManager.GetString("GeneralCommsOverSerialGeneralParameter_Error_SccResetTimeWhenOffline");
                bIsValid = false;
            }

            // When both values are in range ErrorMessage is not assigned here, so any earlier
            // message stays set.
            return bIsValid;
        }
    }
}
