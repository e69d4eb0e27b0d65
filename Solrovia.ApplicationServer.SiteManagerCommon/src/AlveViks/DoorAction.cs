/*
 * Defines a macro action rule on a door of the site. It carries an isolation status, a door action
 * category, and a status transition mode for that category. Setting Isolated clears the category,
 * and the two nested converters disable the category and transition editors while the door is
 * isolated or has no category. RefreshProperties.All on these properties makes the grid re-read
 * that enablement after each edit. GetRuleMarkup joins several resource fragments into the rule
 * text, and ValidateData reports missing inputs through Macro.ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class DoorAction : MacroActionRule
    {
        private IsolatedStatus isolated;
        private DoorActionCategory doorCategory;

        /// <summary>
        /// Enables the StatusTransition editor only when a category is chosen and the door is not
        /// isolated. Any instance that is not a DoorAction gets a disabled editor.
        /// </summary>
        private class StatusTransitionDependentConverter : SolroviaResourceEnumConverter
        {
            public StatusTransitionDependentConverter(Type type) 
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                DoorAction doorAction = context.Instance as DoorAction;
                if (doorAction != null)
                {
                    return (doorAction.DoorCategory != DoorActionCategory.None && doorAction.IsolatedStatus != IsolatedStatus.Isolated) ? true : false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Enables the DoorCategory editor unless the door is Isolated, which matches the setter
        /// that clears the category in that case.
        /// </summary>
        private class DoorCategoryConverter : SolroviaResourceEnumConverter
        {
            public DoorCategoryConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                DoorAction doorAction = context.Instance as DoorAction;
                if (doorAction != null)
                {
                    return (doorAction.IsolatedStatus != IsolatedStatus.Isolated);
                }
                else
                {
                    return false;
                }
            }
        }

        [LocDisplayName("CommandManagement_Door_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Door_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Door)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        public override long ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.Door; }
        }

        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_IsolatedStatus")]
        [LocDescription("MacroRule_Description_IsolatedStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public IsolatedStatus IsolatedStatus
        {
            get { return isolated; }
            set
            {
                isolated = value;
                // Only the category field is cleared, so StatusTransition keeps its value even
                // though its editor becomes disabled.
                if (isolated == IsolatedStatus.Isolated)
                {
                    doorCategory = DoorActionCategory.None;
                }
            }
        }

        [LocDisplayName("MacroRule_Display_DoorCategory")]
        [LocDescription("MacroRule_Description_DoorCategory")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(DoorCategoryConverter))]
        [SolroviaResourceEnum("Macro_Enum_DoorActionCategory_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public DoorActionCategory DoorCategory
        {
            get { return doorCategory; }
            set { doorCategory = value; }
        }


        /// <summary>
        /// The resource pattern uses Mode wording where the condition rules use Event.
        /// GetRuleMarkup shows this value only when a category is set.
        /// </summary>
        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [TypeConverter(typeof(StatusTransitionDependentConverter))]
        [PropertyHeightMultiplier(2)]
        [RefreshProperties(RefreshProperties.All)]
        public StatusConditionTransition StatusTransition { get; set; }

        /// <summary>
        /// Builds the text from up to four parts: the door start text, the isolation text when
        /// IsolatedStatus is not None, a connector when a category is also set, and then the
        /// category text with its transition. For example, a non-None status other than Isolated
        /// plus a category produces all four parts. Isolated produces only the first two, because
        /// its setter cleared the category.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();

            string name = GetObjectName();
            string resource = "MacroRule_Text_DoorAction_Start";
            string str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { name });
            sb.Append(str);

            if (IsolatedStatus != IsolatedStatus.None)
            {
                resource = "MacroRule_Text_DoorAction_Isolate";
                string istate = GetPropertyString("IsolatedStatus");
                str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { istate });
                sb.Append(str);

                if (DoorCategory != DoorActionCategory.None)
                {
                    resource = "MacroRule_Text_Extra";
                    // The connector resource takes one parameter, passed here as a single null
                    // entry.
                    str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new string[1]);
                    sb.Append(str);
                }
            }

            if (DoorCategory != DoorActionCategory.None)
            {
                resource = "MacroRule_Text_DoorAction_Category";
                string category = GetPropertyString("DoorCategory");
                string transition = GetPropertyString("StatusTransition");
                str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { category, transition });
                sb.Append(str);
            }


            return sb.ToString();
        }

        /// <summary>
        /// The state check accepts either an isolation status or a category. Both checks run, so
        /// every missing input is reported before false is returned.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool result = true;

            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", new[] { ruleType, order, objectType }) + Environment.NewLine;
                result = false;
            }

            if (IsolatedStatus == IsolatedStatus.None && DoorCategory == DoorActionCategory.None)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneStateRequired", new[] { ruleType, order, objectType }) + Environment.NewLine;
                result = false;
            }
            return result;
        }
    }
}
