/*
 * Static helpers for translating alarm users. Two switches map between CardAccessUserType and
 * AlarmUserType. Several lookups find an alarm user's id, logical id or object id, either in a
 * DataTable or in a dictionary of cached AlveViks, and each lookup returns 0 when nothing matches.
 * GetCurrentAreaSetting picks one of 32 per-area settings, and getRights uses it to copy
 * StaffTypeOptions flags into that area setting. An area number outside 1 to 32 therefore leaves
 * the user unchanged.
 */
using System.Collections.Generic;
using System.Data;

using Solrovia.ApplicationServer.SiteManagerCommon;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    public sealed class SolroviaAlarmUserTranslatorHelper
    {
        /// <summary>
        /// The private constructor blocks instances; every member is static.
        /// </summary>
        private SolroviaAlarmUserTranslatorHelper()
        {
        }

        /// <summary>
        /// Maps a card access user type to the alarm user type of the same meaning, with one case
        /// per value.
        /// </summary>
        public static AlarmUserType GetUserType(CardAccessUserType userType)
        {
            // Staff is the fallback, so any value without a case comes back as Staff; this
            // includes a numeric value outside the enum's named members.
            var result = AlarmUserType.Staff;

            switch(userType)
            {
                case CardAccessUserType.Staff:
                    result = AlarmUserType.Staff;
                    break;
                    
                case CardAccessUserType.Contractor:
                    result = AlarmUserType.Contractor;
                    break;

                case CardAccessUserType.Supervisor:
                    result = AlarmUserType.Supervisor;
                    break;

                case CardAccessUserType.Manager:
                    result = AlarmUserType.Manager;
                    break;

                case CardAccessUserType.Cleaner:
                    result = AlarmUserType.Cleaner;
                    break;

                case CardAccessUserType.Maintenance:
                    result = AlarmUserType.Maintenance;
                    break;

                case CardAccessUserType.ParkingOperator:
                    result = AlarmUserType.ParkingOperator;
                    break;

                case CardAccessUserType.ManagerInResidence:
                    result = AlarmUserType.ManagerInResidence;
                    break;

                case CardAccessUserType.Visitor:
                    result = AlarmUserType.Visitor;
                    break;

                case CardAccessUserType.Exempt:
                    result = AlarmUserType.Exempt;
                    break;

                case CardAccessUserType.EmergencyExempt:
                    result = AlarmUserType.EmergencyExempt;
                    break;

                case CardAccessUserType.Guard:
                    result = AlarmUserType.Guard;
                    break;

                case CardAccessUserType.AuxiliaryGuard:
                    result = AlarmUserType.AuxiliaryGuard;
                    break;

                // The only pair whose names differ. AccessPass maps to AccessPassenger, and
                // GetUserType(AlarmUserType) maps it back.
                case CardAccessUserType.AccessPass:
                    result = AlarmUserType.AccessPassenger;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the LogicalId of the first row whose UserId equals userId, or 0 when no row
        /// matches. LogicalId must hold a boxed int, because the unboxing cast throws
        /// InvalidCastException for long or other types.
        /// </summary>
        public static int GetSolroviaAlarmUserId(DataTable table, int userId)
        {
            var logicalId = 0;
            // Builds the filter text from the integer, for example "UserId = 42"; DataTable.Select
            // parses it as a column expression.
            var rows = table.Select("UserId = " + userId);

            if(rows.Length > 0)
            {
                // Only the first matching row is read; any further rows with the same UserId are
                // ignored.
                logicalId = (int)rows[0]["LogicalId"];
            }

            return logicalId;
        }

        /// <summary>
        /// Scans the cached entries in the dictionary's enumeration order. It returns the UserId of
        /// the first alarm user whose UserId and temporary flag both match, or 0 when none does. A
        /// permanent user and a temporary user with the same UserId are told apart by the flag.
        /// </summary>
        public static int GetSolroviaAlarmUserId(IDictionary<int, AlveVik> userLookup, int userId, bool isTemporaryUser)
        {
            foreach(var userAlveVik in userLookup.Values)
            {
                // The "as" cast yields null for any entry that is not a SolroviaAlarmUser, and the
                // next line would then throw. The lookup must therefore hold only alarm users.
                var solroviaAlarmUser = userAlveVik as SolroviaAlarmUser;
                // Both conditions must hold. For example, a call for UserId 12 with
                // isTemporaryUser false skips a temporary user 12 and keeps scanning.
                if((solroviaAlarmUser.UserId == userId) && (solroviaAlarmUser.IsTemporaryUser == isTemporaryUser))
                    return solroviaAlarmUser.UserId;
            }

            return 0;
        }

        /// <summary>
        /// Does the same scan as the dictionary overload of GetSolroviaAlarmUserId, but returns the
        /// entry's LogicalId; it returns 0 when no alarm user matches.
        /// </summary>
        public static int GetSolroviaAlarmUserLogicalId(IDictionary<int, AlveVik> userLookup, int userId, bool isTemporaryUser)
        {
            foreach(var userAlveVik in userLookup.Values)
            {
                // As in GetSolroviaAlarmUserId, every value must be a SolroviaAlarmUser for the
                // property reads to succeed.
                var solroviaAlarmUser = userAlveVik as SolroviaAlarmUser;
                if((solroviaAlarmUser.UserId == userId) && (solroviaAlarmUser.IsTemporaryUser == isTemporaryUser))
                    return userAlveVik.LogicalId;
            }

            return 0;
        }

        /// <summary>
        /// Returns the Id column of the first row whose UserId equals userId, or 0 when none
        /// matches. The column must hold a boxed int, which is widened to long on return.
        /// </summary>
        public static long GetSolroviaAlarmUserObjectId(DataTable table, int userId)
        {
            int logicalId = 0;
            DataRow[] rows = table.Select("UserId = " + userId);
            if(rows.Length > 0)
            {
                logicalId = (int)rows[0]["Id"];
            }

            return logicalId;
        }

        /// <summary>
        /// Matches userId against LogicalId rather than UserId and ignores the temporary flag. It
        /// returns the Id of the first match, or 0. For example, an entry with LogicalId 7 and Id
        /// 1050 answers a call with userId 7.
        /// </summary>
        public static long GetSolroviaAlarmUserObjectId(IDictionary<int, AlveVik> userLookup, int userId)
        {
            foreach(var user in userLookup.Values)
            {
                if(user.LogicalId == userId)
                    return user.Id;
            }

            return 0;
        }

        /// <summary>
        /// Returns the setting for areas 1 to 32. Any other number, or a user whose
        /// AlarmUserAreaSettings is null, gives null. For numbers 1 to 32, solroviaAlarmUser itself
        /// must not be null, since its property is read.
        /// </summary>
        public static SolroviaAlarmUserAreaSetting GetCurrentAreaSetting(SolroviaAlarmUser solroviaAlarmUser, int areaNumber)
        {
            SolroviaAlarmUserAreaSetting areaSetting = null;
            // The cases differ only in the AreaSettingN property they read; area 5, for example,
            // returns AreaSetting5.
            switch(areaNumber)
            {
                case 1:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting1
                                      : null;
                    break;
                case 2:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting2
                                      : null;
                    break;
                case 3:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting3
                                      : null;
                    break;
                case 4:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting4
                                      : null;
                    break;
                case 5:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting5
                                      : null;
                    break;
                case 6:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting6
                                      : null;
                    break;
                case 7:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting7
                                      : null;
                    break;
                case 8:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting8
                                      : null;
                    break;
                case 9:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting9
                                      : null;
                    break;
                case 10:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting10
                                      : null;
                    break;
                case 11:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting11
                                      : null;
                    break;
                case 12:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting12
                                      : null;
                    break;
                case 13:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting13
                                      : null;
                    break;
                case 14:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting14
                                      : null;
                    break;
                case 15:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting15
                                      : null;
                    break;
                case 16:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting16
                                      : null;
                    break;
                case 17:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting17
                                      : null;
                    break;
                case 18:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting18
                                      : null;
                    break;
                case 19:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting19
                                      : null;
                    break;
                case 20:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting20
                                      : null;
                    break;
                case 21:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting21
                                      : null;
                    break;
                case 22:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting22
                                      : null;
                    break;
                case 23:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting23
                                      : null;
                    break;
                case 24:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting24
                                      : null;
                    break;
                case 25:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting25
                                      : null;
                    break;
                case 26:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting26
                                      : null;
                    break;
                case 27:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting27
                                      : null;
                    break;
                case 28:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting28
                                      : null;
                    break;
                case 29:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting29
                                      : null;
                    break;
                case 30:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting30
                                      : null;
                    break;
                case 31:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting31
                                      : null;
                    break;
                case 32:
                    areaSetting = (solroviaAlarmUser.AlarmUserAreaSettings != null)
                                      ? solroviaAlarmUser.AlarmUserAreaSettings.AreaSetting32
                                      : null;
                    break;
            }
            return areaSetting;
        }

        /// <summary>
        /// Inverse of GetUserType(CardAccessUserType). Each case maps back to the value of the same
        /// meaning, so a round trip of any mapped value returns it unchanged.
        /// </summary>
        public static CardAccessUserType GetUserType(AlarmUserType userType)
        {
            // Staff is again the fallback for any value without a case.
            var result = CardAccessUserType.Staff;

            switch(userType)
            {
                case AlarmUserType.Staff:
                    result = CardAccessUserType.Staff;
                    break;

                case AlarmUserType.Contractor:
                    result = CardAccessUserType.Contractor;
                    break;

                case AlarmUserType.Supervisor:
                    result = CardAccessUserType.Supervisor;
                    break;

                case AlarmUserType.Manager:
                    result = CardAccessUserType.Manager;
                    break;

                case AlarmUserType.Cleaner:
                    result = CardAccessUserType.Cleaner;
                    break;

                case AlarmUserType.Maintenance:
                    result = CardAccessUserType.Maintenance;
                    break;

                case AlarmUserType.ParkingOperator:
                    result = CardAccessUserType.ParkingOperator;
                    break;

                case AlarmUserType.ManagerInResidence:
                    result = CardAccessUserType.ManagerInResidence;
                    break;

                case AlarmUserType.Visitor:
                    result = CardAccessUserType.Visitor;
                    break;

                case AlarmUserType.Exempt:
                    result = CardAccessUserType.Exempt;
                    break;

                case AlarmUserType.EmergencyExempt:
                    result = CardAccessUserType.EmergencyExempt;
                    break;

                case AlarmUserType.Guard:
                    result = CardAccessUserType.Guard;
                    break;

                case AlarmUserType.AuxiliaryGuard:
                    result = CardAccessUserType.AuxiliaryGuard;
                    break;

                case AlarmUserType.AccessPassenger:
                    result = CardAccessUserType.AccessPass;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Sets the eight permission flags of one area's setting from a StaffTypeOptions bit set.
        /// The setting is reached through GetCurrentAreaSetting and changed in place. The ref
        /// parameter is never reassigned here, so the caller's reference stays the same.
        /// </summary>
        internal static void getRights(StaffTypeOptions options, ref SolroviaAlarmUser solroviaAlarmUser, int areaNumber)
        {
            var areaSetting = GetCurrentAreaSetting(solroviaAlarmUser, areaNumber);
            // Leaves everything unchanged for an area number outside 1 to 32 or a user without
            // area settings.
            if(areaSetting == null)
                return;

            // A flag is true only when every bit of its option is present in options. All eight
            // flags are written, so an option missing from options clears a right that was set
            // earlier. For example, AllowAlarmCancel | AllowLateWork sets those two true and the
            // other six false.
            areaSetting.AllowAlarmCancel = (options & StaffTypeOptions.AllowAlarmCancel) ==
                                           StaffTypeOptions.AllowAlarmCancel;
            areaSetting.AllowAtmAccess = (options & StaffTypeOptions.AllowAtmAccess) == StaffTypeOptions.AllowAtmAccess;
            // AllowIsolate in the options sets AllowStaffIsolate on the setting.
            areaSetting.AllowStaffIsolate = (options & StaffTypeOptions.AllowIsolate) == StaffTypeOptions.AllowIsolate;
            areaSetting.AllowLateWork = (options & StaffTypeOptions.AllowLateWork) == StaffTypeOptions.AllowLateWork;
            areaSetting.AllowSingleAreaLogOn = (options & StaffTypeOptions.AllowSingleAreaLogOn) ==
                                               StaffTypeOptions.AllowSingleAreaLogOn;
            areaSetting.AllowChangeMode = (options & StaffTypeOptions.AllowChangeMode) ==
                                          StaffTypeOptions.AllowChangeMode;
            areaSetting.AllowPinManagement = (options & StaffTypeOptions.AllowPinManagement) ==
                                             StaffTypeOptions.AllowPinManagement;
            areaSetting.AllowTestMode = (options & StaffTypeOptions.AllowTestMode) == StaffTypeOptions.AllowTestMode;
        }
    }
}
