/*
 * Holds one integer setting, Offset, for a ProtocolParameterBlock, writes it into a property table
 * for saving, and checks that it lies in 0 to 63.
 */
using System;
using System.Text;
using System.Data;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// [Serializable] Member of &gt;&gt;&gt; ProtocolParameterBlock
	/// </summary>
	[Serializable]
    public class AperioOverSerialGeneralParameter : ProtocolParameterBlock
    {
        /// <summary>
        /// Inclusive upper bound used by ValidateData: 63 passes and 64 fails.
        /// </summary>
        private const int MaxOffset = 63;

        [LocDisplayName("AperioOverSerialGeneralParameter_Display_Offset")]
        [PropertyOrder(1)]
        [LocDescription("AperioOverSerialGeneralParameter_Description_Offset")]
        [RtuConfigurationBlock("RN*", 5, 1)]
        public int Offset { get; set; }

		/// <summary>
		/// The concrete type's full name goes under "__ClassName" ahead of the value, then Offset
		/// is written as a plain int under the given property path.
		/// </summary>
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill) {
			AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
            AddPropertyValue(propertiesToFill, propertyPath, "Offset", Offset);
		}

        public override bool ValidateData()
        {
            bool isValid = true;
            ErrorMessage = string.Empty;

            #region check Offset

            // Both ends are inclusive, so -1 and 64 each set the localized error message and
            // return false at once.
            if (Offset < 0 || Offset > MaxOffset)
            {
                ErrorMessage = ResourceManager.GetString("AperioOverSerialGeneralParameter_Error_OffsetOutOfRange");
                return false;
            }

            #endregion

            return isValid;
        }

    }
}
