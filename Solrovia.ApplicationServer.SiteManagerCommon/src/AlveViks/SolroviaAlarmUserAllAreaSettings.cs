/*
 * Declares an abstract, serializable shape with 32 numbered slots, AreaSetting1 through
 * AreaSetting32, each an abstract read/write SolroviaAlarmUserAreaSetting. It also has a
 * SolroviaAlarmUser reference in AlarmUserSettings and an abstract
 * GetPropertiesToSave(propertyPath, propertiesToFill) hook. The protected constructor does
 * nothing, so every instance comes from a subclass, which supplies the storage behind each slot
 * and decides what it writes into the DataTable it is handed. The class-level TypeConverter
 * attribute ties System.ComponentModel conversion of this type to
 * SolroviaAlarmUserAllAreaSettingsConverter. AlarmUserSettings is the only concrete member: an
 * auto-property that stays null until assigned and is hidden from property browsing by
 * Browsable(false).
 */
using System;
using System.ComponentModel;
using System.Data;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// SolroviaAlarmUserAllAreaSettings.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(SolroviaAlarmUserAllAreaSettingsConverter))]
    public abstract class SolroviaAlarmUserAllAreaSettings 
	{
        /// <summary>
        /// SolroviaAlarmUserAllAreaSettings instance.
        /// </summary>
		protected SolroviaAlarmUserAllAreaSettings()
		{
		}

        /// <summary>
        /// Slot 1 of 32, with PropertyOrder(1), the lowest order value. Each of its three Loc keys
        /// joins the class name, the role (Display, Category or Description) and AreaSetting1 with
        /// underscores.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting1")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting1")]
        [PropertyOrder(1)]
        [MainProperty(true)]
        [DefaultValue(false)]
        [LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting1")]
        [RtuConfigurationRelated]
		public abstract SolroviaAlarmUserAreaSetting AreaSetting1{get;set;}
		/// <summary>
		/// Slot 2 follows slot 1's pattern: the number in the property name, the PropertyOrder
		/// value and the suffix of all three keys are 2. Renaming or renumbering a slot means
		/// changing all five together.
		/// </summary>
		[LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting2")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting2")]
		[PropertyOrder(2)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting2")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting2{get;set;}
        /// <summary>
        /// Slot 3 is marked RtuConfigurationRelated, as every slot is, so all 32 carry the same
        /// tag. A slot added later needs it too to match the others.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting3")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting3")]
		[PropertyOrder(3)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting3")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting3{get;set;}
        /// <summary>
        /// Slot 4 has MainProperty(true), which appears on each of the 32 slots, so that attribute
        /// sets none of them apart from the rest.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting4")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting4")]
		[PropertyOrder(4)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting4")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting4{get;set;}
        /// <summary>
        /// Slot 5 has DefaultValue(false), which is repeated with the same boolean argument on
        /// every slot.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting5")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting5")]
		[PropertyOrder(5)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting5")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting5{get;set;}
        /// <summary>
        /// Slot 6 is abstract with get and set, so it has no backing field here. Where its value
        /// lives, and what its setter accepts, is up to the subclass.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting6")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting6")]
		[PropertyOrder(6)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting6")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting6{get;set;}
        /// <summary>
        /// Slot 7 has no Browsable attribute, and in System.ComponentModel a missing
        /// BrowsableAttribute means browsable. Unlike AlarmUserSettings, this slot stays visible to
        /// tools that honour that attribute.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting7")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting7")]
		[PropertyOrder(7)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting7")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting7{get;set;}
        /// <summary>
        /// Slot 8's category key ends in AreaSetting8, so each slot names its own category key
        /// rather than sharing one with the other slots.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting8")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting8")]
		[PropertyOrder(8)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting8")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting8{get;set;}
		/// <summary>
		/// Slot 9: order values rise by exactly one per slot, so 9 sits between AreaSetting8 at 8
		/// and AreaSetting10 at 10, with no gaps.
		/// </summary>
		[LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting9")]
        [LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting9")]
		[PropertyOrder(9)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting9")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting9{get;set;}
		/// <summary>
		/// Slot 10 is the first two-digit slot. The keys and the order value still use the plain
		/// number, AreaSetting10 and 10, with no zero padding.
		/// </summary>
		[LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting10")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting10")]
		[PropertyOrder(10)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting10")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting10{get;set;}
        /// <summary>
        /// Slot 11 has the integer order value 11, while its name, sorted as text, would come
        /// before AreaSetting2. The sequence is carried by PropertyOrder, not by the name.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting11")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting11")]
		[PropertyOrder(11)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting11")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting11{get;set;}
        /// <summary>
        /// Slot 12 is a SolroviaAlarmUserAreaSetting, like all the other slots, so a value of that
        /// type can be assigned to any of the 32.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting12")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting12")]
		[PropertyOrder(12)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting12")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting12{get;set;}
        /// <summary>
        /// Slot 13: nothing in this class maps slot numbers to positions in a list or array. The
        /// number exists only in the property name, the order value and the keys.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting13")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting13")]
		[PropertyOrder(13)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting13")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting13{get;set;}
        /// <summary>
        /// Slot 14: both accessors are abstract, so a concrete subclass must override get and set
        /// for all 32 slots before it can be instantiated.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting14")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting14")]
		[PropertyOrder(14)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting14")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting14{get;set;}
        /// <summary>
        /// Slot 15's description key ends in _Description_AreaSetting15, paired with _Display_ and
        /// _Category_ keys that have the same suffix.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting15")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting15")]
		[PropertyOrder(15)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting15")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting15{get;set;}
        /// <summary>
        /// Slot 16 is the halfway point. Slots 1 to 16 and 17 to 32 carry identical attribute sets
        /// apart from their numbers.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting16")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting16")]
		[PropertyOrder(16)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting16")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting16{get;set;}
		/// <summary>
		/// Slot 17's order value, 17, continues directly after 16, keeping the single unbroken
		/// sequence from 1 to 32.
		/// </summary>
		[LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting17")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting17")]
		[PropertyOrder(17)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting17")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting17{get;set;}
		/// <summary>
		/// Slot 18: no accessor body is shown for any slot, so whether null is accepted, or what an
		/// unassigned slot returns, depends on the subclass.
		/// </summary>
		[LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting18")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting18")]
		[PropertyOrder(18)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting18")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting18{get;set;}
		/// <summary>
		/// Slot 19: SerializableAttribute is not inherited, so the Serializable mark on this class
		/// covers a subclass instance only if that subclass is marked as well.
		/// </summary>
		[LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting19")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting19")]
		[PropertyOrder(19)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting19")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting19{get;set;}
        /// <summary>
        /// Slot 20, order value 20, keeps the same Display, Category and Description key triple
        /// with the suffix AreaSetting20.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting20")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting20")]
		[PropertyOrder(20)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting20")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting20{get;set;}
        /// <summary>
        /// Slot 21, order value 21, uses the same seven attributes, in the same order, as the slots
        /// before it.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting21")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting21")]
		[PropertyOrder(21)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting21")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting21{get;set;}
        /// <summary>
        /// Slot 22: an attribute block copied with its old number left in place would give two
        /// slots the same order value and keys, so check all five numbers after editing.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting22")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting22")]
		[PropertyOrder(22)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting22")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting22{get;set;}
        /// <summary>
        /// Slot 23 is public abstract, so callers can read and write it through a
        /// SolroviaAlarmUserAllAreaSettings reference without knowing the subclass; the call
        /// dispatches to its override.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting23")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting23")]
		[PropertyOrder(23)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting23")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting23{get;set;}
        /// <summary>
        /// Slot 24: TypeDescriptor.GetProperties for this type reports each slot together with the
        /// attributes listed here, including order value 24 for this one.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting24")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting24")]
		[PropertyOrder(24)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting24")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting24{get;set;}
        /// <summary>
        /// Slot 25, order value 25, has seven slots after it out of the 32.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting25")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting25")]
		[PropertyOrder(25)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting25")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting25{get;set;}
        /// <summary>
        /// Slot 26, order value 26, with keys suffixed AreaSetting26 in all three Loc attributes.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting26")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting26")]
		[PropertyOrder(26)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting26")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting26{get;set;}
        /// <summary>
        /// Slot 27, order value 27; its category key is distinct from those of slots 26 and 28.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting27")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting27")]
		[PropertyOrder(27)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting27")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting27{get;set;}
        /// <summary>
        /// Slot 28, order value 28, has the same tags as every other slot: MainProperty(true),
        /// DefaultValue(false) and RtuConfigurationRelated.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting28")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting28")]
		[PropertyOrder(28)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting28")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting28{get;set;}
        /// <summary>
        /// Slot 29, order value 29, is three places from the end of the sequence.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting29")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting29")]
		[PropertyOrder(29)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting29")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting29{get;set;}
        /// <summary>
        /// Slot 30, order value 30, with keys suffixed AreaSetting30.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting30")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting30")]
		[PropertyOrder(30)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting30")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting30{get;set;}
        /// <summary>
        /// Slot 31, order value 31, is the second-to-last slot.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting31")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting31")]
		[PropertyOrder(31)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting31")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting31{get;set;}
        /// <summary>
        /// Slot 32 is the last and has the highest order value. AlarmUserSettings and
        /// GetPropertiesToSave, which follow, carry no PropertyOrder, and AlarmUserSettings is the
        /// only non-abstract property.
        /// </summary>
        [LocDisplayName("SolroviaAlarmUserAllAreaSettings_Display_AreaSetting32")]
		[LocCategory("SolroviaAlarmUserAllAreaSettings_Category_AreaSetting32")]
		[PropertyOrder(32)]
		[MainProperty(true)]
		[DefaultValue(false)]
		[LocDescription("SolroviaAlarmUserAllAreaSettings_Description_AreaSetting32")]
		[RtuConfigurationRelated]
        public abstract SolroviaAlarmUserAreaSetting AreaSetting32{get;set;}

        /// <summary>
        /// AlarmUserSettings.
        /// </summary>
        [Browsable(false)]
        public SolroviaAlarmUser AlarmUserSettings { get; set; }

        /// <summary>
        /// GetPropertiesToSave.
        /// </summary>
        /// <param name="propertyPath">propertyPath.</param>
        /// <param name="propertiesToFill">propertiesToFill.</param>
        public abstract void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill);
	}
}
