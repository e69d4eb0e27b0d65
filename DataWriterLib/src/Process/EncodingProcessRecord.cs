/*
 * Runs one task record through its encoding workflow and reports each stage to listeners through
 * events that carry a per-instance context string. PrepareAndEncode drives the whole run: it waits
 * on entry-queue data sources, allocates live data-source contexts, pulls field values, asks for
 * manual input, then loops over the record's creation steps and finally marks the record produced
 * and releases the contexts. Each step is applied on the server and may be completed by a remote
 * client through SetCurrentRecordActionStepState and NotifyClientIsReady. Cancel and Skip set a
 * pending request that the step loop checks after a failed step. Field synchronisation with data
 * sources is chosen by stage, step and entry-queue flag, and card preview images are hashed so
 * that an unchanged image does not raise a notification.
 */
using DataWriter.DbLayer;
using DataWriterLib.Database;
using DataWriterLib.DataSource;
using log4net;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading;
using System.Xml.Serialization;
using DataWriterSelfUILib;
using DataWriterReaderLib;
using System.Drawing;
using DataWriterReaderLib.Printing;
using DataWriterLib.Properties;
using System.Drawing.Imaging;
using DataWriterLib.EncodeHook;

namespace DataWriterLib.Process
{
	public class EncodingProcessRecord
	{
		protected static readonly ILog log = LogManager.GetLogger(typeof(EncodingProcessRecord));
		/// <summary>
		/// Holds the most recent exception, so that a Failed end-of-step notification can pass it
		/// to the encode hook.
		/// </summary>
		internal Exception lastException = null;
		/// <summary>
		/// Reference hashes for Definitive pictures, which OnPreviewCard compares against before
		/// notifying.
		/// </summary>
		private readonly byte[] lastBackHash = null;
		private readonly byte[] lastFrontHash = null;
		/// <summary>
		/// Reference hashes for Preview pictures; OnCurrentRecordChanged sets them to null so that
		/// the next preview is always sent.
		/// </summary>
		private byte[] lastPreviewFrontHash = null;
		private byte[] lastPreviewBackHash = null;
		/// <summary>
		/// Pending Cancel or Skip request from Cancel() or Skip(). The step loop reads it only when
		/// a step fails, then resets it to Unset.
		/// </summary>
		internal UserInteractionResponse manualUIRequest = UserInteractionResponse.Unset;
		/// <summary>
		/// Controls whether the next step is asked of the user. 0 means ask, int.MaxValue means
		/// never ask, and a positive count picks steps automatically and is decremented after each
		/// pick until asking resumes.
		/// </summary>
		private int dontAskProcessSteps = 0;
		/// <summary>
		/// Receives the context and an error message and returns the user's choice. When no handler
		/// is set, OnCardErrorUserInteractionAsked answers Retry.
		/// </summary>
		public Func<string, string, UserInteractionResponse> CardErrorUserInteractionAsked;
		/// <summary>
		/// Receives the context and the available step types and returns the chosen one, or Auto or
		/// Proceed. When no handler is set, the first available step is used.
		/// </summary>
		public Func<string, StepType[], StepType> NextStepUserInteractionAsked;

		/// <summary>
		/// Each instance gets a new GUID as its Context, so listeners can tell apart events from
		/// records that are processed at the same time.
		/// </summary>
		public EncodingProcessRecord(EncodingProcess process, TaskRecord record, DataWriterLib.DataSource.DataSource[] dataSources)
		{
			this.Process = process;
			Record = record;
			DataSources = dataSources;
			EncodingDevices = new List<IEncodingDevice>();
			// Context is also passed to the user-interaction callbacks, tying each answer to this
			// record.
			Context = Guid.NewGuid().ToString();
		}

		public EncodingSession Session { get; set; }

		public string Context { get; }

		public EncodingProcess Process { get; }
		public TaskRecord Record { get; }
		public DataWriterLib.DataSource.DataSource[] DataSources { get; }
		public bool DontSendMessageNotifications { get; set; }

		internal IList<IEncodingDevice> DirectDevices { get; set; }
		public PrintingEngineCard PrintingCard { get; private set; }
		internal List<IEncodingDevice> EncodingDevices { get; set; }

		public event EventHandler<TaskRecordEventArgs> CurrentRecordChanged;
		/// <summary>
		/// Raised when processing of the record starts. It also clears the preview hashes and
		/// reloads the card with the enum's zero picture type, so that listeners always get a fresh
		/// preview.
		/// </summary>
		public void OnCurrentRecordChanged()
		{
			CurrentRecordChanged?.Invoke(this, new TaskRecordEventArgs(Context, Record));

			// Force recompute card preview
			lastPreviewFrontHash = null;
			lastPreviewBackHash = null;
			LoadCard(0);
		}

		public event EventHandler<TaskRecordFieldEventArgs> FieldValueChanged;
		public void OnFieldValueChanged(TaskRecordField field)
		{
			FieldValueChanged?.Invoke(this, new TaskRecordFieldEventArgs(Context, field));
		}

		public event EventHandler<TaskRecordEventArgs> BeforeRecordProduced;
		internal void OnBeforeRecordProduced()
		{
			BeforeRecordProduced?.Invoke(this, new TaskRecordEventArgs(Context, Record));
		}

		public event EventHandler<TaskRecordEventArgs> RecordProduced;
		internal void OnRecordProduced()
		{
			RecordProduced?.Invoke(this, new TaskRecordEventArgs(Context, Record));
		}

		public event EventHandler ProcessRecordCompleted;
		protected void OnProcessRecordCompleted()
		{
			ProcessRecordCompleted?.Invoke(this, new EventArgs());
		}

		public event EventHandler<TaskRecordConfigureEventArgs> ConfigureTaskRecord;
		protected void OnConfigureTaskRecord(string recordCtx, StepType[] steps)
		{
			ConfigureTaskRecord?.Invoke(this, new TaskRecordConfigureEventArgs(recordCtx, steps));
		}
		/// <summary>
		/// Step states other than Passed and Unset are set back to Unset so they run again, and
		/// listeners then get the Unset step types. Example: First Passed, Second Failed and Third
		/// Unset produce [Second, Third].
		/// </summary>
		internal void OnConfigureTaskRecord()
		{
			foreach (CreationStep step in Record.ProcessSteps)
			{
				if ((step.State != StepState.Passed) && (step.State != StepState.Unset))
				{
					step.State = StepState.Unset;
				}
			}
			OnConfigureTaskRecord(Context, Record.ProcessSteps.Where(s => s.State == StepState.Unset).Select(s => s.Type).ToArray());
		}

		public event EventHandler<RecordCreationStepEventArgs> NotifyWaitInsertion;
		/// <summary>
		/// Raises the event and then builds a new printing card from the record's current field
		/// values, when a printing engine exists. It then pushes a preview of that card.
		/// </summary>
		protected void OnNotifyWaitInsertion(StepType step)
		{
			NotifyWaitInsertion?.Invoke(this, new RecordCreationStepEventArgs(Context, Record, step));

			if (this.Process.PrintingEngine != null)
			{
				PrintingCard = this.Process.PrintingEngine.NewCard(Record.GetKVFields(false, false));
			}

			LoadCard(0);
		}
		internal void OnNotifyWaitInsertion(CreationStep step)
		{
			OnNotifyWaitInsertion(step.Type);
		}

		public event EventHandler<RecordCreationStepEventArgs> NotifyWaitRemoval;
		protected void OnNotifyWaitRemoval(StepType step)
		{
			NotifyWaitRemoval?.Invoke(this, new RecordCreationStepEventArgs(Context, Record, step));
		}
		internal void OnNotifyWaitRemoval(CreationStep step)
		{
			OnNotifyWaitRemoval(step.Type);
		}

		public event EventHandler<RecordCreationStepEventArgs> NotifyBeginRecordCreationStep;
		/// <summary>
		/// After notifying, refreshes the printing card with the current field values, so the
		/// preview reflects any changes made by earlier steps.
		/// </summary>
		protected void OnNotifyBeginRecordCreationStep(StepType step)
		{
			NotifyBeginRecordCreationStep?.Invoke(this, new RecordCreationStepEventArgs(Context, Record, step));

			PrintingCard?.UpdateCard(Record.GetKVFields(false, false));
		}
		internal void OnNotifyBeginRecordCreationStep(CreationStep step)
		{
			OnNotifyBeginRecordCreationStep(step.Type);
		}

		public event EventHandler<RecordCreationStepEventArgs> NotifyEndRecordCreationStep;
		/// <summary>
		/// The hook receives lastException only for a Failed state, and null for every other state.
		/// </summary>
		internal void OnNotifyEndRecordCreationStep(StepType step, StepState state)
		{
			NotifyEndRecordCreationStep?.Invoke(this, new RecordCreationStepEventArgs(Context, Record, step, state));

			Exception ex = null;
			if (state == StepState.Failed)
			{
				ex = lastException;
			}

			EncodeHookFactory.NotifyEndRecordCreationStep(Record, step, state, ex);
		}
		internal void OnNotifyEndRecordCreationStep(CreationStep step)
		{
			OnNotifyEndRecordCreationStep(step.Type, step.State);
		}

		public event EventHandler<RecordCreationStepEventArgs> CurrentRecordActionStepStateChanging;
		protected void OnCurrentRecordActionStepStateChanging(StepType step, StepState state)
		{
			CurrentRecordActionStepStateChanging?.Invoke(this, new RecordCreationStepEventArgs(Context, Record, step, state));
		}

		public event EventHandler<RecordCreationStepEventArgs> ProcessClientCreationStep;
		/// <summary>
		/// For the Third step the Definitive picture is computed before listeners are told to run
		/// the client-side step.
		/// </summary>
		protected void OnProcessClientCreationStep(StepType step)
		{
			if (step == StepType.Third)
			{
				LoadCard(CardPictureType.Definitive);
			}
			ProcessClientCreationStep?.Invoke(this, new RecordCreationStepEventArgs(Context, Record, step));
		}
		internal void OnProcessClientCreationStep(CreationStep step)
		{
			OnProcessClientCreationStep(step.Type);
		}

		/// <summary>
		/// Images are read only when both a printing engine and a card exist. Otherwise
		/// OnPreviewCard gets null images, hashes nothing and still notifies.
		/// </summary>
		protected void LoadCard(CardPictureType type)
		{
			Image imgfront = null;
			Image imgback = null;

			if (this.Process?.PrintingEngine != null && PrintingCard != null)
			{
				imgfront = PrintingCard.GetCardFront();
				imgback = PrintingCard.GetCardBack();
			}
			OnPreviewCard(type, imgfront, imgback);
		}

		public event EventHandler<PrintingEngineCardEventArgs> NotifyCardPicture;
		/// <summary>
		/// Each image present is hashed with SHA-1, and a side is skipped only when a reference
		/// hash for the same picture type exists and matches. The event fires if at least one side
		/// still needs notifying. When both images are null, both flags stay true, so the event
		/// fires anyway.
		/// </summary>
		protected void OnPreviewCard(CardPictureType type, Image imgfront, Image imgback)
		{
			var sha = new SHA1Managed();
			var notifyFront = true;
			var notifyBack = true;

			var ev = new PrintingEngineCardEventArgs(type, imgfront, imgback);

			if (imgfront != null)
			{
				var hash = sha.ComputeHash(ev.Front);
				if (type == CardPictureType.Preview && this.lastPreviewFrontHash != null && this.lastPreviewFrontHash.SequenceEqual(hash))
				{
					notifyFront = false;
				}
				else
					if (type == CardPictureType.Definitive && this.lastFrontHash != null && this.lastFrontHash.SequenceEqual(hash))
				{
					notifyFront = false;
				}
			}

			if (imgback != null)
			{
				var hash = sha.ComputeHash(ev.Back);
				if (type == CardPictureType.Preview && this.lastPreviewBackHash != null && this.lastPreviewBackHash.SequenceEqual(hash))
				{
					notifyBack = false;
				}
				else
					if (type == CardPictureType.Definitive && this.lastBackHash != null && this.lastBackHash.SequenceEqual(hash))
				{
					notifyBack = false;
				}
			}

			if (notifyBack || notifyFront)
			{
				NotifyCardPicture?.Invoke(this, ev);
			}
		}

		public event EventHandler<EncodingRecordEventArgs> EncodingRecordMessageNotified;
		/// <summary>
		/// Every message is traced. Notifications are suppressed when DontSendMessageNotifications
		/// is set, or when the message is verbose and there is no session or the session is not
		/// verbose.
		/// </summary>
		protected void OnEncodingRecordMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message, StepType step, IEncodingDevice device = null, bool verbose = false)
		{
			TraceEncodingMessage(state, msgType, message);

			// Inside this block the device shows the message and may play a sound. A success sound
			// plays only for Successful plus Information, and an error sound only for Error plus
			// Error.
			if (!(DontSendMessageNotifications || (verbose && (Session == null || !Session.Verbose))))
			{
				if (device != null)
				{
					device.DisplayMessage(message);
					// Sound settings come from the current task's device settings, or from the
					// shared configuration when no task is current.
					if ((this.Process.CurrentTask != null ? this.Process.CurrentTask.GetActualDeviceSettings() : DWSharedConfiguration.GetSingletonInstance()).PlayEncodingSound)
					{
						if (state == EncodingStateView.Successful && msgType == EncodingMessageType.Information)
						{
							device.NotifySuccess();
						}
						else
							if (state == EncodingStateView.Error && msgType == EncodingMessageType.Error)
						{
							device.NotifyError();
						}
					}
				}
				EncodingRecordMessageNotified?.Invoke(this, new EncodingRecordEventArgs(Context, state, msgType, message));

				// With ThrowOnError set, an Error state throws after listeners were notified. It
				// does not throw when notifications are suppressed.
				if ((this.Process.ThrowOnError) && (state == EncodingStateView.Error))
				{
					throw new Exception(message);
				}
			}
		}
		/// <summary>
		/// A null step is mapped to the StepType value 0.
		/// </summary>
		internal void OnEncodingRecordMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message, CreationStep step = null, IEncodingDevice device = null, bool verbose = false)
		{
			OnEncodingRecordMessageNotified(state, msgType, message, step != null ? step.Type : 0, device, verbose);
		}
		/// <summary>
		/// The exception message is joined with the inner exception's message, when there is one.
		/// The exception is logged and stored in every case, but it is raised again only when
		/// notifications are enabled and ThrowOnError is set.
		/// </summary>
		internal void OnEncodingRecordMessageNotified(EncodingStateView step, Exception ex)
		{
			log.Error("Encoding Record exception", ex);
			this.lastException = ex;
			if (!DontSendMessageNotifications)
			{
				EncodingRecordMessageNotified?.Invoke(this, new EncodingRecordEventArgs(Context, step, EncodingMessageType.Error, ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : "")));
				if (this.Process.ThrowOnError)
				{
					throw ex;
				}
			}
		}

		/// <summary>
		/// Every message type goes to log4net. Only Successful plus Information and Error plus
		/// Error pairs are also written to the task log. A failure while writing to the task log is
		/// logged and does not propagate.
		/// </summary>
		protected void TraceEncodingMessage(EncodingStateView state, EncodingMessageType msgType, string message)
		{
			switch (msgType)
			{
				case EncodingMessageType.Error:
					log.Error(message);
					break;
				case EncodingMessageType.Warning:
					log.Warn(message);
					break;
				case EncodingMessageType.Information:
					log.Info(message);
					break;
			}

			if (this.Process.CurrentTask?.TaskLog != null)
			{
				try
				{
					if (state == EncodingStateView.Successful && msgType == EncodingMessageType.Information)
					{
						this.Process.CurrentTask.TaskLog.Write(TraceLevel.Info, message);
					}
					else
					if (state == EncodingStateView.Error && msgType == EncodingMessageType.Error)
					{
						this.Process.CurrentTask.TaskLog.Write(TraceLevel.Error, message);
					}
				}
				catch (Exception ex)
				{
					log.Error("Task log error.", ex);
				}
			}
		}

		public event EventHandler<TaskRecordEventArgs> UserInteractionAsked;
		internal void OnUserInteractionAsked()
		{
			UserInteractionAsked?.Invoke(this, new TaskRecordEventArgs(Context, Record));
		}

		public event EventHandler<TaskRecordFieldEventArgs> RecordFieldValueViewSync;
		internal void OnRecordFieldValueViewSync(TaskRecordField field)
		{
			RecordFieldValueViewSync?.Invoke(this, new TaskRecordFieldEventArgs(Context, field));
		}

		/// <summary>
		/// Listeners that are not attached yield Retry, which AskRetryRecord treats as a request to
		/// retry.
		/// </summary>
		internal DataWriterSelfUILib.UserInteractionResponse OnCardErrorUserInteractionAsked(string message)
		{
			return (CardErrorUserInteractionAsked != null) ? CardErrorUserInteractionAsked(Context, message) : DataWriterSelfUILib.UserInteractionResponse.Retry;
		}

		public event EventHandler<WorkControllerLinkEventArgs> ClientControllerLink;
		/// <summary>
		/// Returns the handler's Result, or false when nobody listens. A false result makes a
		/// client-task link throw in ApplyWorkControllerLinks.
		/// </summary>
		protected bool OnClientControllerLink(string taskName)
		{
			if (ClientControllerLink != null)
			{
				var e = new WorkControllerLinkEventArgs(taskName);
				ClientControllerLink(this, e);
				return e.Result;
			}
			return false;
		}

		/// <summary>
		/// Counts the links for the trigger that ran successfully. Field values are keyed by each
		/// template field's default name, and Dictionary.Add throws on a duplicate name before any
		/// link runs.
		/// </summary>
		internal int ApplyWorkControllerLinks(TaskRecord record, WorkControllerLinkTrigger trigger)
		{
			var count = 0;
			var linkTriggers = record.TaskOwner.WorkControllerLinks.Where(w => w.Trigger == trigger).ToList();
			if (linkTriggers.Count > 0)
			{
				var fieldValues = new Dictionary<string, object>();
				foreach (var field in record.GetOrderedListOfFields())
				{
					if (field.DataTemplateField != null)
					{
						fieldValues.Add(field.DataTemplateField.GetDefaultFieldName(), field.Value);
					}
				}

				foreach (var workTrigger in linkTriggers)
				{
					try
					{
						// A link with a work controller encodes directly. Otherwise a non-empty
						// client task name is sent to ClientControllerLink listeners. A link with
						// neither is ignored and not counted.
						if (workTrigger.WorkController != null)
						{
							OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, string.Format(Resources.WorkControllerLink, workTrigger.TaskIdentifier), null, null, true);
							workTrigger.WorkController.EncodeOnCard(workTrigger.TaskIdentifier, fieldValues);
							count++;
						}
						else
						{
							if (!string.IsNullOrEmpty(workTrigger.ClientTaskName))
							{
								OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, string.Format(Resources.WorkControllerLink, workTrigger.ClientTaskName), null, null, true);
								if (!OnClientControllerLink(workTrigger.ClientTaskName))
								{
									throw new Exception(string.Format("Error processing `{0}` task link.", workTrigger.ClientTaskName));
								}
								count++;
							}
						}
					}
					catch (Exception ex)
					{
						// A failing link stops the loop only when its behaviour is Stop. Any other
						// failure is swallowed and leaves the count unchanged.
						if (workTrigger.StateBehavior == WorkControllerStateBehavior.Stop)
						{
							throw ex;
						}
					}
				}
			}

			return count;
		}

		internal StepType OnNextStepUserInteractionAsked(StepType[] steps)
		{
			// An empty step list returns Unset without asking. A missing handler, or one that
			// returns null, falls back to the first step.
			return (steps.Length > 0) ? (NextStepUserInteractionAsked?.Invoke(Context, steps) ?? steps[0]) : StepType.Unset;
		}

		/// <summary>
		/// Returns a copy filtered by alias, taken under the list lock. The default empty alias
		/// matches only devices whose alias is also empty.
		/// </summary>
		public List<IEncodingDevice> GetEncodingDevices(string alias = "")
		{
			List<IEncodingDevice> encodingDevices = new List<IEncodingDevice>();
			lock (EncodingDevices)
			{
				encodingDevices.AddRange(EncodingDevices.Where(device => device.Config.Alias == alias));
			}
			return encodingDevices;
		}

		/// <summary>
		/// Adding a device that is already in the list does nothing, so the list holds each device
		/// at most once.
		/// </summary>
		public void AddDevice(IEncodingDevice device)
		{
			lock (EncodingDevices)
			{
				if (!EncodingDevices.Contains(device))
				{
					EncodingDevices.Add(device);
				}
			}
		}

		public void RemoveDevice(IEncodingDevice device)
		{
			lock (EncodingDevices)
			{
				if (EncodingDevices.Contains(device))
				{
					EncodingDevices.Remove(device);
				}
			}
		}

		/// <summary>
		/// Failures that the user asks to retry re-enter this method with retryIndex + 1. Only the
		/// outermost call, with retryIndex 0, raises ProcessRecordCompleted in its finally block,
		/// so each record gets one completion event however many retries occur.
		/// </summary>
		public void PrepareAndEncode(IDictionary<string, object> applyFieldValues, bool syncEntrySources = false, int retryIndex = 0)
		{
			log.Info($"Prepare and encode record `{Record.Identifier}`...");

			try
			{
				// Entry-queue sources are polled until each reports a records-left count above -1,
				// or until the process is canceled. Sources that are ready are removed from the
				// list, and the wait between rounds is the configured spool frequency.
				var entrySources = DataSources.Where(ds => ds.UseAsEntryQueue).ToList();
				if (entrySources.Count > 0)
				{
					OnEncodingRecordMessageNotified(EncodingStateView.Unset, EncodingMessageType.Information, Resources.EntryPointBegin, null, null, true);
					while (!Process.IsCanceled && entrySources.Count > 0)
					{
						foreach (var entryDataSource in entrySources.ToArray())
						{
							lock (entryDataSource)
							{
								entryDataSource.StartNavigation(true, Session);
								if (entryDataSource.GetRecordsLeft(Record) > -1)
								{
									entrySources.Remove(entryDataSource);
								}
							}

						}

						if (entrySources.Count > 0)
						{
							Thread.Sleep(DWConfiguration.GetSingletonInstance().EntryPointSpoolFrequency);
						}
					}

					if (!Process.IsCanceled)
					{
						OnEncodingRecordMessageNotified(EncodingStateView.Unset, EncodingMessageType.Information, Resources.EntryPointEnd, null, null, true);
					}
				}

				// Listeners learn about the record before the cancel check, so they see it even
				// when processing stops here.
				OnCurrentRecordChanged();

				if (Process.IsCanceled)
				{
					return;
				}

				OnConfigureTaskRecord();

				// Record contexts are allocated for live sources only. Entry-queue sources are
				// included only when syncEntrySources is set. The recursive retry runs while this
				// thread still holds the task lock, which Monitor allows because its locks are
				// reentrant.
				lock (Process.CurrentTask)
				{
					try
					{
						foreach (DataSource.DataSource dataSource in DataSources)
						{
							if ((!dataSource.UseAsEntryQueue | syncEntrySources) && dataSource.IsLiveSource)
							{
								dataSource.AllocateRecordContext(Record, Session);
							}
						}
					}
					catch (Exception ex)
					{
						if (AskRetryRecord(ex.Message))
						{
							PrepareAndEncode(applyFieldValues, syncEntrySources, retryIndex + 1);
						}
						return;
					}
				}

				var interactionAsked = false;
				TaskRecordField[] fields = new TaskRecordField[0];
				// The fields are taken as a snapshot under the process lock, and every later sync
				// stage works on this same array.
				lock (Process.processLock)
				{
					var identifier = Record.Identifier;
					var tokenId = Record.Token?.Identifier;
					fields = Record.GetOrderedListOfFields().ToArray();
					// eager load display names from database
					fields.ForEach(f => f.DataTemplateField.FieldDisplayNames.ToArray());
				}

				try
				{
					lock (Process.processLock)
					{
						foreach (var field in fields)
						{
							// Any field marked AskToDefine makes the run ask for manual input once
							// all fields are synced.
							if (field.DataTemplateField.AskToDefine)
							{
								interactionAsked = true;
							}
							SyncFieldWithDataSource(field, DataSourceStage.BeforeRecordProduction, syncEntrySources);

							// Process ApplyFields
							if (applyFieldValues != null)
							{
								string defaultFieldName = field.DataTemplateField.GetDefaultFieldName();

								// Supplied values are matched by the field's default name, and
								// names that match no field are ignored.
								if (applyFieldValues.ContainsKey(defaultFieldName))
								{
									// Converts the given value through its string form into the
									// current value's type, or the field's type when it has no value.
									object newValue = FieldHelper.GetFieldObjectValue(field.Value?.GetType() ?? field.GetRealFieldWithoutMirroring().GetFieldType(), FieldHelper.GetFieldStringValue(applyFieldValues[defaultFieldName]));

									// We must update the real field and maybe the mirror field (so we cannot call field.Value = newValue directly)
									field.GetRealFieldWithoutMirroring().Value = newValue; // Write through the mirror (see GetMirrorField())
									OnFieldValueChanged(field);
								}
							}
						}
					}
					InformEncodingStageEnded(DataSourceStage.BeforeRecordProduction);
				}
				catch (Exception ex)
				{
					log.Error("Field BeforeRecordProduction synchronization failed.", ex);
					this.lastException = ex;
					OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, ex.Message);
					if (!Process.IsCanceled && AskRetryRecord(ex.Message))
					{
						PrepareAndEncode(applyFieldValues, syncEntrySources, retryIndex + 1);
					}
					return;
				}

				// Listeners handle the input request synchronously. The AfterManualInput sync then
				// reads back whatever they entered, for every field.
				if (interactionAsked)
				{
					OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, Resources.EnterFieldsInformation);

					OnUserInteractionAsked();

					try
					{
						lock (Process.processLock)
						{
							foreach (TaskRecordField field in fields)
							{
								SyncFieldWithDataSource(field, DataSourceStage.AfterManualInput, StepType.Unset, false);
							}
						}
					}
					catch (Exception ex)
					{
						if (AskRetryRecord(ex.Message))
						{
							PrepareAndEncode(applyFieldValues, syncEntrySources, retryIndex + 1);
						}
						return;
					}
				}

				Record.InitServices();

				List<CreationStep> steps = Record.ProcessSteps.ToList();
				bool encodeRecord = true;
				// Asking mode follows the task's AskUserForProcessStep setting and is reset to it
				// whenever a failed step is retried.
				dontAskProcessSteps = Process.CurrentTask.AskUserForProcessStep ? 0 : int.MaxValue;

				while ((!Process.IsCanceled) & encodeRecord)
				{
					CreationStep currentStep = null;

					do
					{
						// Blocks for up to 8 seconds until NotifyClientIsReady is called. The
						// event is a ManualResetEvent, so once set it no longer blocks later
						// iterations.
						waitClientIsReady.WaitOne(8000);

						// Only Unset steps are offered. Passed steps, and steps the client moved
						// to another state, drop out of the list.
						List<CreationStep> availableSteps = steps.Where(s => s.State == StepState.Unset).ToList();
						if (availableSteps.Count > 0)
						{
							if (dontAskProcessSteps < 1)
							{
								currentStep = AskUserForNextStep(availableSteps);
							}
							else
							{
								if (currentStep == null)
								{
									currentStep = availableSteps.FirstOrDefault();
								}
								else
								{
									currentStep = availableSteps.GetNext(currentStep);
								}

								if (dontAskProcessSteps != int.MaxValue)
								{
									dontAskProcessSteps--;
								}
							}
						}
						else
						{
							currentStep = null;
						}

						// When no step remains or none was chosen, encodeRecord becomes false and
						// the loop ends, which leads to the success check below.
						if (!Process.IsCanceled && (currentStep != null))
						{
							try
							{
								currentStep.State = StepState.Unset;
								OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, string.Format(Resources.ProcessCreationStep, currentStep), currentStep, null, true);

								lock (Process.processLock)
								{
									SyncFieldsWithDataSource(fields, DataSourceStage.BeforeProcessStep, currentStep.Type, syncEntrySources);
								}

								// For remote, the client is responsible for notifying NotifyBeginRecordCreation, NotifyWaitInsertion, NotifyWaitRemoval and NotifyEndRecordCreation
								// For direct, the server will do all notifications itself
								if (DirectDevices == null)
								{
									OnNotifyBeginRecordCreationStep(currentStep);
								}

								currentStep.ApplyOnServer(this);

								// If no steps above, the client notified the server to proceed
								if ((currentStep.State == StepState.Unset) && (!Process.IsCanceled))
								{
									OnProcessClientCreationStep(currentStep);
								}
								else
								{
									// Wait a bit for steps above to complete
									lock (currentStep)
									{
										if (DirectDevices == null && currentStep.State != StepState.Unset)
										{
											OnNotifyEndRecordCreationStep(currentStep);
										}
									}
								}

								// smooth notification - wait a bit for the above step to proceed
								Thread.Sleep(500);
								if (!Process.IsCanceled && currentStep.State == StepState.Passed)
								{
									availableSteps.Remove(currentStep);

									lock (Process.processLock)
									{
										SyncFieldsWithDataSource(fields, DataSourceStage.AfterProcessStep, currentStep.Type, syncEntrySources);
									}
								}

								OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, string.Format(Resources.CreationStepCompleted, currentStep), currentStep, null, true);
							}
							catch (Exception ex)
							{
								this.lastException = ex;
								OnEncodingRecordMessageNotified(EncodingStateView.Error, ex);
								if (!Process.IsCanceled)
								{
									currentStep.State = StepState.Failed;
								}
							}

							// A canceled step cancels the whole record only when the task is
							// configured that way. Otherwise a Canceled step is not treated as a
							// failure here.
							if (Process.CurrentTask.CancelRecordOnCanceledCreationStep && currentStep.State == StepState.Canceled)
							{
								CancelRecord();
								encodeRecord = false;
								currentStep = null;
							}
							else
							{
								if (currentStep.State == StepState.Failed)
								{
									// A pending Cancel cancels the record and stops, and a pending
									// Skip stops without canceling. Any other pending value leaves
									// encodeRecord true, so the step is retried. The request is
									// cleared in every case.
									if (manualUIRequest != UserInteractionResponse.Unset)
									{
										switch (manualUIRequest)
										{
											case UserInteractionResponse.Cancel:
												CancelRecord();
												encodeRecord = false;
												break;
											case UserInteractionResponse.Skip:
												encodeRecord = false;
												break;
										}
										manualUIRequest = UserInteractionResponse.Unset;
									}
									else
									{
										OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, Resources.EncodingRecordError);
										encodeRecord = AskRetryRecord(Resources.EncodingRecordError);
									}
									// On retry the failed step is set back to Unset so it is
									// offered again.
									if (encodeRecord)
									{
										currentStep.State = StepState.Unset;
										dontAskProcessSteps = Process.CurrentTask.AskUserForProcessStep ? 0 : int.MaxValue;
									}
									else
									{
										encodeRecord = false;
									}
									currentStep = null;
								}
							}
						}
						else
						{
							encodeRecord = false;
						}
						// A step left Unset when the process is canceled is marked Canceled, so it
						// is not reported as pending.
						if (currentStep != null && Process.IsCanceled && currentStep.State == StepState.Unset)
						{
							currentStep.State = StepState.Canceled;
						}

					} while (!Process.IsCanceled & encodeRecord);

					if (!Process.IsCanceled)
					{
						// if there are some steps left, but they were all not available, the record is still successfull
						bool recordStatusOk = true;
						// Success requires every step to be Passed, or NotAvailable when the task
						// owner counts those as success. Example: [Passed, NotAvailable] with that
						// flag false fails.
						foreach (var step in steps)
						{
							if ((step.State != StepState.Passed) &&
								((step.State != StepState.NotAvailable) || !Record.TaskOwner.NotAvailableStepsAreSuccess))
							{
								recordStatusOk = false;
								break;
							}
						}

						if (recordStatusOk)
						{
							// Additionnal step
							if (RunIfVersionGEq("2.0.1.0"))
							{
								try
								{
									OnBeforeRecordProduced();
								}
								catch (Exception ex)
								{
									log.Error("OnBeforeRecordProduced failed", ex);
									Record.ChangeState(TaskState.Canceled);
									recordStatusOk = false;
									OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, Resources.AdditionnalStepFailed);
								}
							}

							if (recordStatusOk)
							{
								Record.ChangeState(TaskState.Created);

								// set credits
								if (DWConfiguration.GetSingletonInstance().EnableEncodingCredits)
								{
									// encoding credits - decrementation of the encoding credits
									if (Session?.AuthenticatedUser != null)
									{
										// Credits are charged only to an authenticated user found
										// by identifier among all users, and the cost comes from
										// the process. SingleOrDefault throws if two users share
										// the identifier.
										var userGroupQueryDb = DbLayerQueryFactory.GetSingletonInstance().CreateUserGroupQueryDb();
										var user = userGroupQueryDb.GetAllUsers().SingleOrDefault(u => u.Identifier == Session.AuthenticatedUser.Identifier);
										if (user != null)
										{
											user.Credits -= Process.GetEncodingCreditCost();
											user.DbLayer.SaveToDB(false);
										}
									}
								}

								try
								{
									OnRecordProduced();
								}
								catch (Exception ex)
								{
									OnEncodingRecordMessageNotified(EncodingStateView.Error, ex);
								}

								lock (Process.processLock)
								{
									SyncFieldsWithDataSource(fields, DataSourceStage.AfterRecordProductionSuccess, StepType.Unset, syncEntrySources);
								}
								// AfterRecordProductionSuccess runs only for successful records.
								// AfterRecordProduction, below, runs for every record that was not
								// canceled.
								InformEncodingStageEnded(DataSourceStage.AfterRecordProductionSuccess);

								Record.UnInitServices();

								foreach (TaskRecordField field in fields)
								{
									// Fields marked DontSaveInDB are reset to their default after
									// production, so their values do not carry over to the next
									// record.
									if (field.DataTemplateField != null && field.DataTemplateField.DontSaveInDB)
									{
										// we reset any mirror value
										field.GetRealFieldWithoutMirroring().Value = field.DataTemplateField.GetDefaultFieldValue();
									}
								}

								encodeRecord = false;
								Process.LastEncodedRecord = Record;
							}
						}
						lock (Process.processLock)
						{
							SyncFieldsWithDataSource(fields, DataSourceStage.AfterRecordProduction, StepType.Unset, syncEntrySources);
						}
						InformEncodingStageEnded(DataSourceStage.AfterRecordProduction);
					}
					manualUIRequest = UserInteractionResponse.Unset;
				}

				// Contexts are released using the same selection that was used to allocate them,
				// so each allocation has a matching destroy.
				lock (Process.CurrentTask)
				{
					foreach (DataSource.DataSource dataSource in DataSources)
					{

						if ((!dataSource.UseAsEntryQueue | syncEntrySources) && dataSource.IsLiveSource)
						{
							dataSource.DestroyRecordContext(Record);
						}
					}
				}

				Record.UnInitServices();
			}
			finally
			{
				if (retryIndex == 0)
				{
					OnProcessRecordCompleted();
				}
			}
		}
		private bool RunIfVersionGEq(string version)
		{
			var level = new Version(!string.IsNullOrEmpty(Session?.APIVersion) ? Session.APIVersion : "2.0.1.0");
			var toCompare = new Version(version);
			return level >= toCompare;
		}
		/// <summary>
		/// Each live source is told independently. A failure goes through the exception
		/// notification, and with ThrowOnError set it stops the remaining sources.
		/// </summary>
		protected void InformEncodingStageEnded(DataSourceStage dataSourceStage)
		{
			foreach (DataWriterLib.DataSource.DataSource dataSource in DataSources)
			{
				try
				{
					if (dataSource.IsLiveSource)
					{
						dataSource.InformEncodingStageEnded(Record, dataSourceStage);
					}
				}
				catch (Exception ex)
				{
					OnEncodingRecordMessageNotified(EncodingStateView.Unset, ex);
				}
			}
		}

		/// <summary>
		/// Only Cancel and Skip stop the retry. Cancel also marks the record Canceled, and any
		/// other answer returns true.
		/// </summary>
		private bool AskRetryRecord(string message)
		{
			bool ret = true;
			UserInteractionResponse uir = OnCardErrorUserInteractionAsked(message);
			switch (uir)
			{
				case UserInteractionResponse.Cancel:
					CancelRecord();
					ret = false;
					break;
				case UserInteractionResponse.Skip:
					ret = false;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Auto picks the first step and turns asking off for the rest of the run. Proceed picks
		/// the first Third or First step and sets one automatic pick before asking again. Any other
		/// choice picks the step of that type, or null if none is available.
		/// </summary>
		private CreationStep AskUserForNextStep(List<CreationStep> steps)
		{
			CreationStep ret = null;

			StepType[] availableSteps = new StepType[steps.Count];
			for (int i = 0; i < steps.Count; i++)
			{
				availableSteps[i] = steps[i].Type;
			}

			StepType stepChoice = OnNextStepUserInteractionAsked(availableSteps);
			if (stepChoice != StepType.Unset)
			{
				switch (stepChoice)
				{
					case StepType.Auto:
						ret = steps.FirstOrDefault();
						dontAskProcessSteps = int.MaxValue;
						break;
					case StepType.Proceed:
						ret = steps.FirstOrDefault(s => s.Type == StepType.Third || s.Type == StepType.First);
						dontAskProcessSteps = 1;
						break;
					default:
						ret = steps.FirstOrDefault(s => s.Type == stepChoice);
						break;
				}
			}

			return ret;
		}

		private void SyncRecordFieldsWithDataSource(DataSourceStage stage, StepType step = StepType.Unset)
		{
			TaskRecordField[] fields = new TaskRecordField[0];
			lock (Process.processLock)
			{
				fields = Record.GetOrderedListOfFields().ToArray();
			}
			SyncFieldsWithDataSource(fields, stage, step);
		}

		private void SyncFieldsWithDataSource(TaskRecordField[] fields, DataSourceStage stage, StepType step = StepType.Unset, bool syncEntrySources = false)
		{
			foreach (TaskRecordField field in fields)
			{
				SyncFieldWithDataSource(field, stage, step, syncEntrySources);
			}
		}

		private void SyncFieldWithDataSource(TaskRecordField field, DataSourceStage stage, bool syncEntrySources)
		{
			SyncFieldWithDataSource(field, stage, StepType.Unset, syncEntrySources);
		}

		/// <summary>
		/// A link runs only for a live source whose stage matches and whose LiveStep equals the
		/// given step, with Unset matching Unset. Entry-queue sources are included only when
		/// syncEntrySources is set.
		/// </summary>
		private void SyncFieldWithDataSource(TaskRecordField field, DataSourceStage stage, StepType step = StepType.Unset, bool syncEntrySources = false)
		{
			// Synchronize data of the field with data of the data source
			if (field.DataTemplateField != null)
			{
				foreach (var sourceField in field.DataTemplateField.DataTemplateSourceFieldLinks)
				{
					DataSource.DataSource ds = sourceField.DataSourceField?.DataSource;
					if (ds != null)
					{
						if (ds.IsLiveSource && sourceField.LiveStage == stage)
						{
							if (syncEntrySources || !ds.UseAsEntryQueue)
							{
								if ((step == StepType.Unset && sourceField.LiveStep == StepType.Unset) || (sourceField.LiveStep == step))
								{
									// Sources named Itself or Self still sync, but they produce no
									// progress messages.
									if (ds.Name != "Itself" && ds.Name != "Self")
									{
										OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, String.Format(Resources.DataSourceProcessing, ds.Name, field.DataTemplateField.GetDefaultFieldName()), null, null, true);
									}
									switch (sourceField.Mode)
									{
										case DataTemplateFieldMode.Read:
											// block mirror field
											var realField = field.GetRealFieldWithoutMirroring();
											object value = ds.GetFieldValue(Record, sourceField.DataSourceField, sourceField.UseDataFormat ? sourceField.DataFormat : string.Empty);
											value = FieldHelper.GetFieldObjectValue(realField.GetFieldType(), FieldHelper.GetFieldStringValue(value));
											realField.Value = value;
											OnFieldValueChanged(field);
											if (field.DataTemplateField is DataTemplateEncodingField)
											{
												var service = (field.DataTemplateField as DataTemplateEncodingField).TemplateField?.Service;
												if (service != null)
												{
													service.InitServiceForRecord(Record);
												}
											}
											break;
										case DataTemplateFieldMode.Write:
											// Write mode first recomputes the value of a
											// service-result field, so the source receives the
											// current result.
											if (field.DataTemplateField is DataTemplateServiceResultField)
											{
												field.Value = (field.DataTemplateField as DataTemplateServiceResultField).GetDefaultFieldValue(Record);
											}
											ds.SetFieldValue(Record, sourceField.DataSourceField, field.Value, sourceField.UseDataFormat ? sourceField.DataFormat : string.Empty);
											break;
									}
									if (ds.Name != "Itself" && ds.Name != "Self")
									{
										OnEncodingRecordMessageNotified(EncodingStateView.Information, EncodingMessageType.Information, String.Format(Resources.DataSourceProcessed, ds.Name), null, null, true);
									}
								}
							}
						}
					}
				}
			}
			else
			{
				log.Error("DataTemplateField of TaskRecordField is null. The data provided by the database is probably wrong.");
			}
		}

		/// <summary>
		/// Fields are picked by links that follow the given service. Each picked field is synced in
		/// full for the stage with step Unset, once per matching link. Affected services are
		/// collected without duplicates and reinitialised after all syncs.
		/// </summary>
		public void SyncFieldsWithDataSource(DataSourceStage stage, DataWriterLib.Service.ChipService service)
		{
			if (service != null)
			{
				List<DataWriterLib.Service.ChipService> servicesToRefresh = new List<DataWriterLib.Service.ChipService>();
				foreach (var field in Record.GetOrderedListOfFields())
				{
					if (field.DataTemplateField != null)
					{
						foreach (var dsl in field.DataTemplateField.DataTemplateSourceFieldLinks)
						{
							if (dsl.DataSourceField != null && dsl.LiveStage == stage && dsl.AfterService == service)
							{
								SyncFieldWithDataSource(field, stage, false);
								if (field.DataTemplateField is DataTemplateEncodingField)
								{
									var _service = ((DataTemplateEncodingField)field.DataTemplateField).TemplateField?.Service;
									if (_service != null && !servicesToRefresh.Contains(_service))
									{
										servicesToRefresh.Add(_service);
									}
								}
							}
						}
					}
				}
				foreach (var _service in servicesToRefresh)
				{
					_service.InitServiceForRecord(Record);
				}
			}
		}

		/// <summary>
		/// The state is always written, but the follow-up work runs only on the first transition
		/// away from Unset. A later call with any state is therefore stored silently. The step lock
		/// keeps this in order with the step loop's end notification.
		/// </summary>
		public void SetCurrentRecordActionStepState(StepType stepType, StepState state)
		{
			log.Info($"SetCurrentRecordActionStepState called (type: {stepType}, state: {state})");

			OnCurrentRecordActionStepStateChanging(stepType, state);

			CreationStep currentStep = Record.GetStepFromType(stepType);
			if (currentStep != null)
			{
				lock (currentStep)
				{
					StepState oldState = currentStep.State;
					currentStep.State = state;
					if (oldState == StepState.Unset)
					{
						// only notify once
						if (state == StepState.Passed)
						{
							if (stepType == StepType.Second)
							{
								// Checks up to ten ReadId fields and stops at the first missing
								// one. Only ReadId-0 has an effect: when it is non-empty, its real
								// value is copied into the CSN field.
								for (int i = 0; i < 10; ++i)
								{
									TaskRecordField fi = Record.GetFieldByName(string.Format("ReadId-{0}", i));
									if (fi == null)
										break;
									object value = fi.GetRealFieldWithoutMirroring().Value;
									if (i == 0)
									{
										if (!String.IsNullOrEmpty(value?.ToString()))
										{
											TaskRecordField fc = Record.GetFieldByName("CSN");
											if (fc != null)
											{
												fc.Value = value;
											}
										}
									}
								}
							}

							SyncRecordFieldsWithDataSource(DataSourceStage.AfterProcessStepSuccess, stepType);
						}
						else
						if (state == StepState.NotAvailable)
						{
							// A NotAvailable step is reported as an error only when the task does
							// not count it as success.
							if (!Record.TaskOwner.NotAvailableStepsAreSuccess)
							{
								this.Process.OnEncodingMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, String.Format(DataWriterReaderLib.Properties.Resources.NotAvailableError, currentStep), currentStep);
							}
						}

						SyncRecordFieldsWithDataSource(DataSourceStage.AfterProcessStep, stepType);
						OnNotifyEndRecordCreationStep(stepType, state);
					}
				}
			}
			else
			{
				// An unknown step type throws after the changing event has already been raised.
				throw new Exception($"Cannot found creation step `{stepType}`.");
			}
		}

		/// <summary>
		/// Stays set once signalled, so the step loop waits on it only until the first call to
		/// NotifyClientIsReady.
		/// </summary>
		ManualResetEvent waitClientIsReady = new ManualResetEvent(false);
		public void NotifyClientIsReady()
		{
			waitClientIsReady.Set();
		}

		private void CancelRecord()
		{
			Record.ChangeState(TaskState.Canceled);
		}

		/// <summary>
		/// The record is canceled immediately only when the task owner asks for it. Otherwise the
		/// request is applied when the step loop next finds a failed step.
		/// </summary>
		public void Cancel()
		{
			log.Info($"Canceling record `{Record.Identifier}`...");
			manualUIRequest = UserInteractionResponse.Cancel;
			if (Record.TaskOwner != null && Record.TaskOwner.CancelRecordOnProcessCancel)
			{
				CancelRecord();
			}
		}

		/// <summary>
		/// Takes effect only when the step loop next finds a failed step, where it ends processing
		/// without canceling the record.
		/// </summary>
		public void Skip()
		{
			log.Info($"Skipping record `{Record.Identifier}`...");
			manualUIRequest = UserInteractionResponse.Skip;
		}

	}
}
