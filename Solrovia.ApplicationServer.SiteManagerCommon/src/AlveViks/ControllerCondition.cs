/*
 * Defines a macro condition rule on the status of the controller that owns the macro. StatusType
 * picks which of three status collections, graphic, network or panel, the condition uses. Setting
 * it clears the other two, and the three private converters enable only the matching collection in
 * the property grid. GetRuleMarkup renders the controller, transition, status type and chosen
 * statuses as marked-up text, and ValidateData requires at least one status entry in any
 * collection.
 */
#pragma warning disable 1591

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Messaging;
using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class ControllerCondition : MacroConditionRule
    {
        /// <summary>
        /// Selects the active collection; GetRuleMarkup reads this field directly to choose which
        /// statuses to render.
        /// </summary>
        private ControllerStatusType statusType;

        /// <summary>
        /// Each collection starts as an empty instance, so the StatusType setter can clear the
        /// other two before any is assigned; the public setters accept any value, null included.
        /// </summary>
        private ControllerGraphicStatusCollection graphicStatus = new ControllerGraphicStatusCollection();

        private ControllerNetworkStatusCollection networkStatus = new ControllerNetworkStatusCollection();

        private ControllerPanelStatusCollection panelStatus = new ControllerPanelStatusCollection();

        /// <summary>
        /// Editable only while StatusType is GraphicStatus, per GraphicStatusEnumConverter.
        /// </summary>
        [SortedProperty(9)]
        [LocDisplayName("MacroRule_Display_GraphicStatus")]
        [LocDescription("MacroRule_Description_GraphicStatus")]
        [LocCategory("MacroRule_Category_Parameters",9)]
        [TypeConverter(typeof(GraphicStatusEnumConverter))]
        [MainProperty(true)]
        [SolroviaResourceEnum(EnumType=typeof(ControllerGraphicStatus))]
        [Editor(typeof(CheckedListBoxEditor<ControllerGraphicStatus>), typeof(System.Drawing.Design.UITypeEditor))]
        public ControllerGraphicStatusCollection GraphicStatus
        {
            get
            {
                return graphicStatus;
            }
            set
            {
                graphicStatus = value;
            }
        }

        /// <summary>
        /// Editable only while StatusType is NetworkStatus, per NetworkStatusEnumConverter.
        /// </summary>
        [SortedProperty(10)]
        [LocDisplayName("MacroRule_Display_NetworkStatus")]
        [LocDescription("MacroRule_Description_NetworkStatus")]
        [LocCategory("MacroRule_Category_Parameters",10)]
        [TypeConverter(typeof(NetworkStatusEnumConverter))]
        [MainProperty(true)]
        [SolroviaResourceEnum(EnumType = typeof(ControllerNetworkStatus))]
        [Editor(typeof(CheckedListBoxEditor<ControllerNetworkStatus>), typeof(System.Drawing.Design.UITypeEditor))]
        public ControllerNetworkStatusCollection NetworkStatus
        {
            get
            {
                return networkStatus;
            }
            set
            {
                networkStatus = value;
            }
        }

        [LocDisplayName("CommandManagement_Controller_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Controller_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject",5)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [SortedProperty(5)]
        [AlveVikType(OpenAlveVikType.controller)]
        [MainProperty(true)]
        [ReadOnly(true)]
        public override long ObjectId
        {
            // The subject is the controller owning the macro: the value is read from
            // Macro.ParentId and assignments are ignored.
            get
            {
                return Macro.ParentId;
            }
            set { }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.controller; }
        }

        /// <summary>
        /// Editable only while StatusType is PanelStatus, per PanelStatusEnumConverter.
        /// </summary>
        [LocDisplayName("MacroRule_Display_PanelStatus")]
        [LocDescription("MacroRule_Description_PanelStatus")]
        [LocCategory("MacroRule_Category_Parameters",11)]
        [TypeConverter(typeof(PanelStatusEnumConverter))]
        [SortedProperty(11)]
        [MainProperty(true)]
        [SolroviaResourceEnum(EnumType = typeof(ControllerPanelStatus))]
        [Editor(typeof(CheckedListBoxEditor<ControllerPanelStatus>), typeof(System.Drawing.Design.UITypeEditor))]
        public ControllerPanelStatusCollection PanelStatus
        {
            get
            {
                return panelStatus;
            }
            set
            {
                panelStatus = value;
            }
        }

        [SortedProperty(7)]
        [LocDisplayName("MacroRule_Display_StatusType")]
        [LocDescription("MacroRule_Description_StatusType")]
        [LocCategory("MacroRule_Category_Parameters",7)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(3)]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public ControllerStatusType StatusType
        {
            get
            {
                return statusType;
            }
            // Keeps only the chosen kind filled by emptying the other two collections, so
            // switching from network to panel, for example, drops any network statuses already
            // picked. A null collection for the chosen kind is replaced by an empty one. A value
            // matching none of the three kinds changes no collection.
            set
            {
                statusType = value;
                if (statusType == ControllerStatusType.GraphicStatus)
                {
                    if (graphicStatus == null)
                        graphicStatus = new ControllerGraphicStatusCollection();

                    networkStatus.Clear();
                    panelStatus.Clear();
                }

                if (statusType == ControllerStatusType.NetworkStatus)
                {
                    if (networkStatus == null)
                        networkStatus = new ControllerNetworkStatusCollection();

                    graphicStatus.Clear();
                    panelStatus.Clear();
                }

                if (statusType == ControllerStatusType.PanelStatus)
                {
                    if (panelStatus == null)
                        panelStatus = new ControllerPanelStatusCollection();

                    graphicStatus.Clear();
                    networkStatus.Clear();
                }
            }
        }

        /// <summary>
        /// GetRuleMarkup turns this value's name into a resource key rather than using the grid's
        /// resource pattern.
        /// </summary>
        [SortedProperty(6)]
        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters",6)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(2)]
        [SolroviaResourceEnum("{1}_Transition_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [MainProperty(true)]
        public StatusConditionTransition StatusTransition
        {
            get;

            set;
        }

        /// <summary>
        /// This converter and the two below enable their collection only when StatusType names it,
        /// and give false for any instance that is not a ControllerCondition.
        /// </summary>
        private class GraphicStatusEnumConverter : SolroviaResourceEnumConverter
        {
            public GraphicStatusEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ControllerCondition controllerCondition = context.Instance as ControllerCondition;
                if (controllerCondition != null)
                {
                    return controllerCondition.StatusType == ControllerStatusType.GraphicStatus;
                }

                return false;
            }
        }

        private class NetworkStatusEnumConverter : SolroviaResourceEnumConverter
        {
            public NetworkStatusEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ControllerCondition controllerCondition = context.Instance as ControllerCondition;
                if (controllerCondition != null)
                {
                    return controllerCondition.StatusType == ControllerStatusType.NetworkStatus;
                }

                return false;
            }
        }

        private class PanelStatusEnumConverter : SolroviaResourceEnumConverter
        {
            public PanelStatusEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ControllerCondition controllerCondition = context.Instance as ControllerCondition;
                if (controllerCondition != null)
                {
                    return controllerCondition.StatusType == ControllerStatusType.PanelStatus;
                }

                return false;
            }
        }

        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string resourceId = "MacroRule_Text_ControllerCondition";
            string objectData = GetObjectName();
            // Example: a StatusTransition value named X gives the key
            // StatusConditionTransition_Condition_X, looked up directly in the resource manager.
            string transition = "StatusConditionTransition_Condition_" + StatusTransition.ToString();
            string transitionString = ResourceManagement.ResourceManager.GetString(transition);
            string statusType = GetPropertyString("StatusType");
            string status;
            // Any StatusType other than graphic or network falls through to the panel collection.
            if (this.statusType == ControllerStatusType.GraphicStatus)
            {
                status = GetPropertyString("GraphicStatus");
            }
            else if (this.statusType == ControllerStatusType.NetworkStatus)
            {
                status = GetPropertyString("NetworkStatus");
            }
            else
            {
                status = GetPropertyString("PanelStatus");
            }
            // Parameters go in the order controller name, transition text, status type name,
            // chosen statuses.
            string formatString = MacroRule.GetResourceStringWithMarkupParameters(resourceId, startMarkup, endMarkup, objectData, transitionString, statusType, status);
            return formatString;
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;
            string type = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");
            // Null and empty collections count the same. The check ignores StatusType, so any
            // non-empty collection passes; the setter's clearing normally leaves only the chosen
            // one filled.
            if ((graphicStatus == null || graphicStatus.Count == 0)
                && (networkStatus == null || networkStatus.Count == 0)
                && (panelStatus == null || panelStatus.Count == 0))
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_OneStatusRequired", type, order, objectType)
                                      + Environment.NewLine;
                valid = false;
            }

            return valid;
        }
    }
}
#pragma warning restore 1591
