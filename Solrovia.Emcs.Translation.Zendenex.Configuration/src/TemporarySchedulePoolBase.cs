/*
 * Abstract pool of temporary user schedules held in one record under
 * ConfigurationType.TemporarySchedulePool with logical id 0. Each Set/Get pair takes a schedule
 * index first, which MaxTemporarySchedules bounds, and the pool also holds two shared vocabulary
 * strings for the auxiliary alarm users.
 */
using System;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class TemporarySchedulePoolBase : ObjectBase
    {
        /// <summary>
        /// VocabularySize sits with the two vocabulary strings, and the abstract properties
        /// themselves apply no length limit.
        /// </summary>
        public const int VocabularySize = 8;
        public const int MaxTemporarySchedules = 8;

        protected TemporarySchedulePoolBase(byte[] configurationData)
            : base(ConfigurationType.TemporarySchedulePool, 0, configurationData)
        {
        }

        public abstract string Auxiliary1AlarmUserVocabulary { get; set; }
        public abstract string Auxiliary2AlarmUserVocabulary { get; set; }

        public abstract void SetAlarmUserId(int schedule, int id);
        public abstract int GetAlarmUserId(int schedule);

        public abstract void SetAlarmUserType(int schedule, CardAccessUserType type);
        public abstract CardAccessUserType GetAlarmUserType(int schedule);

        public abstract void SetAllowEntryOutsideHours(int schedule, bool value);
        public abstract bool GetAllowEntryOutsideHours(int schedule);

        public abstract void SetAllowLogOnAllAreas(int schedule, bool value);
        public abstract bool GetAllowLogOnAllAreas(int schedule);

        public abstract void SetAllowAccessControl(int schedule, bool value);
        public abstract bool GetAllowAccessControl(int schedule);

        public abstract void SetAllowCameraManagement(int schedule, bool value);
        public abstract bool GetAllowCameraManagement(int schedule);

        public abstract void SetAllowIsolate(int schedule, bool value);
        public abstract bool GetAllowIsolate(int schedule);

        /// <summary>
        /// The PIN and access code are stored as int, so leading zeros cannot be represented. A PIN
        /// typed as 0123 comes back as 123, and callers that show it need to restore the digit
        /// width themselves.
        /// </summary>
        public abstract void SetPin(int schedule, int number);
        public abstract int GetPin(int schedule);

        public abstract void SetAccessControlCode(int schedule, int number);
        public abstract int GetAccessControlCode(int schedule);

        public abstract void SetScheduleDay(int schedule, OperationDays day);
        public abstract OperationDays GetScheduleDay(int schedule);

        public abstract void SetDeleteScheduleAfterUser(int schedule, bool value);
        public abstract bool GetDeleteScheduleAfterUser(int schedule);

        public abstract void SetAreasAccessed(int schedule, int area, bool value);
        public abstract bool GetAreasAccessed(int schedule, int area);

        /// <summary>
        /// Start, end and duration are three independent TimeSpan pairs. Nothing declared here
        /// derives one from the others, so keep them consistent when editing.
        /// </summary>
        public abstract void SetStartTime(int schedule, TimeSpan time);
        public abstract TimeSpan GetStartTime(int schedule);

        public abstract void SetEndTime(int schedule, TimeSpan time);
        public abstract TimeSpan GetEndTime(int schedule);

        public abstract void SetDuration(int schedule, TimeSpan time);
        public abstract TimeSpan GetDuration(int schedule);
    }
}
