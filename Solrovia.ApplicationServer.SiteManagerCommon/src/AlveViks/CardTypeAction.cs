/*
 * Describes a macro action that applies a card status to one card-type object. The grid edits
 * ObjectId and CardStatus, GetRuleMarkup renders them as one localized sentence, and ValidateData
 * requires both to be set, reporting each failure through Macro.ErrorMessage.
 */
#region Using

using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using Solrovia.Messaging;
using Solrovia.Core.Attributes;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;
using VisualHint.SmartPropertyGrid;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class CardTypeAction : MacroActionRule
    {

        #region Properties

        #region General

        /// <summary>
        /// Redeclared to attach grid metadata tagged with the card type; the value stays in the
        /// base class, and ValidateData treats 0 as no object chosen.
        /// </summary>
        [LocDisplayName("CommandManagement_CardType_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_CardType_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [AlveVikType(OpenAlveVikType.CardType)]
        public override long ObjectId
        {
            get { return base.ObjectId; }
            set
            {
                base.ObjectId = value;
            }
        }

        #endregion

        #region Identification

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.CardType; }
        }

        #endregion

        #region Enum Logic

        /// <summary>
        /// Auto-property with no cascade or lock; ValidateData treats None as unset.
        /// </summary>
        [LocDisplayName("MacroRule_Display_CardStatus")]
        [LocDescription("MacroRule_Description_CardStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_CardStatusType_{0}")]
        public CardStatusType CardStatus { get; set; }

        #endregion


        #endregion        

        #region Rule Public Methods

        #region GetRuleMarkup
        /// <summary>
        /// Produces a single clause with no separators; the resource receives the status first and
        /// the object name second, so its placeholders must follow that order.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder rm = new StringBuilder();
            string objectName = GetObjectName();
            string rmResName = "MacroRule_Text_CardTypeAction_Start";
            string cardStatus = GetPropertyString("CardStatus");
            string rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, cardStatus, objectName);
            rm.Append(rmResString);

            return rm.ToString();
        } 
        #endregion

        #region ValidateData
        /// <summary>
        /// Follows the same scheme as CameraAction.ValidateData: the result starts true, and each
        /// failed check appends a localized line built from the rule type, order and object type to
        /// Macro.ErrorMessage and makes the result false, so both errors can be reported together.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool dataBad = true;

            string dataType = GetPropertyString("RuleType");
            string dataOrder = GetPropertyString("Order");
            string dataObject = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            { // No Object
                Macro.ErrorMessage += Solrovia.ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired", dataType, dataOrder, dataObject) + Environment.NewLine;
                dataBad = false;
            }

            // Atleast 1 of the fields must be set
            if (CardStatus == CardStatusType.None)
            {
                Macro.ErrorMessage += Solrovia.ResourceManagement.ResourceManager.GetString("Macro_Error_OneStateRequired", dataType, dataOrder, dataObject) + Environment.NewLine;
                dataBad = false;
            }

            return dataBad;
        }
        #endregion

        #endregion

    }
}
