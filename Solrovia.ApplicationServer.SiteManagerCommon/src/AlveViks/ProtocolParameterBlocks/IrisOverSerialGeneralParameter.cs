/*
 * Holds a retry count and an offline reset time for a ProtocolParameterBlock, writes both into a
 * property table for saving, and limits each to 0..255. The count is checked as an integer, and
 * the reset time is checked by its total minutes. ValidateData clears ErrorMessage first and
 * returns false at the first value out of range, leaving that check's message.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// [Serializable] Member of &gt;&gt;&gt; ProtocolParameterBlock
	/// </summary>
	[Serializable]
    public class IrisOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Inclusive cap on RetriesBeforeOffline.
        /// </summary>
        private const int MaxRetriesBeforeOffline = 255;
        /// <summary>
        /// Inclusive cap in minutes on SccResetTimeWhenOffline, so the longest accepted time is 255
        /// minutes (4 h 15 min).
        /// </summary>
        private const int MaxSccResetTimeWhenOffline = 255;

        [LocDisplayName("IrisOverSerialGeneralParameter_Display_RetriesBeforeOffline")]
        [PropertyOrder(1)]
        [LocDescription("IrisOverSerialGeneralParameter_Description_RetriesBeforeOffline")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public int RetriesBeforeOffline { get; set; }

        [LocDisplayName("IrisOverSerialGeneralParameter_Display_SccResetTimeWhenOffline")]
        [PropertyOrder(2)]
       
        [TypeConverterAttribute(typeof(TimeSpanInMinuteConverter))]
        [LocDescription("IrisOverSerialGeneralParameter_Description_SccResetTimeWhenOffline")]
        [RtuConfigurationBlock("RN*", 6, 1)]
        public TimeSpan SccResetTimeWhenOffline { get; set; }

		/// <summary>
		/// The type name goes under "__ClassName" before the values, and the TimeSpan is written as
		/// Ticks rather than minutes.
		/// </summary>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill) {
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "RetriesBeforeOffline", RetriesBeforeOffline);
            AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
		}

        public override bool ValidateData()
        {
            bool isValid = true;
            ErrorMessage = string.Empty;

            #region check Retries

            // This check runs before the reset-time check, so when both values are out of range
            // only the retries message is reported.
            if (RetriesBeforeOffline < 0 || RetriesBeforeOffline > MaxRetriesBeforeOffline)
            {
                ErrorMessage = ResourceManager.GetString("IrisOverSerialGeneralParameter_Error_RetriesOutOfRange");
                return false;
            }

            #endregion

            #region check Scc

            // TotalMinutes is fractional: 255 min passes, but 255 min 30 s gives 255.5 and fails.
            if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline)
            {
                ErrorMessage = ResourceManager.GetString("IrisOverSerialGeneralParameter_Error_SccOutOfRange");
                return false;
            }

            #endregion

            return isValid;
        }

    }
}
