/*
 * Describes a macro action on one or more areas that can reset all I/O, switch the area mode with
 * a status transition, set a security level and reset the area count. The attributes on each
 * property set how the property grid labels, orders and edits it. Picking a main mode forces the
 * transition to Enter, and the nested converter greys out the transition editor for those modes.
 * GetRuleMarkup turns the chosen settings into one readable sentence. ValidateData adds errors to
 * the owning macro when no area or no action is chosen.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Xml.Serialization;

using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.ResourceManagement;

using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class AreaAction : MacroActionRule
    {
        #region Fields
        /// <summary>
        /// Starts empty, so a newly created rule reports the one-area error in ValidateData until
        /// an area is picked.
        /// </summary>
        private Int64Collection areas = new Int64Collection();
        /// <summary>
        /// Backing field for Mode, which the nested converter reads directly to decide whether the
        /// transition editor is enabled.
        /// </summary>
        private AreaMode mode;
        #endregion

        #region Public Properties
        [LocDisplayName("MacroRule_Display_Areas")]
        [LocDescription("MacroRule_Description_Areas")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Area)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [Editor(typeof(CheckedListBoxEditor<Int64>), typeof(UITypeEditor))]
        public Int64Collection Areas
        {
            get => this.areas;
            set => this.areas = value;
        }

        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_ResetAllIO")]
        [LocDescription("MacroRule_Description_ResetAllIO")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(7)]
        [MainProperty(true)]
        public bool ResetAllIO { get; set; }

        [LocDisplayName("MacroRule_Display_Mode")]
        [LocDescription("MacroRule_Description_ActionMode")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum(AllowedValues = new object[] {AreaMode.None, AreaMode.NightMode, AreaMode.DayMode,
            AreaMode.RestrictedMode, AreaMode.EngineeringMode, AreaMode.CleanerMode, AreaMode.AtmMode, AreaMode.Guard,
            AreaMode.Auxiliary1, AreaMode.Auxiliary2, AreaMode.ExitToNight,
            AreaMode.LateWork, AreaMode.AlarmConfirmation, AreaMode.TestMode,
            AreaMode.PerformSelfTest, AreaMode.ForceNightMode})]
        [RefreshProperties(RefreshProperties.All)]
        public AreaMode Mode
        {
            get => this.mode;
            // For a main mode the transition is forced to Enter. For any other mode the previous
            // transition is kept, so switching from DayMode to Guard leaves it at Enter until the
            // user changes it. RefreshProperties.All makes the grid show the forced value and the
            // new enabled state.
            set
            {
                this.mode = value;

                if (isMainMode(this.mode))
                {
                    this.StatusTransition = StatusConditionTransition.Enter;
                }
            }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType => OpenAlveVikType.Area;

        [LocDisplayName("MacroRule_Display_SecurityLevel")]
        [LocDescription("MacroRule_Description_SecurityLevel")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public AreaSecurityLevel SecurityLevel { get; set; }

        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_ResetAreaCount")]
        [LocDescription("MacroRule_Description_ResetAreaCount")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(9)]
        [MainProperty(false)]
        public bool ResetAreaCount { get; set; }

        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [TypeConverter(typeof(StatusTransitionEnumConverter))]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [PropertyHeightMultiplier(2)]
        public StatusConditionTransition StatusTransition { get; set; }

        /// <summary>
        /// Overridden to hide the value from the grid and leave it out of XML; reads and writes go
        /// straight to the base class.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override long ObjectId
        {
            get => base.ObjectId;
            set => base.ObjectId = value;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Builds the text from up to four optional parts, in a fixed order: reset I/O, mode,
        /// security level, area count. The Extra separator goes only between parts. The start text
        /// with the area list goes first. Example: with Mode NightMode, a security level set and
        /// both flags off, the result is Start + EndMode + Extra + EndSecurity.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            var textBuilder = new StringBuilder();
            string key;

            // First possible part, so it never needs a separator in front.
            if (ResetAllIO)
            {
                key = "MacroRule_Text_AreaAction_EndReset";
                var text = ResourceManager.GetString(key);

                textBuilder.Append(text);
            }

            // None means no mode change, so the mode and transition phrase is left out.
            if (Mode != AreaMode.None)
            {
                var state = GetPropertyString("StatusTransition");
                var mode = GetPropertyString("Mode");

                key = "MacroRule_Text_AreaAction_EndMode";
                var text = GetResourceStringWithMarkupParameters(key, startMarkup, endMarkup, state, mode);
                // A non-empty builder means an earlier part was added, so the separator goes in
                // front of this one.
                if (textBuilder.Length > 0)
                {
                    textBuilder.Append(ResourceManager.GetString("MacroRule_Text_AreaAction_Extra"));
                }

                textBuilder.Append(text);
            }

            // None means no security level, so this phrase is skipped.
            if (SecurityLevel != AreaSecurityLevel.None)
            {
                var level = GetPropertyString("SecurityLevel");

                key = "MacroRule_Text_AreaAction_EndSecurity";
                var text = GetResourceStringWithMarkupParameters(key, startMarkup, endMarkup, level);
                if (textBuilder.Length > 0)
                {
                    textBuilder.Append(ResourceManager.GetString("MacroRule_Text_AreaAction_Extra"));
                }

                textBuilder.Append(text);
            }

            if (ResetAreaCount)
            {
                var text = ResourceManager.GetString("MacroRule_Text_AreaAction_EndAreaCount");
                if (textBuilder.Length > 0)
                {
                    textBuilder.Append(ResourceManager.GetString("MacroRule_Text_AreaAction_Extra"));
                }

                textBuilder.Append(text);
            }

            // Built last, yet it goes in front of the collected parts in the return, so the area
            // list always opens the sentence.
            key = "MacroRule_Text_AreaAction_Start";
            var areaList = GetPropertyString("Areas");
            var beginText = GetResourceStringWithMarkupParameters(key, startMarkup, endMarkup, areaList);

            return beginText + textBuilder;
        }

        /// <summary>
        /// Runs both checks even after the first fails, so both errors can appear together. Each
        /// message is added to the macro's ErrorMessage with a trailing newline.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            var isOk = true;

            #region "Area Action Validations"

            // These values fill the placeholders of both error messages, which name the failing
            // rule.
            var type = GetPropertyString("RuleType");
            var order = GetPropertyString("Order");
            var macroObject = GetPropertyString("AlveVikType");

            if (this.areas.Count == 0)
            {
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneAreaRequired", type, order,
                    macroObject) + Environment.NewLine;

                isOk = false;
            }

            // At least one action is needed. Mode None and SecurityLevel None count as not chosen.
            if (!ResetAllIO && Mode == AreaMode.None && SecurityLevel == AreaSecurityLevel.None && !ResetAreaCount)
            {
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneStateRequired", type, order,
                        macroObject) + Environment.NewLine;

                isOk = false;
            }

            #endregion

            return isOk;
        }
        #endregion

        /// <summary>
        /// None counts as a main mode, so clearing the mode also forces Enter. Modes such as Guard,
        /// CleanerMode or the Auxiliary modes are not main modes and leave the transition editable.
        /// </summary>
        private static bool isMainMode(AreaMode mode)
        {
            switch (mode)
            {
                case AreaMode.None:
                case AreaMode.NightMode:
                case AreaMode.DayMode:
                case AreaMode.RestrictedMode:
                case AreaMode.EngineeringMode:
                case AreaMode.LateWork:
                case AreaMode.TestMode:
                case AreaMode.PerformSelfTest:
                case AreaMode.ForceNightMode:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Converter for StatusTransition that controls only whether its radio buttons are enabled.
        /// </summary>
        private class StatusTransitionEnumConverter : SolroviaResourceEnumConverter
        {
            public StatusTransitionEnumConverter(Type type) : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                // When the grid's instance is not an AreaAction, the cast yields null and the
                // editor is disabled.
                var dataObject = context.Instance as AreaAction;
                if (dataObject != null)
                {
                    return !isMainMode(dataObject.mode);
                }

                return false;
            }
        }
    }
}
