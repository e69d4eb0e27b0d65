/*
 * Handles alarm events according to the Event header. AlarmStart parses the body as alarm
 * configuration XML, builds an AlarmEvent and passes it to the alarm service. AlarmStop looks up
 * the earlier event by its Eid, sets its stop time and reports it. AcknowledgeError forwards the
 * Exception and Message headers as an exception event, and any other event type is ignored.
 */
using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using Briberio.Clients.Gateway.SDK.Recorder.Alarm;
using Briberio.Clients.Gateway.SDK.Utils;

namespace Briberio.Clients.Gateway.SDK.Actions
{

    /// <summary>
    /// Action for handling alarm event changes.
    /// </summary>
    internal class AlarmEventAction : IAction
    {
        /// <summary>
        /// Execute to alarm event change.
        /// </summary>
        /// <param name="aActionContext">The action context.</param>
        public void Execute(ActionContext aActionContext, SessionContext aSessionContext)
        {
            AlarmEventType eventType = aActionContext.GetHeader("Event").ToEnum<AlarmEventType>();

            if(eventType == AlarmEventType.AlarmStart)
            {
                try
                {
                    string eventId = aActionContext.GetHeader("Eid");
                    string alarmConfigurationId = aActionContext.GetHeader("Pid");
                    // A missing or non-numeric Time header gives a start time of 0 instead of an
                    // error.
                    long alarmStartTime = aActionContext.ParseLongHeader("Time", 0);

                    // Parse failures in the body and errors raised by the alarm service are caught
                    // below and passed to the session error handler instead of propagating.
                    AlarmConfigurationSaxHandler handler = new AlarmConfigurationSaxHandler();
                    handler.Parse(aActionContext.Body.Buffer, 0, aActionContext.Body.DataSize);

                    AlarmEvent alarmEvent = new AlarmEvent(eventId, alarmConfigurationId, handler.AlarmConfiguration, alarmStartTime);
                    aSessionContext.AlarmService.OnAlarmStartEvent(alarmEvent);
                } catch (System.Exception e)
                {
                    aSessionContext.ErrorHandler.ProcessSessionException(e);
                }
            } else if (eventType == AlarmEventType.AlarmStop)
            {
                string eventId = aActionContext.GetHeader("Eid");
                long alarmStopTime = aActionContext.ParseLongHeader("Time", 0);
                // A stop for an Eid that the service does not return is dropped; this branch has
                // no try/catch.
                AlarmEvent alarmEvent = aSessionContext.AlarmService.GetAlarmEvent(eventId);
                if(alarmEvent != null)
                {
                    alarmEvent.StopTime = alarmStopTime;
                    aSessionContext.AlarmService.OnAlarmStopEvent(alarmEvent);
                }
            } else if(eventType == AlarmEventType.AcknowledgeError) {
                aSessionContext.AlarmService.OnAlarmException(new ExceptionEventArgs(aActionContext.GetHeader("Exception"), aActionContext.GetHeader("Message")));
            }
        }
    }
}
