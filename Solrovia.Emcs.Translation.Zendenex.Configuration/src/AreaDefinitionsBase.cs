/*
 * Declares the per-area settings record of the panel configuration as an abstract contract over
 * one byte buffer. The constructor hands the raw bytes to ObjectBase under
 * ConfigurationType.AreaDefinitions with logical id 0, so one object holds every area, and each
 * subclass decides where each field sits in those bytes. Nearly every accessor is a Set/Get pair
 * that takes an area index first, and NumberOfAreas gives the count of indexes. The night, day,
 * restricted and staff-type texts are single string properties with no area parameter, so one text
 * serves all areas and each area stores only a flag.
 */
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class AreaDefinitionsBase : ObjectBase
    {
        /// <summary>
        /// These are public length and limit constants. The abstract members below have no bodies,
        /// so any check of a written string, or of SetReminderTimes against MaxReminderTime, has to
        /// live in the overriding class.
        /// </summary>
        public const int DescriptionSize = 10;
        public const int CustomStaffTypeDescriptionSize = 8;
        public const int MaxReminderTime = 310;

        protected AreaDefinitionsBase(byte[] configurationData)
            : base(ConfigurationType.AreaDefinitions, 0, configurationData)
        {
        }

        public abstract void SetExitDelay1(int area, int time);
        public abstract int GetExitDelay1(int area);

        public abstract void SetExitDelay2(int area, int time);
        public abstract int GetExitDelay2(int area);

        public abstract void SetEntryDelay1(int area, int time);
        public abstract int GetEntryDelay1(int area);

        public abstract void SetEntryDelay2(int area, int time);
        public abstract int GetEntryDelay2(int area);

        public abstract void SetPendingDelayCount(int area, int count);
        public abstract int GetPendingDelayCount(int area);

        public abstract void SetAreaRestoreType(int area, AreaResetType type);
        public abstract AreaResetType GetAreaRestoreType(int area);

        public abstract void SetEnableBeeperOnEntry(int area, bool value);
        public abstract bool GetEnableBeeperOnEntry(int area);

        public abstract void SetEnableBeeperOnExit(int area, bool value);
        public abstract bool GetEnableBeeperOnExit(int area);

        public abstract void SetDisplayMessageDuringIdle(int area, bool value);
        public abstract bool GetDisplayMessageDuringIdle(int area);

        public abstract void SetEnableTenSecondsWarningBeeper(int area, bool value);
        public abstract bool GetEnableTenSecondsWarningBeeper(int area);

        /// <summary>
        /// The value and its unit are written in one call, so GetFalseAlarmTimeout alone is
        /// ambiguous and should be read with IsFalseAlarmTimeoutInMinutes. For example, 5 with the
        /// flag true means five minutes, while 5 with the flag false is five in the other unit.
        /// </summary>
        public abstract void SetFalseAlarmTimeout(int area, int time, bool inMinutes);
        public abstract int GetFalseAlarmTimeout(int area);
        public abstract bool IsFalseAlarmTimeoutInMinutes(int area);

        public abstract void SetHoldOffTimers(int area, int time);
        public abstract int GetHoldOffTimers(int area);

        public abstract void SetHoldOnTimers(int area, int time);
        public abstract int GetHoldOnTimers(int area);

        public abstract void SetReminderTimes(int area, int time);
        public abstract int GetReminderTimes(int area);

        public abstract void SetAlarmUserType(int area, CardAccessUserType type);
        public abstract CardAccessUserType GetAlarmUserType(int area);

        /// <summary>
        /// Links are set and cleared one area/target pair at a time, and IsAreaLinked tests a
        /// single pair. ResetLinkArea clears one area's links, so rebuilding them means resetting
        /// first and then calling SetLinkArea for each target.
        /// </summary>
        public abstract void SetLinkArea(int area, int linkTo);
        public abstract void SetUnlinkArea(int area, int unlink);
        public abstract bool IsAreaLinked(int area, int link);
        public abstract void ResetLinkArea(int area);

        public abstract void SetUseCustomNightModeDescription(int area, bool customize);
        public abstract bool GetUseCustomNightModeDescription(int area);
        public abstract string CustomDescriptionInsteadOfNight { get; set; }

        public abstract void SetUseCustomDayModeDescription(int area, bool customize);
        public abstract bool GetUseCustomDayModeDescription(int area);
        public abstract string CustomDescriptionInsteadOfDay { get; set; }

        public abstract void SetUseCustomRestrictedModeDescription(int area, bool customize);
        public abstract bool GetUseCustomRestrictedModeDescription(int area);
        public abstract string CustomDescriptionInsteadOfRestricted { get; set; }

        public abstract void SetAccessSecureOnlyArea(int area, bool customize);
        public abstract bool GetAccessSecureOnlyArea(int area);

        public abstract string AccessAreaDescription { get; set; }
        public abstract string SecureAreaDescription { get; set; }

        public abstract void SetUseCustomStaffTypeDescription(int area, bool customize);
        public abstract bool GetUseCustomStaffTypeDescription(int area);
        public abstract string CustomStaffTypeDescription { get; set; }

        public abstract void SetAlternateLogOnLogOffDescription(int area, LogOnLogOffDescription type);
        public abstract LogOnLogOffDescription GetAlternateLogOnLogOffDescription(int area);

        public abstract void SetAsVaultArea(int area, bool customize);
        public abstract bool GetAsVaultArea(int area);

        public abstract void SetDisableVaultWarningMessages(int area, bool customize);
        public abstract bool GetDisableVaultWarningMessages(int area);

        public abstract void SetLocalAlarmReportingOnly(int area, bool customize);
        public abstract bool GetLocalAlarmReportingOnly(int area);

        /// <summary>
        /// This is the bound for the area argument of the methods above. The base class fixes no
        /// value, so loops over areas should read it rather than use a literal count.
        /// </summary>
        public abstract int NumberOfAreas { get; }
    }
}
