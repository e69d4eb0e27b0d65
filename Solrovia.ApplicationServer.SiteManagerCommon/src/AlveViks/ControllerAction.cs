/*
 * Defines a macro action rule whose subject is the controller that owns the macro, edited through
 * a property grid. A rule can set a controller category with a status transition, hand off to a
 * nested remote action, or both. Choosing RemoteAlveVikType builds a fresh nested rule of the
 * matching action type, and reading RemoteAction binds that rule to a macro that shares this
 * macro's controller and site. The private converters enable or disable grid properties from the
 * current state. GetRuleMarkup renders the rule as marked-up text, and ValidateData gathers every
 * error, the nested rule's included, into Macro.ErrorMessage.
 */
#pragma warning disable 1591

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Messaging;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class ControllerAction : MacroActionRule
    {
        /// <summary>
        /// Nested rule built by the RemoteAlveVikType setter or assigned through RemoteAction; null
        /// while no remote type is chosen.
        /// </summary>
        private MacroActionRule remoteAction;

        /// <summary>
        /// True when this instance is itself the nested rule of another ControllerAction;
        /// RemoteActionDependentEnumConverter then reports BroadcastType and RemoteAlveVikType as
        /// disabled for it.
        /// </summary>
        private bool usedByRemoteAction;

        /// <summary>
        /// Backing value for RemoteAlveVikType; it is kept apart from remoteAction, and assigning
        /// RemoteAction directly does not update it.
        /// </summary>
        private OpenAlveVikType remoteObjectType;

        public ControllerAction()
        {
        }

        /// <summary>
        /// Lets a caller mark the instance as nested from the start; the RemoteAction getter sets
        /// the same flag on any ControllerAction it returns.
        /// </summary>
        public ControllerAction(bool usedByRemoteAction)
        {
            this.usedByRemoteAction = usedByRemoteAction;
        }

        [SortedProperty(4)]
        [LocDisplayName("CommandManagement_Controller_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Controller_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject",2)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [AlveVikType(OpenAlveVikType.controller)]
        [MainProperty(true)]
        [ReadOnly(true)]
        public override long ObjectId
        {
            // The subject is the controller owning the macro, so the value is read from
            // Macro.ParentId and assignments are ignored; ValidateData fails on it only when that
            // parent id is 0.
            get
            {
                return Macro.ParentId;
            }
            set { }
        }

        [LocCategory("AlveVik_Category_Identification")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.controller; }
        }

        /// <summary>
        /// Anything but None makes StatusTransition editable and adds the category sentence in
        /// GetRuleMarkup; RefreshProperties.All makes the grid re-query the enabled state after a
        /// change.
        /// </summary>
        [SortedProperty(5)]
        [LocDisplayName("MacroRule_Display_ControllerCategory")]
        [LocDescription("MacroRule_Description_ControllerCategory")]
        [LocCategory("MacroRule_Category_Parameters",3)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_ControllerActionCategory_{0}")]
        [MainProperty(true)]
        [RefreshProperties(RefreshProperties.All)]
        public ControllerActionCategory ControllerCategory
        {
            get;

            set;
        }

        /// <summary>
        /// Editable only while ControllerCategory is not None, as decided by
        /// ControllerCategoryDependentEnumConverter.
        /// </summary>
        [SortedProperty(6)]
        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [TypeConverter(typeof(ControllerCategoryDependentEnumConverter))]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(2)]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [MainProperty(true)]
        public StatusConditionTransition StatusTransition
        {
            get;

            set;
        }

        [SortedProperty(7)]
        [LocDisplayName("MacroRule_Display_RemoteAlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Miscellaneous",4)]
        [TypeConverter(typeof(RemoteActionDependentEnumConverter))]
        // Use this attribute to modify the resource string key to wanted enum value
        [SolroviaResourceEnum("OpenAlveVikType_{0}", AllowedValues = new object[] {
            OpenAlveVikType.undefined,
            OpenAlveVikType.area,
            OpenAlveVikType.input,
            OpenAlveVikType.output,
            OpenAlveVikType.timer,
            OpenAlveVikType.trigger,
            OpenAlveVikType.reader,
            OpenAlveVikType.door,
            OpenAlveVikType.keypad,
            OpenAlveVikType.counter,
            OpenAlveVikType.cardtype,
            OpenAlveVikType.powersupply,
            OpenAlveVikType.vault,
            OpenAlveVikType.serialport,
            OpenAlveVikType.camera,
            OpenAlveVikType.controller,
            OpenAlveVikType.elevator,
            OpenAlveVikType.device
            })]
        [MainProperty(false)]
        [RefreshProperties(RefreshProperties.All)]
        public OpenAlveVikType RemoteAlveVikType
        {
            get
            {
                return remoteObjectType;
            }
            // Every assignment throws away the current nested rule and builds a new empty one,
            // even when the type is unchanged, so remote settings edited before are lost;
            // undefined clears it to null. A value with no case below changes remoteObjectType but
            // leaves remoteAction as it was.
            set
            {
                remoteObjectType = value;

                switch (remoteObjectType)
                {
                    case OpenAlveVikType.undefined:
                        remoteAction = null;
                        break;

                    case OpenAlveVikType.area:
                        remoteAction = new AreaAction();
                        break;

                    case OpenAlveVikType.input:
                        remoteAction = new InputAction();
                        break;

                    case OpenAlveVikType.output:
                        remoteAction = new OutputAction();
                        break;

                    case OpenAlveVikType.timer:
                        remoteAction = new TimerAction();
                        break;

                    case OpenAlveVikType.trigger:
                        remoteAction = new TriggerAction();
                        break;

                    case OpenAlveVikType.reader:
                        remoteAction = new ReaderAction();
                        break;

                    case OpenAlveVikType.door:
                        remoteAction = new DoorAction();
                        break;

                    case OpenAlveVikType.keypad:
                        remoteAction = new KeypadAction();
                        break;

                    case OpenAlveVikType.counter:
                        remoteAction = new Counteraction();
                        break;

                    case OpenAlveVikType.cardtype:
                        remoteAction = new CardTypeAction();
                        break;

                    case OpenAlveVikType.powersupply:
                        remoteAction = new PowerSupplyAction();
                        break;

                    case OpenAlveVikType.vault:
                        remoteAction = new VaultAction();
                        break;

                    case OpenAlveVikType.serialport:
                        remoteAction = new PortAction();
                        break;

                    case OpenAlveVikType.camera:
                        remoteAction = new CameraAction();
                        break;

                    // Picking controller nests another ControllerAction; the RemoteAction getter
                    // later flags it as UsedByRemoteAction.
                    case OpenAlveVikType.controller:
                        remoteAction = new ControllerAction();
                        break;

                    case OpenAlveVikType.elevator:
                        remoteAction = new ElevatorAction();
                        break;

                    case OpenAlveVikType.device:
                        remoteAction = new DeviceAction();
                        break;
                }
            }
        }

        /// <summary>
        /// Disabled for a nested ControllerAction; Specific is the value that enables the
        /// RemoteSite list and makes ValidateData require RemoteSite above 0.
        /// </summary>
        [SortedProperty(8)]
        [LocDisplayName("MacroRule_Display_BroadcastType")]
        [LocDescription("MacroRule_Description_BroadcastType")]
        [LocCategory("AlveVik_Category_Miscellaneous",4)]
        [TypeConverter(typeof(RemoteActionDependentEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_RemoteBroadcastType_{0}")]
        [MainProperty(false)]
        [RefreshProperties(RefreshProperties.All)]
        public RemoteBroadcastType BroadcastType
        {
            get;

            set;
        }

        /// <summary>
        /// Target site id; when above 0 it overrides the site of the nested rule's macro on each
        /// read of RemoteAction.
        /// </summary>
        [SortedProperty(9)]
        [LocDisplayName("MacroRule_Display_Site")]
        [LocDescription("MacroRule_Description_Site")]
        [LocCategory("AlveVik_Category_Miscellaneous",4)]
        [TypeConverter(typeof(SiteConverter))]
        [MainProperty(false)]
        [RefreshProperties(RefreshProperties.All)]
        public long RemoteSite
        {
            get;

            set;
        }

        [SortedProperty(10)]
        [LocDisplayName("MacroRule_Display_RemoteAction")]
        [LocDescription("MacroRule_Description_RemoteAction")]
        [LocCategory("AlveVik_Category_Miscellaneous",4)]
        [MainProperty(false)]
        public MacroActionRule RemoteAction
        {
            // The nested rule is prepared on every read, not at assignment, so the grid and
            // ValidateData both get it bound to a macro.
            get
            {
                if (remoteAction != null)
                {
                    // A missing macro is created with this macro's site; a macro the nested rule
                    // already has keeps its own site unless RemoteSite overrides it below.
                    if (remoteAction.Macro == null)
                    {
                        remoteAction.Macro = new Macro();
                        remoteAction.Macro.SiteId = this.Macro.SiteId;
                    }

                    // The nested macro shares this macro's controller object when it has none of
                    // its own.
                    if (remoteAction.Macro.Controller == null)
                        remoteAction.Macro.Controller = this.Macro.Controller;

                    // Example: this.Macro.SiteId is 3; with RemoteSite 0 a newly created nested
                    // macro keeps 3, with RemoteSite 7 it becomes 7.
                    if (RemoteSite > 0)                    
                        remoteAction.Macro.SiteId = RemoteSite;

                    // UsedByRemoteAction is skipped by XML serialization, so the flag is set again
                    // here on every read.
                    ControllerAction controllerAction = remoteAction as ControllerAction;
                    if (controllerAction != null)
                        controllerAction.UsedByRemoteAction = true;
                }
                return remoteAction;
            }
            set
            {
                remoteAction = value;
            }
        }

        /// <summary>
        /// Not written by XML serialization and hidden from the grid; the RemoteAction getter
        /// re-marks nested instances.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [System.ComponentModel.Browsable(false)]
        public bool UsedByRemoteAction
        {
            get { return usedByRemoteAction; }
            set { usedByRemoteAction = value; }
        }

        /// <summary>
        /// Enables StatusTransition only when a controller category is chosen; an instance that is
        /// not a ControllerAction gives false.
        /// </summary>
        private class ControllerCategoryDependentEnumConverter : SolroviaResourceEnumConverter
        {
            public ControllerCategoryDependentEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ControllerAction controllerAction = context.Instance as ControllerAction;
                if (controllerAction != null)
                {
                    bool selected = controllerAction.ControllerCategory != ControllerActionCategory.None ? true : false;
                    return selected;
                }
                return false;
            }
        }
        
        /// <summary>
        /// Enables BroadcastType and RemoteAlveVikType unless the edited ControllerAction is nested
        /// under another one.
        /// </summary>
        private class RemoteActionDependentEnumConverter : SolroviaResourceEnumConverter
        {
            public RemoteActionDependentEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ControllerAction controllerAction = context.Instance as ControllerAction;
                if (controllerAction != null)
                {
                    bool selected = controllerAction.usedByRemoteAction ? false : true;
                    return selected;
                }
                return false;
            }
        }

        /// <summary>
        /// Offers the controller's sites as RemoteSite choices, and only while BroadcastType is
        /// Specific.
        /// </summary>
        private class SiteConverter : BaseDatabaseIdConverter
        {
            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                // Starts false, so a non-ControllerAction instance or an exception leaves the list
                // unsupported; errors go to the instance's display provider and are not rethrown.
                bool isEnabled = false;
                try
                {
                    ControllerAction controllerAction = context.Instance as ControllerAction;
                    if (controllerAction != null)
                    {
                        isEnabled = controllerAction.BroadcastType == RemoteBroadcastType.Specific ? true : false;
                    }
                }
                catch (Exception exc)
                {
                    ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                }
                return isEnabled;
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                ControllerAction controllerAction = null;
                if (context != null)
                    controllerAction = context.Instance as ControllerAction;
                if (controllerAction != null)
                {
                    try
                    {
                        // A missing macro, controller or site table throws here into the catch
                        // below.
                        System.Data.DataTable controllerSiteTable = controllerAction.Macro.Controller.GetSiteCollectionNodeChild();

                        // Clearing first stops entries from an earlier call from doubling; each
                        // row maps a display text to its SiteId, so SiteNumber 12 with SiteName
                        // Lobby gives "12. Lobby". An exception partway leaves the rows added so
                        // far.
                        List.Clear();
                        foreach (System.Data.DataRow siteRow in controllerSiteTable.Rows)
                        {
                            StringBuilder displayText = new StringBuilder();
                            displayText.Append(siteRow["SiteNumber"]);
                            displayText.Append(". ");
                            displayText.Append(siteRow["SiteName"]);
                            // The cast needs the SiteId column to hold a boxed long; any other
                            // type throws InvalidCastException, caught below.
                            List.Add(displayText.ToString(), (long)siteRow["SiteId"]);
                        }
                    }
                    catch (Exception exc)
                    {
                        if (context != null)
                        {
                            ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(exc);
                        }
                    }
                }

                // Without a ControllerAction the list is returned as it stood after the last call.
                return new TypeConverter.StandardValuesCollection(List.Values);
            }

            [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // Typed-in values are accepted under the same rule as the drop-down: only while
                // BroadcastType is Specific.
                bool canConvert = GetStandardValuesSupported(context);
                return canConvert;
            }
        }

        /// <summary>
        /// Builds the text from up to four parts: the start sentence naming the controller, the
        /// category sentence when ControllerCategory is not None, the MacroRule_Text_Extra part,
        /// and the remote sentence when RemoteAlveVikType is not undefined. Category only gives
        /// Start+Category, remote only gives Start+Remote, and both give
        /// Start+Category+Extra+Remote.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder text = new StringBuilder();
            string resourceId;
            resourceId = "MacroRule_Text_ControllerAction_Start";
            string objectData = GetObjectName();
            string formatString = MacroRule.GetResourceStringWithMarkupParameters(resourceId, startMarkup, endMarkup, objectData);
            text.Append(formatString);

            if (ControllerCategory != ControllerActionCategory.None)
            {
                resourceId = "MacroRule_Text_ControllerAction_Category";
                string category = GetPropertyString("ControllerCategory");
                string transition = GetPropertyString("StatusTransition");
                string controllerMsg = MacroRule.GetResourceStringWithMarkupParameters(resourceId, startMarkup, endMarkup, category, transition);
                text.Append(controllerMsg);

                // Extra sits between the category and remote sentences, so it appears only when
                // both are present.
                if (RemoteAlveVikType != OpenAlveVikType.undefined)
                    addExtra(text, startMarkup, endMarkup);
            }

            if (RemoteAlveVikType != OpenAlveVikType.undefined)
            {
                resourceId = "MacroRule_Text_ControllerAction_Remote";
                string remoteRuleType = GetPropertyString("RemoteAlveVikType");
                string remoteMsg = MacroRule.GetResourceStringWithMarkupParameters(resourceId, startMarkup, endMarkup, remoteRuleType);
                text.Append(remoteMsg);
            }

            return text.ToString();
        }

        /// <summary>
        /// Runs every check and does not stop at the first failure; each failed check appends one
        /// resource message and a newline to Macro.ErrorMessage, and any failure makes the result
        /// false.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;
            string type = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired", type, order, objectType)
                                      + Environment.NewLine;
                valid = false;
            }

            // At least one feature is needed: a controller category or a remote action type.
            if (ControllerCategory == ControllerActionCategory.None && RemoteAlveVikType == OpenAlveVikType.undefined)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_OneStateRequired", type, order, objectType)
                                      + Environment.NewLine;
                valid = false;
            }

            if (RemoteAlveVikType != OpenAlveVikType.undefined)
            {
                // Only Specific broadcasts need a site; other broadcast types pass with RemoteSite
                // 0.
                if (BroadcastType == RemoteBroadcastType.Specific
                    && RemoteSite <= 0)
                {
                    Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_SiteNotSet", type, order, objectType)
                                          + Environment.NewLine;
                    valid = false;
                }
            }

            if (RemoteAlveVikType != OpenAlveVikType.undefined)
            {
                // Reading RemoteAction binds the nested rule to a macro first, so its errors land
                // in that macro's ErrorMessage and are copied into this one.
                if (!RemoteAction.ValidateData(rules))
                {
                    Macro.ErrorMessage += RemoteAction.Macro.ErrorMessage;
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Appends the MacroRule_Text_Extra resource text, passing as parameters a one-element
        /// array whose entry is null.
        /// </summary>
        private static void addExtra(StringBuilder text, string startMarkup, string endMarkup)
        {
            string resourceId;
            resourceId = "MacroRule_Text_Extra";

            string bodyMsg = MacroRule.GetResourceStringWithMarkupParameters(resourceId, startMarkup, endMarkup, new string[1]);
            text.Append(bodyMsg);
        }
    }
}
#pragma warning restore 1591
