/*
 * Describes a macro action that reacts to input states in one of two exclusive modes: a single
 * input chosen by ObjectId, or an input category combined with a set of areas. The setters of
 * InputCategory, ObjectId, DisabledStatus and IsolatedStatus clear the values that no longer apply
 * after a change. The nested converters and the editor read the same fields to enable only the
 * matching properties in the grid. GetRuleMarkup chains one text clause per chosen condition, and
 * ValidateData applies different requirements to each mode, appending messages to the owning
 * macro.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Core;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// The InputAction class is used to set trigger options for the macro, including category, value and input object.
    /// </summary>
    [Serializable()]
    public class InputAction : MacroActionRule
    {
        #region Areas
        /// <summary>
        /// Areas are used only in category mode and are cleared when a specific input is chosen.
        /// </summary>
        private Int64Collection areas = new Int64Collection();
        /// <summary>
        /// Gets or sets the areas.
        /// </summary>
        [LocDisplayName("MacroRule_Display_Areas")]
        [LocDescription("MacroRule_Description_Areas")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Area)]
        [TypeConverter(typeof(AreasConverter))]
        [Editor(typeof(AreasEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Int64Collection Areas
        {
            get { return areas; }
            set { areas = value; }
        }
        #endregion

        #region DisabledStatus
        /// <summary>
        /// Setting this field to Disabled also clears the state value, and the field is reset to
        /// None when a category is chosen.
        /// </summary>
        private DisabledStatus disabled;
        /// <summary>
        /// Gets or sets a value indicating whether the input value must be enabled or disabled to meet the criteria of the action.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_DisabledStatus")]
        [LocDescription("MacroRule_Description_DisabledStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [TypeConverter(typeof(DisabledStatusEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public DisabledStatus DisabledStatus
        {
            get { return disabled; }
            set
            {
                disabled = value;
                // A disabled input is not matched on its state, so the state value is dropped;
                // StateValueEnumConverter also locks it while the input is Disabled.
                if (disabled == DisabledStatus.Disabled)
                {
                    this.stateValue = StatusCondition.None;
                }
            }
        } 
        #endregion

        #region InputCategory
        /// <summary>
        /// None means single-input mode; any other value switches the rule to category mode.
        /// </summary>
        private MainCategory inputCategory = MainCategory.None;
        /// <summary>
        /// Gets or sets the category of the input to which the action should respond.
        /// </summary>
        [LocDisplayName("MacroRule_Display_InputCategory")]
        [LocDescription("MacroRule_Description_InputCategory")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(InputCondition.MainCategoryEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_MainCategory_{0}", AllowedValues = new object[] { MainCategory.Intrusion, MainCategory.Access, MainCategory.Audit, MainCategory.IntrusionWithOverride, MainCategory.AccessWithOverride })]
        [RefreshProperties(RefreshProperties.All)]
        public MainCategory InputCategory
        {
            get
            {
                return inputCategory;
            }
            set
            {
                inputCategory = value;
                // Entering category mode drops the single-input settings. ObjectId is assigned 0
                // through its property, and because the value is 0, that setter neither resets
                // inputCategory nor clears the areas, so the new category survives. The other two
                // values are written to their fields directly.
                if (inputCategory != MainCategory.None)
                {
                    this.ObjectId = 0;
                    disabled = DisabledStatus.None;
                    this.stateValue = StatusCondition.None;
                }
            }
        }

        /// <summary>
        /// Allows determination whether or not the input category has a defined value
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool InputCategorySpecified
        {
            // This follows the XmlSerializer Specified pattern: when it is false, InputCategory is
            // left out of the XML.
            get { return inputCategory != MainCategory.None; }
        } 
        #endregion

        #region IsolatedStatus
        /// <summary>
        /// This uses the plain enum converter, so it stays editable in both modes; category mode in
        /// fact requires it.
        /// </summary>
        private IsolatedStatus isolated;
        /// <summary>
        /// Gets or sets the isolated status the input must have to meet the criteria of the action.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_IsolatedStatus")]
        [LocDescription("MacroRule_Description_IsolatedStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public IsolatedStatus IsolatedStatus
        {
            get { return isolated; }
            set
            {
                isolated = value;
                // As with Disabled, an isolated input clears the state value.
                if (isolated == IsolatedStatus.Isolated)
                {
                    this.stateValue = StatusCondition.None;
                }
            }
        }
        #endregion

        #region Object Id
        /// <summary>
        /// Gets or sets the AlveVik ID of the associated AlveVik.
        /// </summary>
        [LocDisplayName("CommandManagement_Input_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Input_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [PropertyOrder(6)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Input)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public override long ObjectId
        {
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
                // A nonzero id switches to single-input mode. The category field is reset
                // directly, which avoids the InputCategory setter setting this id back to 0, and
                // the area list is emptied. Assigning 0 leaves the mode unchanged.
                if (value != 0)
                {
                    inputCategory = MainCategory.None;
                    areas.Clear();
                }
            }
        } 

        #endregion

        #region AlveVikType
        /// <summary>
        /// Gets or sets the AlveVik type. Read-only property.
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get
            {
                return OpenAlveVikType.Input;
            }
        } 
        #endregion

        #region StateValue
        /// <summary>
        /// The allowed values are None, Alarm and Normal, where None means no state condition.
        /// </summary>
        private StatusCondition stateValue;
        /// <summary>
        /// Gets or sets the input state to which the action should respond.
        /// </summary>
        [LocDisplayName("MacroRule_Display_StateValue")]
        [LocDescription("MacroRule_Description_StateValue")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(9)]
        [MainProperty(true)]
        [SolroviaResourceEnum("{1}_InputAction_{0}", AllowedValues = new object[] { StatusCondition.None, StatusCondition.Alarm, StatusCondition.Normal })]
        [TypeConverter(typeof(StateValueEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public StatusCondition StateValue
        {
            get { return stateValue; }
            set { stateValue = value; }
        }
        #endregion

        #region GetRuleMarkup

        /// <summary>
        /// Retrieves the markup that displays the values selected in the properties of the MacroRule.
        /// </summary>
        /// <param name="startMarkup">The xml markup that specifies the start markup expected.</param>
        /// <param name="endMarkup">The xml markup that specifies the end markup expected.</param>
        /// <returns>The markup for the current MacroRule.</returns>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();
            string template;
            string id, areaIds;
            // The mode decides the start template and its arguments; areaIds stays null in
            // single-input mode.
            if (this.inputCategory == MainCategory.None)
            {
                template = "MacroRule_Text_InputAction_Start";
                id = this.GetPropertyString("ObjectId");
                areaIds = null;
            }
            else
            {
                template = "MacroRule_Text_InputCategory_Start";
                id = this.GetPropertyString("InputCategory");
                areaIds = this.GetPropertyString("Areas");
            }

            // Each condition that is set adds one clause. The first clause uses the current start
            // template, and every later one switches to the Extra template.
            if (this.isolated != AlveViks.IsolatedStatus.None)
            {
                string isolatedText = this.GetPropertyString("IsolatedStatus");
                string isolatedBuilder = MacroRule.GetResourceStringWithMarkupParameters(template, startMarkup, endMarkup, isolatedText, id, areaIds);
                sb.Append(isolatedBuilder);
                template = "MacroRule_Text_InputAction_Extra";
            }

            if (this.disabled != AlveViks.DisabledStatus.None)
            {
                string disabledText = this.GetPropertyString("DisabledStatus");
                string disabledBuilder = MacroRule.GetResourceStringWithMarkupParameters(template, startMarkup, endMarkup, disabledText, id, areaIds);
                sb.Append(disabledBuilder);
                template = "MacroRule_Text_InputAction_Extra";
            }

            // The state clause is also written when no other clause was, so the text always has at
            // least one. For example, Isolated with StateValue Alarm gives Start(isolated) then
            // Extra(alarm), while all three set to None gives Start(state text).
            if (this.stateValue != StatusCondition.None || sb.Length == 0)
            {
                string stateValueText = this.GetPropertyString("StateValue");
                string stateValueBuilder = MacroRule.GetResourceStringWithMarkupParameters(template, startMarkup, endMarkup, stateValueText, id, areaIds);
                sb.Append(stateValueBuilder);
            }
            // The end template takes only the id or category text and is joined to the clauses by
            // a single space.
            template = "MacroRule_Text_InputAction_End";
            string text = MacroRule.GetResourceStringWithMarkupParameters(template, startMarkup, endMarkup, id);
            sb.Append(" ");
            sb.Append(text);
            return sb.ToString();
        }

        #endregion

        #region ValidateData

        /// <override></override>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool isValid = true;
            string macroType = this.GetPropertyString("RuleType");
            string index = this.GetPropertyString("Order");
            string actionType = this.GetPropertyString("AlveVikType");

            // This case is single-input mode with no input chosen.
            if (this.inputCategory == MainCategory.None && this.ObjectId == 0)
            {
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdOrCategoryRequired", macroType, index, actionType) + Environment.NewLine;
                isValid = false;
            }

            // Single-input mode needs at least one of the isolated, disabled or state conditions.
            if (this.inputCategory == MainCategory.None)
            {
                if (this.isolated == IsolatedStatus.None && this.disabled == DisabledStatus.None && this.stateValue == StatusCondition.None)
                {
                    this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneStateRequired", macroType, index, actionType) + Environment.NewLine;
                    isValid = false;
                }
            }
            else
            {
                // Category mode needs at least one area and an isolated status. DisabledStatus and
                // StateValue are not checked here because the InputCategory setter clears them.
                if (this.areas.Count == 0)
                {
                    this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneAreaRequired", macroType, index, actionType) + Environment.NewLine;
                    isValid = false;
                }
                if (isolated == IsolatedStatus.None)
                {
                    this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_IsolatedRequired", macroType, index, actionType) + Environment.NewLine;
                    isValid = false;
                }
            }

            return isValid;
        }

        #endregion

        #region Editors
        /// <summary>
        /// The area checklist opens as a drop-down only in category mode; in single-input mode the
        /// grid offers no editor.
        /// </summary>
        private class AreasEditor : CheckedListBoxEditor<long>
        {
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                if (IsEnabled(context))
                {
                    return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
                }
                return System.Drawing.Design.UITypeEditorEditStyle.None;
            }

            /// <summary>
            /// The editor is enabled only when the grid instance is an InputAction with a category
            /// set.
            /// </summary>
            static bool IsEnabled(ITypeDescriptorContext context)
            {
                InputAction action = context.Instance as InputAction;
                if (action != null)
                {
                    if (action.InputCategory != MainCategory.None)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else return false;
            }
        }

        /// <summary>
        /// Limits the site-object converter to category mode, for both typed text and the drop-down
        /// list.
        /// </summary>
        private class AreasConverter : AlveVikOfSiteConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return isEnabled(context) && base.CanConvertFrom(context, sourceType);
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return isEnabled(context) && base.GetStandardValuesSupported(context);
            }

            static bool isEnabled(ITypeDescriptorContext context)
            {
                InputAction action = context.Instance as InputAction;
                if (action != null)
                {
                    if (action.InputCategory != MainCategory.None)
                    {
                        return true;
                    }
                    else
                        return false;
                }
                else return false;
            }
        }
        #endregion

        #region DisabledStatusEnumConverter
        private class DisabledStatusEnumConverter : SolroviaResourceEnumConverter
        {
            public DisabledStatusEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                InputAction action = context.Instance as InputAction;
                if (action != null)
                {
                    // The disabled status applies only to a single input, not to a category.
                    return action.InputCategory == MainCategory.None;
                }
                else return false;
            }
        }
        #endregion

        #region StateValueEnumConverter
        private class StateValueEnumConverter : SolroviaResourceEnumConverter
        {
            public StateValueEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                InputAction action = context.Instance as InputAction;
                if (action != null)
                {
                    // The state value is editable only for a single input that is neither isolated
                    // nor disabled, which are the same cases in which the setters keep it.
                    return action.InputCategory == MainCategory.None && action.IsolatedStatus != IsolatedStatus.Isolated && action.DisabledStatus != DisabledStatus.Disabled;
                }
                else return false;
            }
        }
        #endregion
    }
}
