/*
 * Defines a macro action that targets one keypad, chosen by ObjectId, with a keypad category and a
 * status transition edited through the property grid. The grid attributes group and order the
 * properties. Changing KeypadCategory refreshes the grid, so the nested converter can grey out
 * StatusTransition while the category is None. GetRuleMarkup turns the settings into display text
 * from a single resource key. ValidateData appends any problems to Macro.ErrorMessage and reports
 * whether the rule is usable.
 */
using System;
using System.ComponentModel;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class KeypadAction : MacroActionRule
    {
        [LocDisplayName("CommandManagement_Keypad_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Keypad_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Keypad)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        public override long ObjectId
        {
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get
            {
                return OpenAlveVikType.Keypad;
            }
        }

        [LocDisplayName("MacroRule_Display_KeypadCategory")]
        [LocDescription("MacroRule_Description_KeypadCategory")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_KeypadActionCategory_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public KeypadActionCategory KeypadCategory { get; set; }

        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(2)]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [TypeConverter(typeof(KeypadCategoryDependentEnumConverter))]
        public StatusConditionTransition StatusTransition { get; set; }

        /// <summary>
        /// Both branches format the same resource key with the category text and the keypad name;
        /// only the third argument differs, so the resource text has to read correctly with or
        /// without a transition.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();
            string valueString = GetObjectName();

            string commonKey = "MacroRule_Text_KeypadAction_Start";
            string categoryString = GetPropertyString("KeypadCategory");
            if (KeypadCategory == KeypadActionCategory.None)
            {
                // With no category the transition has no meaning, so null is passed in place of
                // its text.
                string ruleMarkup = GetResourceStringWithMarkupParameters(commonKey, startMarkup, endMarkup, categoryString, valueString, null);
                sb.Append(ruleMarkup);
            }
            else
            {
                string transitionString = GetPropertyString("StatusTransition");
                string ruleMarkup = GetResourceStringWithMarkupParameters(commonKey, startMarkup, endMarkup, categoryString, valueString, transitionString);
                sb.Append(ruleMarkup);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Both checks run regardless of the first result, so a rule missing both keypad and
        /// category appends two lines to Macro.ErrorMessage; the three strings identify the rule
        /// inside each message.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;
            string ruleTypeString = GetPropertyString("RuleType");
            string orderString = GetPropertyString("Order");
            string alveVikTypeString = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired",
                    ruleTypeString, orderString, alveVikTypeString) + Environment.NewLine;
                valid = false;
            }
            // Check if they have at least one state
            if (KeypadCategory == KeypadActionCategory.None)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_OneStateRequired",
                    ruleTypeString, orderString, alveVikTypeString) + Environment.NewLine;
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Decides only whether StatusTransition is editable; the display of the values is
        /// inherited from SolroviaResourceEnumConverter.
        /// </summary>
        private class KeypadCategoryDependentEnumConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Initializes a new instance of the SolroviaResourceEnumConverter class for the specified type.
            /// </summary>
            /// <param name="type">An <see cref="T:System.Type" /> that represents the type of enumeration to associate with this enumeration converter.</param><exception cref="T:System.ArgumentNullException">The type parameter cannot be null. </exception><exception cref="T:System.ArgumentException">The type parameter must be an enumeration type. </exception>
            public KeypadCategoryDependentEnumConverter(Type type) : base(type) { }

            /// <summary>
            /// True if the property should be enabled (white background). False if the property should be disabled (grey background).
            /// </summary>
            /// <returns></returns>
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                // If the grid's instance is not a KeypadAction, the as-cast yields null and the
                // property is shown disabled.
                KeypadAction instance = context.Instance as KeypadAction;
                if (instance != null)
                {
                    bool enableProperty = instance.KeypadCategory != KeypadActionCategory.None;
                    return enableProperty;
                }
                return false; // Should never be reached
            }
        }
    }
}
