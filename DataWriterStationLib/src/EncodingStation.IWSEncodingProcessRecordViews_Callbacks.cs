/*
 * Handles server callbacks by passing each one to the shared process view or to a local encoding
 * device, and answering Async-suffixed calls through the matching Completed method. View calls use
 * GetProcessView or GetProcessRecordView, which also record the process id that later record
 * commands target. Process start, end, cancel, record-produced and step-begin events also reach
 * workController when Init was given one. Reader calls find a device by alias through GetDevice.
 * Card-level calls use an EncodingContext that CreateContextAsync_ stores in the locked
 * encodingContexts map under a GUID, and DestroyContext later disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataWriterEngineLib;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;
using DataWriterSelfUILib;

namespace DataWriterStationLib
{
    public partial class EncodingStation
    {
        #region IWSEncodingReaders_Callbacks implementation

        /// <summary>
        /// Async-suffixed callbacks must answer the server with the matching Completed call. A view
        /// exception is reported as false instead of leaving the server waiting.
        /// </summary>
        public void NotifyBeforeRecordProducedAsync(string processId)
        {
            // Starts true, so only a throwing view makes the answer negative. A view that is not a
            // record view counts as throwing, because GetProcessRecordView then returns null and
            // the call fails inside the try.
            bool ok = true;
            try
            {
                GetProcessRecordView(processId).NotifyBeforeRecordProduced();
            }
            catch (Exception e)
            {
                log.Error("NotifyBeforeRecordProducedAsync", e);
                ok = false;
            }
            // Sent in both outcomes.
            wsTasks.NotifyBeforeRecordProducedCompleted(processId, ok);
        }

        /// <summary>
        /// The view is notified before workController, so an exception from the view also skips the
        /// controller.
        /// </summary>
        public void NotifyRecordEncoded(string processId)
        {
            GetProcessRecordView(processId).NotifyRecordProduced();
            // workController stays null unless a controller was passed to Init, so these checks
            // keep the view-only path working.
            if (workController != null)
                workController.NotifyRecordProduced();
        }

        /// <summary>
        /// The process id is passed to the view along with the task name and last record index.
        /// </summary>
        public void NotifyEncodingProcessStarted(string processId, string taskName, long lastRecordIndex)
        {
            GetProcessView(processId).NotifyEncodingProcessStarted(processId, taskName, lastRecordIndex);
        }

        /// <summary>
        /// The view ends the process first, then the controller is told, in the same order as the
        /// cancel path below.
        /// </summary>
        public void NotifyEncodingProcessEnded(string processId)
        {
            GetProcessView(processId).NotifyEncodingProcessEnded();
            if (workController != null)
                workController.EncodingProcessEnded();
        }

        public void NotifyEncodingProcessCanceled(string processId)
        {
            GetProcessView(processId).NotifyEncodingProcessCanceled();
            if (workController != null)
                workController.EncodingProcessCanceled();
        }

        /// <summary>
        /// Process-level messages go to the process view. The record-level variant below targets
        /// the record view instead.
        /// </summary>
        public void NotifyEncodingMessageNotified(string processId, EncodingStateView step, EncodingMessageType msgType, string message)
        {
            GetProcessView(processId).NotifyEncodingMessageNotified(step, msgType, message);
        }

        public void NotifyEncodingRecordMessageNotified(string processId, EncodingStateView step, EncodingMessageType msgType, string message)
        {
            GetProcessRecordView(processId).NotifyEncodingRecordMessageNotified(step, msgType, message);
        }

        /// <summary>
        /// The index is passed to the view unchanged, with no range check.
        /// </summary>
        public void CurrentRecordChanged(string processId, long recordIndex)
        {
            GetProcessRecordView(processId).CurrentRecordChanged(recordIndex);
        }

        public void NotifyWaitInsertion(string processId, StepType step)
        {
            GetProcessRecordView(processId).NotifyWaitInsertion(step);
        }

        public void NotifyWaitRemoval(string processId, StepType step)
        {
            GetProcessRecordView(processId).NotifyWaitRemoval(step);
        }

        /// <summary>
        /// Only the start of a step reaches workController. NotifyEndRecordCreationStep below
        /// informs the view alone.
        /// </summary>
        public void NotifyBeginRecordCreationStep(string processId, StepType step)
        {
            GetProcessRecordView(processId).NotifyBeginRecordCreationStep(step);
            if (workController != null)
                workController.NotifyBeginRecordCreationStep(step);
        }

        /// <summary>
        /// Both picture buffers are handed to the view as received. Neither is checked for null or
        /// length.
        /// </summary>
        public void NotifyCardPicture(string processId, CardPictureType type, byte[] front, byte[] back)
        {
            GetProcessRecordView(processId).NotifyCardPicture(type, front, back);
        }

        /// <summary>
        /// The step's final state goes to the record view only, with no reply to the server.
        /// </summary>
        public void NotifyEndRecordCreationStep(string processId, StepType step, StepState state)
        {
            GetProcessRecordView(processId).NotifyEndRecordCreationStep(step, state);
        }

        public void ProcessClientCreationStepAsync(string processId, StepType step)
        {
            // The server waits for ProcessClientCreationStepCompleted after the view finishes the
            // step.
            GetProcessRecordView(processId).ProcessClientCreationStep(step);
            // UninitWS clears wsTasks, so after a disconnect the view still runs the step but
            // nothing is answered.
            if (wsTasks != null)
                wsTasks.ProcessClientCreationStepCompleted(processId);
        }

        public void SetCurrentRecordField(string processId, string fieldname, object value, object maxValue, bool isReadOnly, string editor, string displayName)
        {
            // Byte values arrive as object arrays and are converted back to bytes before reaching
            // the view.
            if (value != null && value is object[])
                value = WSProxy.ObjectArrayToByteArray(value as object[]);

            // Kept when maxValue is null. A decimal is converted with truncation (255.9m gives 255)
            // and throws for negatives or values above ulong range. Anything else is parsed from
            // its text ("65535" gives 65535).
            ulong max_value = ulong.MaxValue;
            // A decimal needs its own branch because its text can hold a fraction, such as
            // "255.9", which ulong.Parse rejects.
            if (maxValue is decimal)
            {
                max_value = decimal.ToUInt64((decimal)maxValue);
            }
            else if (maxValue != null)
            {
                max_value = ulong.Parse(maxValue.ToString());
            }

            // With no server-side maximum, the view receives ulong.MaxValue as the cap.
            GetProcessRecordView(processId).SetCurrentRecordField(fieldname, value, max_value, isReadOnly, editor, displayName);
        }

        public void GetCurrentRecordFieldValueAsync(string processId, string fieldname)
        {
            // The reply carries the object the view returns, with no conversion back to the
            // object-array form used on the way in.
            object value = GetProcessRecordView(processId).GetCurrentRecordFieldValue(fieldname);
            wsTasks.GetCurrentRecordFieldValueCompleted(processId, value);
        }

        public void AskCancelProcessAsync(string processId)
        {
            // Whatever the view decides is forwarded as the answer. The view call has no try
            // block, so an exception means no answer is sent.
            var result = GetProcessView(processId).AskCancelProcess();
            wsTasks.AskCancelProcessCompleted(processId, result);
        }

        /// <summary>
        /// These flags come straight from the server call. SetView instead pushes the flags stored
        /// from the CanControl answers.
        /// </summary>
        public void SetUIAccess(string processId, bool canControlRecords, bool canControlTasks, bool canAdministrate)
        {
            GetProcessView(processId).SetUIAccess(canControlRecords, canControlTasks, canAdministrate);
        }

        public void UserInteractionAskedAsync(string processId)
        {
            // The view returns nothing, so the Completed call only tells the server that the
            // interaction ended.
            GetProcessRecordView(processId).UserInteractionAsked();
            wsTasks.UserInteractionAskedCompleted(processId);
        }

        public void CardErrorUserInteractionAskedAsync(string processId, string message)
        {
            // The user's response from the view is forwarded to the server unchanged.
            UserInteractionResponse response = GetProcessRecordView(processId).CardErrorUserInteractionAsked(message);
            wsTasks.CardErrorUserInteractionAskedCompleted(processId, response);
        }

        public void SetEncodingProcessConfiguration(string processId)
        {
            // With no configuration, the view receives a null PrintingEngineConfig and an empty
            // card type.
            SetEncodingProcessConfiguration(processId, null, string.Empty);
        }

        /// <summary>
        /// Each key must name a public property of T exactly, and each value must already have that
        /// property's type; no conversion is done. A null dictionary gives default(T).
        /// </summary>
        protected T DictionaryToComplexType<T>(IDictionary<string, object> dict)
        {
            if (dict == null)
                return default(T);

            Type t = typeof(T);
            // Needs a parameterless constructor on T. For example, {"Name": "A"} with a string
            // Name property yields a new T whose Name is "A".
            object obj = Activator.CreateInstance(t);
            foreach (var pair in dict)
            {
                // GetProperty returns null for a key with no matching public property, so SetValue
                // then fails with a NullReferenceException.
                t.GetProperty(pair.Key).SetValue(obj, pair.Value, null);
            }
            return (T)obj;
        }

        public void SetEncodingProcessConfiguration(string processId, PrintingEngineConfig printingEngineConfig, string cardType)
        {
            GetProcessView(processId).SetEncodingProcessConfiguration(printingEngineConfig, cardType);
        }

        public PrintingEngineConfig GetEncodingProcessConfiguration(string processId)
        {
            // The configuration is returned directly from the view, not fetched from the server.
            return GetProcessView(processId).GetEncodingProcessConfiguration();
        }

        public void GetUnlockPasswordAsync(string processId)
        {
            // The password the view provides is sent back to the server as is.
            string password = GetProcessView(processId).GetUnlockPassword();
            wsTasks.GetUnlockPasswordCompleted(processId, password);
        }

        /// <summary>
        /// Each element must be a boxed StepType or a boxed value of its underlying type, or the
        /// cast throws.
        /// </summary>
        public void SetTaskRecordConfiguration(string processId, object[] steps)
        {
            // Null steps stay null, so the typed overload passes null to the view and skips the
            // location refresh.
            StepType[] realSteps = null;

            if (steps != null)
            {
                realSteps = new StepType[steps.Length];
                // Unboxing goes element by element. A boxed int 3, for example, becomes
                // (StepType)3 whether or not that value is defined.
                for (var i = 0; i < steps.Length; i++)
                    realSteps[i] = (StepType)steps[i];
            }

            SetTaskRecordConfiguration(processId, realSteps);
        }

        /// <summary>
        /// Steps including CardLocation need the card location map, so it is requested here.
        /// </summary>
        public void SetTaskRecordConfiguration(string processId, StepType[] steps) 
        {
            // The view is configured before the location refresh, so it already holds the steps
            // when the refresh runs.
            GetProcessRecordView(processId).SetTaskRecordConfiguration(steps);
            if (steps != null &&
                steps.Contains(StepType.CardLocation))
            {
                RefreshLocationAllocations();
            }
        }

        public void AskUserForNextStepAsync(string processId, object[] steps)
        {
            // Uses the same element-wise unboxing as the object[] SetTaskRecordConfiguration,
            // including null passing through.
            StepType[] realSteps = null;

            if (steps != null)
            {
                realSteps = new StepType[steps.Length];
                for (var i = 0; i < steps.Length; i++)
                    realSteps[i] = (StepType)steps[i];
            }

            AskUserForNextStepAsync(processId, realSteps);
        }

        public void AskUserForNextStepAsync(string processId, StepType[] steps)
        {
            // The view may block for the user's choice before the server gets an answer.
            StepType retState = GetProcessRecordView(processId).AskUserForNextStep(steps);
            // A reconnect during the view's wait runs UninitWS, which clears wsTasks, so the
            // choice is only logged.
            if (wsTasks != null)
                wsTasks.AskUserForNextStepCompleted(processId, retState);
            else
                log.Warn("AskUserForNextStepAsync completed but WS task wasn't available anymore.");
        }

        public void ProcessControllerLinkAsync(string processId, string taskName)
        {
            // The link result from the view is returned to the server as a bool.
            var ok = GetProcessRecordView(processId).ProcessControllerLink(taskName);
            wsTasks.ProcessControllerLinkCompleted(processId, ok);
        }

        public void AskPrintingTemplateAsync(string processId, string filter)
        {
            // The filter goes to the view unchanged, and the file name it picks becomes the
            // answer.
            string filename = GetProcessRecordView(processId).AskPrintingTemplate(filter);
            wsTasks.AskPrintingTemplateCompleted(processId, filename);
        }

        #endregion

        #region IWSEncodingDevices_Callbacks implementation

        /// <summary>
        /// Callbacks answer over the server readers channel. The underscore variants take the
        /// channel as a parameter, so the same logic can answer over another channel.
        /// </summary>
        public void WaitCardInsertionAsync(string readerAlias, long maxwait)
        {
            // Replies use the wsReaders field, which AddReader sets after login and UninitWS
            // clears.
            WaitCardInsertionAsync_(wsReaders, readerAlias, maxwait);
        }

        internal void WaitCardInsertionAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias, long maxwait)
        {
            // Only COMException is caught. An unknown alias from GetDevice, or a null channel,
            // propagates with no answer. In an unchecked context, a maxwait of 4294967297 reaches
            // the device as 1.
            try
            {
                // maxwait is narrowed to int; values outside int range wrap.
                var cardInserted = GetDevice(readerAlias).WaitCardInsertion((int)maxwait);
                wsReaders.WaitCardInsertionCompleted(readerAlias, cardInserted);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                //Wireless card vare not fully inserted
                log.Info("WaitCardInsertion error.", e);
                // The error is shown locally through ErrorNotified and reported to the server in
                // place of a Completed answer.
                DisplayError(e.Message);
                wsReaders.ReaderErrorOccured(readerAlias, e.Message);
            }
        }

        public void ConnectToCardAsync(string readerAlias)
        {
            ConnectToCardAsync_(wsReaders, readerAlias);
        }

        internal void ConnectToCardAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias)
        {
            try
            {
                // Uses the same error path as card insertion: a COMException becomes a local error
                // plus ReaderErrorOccured.
                var ok = GetDevice(readerAlias).ConnectToCard();
                wsReaders.ConnectToCardCompleted(readerAlias, ok);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                //Wireless card vare not fully inserted
                log.Info("ConnectToCard error.", e);
                DisplayError(e.Message);
                wsReaders.ReaderErrorOccured(readerAlias, e.Message);
            }
        }

        public void IsConnectedToCardAsync(string readerAlias)
        {
            IsConnectedToCardAsync_(wsReaders, readerAlias);
        }

        internal void IsConnectedToCardAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias)
        {
            // There is no catch here, so any device exception reaches the caller and the server
            // gets no reply.
            bool connected = GetDevice(readerAlias).IsConnectedToCard();
            wsReaders.IsConnectedToCardCompleted(readerAlias, connected);
        }

        public void CreateContextAsync(string readerAlias)
        {
            CreateContextAsync_(wsReaders, readerAlias);
        }

        /// <summary>
        /// Each context gets a fresh GUID. The device context is created outside the lock, and the
        /// overwrite branch only covers a repeated id.
        /// </summary>
        internal void CreateContextAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias)
        {
            string contextID = Guid.NewGuid().ToString();
            // The lock is not held during CreateContext, so a slow device does not block lookups
            // in other contexts.
            EncodingContext context = GetDevice(readerAlias).CreateContext();
            lock (encodingContexts)
            {
                if (!encodingContexts.ContainsKey(contextID))
                {
                    encodingContexts.Add(contextID, context);
                }
                else
                {
                    encodingContexts[contextID] = context;
                }
            }

            // The generated id is the only handle the server gets. Later card calls and
            // DestroyContext pass it back.
            wsReaders.CreateContextCompleted(readerAlias, contextID);
        }

        /// <summary>
        /// Unknown ids are ignored and readerAlias is not used. The context is disposed before it
        /// leaves the map.
        /// </summary>
        public void DestroyContext(string readerAlias, string contextID)
        {
            // Shares this lock with CreateContextAsync_ and GetEncodingContext, so a context
            // cannot be removed in the middle of a lookup.
            lock (encodingContexts)
            {
                if (encodingContexts.ContainsKey(contextID))
                {
                    // If Dispose throws, Remove is skipped and the entry stays in the map.
                    encodingContexts[contextID].Dispose();
                    encodingContexts.Remove(contextID);
                }
            }
        }

        public void SetCardType(string readerAlias, string cardType)
        {
            // No answer is sent. An unknown alias throws from GetDevice.
            GetDevice(readerAlias).SetCardType(cardType);
        }

        public void GetCardTypeAsync(string readerAlias, string cardContextID)
        {
            GetCardTypeAsync_(wsReaders, readerAlias, cardContextID);
        }

        internal void GetCardTypeAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias, string cardContextID)
        {
            // An unknown context id throws before any answer is sent.
            wsReaders.GetCardTypeCompleted(readerAlias, cardContextID, GetEncodingContext(cardContextID).CardType);
        }

        public void GetChipIdentifierAsync(string readerAlias, string cardContextID)
        {
            GetChipIdentifierAsync_(wsReaders, readerAlias, cardContextID);
        }

        internal void GetChipIdentifierAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias, string cardContextID)
        {
            // Same context lookup as GetCardTypeAsync_: an unknown id throws before the reply.
            wsReaders.GetChipIdentifierCompleted(readerAlias, cardContextID, GetEncodingContext(cardContextID).ChipIdentifier);
        }

        public void GetDeviceNameAsync(string readerAlias)
        {
            GetDeviceNameAsync_(wsReaders, readerAlias);
        }

        internal void GetDeviceNameAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias)
        {
            // Name and type are read from the device found by alias. An unknown alias throws
            // before the reply.
            wsReaders.GetDeviceNameCompleted(readerAlias, GetDevice(readerAlias).GetDeviceName());
        }

        public void GetDeviceTypeAsync(string readerAlias)
        {
            GetDeviceTypeAsync_(wsReaders, readerAlias);
        }

        internal void GetDeviceTypeAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias)
        {
            wsReaders.GetDeviceTypeCompleted(readerAlias, GetDevice(readerAlias).GetDeviceType());
        }

        #endregion

        #region IWSEncodingDevices implementation

        public void SendRawCmdAsync(string readerAlias, string cardContextID, byte[] command)
        {
            SendRawCmdAsync_(wsReaders, readerAlias, cardContextID, command);
        }

        public void SendRawCmdAsync(string readerAlias, string cardContextID, object[] command)
        {
            // Converts the object-array form to bytes and then takes the byte[] path, replying on
            // the wsReaders field.
            SendRawCmdAsync(readerAlias, cardContextID, WSProxy.ObjectArrayToByteArray(command));
        }

        internal void SendRawCmdAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias, string cardContextID, byte[] command)
        {
            try
            {
                // The reader is reached through the context; readerAlias is only echoed back.
                var rawstatus = GetEncodingContext(cardContextID).SendRawCmd(command);
                // The raw status returned by the context is sent back under the alias and context
                // id given by the caller.
                wsReaders.SendRawCmdCompleted(readerAlias, cardContextID, rawstatus);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                //Some memory cards don't want you to ask for status SW
                log.Info("Command error.", e);
                DisplayError(e.Message);
                // The error is reported under the alias of the context's device, not the alias
                // passed in.
                wsReaders.ReaderErrorOccured(GetReaderAliasFromCardContext(cardContextID), e.Message);
            }
        }

        public void DisconnectFromCard(string readerAlias)
        {
            // Disconnects synchronously, with no reply to the server.
            GetDevice(readerAlias).DisconnectFromCard();
        }

        public void WaitCardRemovalAsync(string readerAlias, long maxwait)
        {
            WaitCardRemovalAsync_(wsReaders, readerAlias, maxwait);
        }

        internal void WaitCardRemovalAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias, long maxwait)
        {
            try
            {
                // The same int narrowing and COMException handling apply as in card insertion.
                var cardRemoved = GetDevice(readerAlias).WaitCardRemoval((int)maxwait);
                wsReaders.WaitCardRemovalCompleted(readerAlias, cardRemoved);
            }
            catch (System.Runtime.InteropServices.COMException e)
            {
                //Wireless card vare not fully inserted
                log.Info("WaitCardRemoval error.", e);
                DisplayError(e.Message);
                wsReaders.ReaderErrorOccured(readerAlias, e.Message);
            }
        }

        public void NotifySuccess(string readerAlias)
        {
            // The success and error signals go to the device without any reply.
            GetDevice(readerAlias).NotifySuccess();
        }

        public void NotifyError(string readerAlias)
        {
            GetDevice(readerAlias).NotifyError();
        }

        public void DisplayMessage(string readerAlias, string message)
        {
            // The message text is passed to the device as is.
            GetDevice(readerAlias).DisplayMessage(message);
        }

        public void FormatAsync(string readerAlias, string cardContextID)
        {
            FormatAsync_(wsReaders, readerAlias, cardContextID);
        }

        /// <summary>
        /// Public, unlike the other underscore variants. The context is looked up twice, there is
        /// no COMException catch, and an unknown id throws before any reply.
        /// </summary>
        public void FormatAsync_(IWSEncodingReaders_Callbacks wsReaders, string readerAlias, string cardContextID)
        {
            // The device is looked up from the context's alias; the readerAlias argument is only
            // echoed in the answer.
            wsReaders.FormatCompleted(readerAlias, cardContextID, GetDevice(GetReaderAliasFromCardContext(cardContextID)).Format(GetEncodingContext(cardContextID)));
        }

        #endregion
    }
}
