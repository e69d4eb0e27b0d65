/*
 * Holds one reader's settings as auto-properties with no logic of their own; each property carries
 * attribute metadata such as declared defaults, allowed ranges, display categories and
 * NodeRelation links to schedule, area and trigger types, for code that reads attributes.
 * DefaultValue from System.ComponentModel does not itself assign anything, so the properties hold
 * CLR defaults (0, false, null, TimeSpan.Zero) unless some code applies the declared values. The
 * #region blocks only group source text; grouping comes from Category, which here is the custom
 * CategoryAttribute brought in through the using alias.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Suppresses only the StyleCop SA1202 ordering warning for this class and has no runtime
    /// effect.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "False.  Access is ordered.")]
    public class Reader8001Configuration : ReaderConfigurationBase
    {       
        #region Installation Fields

        /// <summary>
        /// Overrides the base Id to declare a 1 to 64 range, with 1 as the declared default.
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 64)]
        public override int Id { get; set; }

        [DefaultValue(1)]
        [Category("Installation")]
        public int PointNumberOnParent { get; set; }

        [DefaultValue(ReaderCategory.Normal)]
        [Category("Installation")]
        public ReaderCategory ReaderCategory { get; set; }
       
        [DefaultValue(ReaderInterfaceType.Undefined)]
        [Category("Installation")]
        public ReaderInterfaceType ReaderInterfaceType { get; set; }

        [DefaultValue(false)]
        [Category("Advanced")]
        public bool ProcessDuringUnlocked { get; set; }

        [DefaultValue(false)]
        [Category("Advanced")]
        public bool PinBeforeCard { get; set; }

        /// <summary>
        /// ScheduleId, TemporaryScheduleId and the four Area*ScheduleId properties all carry the
        /// same NodeRelation target and a declared default of 0.
        /// </summary>
        [DefaultValue(0)]
        [Category("Schedule")]
        [NodeRelation(typeof(Reader8001Schedule))]
        public int ScheduleId { get; set; }

        [DefaultValue(0)]
        [Category("Schedule")]
        [NodeRelation(typeof(Reader8001Schedule))]
        public int TemporaryScheduleId { get; set; }

        /// <summary>
        /// DefaultValueAttribute converts the default string to a DateTime; TemporaryScheduleStop
        /// declares the same value.
        /// </summary>
        [DefaultValue(typeof(DateTime), "2000/1/1")]
        [Category("Schedule")]
        public DateTime TemporaryScheduleStart { get; set; }

        [DefaultValue(typeof(DateTime), "2000/1/1")]
        [Category("Schedule")]
        public DateTime TemporaryScheduleStop { get; set; }
        #endregion Installation Fields


        #region Area Fields

        /// <summary>
        /// This range starts at 0, unlike the range on Id, so the declared default of 0 lies inside
        /// it.
        /// </summary>
        [Category("Installation")]
        [Range(0, 64)]
        [DefaultValue(0)]
        [NodeRelation(typeof(Area8001Configuration))]
        public int AreaId { get; set; }
        #endregion


        #region Antipassback

        [Category("Antipassback")]
        [DefaultValue(AntiPassbackOperation.None)]
        public AntiPassbackOperation PassbackOperation { get; set; }

        /// <summary>
        /// The declared default of 10 lies within the 1 to 16 range.
        /// </summary>
        [Category("Antipassback")]
        [DefaultValue(10)]
        [Range(1, 16)]
        public int PassbackCount { get; set; }

        /// <summary>
        /// 15 * 60 * 1000 is 900000, inside the 60000 to 3600000 range; read as milliseconds, that
        /// is 15 minutes within a range of 1 minute to 1 hour. The default and the range are plain
        /// integers even though the property is a TimeSpan.
        /// </summary>
        [Category("Antipassback")]
        [DefaultValue(15 * 60 * 1000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.MinutesSeconds)]
        [Range(60000, 3600000)]       
        public TimeSpan PassbackTime { get; set; }

        [DefaultValue(false)]
        [Category("Antipassback")]
        public bool ClearPassback { get; set; }
        #endregion Antipassback

        /// <summary>
        /// This property is declared after the Antipassback region ends, but its Category attribute
        /// still files it under Antipassback, because regions do not affect grouping.
        /// </summary>
        [DefaultValue(false)]
        [Category("Antipassback")]
        public bool ClusteredAntiPassback { get; set; }

        [DefaultValue(false)]
        [Category("Advanced")]
        public bool EnableHeartbeat { get; set; }

        #region Keypad

        /// <summary>
        /// Sits in the Keypad region yet is categorised as Installation; the declared default is
        /// null, the same as the auto-property's initial value, so readers must allow for null as
        /// well as an empty array.
        /// </summary>
        [DefaultValue(null)]
        [Category("Installation")]
        public int[] CardFormatIds { get; set; }

        /// <summary>
        /// The declared default of 4 is the lowest allowed digit count.
        /// </summary>
        [Category("Keypad")]
        [DefaultValue(4)]
        [Range(4, 8)]
        public int KeypadPinDigits { get; set; }     

        /// <summary>
        /// 15000 falls inside 1000 to 60000; read as milliseconds, that is 15 seconds within a
        /// range of 1 to 60 seconds, shown in seconds.
        /// </summary>
        [DefaultValue(15000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Range(1000, 60000)]
        [Category("Keypad")]
        public TimeSpan KeypadPinInactivity { get; set; }
        
        /// <summary>
        /// 5000, or 5 seconds if read as milliseconds, uses the same 1000 to 60000 range as the PIN
        /// inactivity setting.
        /// </summary>
        [DefaultValue(5000)]
        [Range(1000, 60000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Keypad")]
        public TimeSpan KeypadKeyPressInactivity { get; set; }

        [Category("Keypad")]
        [DefaultValue(false)]
        public bool KeypadUseHashKey { get; set; }

        [Category("Keypad")]
        [DefaultValue(false)]
        public bool KeypadUseFunctionKeys { get; set; }

        /// <summary>
        /// The declared default of 0 is the bottom of the 0 to 255 range.
        /// </summary>
        [Category("Keypad")]
        [Range(0, 255)]
        [DefaultValue(0)]
        [NodeRelation(typeof(Trigger8001Configuration))]
        public int FunctionKeyTriggerId { get; set; }

        /// <summary>
        /// FunctionKey1 to FunctionKey9 are nine separate properties, each with a declared default
        /// of None.
        /// </summary>
        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey1 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey2 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey3 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey4 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey5 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey6 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey7 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey8 { get; set; }

        [Category("Keypad")]
        [DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey9 { get; set; }

        [Category("Keypad")]
        [DefaultValue(false)]
        public bool UseDuress { get; set; }
        #endregion Keypad

        [DefaultValue(0)]
        [Category("Schedule")]
        [NodeRelation(typeof(Reader8001Schedule))]       
        public int AreaArmedScheduleId { get; set; }

        [DefaultValue(0)]
        [Category("Schedule")]
        [NodeRelation(typeof(Reader8001Schedule))] 
        public int AreaDisarmedScheduleId { get; set; }

        [DefaultValue(0)]
        [Category("Schedule")]
        [NodeRelation(typeof(Reader8001Schedule))] 
        public int AreaRestrictedScheduleId { get; set; }

        [DefaultValue(0)]
        [Category("Schedule")]
        [NodeRelation(typeof(Reader8001Schedule))] 
        public int AreaSubModeScheduleId { get; set; }

        /// <summary>
        /// NoAccessWhenArmed and AccessToDisarm are the only settings in this class declared true
        /// by default; DualSwipeToArm is false.
        /// </summary>
        [DefaultValue(true)]
        [Category("Area")]
        public bool NoAccessWhenArmed { get; set; }

        [DefaultValue(true)]
        [Category("Area")]
        public bool AccessToDisarm { get; set; }

        [DefaultValue(false)] 
        [Category("Area")]
        public bool DualSwipeToArm { get; set; }

        [DefaultValue(false)]
        [Category("Advanced")]
        public bool EnableVirtualCards { get; set; }

        [DefaultValue(ReaderFormat.Unspecified)]
        [Category("Advanced")]
        public ReaderFormat Format { get; set; }

        [DefaultValue("")]
        [Category("Advanced")]
        public string ElevatorCallTerminalId { get; set; }

        #region LEDAndBuzzer

        [DefaultValue(false)]
        [Category("LEDAndBuzzer")]
        public bool FlashDuringActivation { get; set; }

        [DefaultValue(false)]
        [Category("LEDAndBuzzer")]
        public bool FlashDuringDenied { get; set; }

        [DefaultValue(false)]
        [Category("LEDAndBuzzer")]
        public bool FlashDuringReadError { get; set; }

        /// <summary>
        /// The three duration settings are plain ints that default to 5, with no Range or unit
        /// attribute, unlike the TimeSpan settings above.
        /// </summary>
        [DefaultValue(5)]
        [Category("LEDAndBuzzer")]
        public int ValidCardDuration { get; set; }

        [DefaultValue(5)]
        [Category("LEDAndBuzzer")]
        public int DeniedCardDuration { get; set; }

        [DefaultValue(5)]
        [Category("LEDAndBuzzer")]
        public int ReadErrorDuration { get; set; }

        /// <summary>
        /// Each card outcome pairs an LEDOperationEnum setting with an LEDEmbarrassmentEnum
        /// setting; both default to their zero members, Off and DoNothing.
        /// </summary>
        [DefaultValue(LEDOperationEnum.Off)]
        [Category("LEDAndBuzzer")]
        public LEDOperationEnum ValidCardLEDUnLock { get; set; }

        [DefaultValue(LEDEmbarrassmentEnum.DoNothing)]
        [Category("LEDAndBuzzer")]
        public LEDEmbarrassmentEnum ValidCardLEDEmbarrassment { get; set; }

        [DefaultValue(LEDOperationEnum.Off)]
        [Category("LEDAndBuzzer")]
        public LEDOperationEnum DeniedCardLEDUnLock { get; set; }

        [DefaultValue(LEDEmbarrassmentEnum.DoNothing)]
        [Category("LEDAndBuzzer")]
        public LEDEmbarrassmentEnum DeniedCardLEDEmbarrassment { get; set; }


        [DefaultValue(ReadErrorBuzzerEnum.NoBuzzer)]
        [Category("LEDAndBuzzer")]
        public ReadErrorBuzzerEnum DeniedCardReadErrorBuzzer { get; set; }

        /// <summary>
        /// The three BuzzerEnum settings and BuzzerForEmbarrassment all default to their NoBuzzer
        /// zero members.
        /// </summary>
        [DefaultValue(BuzzerEnum.NoBuzzer)]
        [Category("LEDAndBuzzer")]
        public BuzzerEnum BuzzerForValidCard { get; set; }

        [DefaultValue(BuzzerEnum.NoBuzzer)]
        [Category("LEDAndBuzzer")]
        public BuzzerEnum BuzzerForDeniedCard { get; set; }

        [DefaultValue(BuzzerEnum.NoBuzzer)]
        [Category("LEDAndBuzzer")]
        public BuzzerEnum BuzzerForInterlock { get; set; }

        [DefaultValue(EmbarrassmentBuzzerEnum.NoBuzzer)]
        [Category("LEDAndBuzzer")]
        public EmbarrassmentBuzzerEnum BuzzerForEmbarrassment { get; set; }
        #endregion
    }
}
