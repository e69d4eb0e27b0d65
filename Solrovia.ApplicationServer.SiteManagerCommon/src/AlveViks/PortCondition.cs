/*
 * Describes a condition on a dialup port as a macro rule: the number of rings plus a status
 * transition. ObjectId is hidden from the grid, so the rule is edited through its transition and
 * ring count only. GetRuleMarkup puts the ring count into a resource text, and ValidateData
 * accepts counts from 1 to 256 inclusive.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;
using System.Text;
using System;
using System.Globalization;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Used to create dialup port ring count condition.
    /// </summary>
    [Serializable]
    public class PortCondition : MacroConditionRule
    { 
        /// <summary>
        /// Backing store for RingCount. The setter accepts any value; the range is checked only in
        /// ValidateData.
        /// </summary>
        private int ringCount;

        #region Properties

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification", 1)]
        public override Messaging.OpenAlveVikType AlveVikType => Messaging.OpenAlveVikType.POBCDialupPort;

        /// <summary>
        /// Hidden from the grid, and ValidateData here does not check it.
        /// </summary>
        [Browsable(false)]
        public override long ObjectId
        {
            get => base.ObjectId;

            set => base.ObjectId = value;
        }

        /// <summary>
        /// Chosen with radio buttons. It does not appear in the markup text.
        /// </summary>
        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(4)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [SolroviaResourceEnum("{1}_Transition_{0}")]
        [PropertyHeightMultiplier(2)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public StatusConditionTransition StatusTransition { get; set; }

        [LocDisplayName("PortCondition_Display_RingCount")]
        [LocCategory("PortCondition_Category_Parameters", 3)]
        [MainProperty(true)]
        [SortedPropertyAttribute(5)]
        public int RingCount
        {
            get { return ringCount; }
            set { ringCount = value; }
        }

        #endregion //Properties

        /// <summary>
        /// Formats with the invariant culture, so a count of 12 always renders as "12". The start
        /// and end markup arguments are not used in the text.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            return string.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("MacroRule_Text_PortCondition"),
                RingCount);
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool ruleIsOk = true;
            // Inclusive bounds: 0 and 257 are rejected, while 1 and 256 are accepted.
            if (RingCount < 1 || RingCount > 256)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_RingCount") +
                    Environment.NewLine;
                ruleIsOk = false;
            }
            return ruleIsOk;
        }
    }
}
