/*
 * Abstract contract for the timed-event table. One record with logical id 0 holds every event, and
 * each accessor takes the event index first. Subclasses report their own RecordSize and
 * NumberOfAreas and map days, time, area flags and activation settings onto the buffer.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public abstract class EventConfigurationBase : ObjectBase
    {
        /// <summary>
        /// Because these are const, MaxEvents and the alias below are compiled into callers as 16,
        /// so a change here reaches other assemblies only once they are rebuilt.
        /// </summary>
        public const int MaxEvents = 16;

        /// <summary>The enhanced-mode record names the event count so.</summary>
        public const int NumberOfEventDefinitions = MaxEvents;

        protected EventConfigurationBase(byte[] configurationData)
            : base(ConfigurationType.EventConfiguration, 0, configurationData)
        {
        }

        public abstract int RecordSize { get; }
        public abstract int NumberOfAreas { get; }

        public abstract void SetDays(int id, OperationDays days);
        public abstract OperationDays GetDays(int id);

        public abstract void SetActivateOutput(int id, bool value);
        public abstract bool GetActivateOutput(int id);

        public abstract void SetEventActivationType(int id, EventActivationType type);
        public abstract EventActivationType GetEventActivationType(int id);

        public abstract void SetTime(int id, TimeSpan time);
        public abstract TimeSpan GetTime(int id);

        /// <summary>
        /// The area argument is bounded by NumberOfAreas, and each event keeps its own on/off flag
        /// per area.
        /// </summary>
        public abstract void SetArea(int id, int area, bool value);
        public abstract bool GetArea(int id, int area);

        public abstract void SetModeActivation(int id, ModeActivations mode);
        public abstract ModeActivations GetModeActivation(int id);

        public abstract void SetConditionActivation(int id, ConditionActivations mode);
        public abstract ConditionActivations GetConditionActivation(int id);

        public abstract void SetEventActivation(int id, EventActivations mode);
        public abstract EventActivations GetEventActivation(int id);
        
        public abstract void SetId(int id, int value);
        public abstract int GetId(int id);

        public abstract void SetLatched(int id, bool value);
        public abstract bool GetLatched(int id);

        public abstract void SetOn(int id, bool value);
        public abstract bool GetOn(int id);
    }
}
