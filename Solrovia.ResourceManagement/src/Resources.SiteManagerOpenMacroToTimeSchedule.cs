/*
 * Exposes localized strings as static read-only properties on the partial Resources class, grouped
 * under three key prefixes: OpenMacro, OpenTimeSchedule and SolroviaTimeSchedule. Each getter
 * passes its own key literal and the shared resourceCulture to ResourceManager.GetString, so every
 * read is a fresh lookup that uses whatever culture is set at that moment. The properties store
 * nothing themselves. The resource manager loads and caches resource sets and falls back from a
 * specific culture to its parent and then to the neutral resources. The getters are ordered by key
 * with case ignored.
 */
using System.Resources;

namespace Solrovia.ResourceManagement.Properties.Resources
{
    using System.CodeDom.Compiler;
    using System.Resources;

    public partial class Resources
    {
        /// <summary>
        /// The key literal must match the resource entry name exactly. When no culture in the
        /// fallback chain holds an entry with this name, ResourceManager.GetString returns null
        /// rather than throwing, so callers get null and no error.
        /// </summary>
        public static string SiteManager_OpenMacro_IsDay
        {
            // There is no backing field, so the value is recomputed on every access. Two reads can
            // differ if resourceCulture changes between them, for example after the user switches
            // language.
            get
            {
                // Passing resourceCulture makes the lookup use that culture. When resourceCulture
                // is null, GetString uses the calling thread's CurrentUICulture instead.
                return ResourceManager.GetString("SiteManager_OpenMacro_IsDay", resourceCulture);
            }
        }
        /// <summary>
        /// Because the order ignores case, Isolate sits between IsDay and IsTime. An ordinal sort
        /// would put IsTime first, since the capital T sorts before the lowercase o.
        /// </summary>
        public static string SiteManager_OpenMacro_Isolate
        {
            get
            {
                // Here is the culture fallback traced for this key. With resourceCulture set to
                // fr-CA and no fr-CA entry, the manager tries fr next, then the neutral resources,
                // and returns null only if all three lack the key.
                return ResourceManager.GetString("SiteManager_OpenMacro_Isolate", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_IsTime
        {
            get
            {
                // If not even the neutral resources can be located, GetString throws
                // MissingManifestResourceException here instead of returning null.
                return ResourceManager.GetString("SiteManager_OpenMacro_IsTime", resourceCulture);
            }
        }
        /// <summary>
        /// Keypad and KeypadId are two independent entries, and neither text is built from the
        /// other at run time. Renaming one in the resource file leaves the other getter unaffected.
        /// </summary>
        public static string SiteManager_OpenMacro_Keypad
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Keypad", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_KeypadId
        {
            get
            {
                // KeypadId sorts after Keypad because it is the same key with a longer suffix.
                return ResourceManager.GetString("SiteManager_OpenMacro_KeypadId", resourceCulture);
            }
        }
        /// <summary>
        /// Lock, Unlatch and Unlock are three separate lookups under the OpenMacro prefix. Changing
        /// the text of one does not change the others.
        /// </summary>
        public static string SiteManager_OpenMacro_Lock
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Lock", resourceCulture);
            }
        }
        /// <summary>
        /// OpenMacro_Monday and OpenTimeSchedule_Monday are distinct keys that are read separately.
        /// Translating one leaves the other as it was, and the same holds for every weekday that
        /// appears under both prefixes.
        /// </summary>
        public static string SiteManager_OpenMacro_Monday
        {
            get
            {
                // If the stored value for this key were not a string, GetString would throw
                // InvalidOperationException instead of returning it.
                return ResourceManager.GetString("SiteManager_OpenMacro_Monday", resourceCulture);
            }
        }
        /// <summary>
        /// None is an ordinary key like the rest. Its getter returns whatever text the entry holds,
        /// and it returns null only if the entry is absent.
        /// </summary>
        public static string SiteManager_OpenMacro_None
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_None", resourceCulture);
            }
        }
        /// <summary>
        /// Open is a separate OpenMacro entry and is read on its own. Its text does not depend on
        /// the Lock or Unlock keys.
        /// </summary>
        public static string SiteManager_OpenMacro_Open
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Open", resourceCulture);
            }
        }
        /// <summary>
        /// Output follows the same pattern as its neighbours: one fixed key passed with
        /// resourceCulture, and no state kept between calls.
        /// </summary>
        public static string SiteManager_OpenMacro_Output
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Output", resourceCulture);
            }
        }
        /// <summary>
        /// Reader and ReaderId are independent entries, like Keypad/KeypadId and User/UserId, and
        /// each pair is looked up separately.
        /// </summary>
        public static string SiteManager_OpenMacro_Reader
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Reader", resourceCulture);
            }
        }
        /// <summary>
        /// ReaderId under this prefix is unrelated to the OpenTimeSchedule_Reader key further down.
        /// The two are resolved by different literal names.
        /// </summary>
        public static string SiteManager_OpenMacro_ReaderId
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_ReaderId", resourceCulture);
            }
        }
        /// <summary>
        /// The key keeps its lowercase rl prefix exactly as written. Unless the resource manager is
        /// set to ignore case, changing the casing here without changing the entry would make this
        /// getter return null.
        /// </summary>
        public static string SiteManager_OpenMacro_rlHourMinute
        {
            get
            {
                // The rl keys sort after ReaderId and before Saturday because case is ignored. By
                // ordinal order they would sit after every capitalised OpenMacro key.
                return ResourceManager.GetString("SiteManager_OpenMacro_rlHourMinute", resourceCulture);
            }
        }
        /// <summary>
        /// rlMinuteSecond is its own lookup, and nothing ties its text to rlHourMinute.
        /// </summary>
        public static string SiteManager_OpenMacro_rlMinuteSecond
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_rlMinuteSecond", resourceCulture);
            }
        }
        /// <summary>
        /// rlTimeSpan completes the three rl entries, and each of the three is read independently.
        /// </summary>
        public static string SiteManager_OpenMacro_rlTimeSpan
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_rlTimeSpan", resourceCulture);
            }
        }
        /// <summary>
        /// Saturday under OpenMacro is distinct from SiteManager_OpenTimeSchedule_Saturday, which
        /// is defined further down with its own key.
        /// </summary>
        public static string SiteManager_OpenMacro_Saturday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Saturday", resourceCulture);
            }
        }
        /// <summary>
        /// Secure is looked up each time the property is read. A caller that keeps the result will
        /// not see a later culture change.
        /// </summary>
        public static string SiteManager_OpenMacro_Secure
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Secure", resourceCulture);
            }
        }
        /// <summary>
        /// SetToCardAndPin and SetToCardOnly share a prefix but are separate entries. Editing one
        /// translation does not alter the other.
        /// </summary>
        public static string SiteManager_OpenMacro_SetToCardAndPin
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetToCardAndPin", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_SetToCardOnly
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_SetToCardOnly", resourceCulture);
            }
        }
        /// <summary>
        /// Short is an independent key. Its getter has no fallback text of its own beyond what the
        /// resource manager's culture chain provides.
        /// </summary>
        public static string SiteManager_OpenMacro_Short
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Short", resourceCulture);
            }
        }
        /// <summary>
        /// StartTimer and StopTimer are two entries. Timer and TimerLabel, further down, are two
        /// more that are unrelated to these.
        /// </summary>
        public static string SiteManager_OpenMacro_StartTimer
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_StartTimer", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_StopTimer
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_StopTimer", resourceCulture);
            }
        }
        /// <summary>
        /// Sunday and Thursday sit between StopTimer and Timer only because the keys are kept in
        /// alphabetical order.
        /// </summary>
        public static string SiteManager_OpenMacro_Sunday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Sunday", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_Thursday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Thursday", resourceCulture);
            }
        }
        /// <summary>
        /// Timer and TimerLabel are separate keys. TimerLabel sorts after Timer because it is the
        /// same name with a longer suffix.
        /// </summary>
        public static string SiteManager_OpenMacro_Timer
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Timer", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_TimerLabel
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_TimerLabel", resourceCulture);
            }
        }
        /// <summary>
        /// Trouble is read like the others, with one fixed key and resourceCulture, so its text
        /// follows the current culture setting on every access.
        /// </summary>
        public static string SiteManager_OpenMacro_Trouble
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Trouble", resourceCulture);
            }
        }
        /// <summary>
        /// Tuesday under OpenMacro has a matching OpenTimeSchedule_Tuesday key later on, and the
        /// two are resolved independently.
        /// </summary>
        public static string SiteManager_OpenMacro_Tuesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Tuesday", resourceCulture);
            }
        }
        /// <summary>
        /// Unlatch sorts before Unlock, and both come after Lock in a different part of the list
        /// because the order is alphabetical, not grouped by meaning.
        /// </summary>
        public static string SiteManager_OpenMacro_Unlatch
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Unlatch", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_Unlock
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Unlock", resourceCulture);
            }
        }
        /// <summary>
        /// User and UserId follow the same pairing as Reader/ReaderId and Keypad/KeypadId, with two
        /// lookups and no shared text.
        /// </summary>
        public static string SiteManager_OpenMacro_User
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_User", resourceCulture);
            }
        }
        public static string SiteManager_OpenMacro_UserId
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_UserId", resourceCulture);
            }
        }
        /// <summary>
        /// Wednesday is the last OpenMacro key. From the next getter on, every key uses the
        /// OpenTimeSchedule prefix.
        /// </summary>
        public static string SiteManager_OpenMacro_Wednesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenMacro_Wednesday", resourceCulture);
            }
        }
        /// <summary>
        /// The OpenTimeSchedule keys begin here, and each one is resolved by its full literal name,
        /// prefix included.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_All
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_All", resourceCulture);
            }
        }
        /// <summary>
        /// Apply here is separate from SiteManager_SolroviaTimeSchedule_radBtnApply. The two keys
        /// can hold different text in the same culture.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Apply
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Apply", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Area
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Area", resourceCulture);
            }
        }
        /// <summary>
        /// The key is a long literal, so a single mistyped character would make GetString return
        /// null rather than fail at compile time.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_AreYouSureToDeleteCurrentTimeSchedule
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_AreYouSureToDeleteCurrentTimeSchedule", resourceCulture);
            }
        }
        /// <summary>
        /// Cancel, Clear and OK under this prefix each have a distinct radBtn counterpart under the
        /// SolroviaTimeSchedule prefix.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Cancel
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Cancel", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Clear
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Clear", resourceCulture);
            }
        }
        /// <summary>
        /// ConfigurationTimeScheduleList and ConfigurationTimeScheduleToolTip are two entries that
        /// share a stem, and neither is derived from the other.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_ConfigurationTimeScheduleList
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ConfigurationTimeScheduleList", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_ConfigurationTimeScheduleToolTip
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ConfigurationTimeScheduleToolTip", resourceCulture);
            }
        }
        /// <summary>
        /// Copy and Create are adjacent only by alphabetical order. Each performs its own lookup.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Copy
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Copy", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Create
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Create", resourceCulture);
            }
        }
        /// <summary>
        /// CustomTimeScheduleList and CustomTimeScheduleToolTip mirror the Configuration pair above
        /// with independent keys.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_CustomTimeScheduleList
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_CustomTimeScheduleList", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_CustomTimeScheduleToolTip
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_CustomTimeScheduleToolTip", resourceCulture);
            }
        }
        /// <summary>
        /// Delete and FailToDelete are separate entries. FailToDelete sorts later because of its
        /// leading F.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Delete
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Delete", resourceCulture);
            }
        }
        /// <summary>
        /// DuplicateTimeSchedule and DuplicateTimeScheduleTitle are two keys. The title entry is
        /// not derived from the message entry.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_DuplicateTimeSchedule
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_DuplicateTimeSchedule", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_DuplicateTimeScheduleTitle
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_DuplicateTimeScheduleTitle", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_FailToDelete
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_FailToDelete", resourceCulture);
            }
        }
        /// <summary>
        /// Friday appears under this prefix but not among the OpenMacro day keys defined above.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Friday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Friday", resourceCulture);
            }
        }
        /// <summary>
        /// Six holiday keys live under this prefix: the plain Holiday entry and five numbered ones.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Holiday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Holiday", resourceCulture);
            }
        }
        /// <summary>
        /// The numbered holidays appear as Five, Four, One, Three, Two because they sort by the
        /// spelled-out word, not by its number.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_HolidayFive
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_HolidayFive", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_HolidayFour
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_HolidayFour", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_HolidayOne
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_HolidayOne", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_HolidayThree
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_HolidayThree", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_HolidayTwo
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_HolidayTwo", resourceCulture);
            }
        }
        /// <summary>
        /// Incremental and IncrementalError are distinct lookups, and the error text is not built
        /// from the Incremental entry.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Incremental
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Incremental", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IncrementalError
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IncrementalError", resourceCulture);
            }
        }
        /// <summary>
        /// Each of the five numbered intervals has three keys, a label, Start and Stop, giving
        /// fifteen separate lookups. They follow the same Five, Four, One, Three, Two word order.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_IntervalFive
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalFive", resourceCulture);
            }
        }
        /// <summary>
        /// IntervalFiveStart and IntervalFiveStop differ only in suffix. Swapping the two literals
        /// would swap the texts they return.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_IntervalFiveStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalFiveStart", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalFiveStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalFiveStop", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalFour
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalFour", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalFourStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalFourStart", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalFourStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalFourStop", resourceCulture);
            }
        }
        /// <summary>
        /// IntervalOne's three keys sit after Four's and before Three's, again because the order
        /// follows the spelled-out word.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_IntervalOne
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalOne", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalOneStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalOneStart", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalOneStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalOneStop", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalThree
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalThree", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalThreeStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalThreeStart", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalThreeStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalThreeStop", resourceCulture);
            }
        }
        /// <summary>
        /// IntervalTwo's group is the last of the five interval triples under this prefix.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_IntervalTwo
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalTwo", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalTwoStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalTwoStart", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_IntervalTwoStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IntervalTwoStop", resourceCulture);
            }
        }
        /// <summary>
        /// IsSavable is an independent entry. Like every getter here, it returns null if the key is
        /// missing from every culture in the chain.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_IsSavable
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_IsSavable", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Message
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Message", resourceCulture);
            }
        }
        /// <summary>
        /// ModeWarning and ReaderModeError are different keys in different places in the list.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_ModeWarning
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ModeWarning", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Monday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Monday", resourceCulture);
            }
        }
        /// <summary>
        /// This is a separate key from DuplicateTimeSchedule and SolroviaTimeSchedule_duplicated.
        /// The three do not share text.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_NameDuplicatedWarning
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_NameDuplicatedWarning", resourceCulture);
            }
        }
        /// <summary>
        /// NewRTU is used exactly as spelled. The getter only forwards the literal key.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_NewRTU
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_NewRTU", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_NonSelectedDay
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_NonSelectedDay", resourceCulture);
            }
        }
        /// <summary>
        /// NoSave sorts after NonSelectedDay because, with case ignored, n comes before s in the
        /// third letter.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_NoSave
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_NoSave", resourceCulture);
            }
        }
        /// <summary>
        /// OK here is unrelated to SiteManager_SolroviaTimeSchedule_radBtnOK, and each can be
        /// translated on its own.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_OK
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_OK", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Reader
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Reader", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_ReaderModeError
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ReaderModeError", resourceCulture);
            }
        }
        /// <summary>
        /// ReferenceBy and ReferencedBy differ by a single letter but are two separate entries.
        /// Using the wrong property returns the other entry's text without any error.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_ReferenceBy
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ReferenceBy", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_ReferencedBy
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ReferencedBy", resourceCulture);
            }
        }
        /// <summary>
        /// ReferencedByError is a third entry in that group and is resolved independently of both.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_ReferencedByError
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ReferencedByError", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Saturday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Saturday", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Save
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Save", resourceCulture);
            }
        }
        /// <summary>
        /// StartGreaterThanStop is looked up like any other key. The getter itself compares no
        /// times.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_StartGreaterThanStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_StartGreaterThanStop", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Sunday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Sunday", resourceCulture);
            }
        }
        /// <summary>
        /// Templates is a plain lookup, placed between Sunday and Thursday only by alphabetical
        /// order.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Templates
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Templates", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Thursday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Thursday", resourceCulture);
            }
        }
        /// <summary>
        /// ToolTipSplitButton is a single entry read fresh on each access.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_ToolTipSplitButton
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_ToolTipSplitButton", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Tuesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Tuesday", resourceCulture);
            }
        }
        /// <summary>
        /// Warning is separate from ModeWarning and from NameDuplicatedWarning above.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_Warning
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Warning", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_Wednesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_Wednesday", resourceCulture);
            }
        }
        /// <summary>
        /// WeekDay and WeekEnd are independent keys, and neither groups the individual day entries.
        /// </summary>
        public static string SiteManager_OpenTimeSchedule_WeekDay
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_WeekDay", resourceCulture);
            }
        }
        public static string SiteManager_OpenTimeSchedule_WeekEnd
        {
            get
            {
                return ResourceManager.GetString("SiteManager_OpenTimeSchedule_WeekEnd", resourceCulture);
            }
        }
        /// <summary>
        /// From here on, the keys use the SolroviaTimeSchedule prefix. They are independent of the
        /// OpenTimeSchedule entries with similar suffixes.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_AfterHours
        {
            // AfterHours and OfficeHours, further down, are two unrelated entries that are read
            // independently.
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_AfterHours", resourceCulture);
            }
        }
        /// <summary>
        /// The alarm checkbox keys cover seven weekdays and three numbered holidays, ten entries in
        /// all. They are kept in the same alphabetical order as the rest.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxFriday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxFriday", resourceCulture);
            }
        }
        /// <summary>
        /// Only HolidayOne, HolidayThree and HolidayTwo exist under the alarm checkbox keys,
        /// against five numbered holidays under the OpenTimeSchedule prefix.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxHolidayOne
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxHolidayOne", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxHolidayThree
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxHolidayThree", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxHolidayTwo
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxHolidayTwo", resourceCulture);
            }
        }
        /// <summary>
        /// alarmCheckBoxMonday follows the HolidayTwo entry because the order is alphabetical, not
        /// by day of the week.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxMonday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxMonday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxSaturday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxSaturday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxSunday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxSunday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxThursday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxThursday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxTuesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxTuesday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmCheckBoxWednesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmCheckBoxWednesday", resourceCulture);
            }
        }
        /// <summary>
        /// Three alarm intervals, each with a label, Start and Stop key, make nine lookups, again
        /// ordered One, Three, Two.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalOne
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalOne", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalOneStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalOneStart", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalOneStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalOneStop", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalThree
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalThree", resourceCulture);
            }
        }
        /// <summary>
        /// alarmIntervalThreeStart and alarmIntervalThreeStop differ only in suffix. Swapping them
        /// would swap the returned texts.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalThreeStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalThreeStart", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalThreeStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalThreeStop", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalTwo
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalTwo", resourceCulture);
            }
        }
        /// <summary>
        /// The alarmIntervalTwo keys close the alarm interval group. They are independent of the
        /// radLabelInterval keys that come later.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalTwoStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalTwoStart", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_alarmIntervalTwoStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_alarmIntervalTwoStop", resourceCulture);
            }
        }
        /// <summary>
        /// The lowercase suffixes duplicated, empty and error sort before IntervalError only
        /// because case is ignored. By ordinal order they would follow every capitalised key.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_duplicated
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_duplicated", resourceCulture);
            }
        }
        /// <summary>
        /// empty is an entry name like the others, and its getter returns whatever text is stored
        /// for it.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_empty
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_empty", resourceCulture);
            }
        }
        /// <summary>
        /// Error text under this key is returned as stored. The getter performs no formatting.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_error
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_error", resourceCulture);
            }
        }
        /// <summary>
        /// This is a separate key from SiteManager_SolroviaTimeSchedule_error.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_IntervalError
        {
            // IntervalError sorts before InUseReaderEmptyError because, with case ignored, t comes
            // before u in the third letter.
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_IntervalError", resourceCulture);
            }
        }
        /// <summary>
        /// This entry is looked up independently of the other SolroviaTimeSchedule error keys.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_InUseReaderEmptyError
        {
            // The getter forwards this long literal unchanged, so any spelling difference from the
            // resource entry results in null.
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_InUseReaderEmptyError", resourceCulture);
            }
        }
        /// <summary>
        /// NewTimeSchedule is a single lookup. No numbering or suffix is added to the returned text
        /// here.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_NewTimeSchedule
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_NewTimeSchedule", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_OfficeHours
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_OfficeHours", resourceCulture);
            }
        }
        /// <summary>
        /// The four radBtn keys, Apply, Cancel, Clear and OK, each resolve separately from the
        /// same-named OpenTimeSchedule keys.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_radBtnApply
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radBtnApply", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radBtnCancel
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radBtnCancel", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radBtnClear
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radBtnClear", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radBtnOK
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radBtnOK", resourceCulture);
            }
        }
        /// <summary>
        /// The radCheckBox keys mirror the alarmCheckBox set, with ten entries for the same
        /// weekdays and holidays, but they are distinct names with their own text.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxFriday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxFriday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxHolidayOne
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxHolidayOne", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxHolidayThree
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxHolidayThree", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxHolidayTwo
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxHolidayTwo", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxMonday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxMonday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxSaturday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxSaturday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxSunday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxSunday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxThursday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxThursday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxTuesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxTuesday", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radCheckBoxWednesday
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radCheckBoxWednesday", resourceCulture);
            }
        }
        /// <summary>
        /// radFiveMinutesIncrement and radTenMinutesIncrement are two entries that are far apart in
        /// the list because of alphabetical order.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_radFiveMinutesIncrement
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radFiveMinutesIncrement", resourceCulture);
            }
        }
        /// <summary>
        /// The nine radLabelInterval keys have the same shape as the alarm interval keys, but they
        /// are separate names.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalOne
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalOne", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalOneStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalOneStart", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalOneStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalOneStop", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalThree
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalThree", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalThreeStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalThreeStart", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalThreeStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalThreeStop", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalTwo
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalTwo", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalTwoStart
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalTwoStart", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radLabelIntervalTwoStop
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelIntervalTwoStop", resourceCulture);
            }
        }
        /// <summary>
        /// radLabelTimeScheduleName is a single independent entry.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_radLabelTimeScheduleName
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radLabelTimeScheduleName", resourceCulture);
            }
        }
        /// <summary>
        /// radPageAlarm and radPageReader are two separate lookups with no shared text.
        /// </summary>
        public static string SiteManager_SolroviaTimeSchedule_radPageAlarm
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radPageAlarm", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radPageReader
        {
            get
            {
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radPageReader", resourceCulture);
            }
        }
        public static string SiteManager_SolroviaTimeSchedule_radTenMinutesIncrement
        {
            get
            {
                // This is the last getter, and it follows the same pattern as the rest: one fixed
                // key with resourceCulture, re-evaluated on every read.
                return ResourceManager.GetString("SiteManager_SolroviaTimeSchedule_radTenMinutesIncrement", resourceCulture);
            }
        }
    }
}
