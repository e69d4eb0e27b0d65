/*
 * Connects an EncodingProcessRecord's events to an optional IEncodingProcessRecordView, so that
 * the running process can drive a user interface. Assigning ProcessRecord, which happens in the
 * constructor, unhooks the previous record and hooks the new one, and the controller unhooks
 * itself again when the record reports completion. Most handlers log the event and forward it to
 * the view only when SetRecordProcesView has supplied one. In the other direction, the sync
 * methods read values back from the view and write them into record fields while holding the
 * process's processLock. asyncLook is held around the view queries in the single-field sync and in
 * the two delegate callbacks.
 */
using System;
using System.Linq;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using DataWriterReaderLib.Printing;
using log4net;
using DataWriterLib.Properties;

namespace DataWriterLib.Process
{
	public class EncodingProcessRecordController
	{
		protected static readonly ILog log = LogManager.GetLogger(typeof(EncodingProcessRecordController));
		private EncodingProcessRecord processRecord = null;

		/// <summary>
		/// Serializes calls that ask the view for values or answers, so that two of these requests
		/// never overlap on the view.
		/// </summary>
		private readonly object asyncLook = new object();

		public EncodingProcessRecordController(EncodingProcessRecord processRecord)
		{
			ProcessRecord = processRecord;
		}

		public EncodingProcessRecord ProcessRecord
		{
			get
			{
				return processRecord;
			}
			// The old record is unhooked first so that it stops calling this controller, then the
			// new one is hooked. The value must not be null, because SetupHooks dereferences it
			// without a check.
			private set
			{
				DisposeHooks();
				processRecord = value;
				SetupHooks();
			}
		}

		public IEncodingProcessRecordView ProcessRecordView
		{
			get;
			protected set;
		}

		/// <summary>
		/// Detaches everything SetupHooks attached. The two interaction callbacks are single
		/// delegate properties rather than events, so they are cleared by assigning null.
		/// </summary>
		private void DisposeHooks()
		{
			if (processRecord != null)
			{
				processRecord.CurrentRecordChanged -= processRecord_CurrentRecordChanged;
				processRecord.FieldValueChanged -= processRecord_FieldValueChanged;
				processRecord.BeforeRecordProduced -= processRecord_BeforeRecordProduced;
				processRecord.RecordProduced -= processRecord_RecordProduced;
				processRecord.UserInteractionAsked -= processRecord_UserInteractionAsked;
				processRecord.RecordFieldValueViewSync -= processRecord_RecordFieldValueViewSync;
				processRecord.EncodingRecordMessageNotified -= processRecord_EncodingRecordMessageNotified;
				processRecord.NotifyWaitInsertion -= processRecord_NotifyWaitInsertion;
				processRecord.NotifyWaitRemoval -= processRecord_NotifyWaitRemoval;
				processRecord.NotifyBeginRecordCreationStep -= processRecord_NotifyBeginRecordCreationStep;
				processRecord.NotifyEndRecordCreationStep -= processRecord_NotifyEndRecordCreationStep;
				processRecord.CurrentRecordActionStepStateChanging -= processRecord_CurrentRecordActionStepStateChanging;
				processRecord.ProcessClientCreationStep -= processRecord_ProcessClientCreationStep;
				processRecord.ClientControllerLink -= processRecord_ClientControllerLink;
				processRecord.ConfigureTaskRecord -= processRecord_ConfigureTaskRecord;
				processRecord.ProcessRecordCompleted -= processRecord_ProcessRecordCompleted;
				processRecord.NotifyCardPicture -= processRecord_NotifyCardPicture;
				processRecord.CardErrorUserInteractionAsked = null;
				processRecord.NextStepUserInteractionAsked = null;
			}
		}

		/// <summary>
		/// Keep this list in step with DisposeHooks, which removes exactly these handlers.
		/// </summary>
		private void SetupHooks()
		{
			processRecord.CurrentRecordChanged += processRecord_CurrentRecordChanged;
			processRecord.FieldValueChanged += processRecord_FieldValueChanged;
			processRecord.BeforeRecordProduced += processRecord_BeforeRecordProduced;
			processRecord.RecordProduced += processRecord_RecordProduced;
			processRecord.UserInteractionAsked += processRecord_UserInteractionAsked;
			processRecord.RecordFieldValueViewSync += processRecord_RecordFieldValueViewSync;
			processRecord.EncodingRecordMessageNotified += processRecord_EncodingRecordMessageNotified;
			processRecord.NotifyWaitInsertion += processRecord_NotifyWaitInsertion;
			processRecord.NotifyWaitRemoval += processRecord_NotifyWaitRemoval;
			processRecord.NotifyBeginRecordCreationStep += processRecord_NotifyBeginRecordCreationStep;
			processRecord.NotifyEndRecordCreationStep += processRecord_NotifyEndRecordCreationStep;
			processRecord.CurrentRecordActionStepStateChanging += processRecord_CurrentRecordActionStepStateChanging;
			processRecord.ProcessClientCreationStep += processRecord_ProcessClientCreationStep;
			processRecord.ClientControllerLink += processRecord_ClientControllerLink;
			processRecord.ConfigureTaskRecord += processRecord_ConfigureTaskRecord;
			processRecord.ProcessRecordCompleted += processRecord_ProcessRecordCompleted;
			processRecord.NotifyCardPicture += processRecord_NotifyCardPicture;
			// These two are assigned rather than added because each returns an answer, so only one
			// handler can serve them.
			processRecord.CardErrorUserInteractionAsked = processRecord_CardErrorUserInteractionAsked;
			processRecord.NextStepUserInteractionAsked = processRecord_NextStepUserInteractionAsked;

		}

		/// <summary>
		/// The view can be supplied after construction. Until it is set, nearly every handler only
		/// logs, and the two callbacks return default answers.
		/// </summary>
		public void SetRecordProcesView(IEncodingProcessRecordView processRecordView)
		{
			ProcessRecordView = processRecordView;
		}

		/// <summary>
		/// The view is told first, then each field marked AskToDefine is refreshed from the view
		/// with whatever value it now holds.
		/// </summary>
		private void processRecord_UserInteractionAsked(object sender, TaskRecordEventArgs e)
		{
			log.Info("UserInteractionAsked asked.");

			if (ProcessRecordView == null)
				return;

			if (e.Record == null)
			{
				log.Error("\tRecord is null.");
				return;
			}

			ProcessRecordView.UserInteractionAsked();

			// Field values are written only while holding the process lock, the same lock
			// SyncFieldsFromClient takes.
			lock (ProcessRecord.Process.processLock)
			{
				foreach (var field in e.Record.Fields)
				{
					if (field.DataTemplateField.AskToDefine)
					{
						processRecord_RecordFieldValueViewSync(field);
					}
				}
			}
		}

		private void processRecord_RecordFieldValueViewSync(object sender, TaskRecordFieldEventArgs e)
		{
			if (ProcessRecordView == null)
				return;

			processRecord_RecordFieldValueViewSync(e.Field);
		}

		/// <summary>
		/// Requires a non-null ProcessRecordView, which both callers check first. The view is
		/// queried by the template field's name, and the field is overwritten only when the view
		/// returns a non-null value that differs from it. For example, field "A" with view "B"
		/// becomes "B", while a null from the view keeps "A". The write goes to the real field,
		/// bypassing mirroring.
		/// </summary>
		private void processRecord_RecordFieldValueViewSync(TaskRecordField field)
		{
			if (field == null)
				return;

			if (field.DataTemplateField == null)
				return;

			object value = null;
			lock (asyncLook)
			{
				value = ProcessRecordView.GetCurrentRecordFieldValue(field.DataTemplateField.ToString());
			}
			
			if (value != null)
			{
				if (field.Value == null || !field.Value.Equals(value))
				{
					field.GetRealFieldWithoutMirroring().Value = value;
				}
			}
		}

		DataWriterSelfUILib.UserInteractionResponse processRecord_CardErrorUserInteractionAsked(string recordCtx, string message)
		{
			log.Info("CardErrorUserInteractionAsked asked.");

			// Without a view, Ok is returned so the process continues without prompting anyone.
			if (ProcessRecordView == null)
				return UserInteractionResponse.Ok;

			lock (asyncLook)
			{
				return ProcessRecordView.CardErrorUserInteractionAsked(message);
			}
		}

		StepType processRecord_NextStepUserInteractionAsked(string recordCtx, StepType[] steps)
		{
			log.Info("NextStepUserInteraction asked.");

			// Without a view, StepType.None is the answer.
			if (ProcessRecordView == null)
				return StepType.None;

			lock (asyncLook)
			{
				return ProcessRecordView.AskUserForNextStep(steps);
			}
		}



		/// <summary>
		/// A view that returns false turns into an exception thrown back to whoever raised
		/// BeforeRecordProduced. With no view, the event passes silently.
		/// </summary>
		void processRecord_BeforeRecordProduced(object sender, TaskRecordEventArgs e)
		{
			log.Info("NotifyBeforeRecordProduced asked.");

			if (ProcessRecordView != null)
			{
				if (!ProcessRecordView.NotifyBeforeRecordProduced())
					throw new Exception("OnBeforeRecordProduced failed.");
			}
		}

		private void processRecord_RecordProduced(object sender, TaskRecordEventArgs e)
		{
			log.Info("NotifyRecordProduced asked.");

			// Every displayable field is pushed before the view hears that the record was
			// produced. NotifyFieldValue itself does nothing when there is no view.
			if (e.Record != null)
			{
				foreach (var field in e.Record.Fields)
				{
					if (!field.DataTemplateField.DontDisplay)
						NotifyFieldValue(field);
				}
			}

			if (ProcessRecordView != null)
			{
				ProcessRecordView.NotifyRecordProduced();
			}
		}

		private void processRecord_EncodingRecordMessageNotified(object sender, EncodingRecordEventArgs e)
		{
			log.Info("NotifyEncodingRecordMessageNotified asked.");

			if (ProcessRecordView != null)
			{

                // In kiosk mode the event's own message is replaced by a configured one chosen by
                // state. A waiting state whose message equals Resources.WaitingRemoval shows
                // nothing, and any state not listed here also shows nothing.
                if (KioskConfiguration.IsKioskMode())
                {
                    var kciosk = KioskConfiguration.GetSingletonInstance();
                    if (e.State == EncodingStateView.WaitingInput || e.State == EncodingStateView.WaitingProcessing)
                    {
                        if (e.Message != Resources.WaitingRemoval)
                        {
                            ProcessRecordView.NotifyEncodingRecordMessageNotified(e.State, e.MsgType, kciosk.DefaultMessage);
                        }
                    }
                    else if(e.State == EncodingStateView.Processing) {
                        ProcessRecordView.NotifyEncodingRecordMessageNotified(e.State, e.MsgType, kciosk.ProcessingMessage);
                    }
                    else if(e.State == EncodingStateView.Error) {
                        ProcessRecordView.NotifyEncodingRecordMessageNotified(e.State, e.MsgType, kciosk.ErrorMessage);
                    }
                    else if(e.State == EncodingStateView.Success) {
                        ProcessRecordView.NotifyEncodingRecordMessageNotified(e.State, e.MsgType, kciosk.SuccessMessage);
                    }

                }
                else
                {
                    ProcessRecordView.NotifyEncodingRecordMessageNotified(e.State, e.MsgType, e.Message);
                }
			}            


			// This check runs even when there is no view, so with ThrowOnError an error state
			// always ends as an exception out of this handler.
			if (ProcessRecord.Process.ThrowOnError && e.State == EncodingStateView.Error)
			{
				throw new Exception(e.Message);
			}
		}


		private void processRecord_CurrentRecordChanged(object sender, TaskRecordEventArgs e)
		{
			log.Info("CurrentRecordChanged asked.");
			NotifyCurrentRecord(e.Record);
		}

		private void NotifyCurrentRecord(TaskRecord record)
		{
			// A null record is reported to the view as index 0.
			if (ProcessRecordView != null)
				ProcessRecordView.CurrentRecordChanged(record != null ? record.Index : 0);
			if (record != null)
			{
				foreach (var field in record.Fields)
				{
					if (!field.DataTemplateField.DontDisplay)
						NotifyFieldValue(field);
				}
			}
		}

		private void processRecord_NotifyWaitRemoval(object sender, RecordCreationStepEventArgs e)
		{
			log.Info("NotifyWaitRemoval asked.");
			if (ProcessRecordView != null)
				ProcessRecordView.NotifyWaitRemoval(e.Step);
		}

		private void processRecord_NotifyWaitInsertion(object sender, RecordCreationStepEventArgs e)
		{
			log.Info("NotifyWaitInsertion asked.");
			if (ProcessRecordView != null)
				ProcessRecordView.NotifyWaitInsertion(e.Step);
		}

		private void processRecord_NotifyBeginRecordCreationStep(object sender, RecordCreationStepEventArgs e)
		{
			log.Info("NotifyBeginRecordCreationStep asked.");
			if (ProcessRecordView != null)
				ProcessRecordView.NotifyBeginRecordCreationStep(e.Step);
		}

		private void processRecord_NotifyEndRecordCreationStep(object sender, RecordCreationStepEventArgs e)
		{
			log.Info("NotifyEndRecordCreationStep asked.");
			if (ProcessRecordView != null)
				ProcessRecordView.NotifyEndRecordCreationStep(e.Step, e.State);
		}

		void processRecord_CurrentRecordActionStepStateChanging(object sender, RecordCreationStepEventArgs e)
		{
			log.Info("CurrentRecordActionStepStateChanging asked.");

			// SyncFieldsFromClient acts only when the state is End, so the other state changes
			// reach the view through no call here.
			if (ProcessRecordView != null)
				SyncFieldsFromClient(e.Record, e.Step, e.State);
		}

		void processRecord_NotifyCardPicture(object sender, PrintingEngineCardEventArgs e)
		{
			log.Info("NotifyCardPicture asked.");

			if (ProcessRecordView != null)
				ProcessRecordView.NotifyCardPicture(e.Type, e.Front, e.Back);
		}

		void processRecord_ProcessClientCreationStep(object sender, RecordCreationStepEventArgs e)
		{
			log.Info("ProcessClientCreationStep asked.");

			if (ProcessRecordView != null)
			{
				ProcessRecordView.ProcessClientCreationStep(e.Step);
				SyncFieldsFromClient(e.Record, e.Step, e.State);
			}
		}

		/// <summary>
		/// Needs ProcessRecordView to be set, because it is used without a null check. With step
		/// Print and state End, the prefix is "Print-". A field named "print-Total" then matches
		/// case-insensitively and is pulled from the view if AllowClientValueSync is set.
		/// </summary>
		public void SyncFieldsFromClient(TaskRecord record, StepType step, StepState state)
		{
			if (record == null) return;


			// Any state other than End leaves the fields untouched. First throws if the step is
			// not a declared StepType member.
			if (state == StepState.End)
			{
				// The step keeps its first declared name: the other names of its value would not match the fields.
				var prefix = typeof(StepType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).First(f => (StepType)f.GetValue(null) == step).Name + "-";

				lock (ProcessRecord.Process.processLock)
				{
					foreach (var field in record.Fields)
					{
						if (field.DataTemplateField.AllowClientValueSync)
						{
							var name = field.DataTemplateField.ToString();
							if (name.StartsWith(prefix, StringComparison.InvariantCultureIgnoreCase))
							{
								var value = ProcessRecordView.GetCurrentRecordFieldValue(name);
								if (value != null)
								{
									if (field.Value == null || !field.Value.Equals(value))
									{
										log.Info(string.Format("Field `{0}` synced from client, new value: {1}", name, value));
										field.GetRealFieldWithoutMirroring().Value = value;
									}
								}
							}
						}
					}
				}
			}
		}

		private void processRecord_FieldValueChanged(object sender, TaskRecordFieldEventArgs e)
		{
			log.Info("FieldValueChanged asked.");
			if (!e.Field.DataTemplateField.DontDisplay)
				NotifyFieldValue(e.Field);
		}

		/// <summary>
		/// A null field value is shown as the template's default value. The display name is the
		/// first entry of FieldDisplayNames, or empty. The field is passed as read-only unless
		/// AskToDefine is set.
		/// </summary>
		void NotifyFieldValue(TaskRecordField field)
		{
			log.Info("NotifyFieldValue asked.");

			if (ProcessRecordView == null)
				return;

			var name = field.DataTemplateField.ToString();
			var defaultvalue = field.DataTemplateField.GetDefaultFieldValue();
			var value = field.Value;
			if (value == null)
				value = defaultvalue;

			string fielddisplayname = string.Empty;
			if (field.DataTemplateField.FieldDisplayNames.Count > 0) fielddisplayname = field.DataTemplateField.FieldDisplayNames.FirstOrDefault().Name; 

			ProcessRecordView.SetCurrentRecordField(name, value, field.DataTemplateField.GetMaxValue(), !field.DataTemplateField.AskToDefine, field.DataTemplateField.UIEditor, fielddisplayname);
		}

		void processRecord_ClientControllerLink(object sender, WorkControllerLinkEventArgs e)
		{
			log.Info("ClientControllerLink asked.");

			// With no view, e.Result keeps whatever value the raiser put there.
			if (ProcessRecordView != null)
				e.Result = ProcessRecordView.ProcessControllerLink(e.TaskName);
		}

		void processRecord_ConfigureTaskRecord(object sender, TaskRecordConfigureEventArgs e)
		{
			log.Info("ConfigureTaskRecord asked.");

			if (ProcessRecordView != null)
				ProcessRecordView.SetTaskRecordConfiguration(e.Steps);
		}

		/// <summary>
		/// Unhooking on completion stops a finished record from driving the view. ProcessRecord
		/// still refers to that record afterwards.
		/// </summary>
		void processRecord_ProcessRecordCompleted(object sender, System.EventArgs e)
		{
			DisposeHooks();
		}
	}
}
