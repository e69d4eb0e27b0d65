/*
 * Reads a card on an encoding device and reports the values found for an expected record through
 * events, not return values. StartCheck runs Check on a new thread, and Check can also be called
 * directly. Check initializes the device, connects to the reader, sets the card type and calls
 * WaitAndReadRecord, which works on a reset clone of ExpectedRecord, waits for insertion, reads
 * through the encoding template and optionally waits for removal. IsCanceled is the shared state:
 * Cancel sets it, either from outside or through the MaxWait timeout, and the wait loops poll it.
 * RecordRead fires only when the check was not canceled and the read succeeded.
 */
using System;
using System.Threading;
using log4net;
using DataWriterLib.Process;
using DataWriterReaderLib;
using d3lwinformstools;
using DataWriterLib.Properties;

namespace DataWriterLib
{
    public class CheckCard
    {
        // Fields
        private Thread thrdCheck;
        protected static readonly ILog log = LogManager.GetLogger(typeof(CheckCard));
        
        // Constructor
        public CheckCard()
        {
            // Defaults to waiting until the card is withdrawn before the reading pass ends.
            WaitRemoval = true;
        }

        // Properties
        public TaskRecord ExpectedRecord { get; set; }
        /// <summary>
        /// Set to true only in Check, once a reading pass completes without cancellation.
        /// </summary>
        public bool IsEnded { get; private set; }
        public bool IsCanceled { get; private set; }
        public bool WaitRemoval { get; set; }
        /// <summary>
        /// MaxWait is in milliseconds and applies only to the insertion wait; zero or less waits
        /// indefinitely. For example, with 1200 the third failed 500 ms poll makes nbWait 1500,
        /// which reaches the limit and calls Cancel.
        /// </summary>
        public int MaxWait { get; set; }

        // Events
        public event EventHandler<DataWriterLib.Process.TaskRecordEventArgs> RecordRead;
        /// <summary>
        /// The message part of the event data is always an empty string here.
        /// </summary>
        protected void OnRecordRead(TaskRecord record)
        {
            if (RecordRead != null)
            {
                RecordRead(this, new DataWriterLib.Process.TaskRecordEventArgs(string.Empty, record));
            }
        }

        public event EventHandler<CheckCardEventArgs> InformationNotified;
        /// <summary>
        /// The On… raisers run handlers synchronously on the calling thread, which is the worker
        /// thread when StartCheck was used, so UI handlers must marshal back themselves.
        /// </summary>
        public void OnInformationNotified(string message)
        {
            if (InformationNotified != null)
            {
                InformationNotified(this, new CheckCardEventArgs(message));
            }
        }

        public event EventHandler<CheckCardEventArgs> ErrorOccured;
        public void OnErrorOccured(string message)
        {
            if (ErrorOccured != null)
            {
                ErrorOccured(this, new CheckCardEventArgs(message));
            }
        }

        public event EventHandler Canceled;
        public void OnCanceled()
        {
            if (Canceled != null)
            {
                Canceled(this, new EventArgs());
            }
        }

        // Methods
        public void Cancel()
        {
            // The flag is set before Canceled is raised, so handlers already see IsCanceled as
            // true. The wait loops notice it after at most one more 500 ms poll.
            IsCanceled = true;
            OnCanceled();
        }

        /// <summary>
        /// Returns at once, and results arrive only through the events.
        /// </summary>
        public void StartCheck(IEncodingDevice device)
        {
            thrdCheck = new Thread(CheckThread);
            thrdCheck.Start(device);
        }

        private void CheckThread(object o)
        {
            IEncodingDevice device = o as IEncodingDevice;
            // Applies the configured culture to this worker thread when the shared configuration
            // asks for it, before any messages are produced.
            if (DWSharedConfiguration.LoadCultureFromConfig)
            {
                CultureSetter.LoadCultureInfoFromConfiguration(true);
            }
            Check(device);
        }

        public void Check(IEncodingDevice device)
        {
            // Clears any earlier cancellation so the same instance can run again, which also means
            // a Cancel issued before Check starts has no effect.
            IsCanceled = false;
            device.Initialize();

            try
            {
                // ExpectedRecord must be set with a task owner and an encoding template. Any
                // exception in this block, including a missing record, is reported through
                // ErrorOccured instead of being thrown.
                if (device.ConnectToReader())
                {
                    // some readers need it
                    device.SetCardType(ExpectedRecord.TaskOwner.DataTemplateOwner.EncodingTemplate.Type);

                    // waits for a card then reads it!
                    TaskRecord record = WaitAndReadRecord(device, ExpectedRecord);

                    // A canceled check raises no RecordRead and leaves IsEnded unchanged, even if
                    // a record was produced.
                    if (!IsCanceled)
                    {
                        IsEnded = true;
                        if (record != null)
                        {
                            OnRecordRead(record);
                        }
                    }

                    device.DisconnectFromReader();
                }
                else
                {
                    OnErrorOccured(Resources.ReaderConnectionError);
                }
            }
            catch (Exception ex)
            {
                OnErrorOccured(ex.Message);
            }

            // Runs after the try/catch, so the device is uninitialized whether the read succeeded
            // or an error was reported.
            device.Uninitialize();
        }

        private TaskRecord WaitAndReadRecord(IEncodingDevice device, TaskRecord expectedRecord)
        {
            // Values are read into a clone so that ExpectedRecord's own field values are not
            // written. InitServices here is paired with UnInitServices at the end of this method.
            TaskRecord copy = expectedRecord.Clone() as TaskRecord;
            copy.InitServices();

            //reset all values in copy
            ResetFieldValues(copy);

            // Stays true on cancellation, so a canceled wait returns the reset copy, which Check
            // then discards because IsCanceled is set.
            bool result = true;

            OnInformationNotified(Resources.WaitingInsertion);

            // Counts the milliseconds spent in 500 ms insertion polls, which are compared against
            // MaxWait.
            int nbWait = 0;

            // wait for a card
            while (!IsCanceled && !device.WaitCardInsertion(500))
            {
                nbWait += 500;
                if (MaxWait > 0 && nbWait >= MaxWait)
                {
                    Cancel();
                }
            }

            if (!IsCanceled)
            {
                if (device.ConnectToCard())
                {
                    Thread.Sleep(700);

                    using (EncodingContext context = device.CreateContext())
                    {
                        // Each real field takes its template default value, but keeps the reset
                        // value when that default is null or an empty string, so an empty default
                        // never replaces a task-record default.
                        foreach (TaskRecordField recordField in copy.Fields)
                        {
                            TaskRecordField realField = recordField.GetRealFieldWithoutMirroring();

                            object memory = realField.Value;
                            realField.Value = recordField.DataTemplateField.GetDefaultFieldValue(); //restore default values of the template field
                            if (realField.Value == null || realField.Value.ToString() == "")
                            {
                                realField.Value = memory;
                            }
                        }

                        // A false result covers both a failed comparison and an exception inside
                        // ReadRecord, which has already reported its own message.
                        result = ReadRecord(copy, context); //read the card and set values of the copy
                        if (result == false) { OnErrorOccured(Resources.ReadRecordError); }

                        device.DisconnectFromCard();
                    }
                }
                else
                {
                    result = false;
                    OnErrorOccured(Resources.CardConnectError);
                }

                OnInformationNotified(Resources.WaitingRemoval);
                // The removal wait has no timeout and ends only on removal or cancellation. The
                // WaitingRemoval notice is sent even when WaitRemoval is false.
                if (WaitRemoval)
                    while (!IsCanceled && !device.WaitCardRemoval(500)) ;

                if (!IsCanceled)
                {
                    OnInformationNotified(Resources.CardRemoved);
                }

            }


            // Reached on every path, including cancellation and a failed card connection.
            copy.UnInitServices();

            // Null tells Check that there is no record to report, after a card connection failure
            // or a failed read.
            if (!result)
            {
                return null;
            }

            return copy;
        }

        // Méthode appelée pour remettre toutes les valeurs de la carte du TaskRecord à leur valeur par défaut
        private void ResetFieldValues(TaskRecord copy)
        {
            // Targets the real field behind any mirroring, so the underlying value is the one
            // reset to the task-record default.
            foreach (TaskRecordField recordField in copy.Fields)
            {
                recordField.GetRealFieldWithoutMirroring().Value = TaskRecordFieldHelper.GetTaskRecordFieldDefaultValue(recordField);
            }
        }

        /// <summary>
        /// Delegates to the encoding template's root element, which reads the card into the record.
        /// The result is false when there is no context or when Check throws, and the exception
        /// message is reported rather than rethrown.
        /// </summary>
        protected bool ReadRecord(TaskRecord record, EncodingContext context)
        {
            bool result = false;

            if (context != null)
            {
                try
                {
                    result = record.TaskOwner.DataTemplateOwner.EncodingTemplate.Root.Check(context, record);
                }
                catch (Exception ex)
                {
                    OnErrorOccured(ex.Message);
                }
            }

            return result;
        }


    } // end public class CheckCard

} // end namespace DataWriterLib
