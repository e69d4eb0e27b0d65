/*
 * Translates status bit sets in both directions between the event-side enums and the
 * messaging-side mask enums, for overall system state and for communications state. Each overload
 * starts from zero. For every source flag it knows, it ORs in the paired target flag when the
 * input shares any bit with that source flag. Both overloads in a pair use the same eight
 * pairings, so a round trip keeps those eight flags and drops every other bit. Overload resolution
 * picks the direction from the argument's enum type.
 */
using System;
using EventStates = Solrovia.Emcs.Translation.Zendenex.Events.SystemStates;
using MessageStates = Solrovia.Messaging.Enums.SystemStatusMasks;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    internal static class SummaryStatusConverter
    {
        /// <summary>
        /// Example: SiteOnline | AlarmActive gives SiteOnlineMask | CurrentAlarmMask. An input of
        /// zero, or one holding only unlisted bits, gives zero.
        /// </summary>
        public static MessageStates Convert(EventStates state)
        {
            // Starts with no flags set because each check below only adds bits. No check clears or
            // depends on an earlier one, so the order of the checks does not affect the result.
            MessageStates final = 0;

            // The test is any-bit overlap, so if a source member spans several bits, any one of
            // them is enough to set the target mask.
            if ((state & EventStates.SiteOnline) != 0)
                final |= MessageStates.SiteOnlineMask;
            if ((state & EventStates.SystemDisarmed) != 0)
                final |= MessageStates.SystemDisarmedMask;
            if ((state & EventStates.AlarmAcknowledged) != 0)
                final |= MessageStates.AlarmAcknowledgedMask;
            if ((state & EventStates.ActivityOccuring) != 0)
                final |= MessageStates.CurrentlyOccurringActivityMask;
            if ((state & EventStates.AlarmUnacknowledged) != 0)
                final |= MessageStates.UnAcknowledgedAlarmMask;
            if ((state & EventStates.AlarmActive) != 0)
                final |= MessageStates.CurrentAlarmMask;
            if ((state & EventStates.AlarmMemory) != 0)
                final |= MessageStates.PreviousAlarmMask;
            // The names do not match in this pairing: SiteYesToYes pairs with OpenDateMask, and
            // the reverse overload uses the same pairing.
            if ((state & EventStates.SiteYesToYes) != 0)
                final |= MessageStates.OpenDateMask;

            return final;
        }

        /// <summary>
        /// Inverse of the overload above, with identical pairings; messaging bits outside these
        /// eight masks are discarded.
        /// </summary>
        public static EventStates Convert(MessageStates state)
        {
            EventStates final = 0;

            if ((state & MessageStates.SiteOnlineMask) != 0)
                final |= EventStates.SiteOnline;
            if ((state & MessageStates.SystemDisarmedMask) != 0)
                final |= EventStates.SystemDisarmed;
            if ((state & MessageStates.AlarmAcknowledgedMask) != 0)
                final |= EventStates.AlarmAcknowledged;
            if ((state & MessageStates.CurrentlyOccurringActivityMask) != 0)
                final |= EventStates.ActivityOccuring;
            if ((state & MessageStates.UnAcknowledgedAlarmMask) != 0)
                final |= EventStates.AlarmUnacknowledged;
            if ((state & MessageStates.CurrentAlarmMask) != 0)
                final |= EventStates.AlarmActive;
            if ((state & MessageStates.PreviousAlarmMask) != 0)
                final |= EventStates.AlarmMemory;
            if ((state & MessageStates.OpenDateMask) != 0)
                final |= EventStates.SiteYesToYes;

            return final;
        }

        /// <summary>
        /// Follows the same pattern for communications state with its own eight pairings. Unlisted
        /// bits are dropped, and the result may hold several flags at once, such as LocalCommsOK
        /// with RemoteCommsFailure.
        /// </summary>
        public static Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks Convert(Events.CommunicationsStates state)
        {
            Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks final = 0;

            if ((state & Events.CommunicationsStates.Normal) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.NormalMask;
            if ((state & Events.CommunicationsStates.LocalCommsFailure) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalCommunicationsFailureMask;
            if ((state & Events.CommunicationsStates.LocalCommsOK) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalCommunicationsOkMask;
            if ((state & Events.CommunicationsStates.LocalCommsTest) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalCommunicationsTestMask;
            if ((state & Events.CommunicationsStates.RemoteCommsFailure) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.RemoteCommunicationsFailureMask;
            if ((state & Events.CommunicationsStates.RemoteCommsOK) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.RemoteCommunicationsOkMask;
            if ((state & Events.CommunicationsStates.RemoteCommsTest) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.RemoteCommunicationsTestMask;
            // ExistingAlarmCommsResend pairs with LocalAlarmResendFailureMask, the only pairing in
            // this overload whose names differ beyond spelling.
            if ((state & Events.CommunicationsStates.ExistingAlarmCommsResend) != 0)
                final |= Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalAlarmResendFailureMask;

            return final;
        }

        /// <summary>
        /// Inverse of the communications overload above, reading the same eight masks back into
        /// CommunicationsStates.
        /// </summary>
        public static Events.CommunicationsStates Convert(Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks state)
        {
            Events.CommunicationsStates final = 0;

            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.NormalMask) != 0)
                final |= Events.CommunicationsStates.Normal;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalCommunicationsFailureMask) != 0)
                final |= Events.CommunicationsStates.LocalCommsFailure;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalCommunicationsOkMask) != 0)
                final |= Events.CommunicationsStates.LocalCommsOK;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalCommunicationsTestMask) != 0)
                final |= Events.CommunicationsStates.LocalCommsTest;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.RemoteCommunicationsFailureMask) != 0)
                final |= Events.CommunicationsStates.RemoteCommsFailure;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.RemoteCommunicationsOkMask) != 0)
                final |= Events.CommunicationsStates.RemoteCommsOK;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.RemoteCommunicationsTestMask) != 0)
                final |= Events.CommunicationsStates.RemoteCommsTest;
            if ((state & Solrovia.Messaging.Enums.CommunicationsStatusTypeMasks.LocalAlarmResendFailureMask) != 0)
                final |= Events.CommunicationsStates.ExistingAlarmCommsResend;

            return final;
        }
    }
}
