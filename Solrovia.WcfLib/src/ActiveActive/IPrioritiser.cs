using System;
using Solrovia.Emcs.MessageBus.ActiveActive;

namespace Solrovia.Server.ActiveActive
{
    /// <summary>
    /// Follows which component of an Active/Active list is the active one to talk to: the first
    /// component, in priority order, that answers its pings and is valid.
    /// </summary>
    public interface IPrioritiser
    {
        /// <summary>The active component of highest priority; empty when none is active.</summary>
        ActiveActiveComponentState TopPriorityComponent { get; }

        event EventHandler<ActiveActiveComponentStateChangedEventArgs> ActiveActiveComponentChanged;

        /// <summary>Raised with the subscriber ids whose callbacks the active component could not call.</summary>
        event EventHandler<string[]> CallbacksFailed;
    }

    /// <summary>What the WCF clients that follow a prioritiser may ask of it.</summary>
    public interface IPrioritiserInternal : IPrioritiser
    {
        /// <summary>Asks for the components to be pinged now, e.g. after a call to the active one failed.</summary>
        void RequestPing();
    }

    public class ActiveActiveComponentStateChangedEventArgs : EventArgs
    {
        public ActiveActiveComponentStateChangedEventArgs(ActiveActiveComponentState oldActiveComponentState, ActiveActiveComponentState newActiveComponentState)
        {
            OldActiveComponentState = oldActiveComponentState;
            NewActiveComponentState = newActiveComponentState;
        }

        public ActiveActiveComponentState OldActiveComponentState { get; private set; }

        public ActiveActiveComponentState NewActiveComponentState { get; private set; }
    }
}

namespace Solrovia.Server.ActiveActive
{
    using System.Collections.Generic;
    using Solrovia.Emcs.MessageBus.ActiveActive;

    public enum ComponentValidationResult
    {
        ValidationSucceeded,
        ValidationFailed
    }

    /// <summary>Checks what a component answered to a ping before its clients use it.</summary>
    public interface IValidateComponentState
    {
        ComponentValidationResult Validate(ActiveActiveComponent component, IDictionary<string, object> componentSpecificState);
    }
}
