/*
 * Encodes one task record onto a card as a server-side creation step. ApplyOnServer first loops
 * until it finds a device. Polled devices must report a card insertion, while with direct devices
 * the first one without an alias is taken at once. The loop also ends on cancellation, an error
 * state, a user interaction, or when the process's MaxWait runs out. It then connects to the card,
 * runs EncodeOnCard inside a device context, disconnects and waits for removal. Progress goes out
 * through the process record's notifications, and the outcome is kept in State.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using log4net;

using DataWriter.DbLayer;

using DataTemplate = DataWriterLib.DataTemplate;
using DataWriterLib.Process;
using DataWriterReaderLib;

using DataWriterLib.Database;

using DataWriterSelfUILib;

using DataWriterLib.Properties;

namespace DataWriterLib.Process
{
    /// <summary>
    /// A creation step using a device to wait card insertion and encode task in the case, then remove card.
    /// </summary>
    [DataContract]
    public class EncodeStep : CreationStep
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(EncodeStep));
        /// <summary>
        /// Constructor for serializer.
        /// </summary>
        public EncodeStep()
            : this(null)
        {
        }

        /// <summary>
        /// The parameterless constructor passes a null factory through this overload to the base
        /// class.
        /// </summary>
        public EncodeStep(DbLayerFactory factory)
            : base(factory)
        {
        }

        public override StepType Type
        {
            get
            {
                return StepType.Encode;
            }
        }

        /// <summary>
        /// Encode card
        /// </summary>
        /// <param name="processRecord"></param>
        public override void ApplyOnServer(EncodingProcessRecord processRecord)
        {
            processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Working, EncodingMessageType.Info, Resources.WaitingInsertion, this);
            IEncodingDevice device = null;
            processRecord.OnNotifyWaitInsertion(this);
            // notified makes sure only the first insertion exception in one call is forwarded to
            // the process record. A device that keeps failing is still logged on every poll, but
            // shown only once.
            Boolean notified = true;
            // totalTime estimates the milliseconds spent waiting by adding 500 for each sleep or
            // missed insertion wait. It is compared with Process.MaxWait; the 50 ms pauses at the
            // end of each pass are not counted.
            Int32 totalTime = 0;
            // Besides finding a device, the loop stops when the process is canceled or when State
            // is set to Error or ErrorIgnored.
            while (!processRecord.Process.IsCanceled && State != StepState.ErrorIgnored && State != StepState.Error && device == null)
            {
                if (processRecord.DirectDevices == null)
                {

                    // With no encoding devices reported, the pass sleeps 500 ms so the loop does
                    // not spin, and the sleep counts toward MaxWait.
                    if (processRecord.GetEncodingDevices().Count == 0)
                    {
                        Thread.Sleep(500);
                        totalTime += 500;
                    }
                    // The same lock is taken again below around connecting and encoding, so
                    // scanning and encoding never overlap on this list.
                    lock (processRecord.EncodingDevices)
                    {
                        Int32 numError = 0;
                        foreach (IEncodingDevice d in processRecord.EncodingDevices)
                        {
                            // Only devices whose Config.Alias is null or empty take part; aliased
                            // devices are skipped in both branches.
                            if (String.IsNullOrEmpty(d.Config.Alias))
                            {
                                try
                                {
                                    // The first device reporting an insertion within 500 ms wins
                                    // and scanning stops. Each miss adds 500, so three idle
                                    // devices add 1500 per pass.
                                    if (d.WaitCardInsertion(500))
                                    {
                                        device = d;
                                        break;
                                    }
                                    totalTime += 500;
                                }
                                catch (Exception ex)
                                {
                                    // A device that throws is counted and logged, and the scan
                                    // moves on to the next device.
                                    numError++;
                                    log.Error("Waiting insertion exception.", ex);
                                    if (notified)
                                    {
                                        notified = false;
                                        processRecord.OnEncodingRecordMessageNotified(EncodingStateView.None, ex);
                                    }
                                }
                            }

                        }
                        // When the error count equals the GetEncodingDevices count, for example 2
                        // of 2 devices throwing, the pass pauses another 500 ms before retrying.
                        if (numError == processRecord.GetEncodingDevices().Count)
                        {
                            Thread.Sleep(500);
                            totalTime += 500;
                        }
                    }
                }
                else
                {
                    // Direct devices are not polled for insertion: the first one without an alias
                    // is used immediately.
                    foreach (IEncodingDevice d in processRecord.DirectDevices)
                    {
                        if (String.IsNullOrEmpty(d.Config.Alias))
                        {
                            device = d;
                            break;
                        }
                    }
                }
                // A user interaction response that is set while no device is found ends the step.
                // The exception is thrown outside any try here, so it leaves ApplyOnServer.
                if (!processRecord.Process.IsCanceled && device == null && processRecord.manualUIRequest != UserInteractionResponse.Unset)
                {
                    throw new Exception("Step changed by user.");
                }

                if (device == null)
                {
                    // A MaxWait of zero or less means waiting forever. With MaxWait 3000 and one
                    // idle device, six misses reach 3000 and the process is canceled, which ends
                    // the loop through IsCanceled.
                    if (processRecord.Process.MaxWait > 0 && totalTime >= processRecord.Process.MaxWait)
                    {
                        processRecord.Cancel();
                    }
                    else
                    {
                        Thread.Sleep(50);
                    }
                }
            }
            if (!processRecord.Process.IsCanceled && device != null)
            {
                try
                {
                    lock (processRecord.EncodingDevices)
                    {
                        log.Info("WaitInsertion OK.");
                        if (processRecord.DirectDevices == null)
                        {
                            // Before connecting, polled devices get a 600 ms pause. The pause
                            // grows to 800 ms when the shared configuration marks the RFID reader
                            // as embedded.
                            Thread.Sleep(600);
                            if (DWSharedConfiguration.GetSingletonInstance().RFIDReaderIsEmbedded)
                            {
                                Thread.Sleep(200);
                            }
                        }

                        // Direct devices skip ConnectToCard; polled devices must connect
                        // successfully or CardConnectError is reported.
                        if (processRecord.DirectDevices != null || device.ConnectToCard())
                        {
                            log.Info("Connect OK.");
                            //Launch workcontroller link for this record
                            processRecord.ApplyWorkControllerLinks(Record, WorkControllerLinkTrigger.BeforeRecordEncode);

                            using (EncodingContext context = device.CreateContext())
                            {
                                // EncodeOnCard returns true when the record is encoded or handled,
                                // null when the card already holds data, and false when encoding
                                // failed.
                                Boolean? result = this.EncodeOnCard(processRecord, device, context);
                                if (result == true)
                                {
                                    this.State = StepState.Success;
                                    LogEntry.Write(LogCode.Processing, LogCategory.Information, processRecord.Session, String.Format("Record index #{0} from task #{1} encoded successfully.", this.Record.Index, processRecord.Process.CurrentTask.Identifier));
                                }
                                else
                                {
                                    // For an already encoded card, the user interaction is set to
                                    // Cancel and an exception is thrown. The catch below then
                                    // stores it, reports the error and sets State to Error. The
                                    // throw also skips the disconnect and the removal wait.
                                    if (result == null)
                                    {
                                        processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Waiting, EncodingMessageType.Info, Resources.CardAlreadyEncoded, this, device);
                                        processRecord.manualUIRequest = UserInteractionResponse.Cancel;
                                        throw new Exception(Resources.CardAlreadyEncoded);
                                    }
                                    else
                                    {
                                        this.State = StepState.Error;
                                    }
                                }
                                // Only polled devices were connected above, so only they are
                                // disconnected.
                                if (processRecord.DirectDevices == null)
                                {
                                    device.DisconnectFromCard();
                                }
                                if (result == true)
                                {
                                    processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Waiting, EncodingMessageType.Info, Resources.EncodingRecordSucess + " | " + this.Record, this, device);
                                }
                            }
                        }
                        else
                        {
                            processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, Resources.CardConnectError, this, device);
                        }
                    }
                    if (processRecord.DirectDevices == null)
                    {
                        processRecord.OnEncodingRecordMessageNotified(EncodingStateView.None, EncodingMessageType.Info, Resources.WaitingRemoval, this, device);
                        processRecord.OnNotifyWaitRemoval(this);

                        // When WaitRemoval is set, the step polls WaitCardRemoval for 500 ms at a
                        // time, with 50 ms pauses, until the card leaves or the process is
                        // canceled.
                        if (processRecord.Process.WaitRemoval)
                        {
                            while (!processRecord.Process.IsCanceled && !device.WaitCardRemoval(500))
                            {
                                Thread.Sleep(50);
                            }
                            if (DWSharedConfiguration.GetSingletonInstance().RFIDReaderIsEmbedded)
                            {
                                Thread.Sleep(400);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from connecting, encoding or waiting for removal is kept as
                    // lastException and turns the step into Error.
                    log.Error(ex);
                    processRecord.lastException = ex;
                    processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, ex.Message, this, device);
                    this.State = StepState.Error;
                }
                // CardRemoved is reported whenever the process is not canceled: after errors too,
                // and even when removal was not awaited.
                if (!processRecord.Process.IsCanceled)
                {
                    processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Working, EncodingMessageType.Info, Resources.CardRemoved, this, device);
                }
            }
        }

        /// <summary>
        /// The result starts as false. It stays false when context is null, and otherwise too when
        /// encoding throws and no failure link is applied.
        /// </summary>
        private Boolean? EncodeOnCard(EncodingProcessRecord processRecord, IEncodingDevice device, EncodingContext context)
        {
            processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Encoding, EncodingMessageType.Info, String.Format(Resources.CardInserted, device.GetDeviceName()), this);

            Boolean? result = false;
            if (context != null)
            {
                log.Info("Chip OK!");
                try
                {
                    // A card whose type does not match the encoding template throws WrongCardType,
                    // and the catch below handles it like any other encoding failure.
                    if (context.IsValidCardType(this.Record.TaskOwner.DataTemplateOwner.EncodingTemplate.Type))
                    {
                        var initialTemplate = this.Record.TaskOwner.InitialEncodingTemplate;
                        // The CSN check runs only when StrictlyCheckCSN is set and the chip
                        // reports an identifier. An empty CSN field passes; a field "A1" against
                        // chip "B2" throws WrongCardIdentifier.
                        if (this.Record.TaskOwner.StrictlyCheckCSN && !String.IsNullOrEmpty(context.ChipIdentifier))
                        {
                            TaskRecordField readerIdField = this.Record.GetFieldByName("CSN");
                            if (readerIdField.Value != null && !String.IsNullOrEmpty(readerIdField.Value.ToString())
                                && readerIdField.Value.ToString() != context.ChipIdentifier)
                            {
                                throw new Exception(Resources.WrongCardIdentifier);
                            }
                        }
                        Boolean isAlreadyEncoded = false;
                        // With a CheckTemplate, running its encode without an exception marks the
                        // card as already encoded. Without one, the encoding template's Check
                        // decides. Any exception in either case counts as not encoded.
                        if (this.Record.TaskOwner.CheckIfAlreadyEncoded)
                        {
                            try
                            {
                                if (this.Record.TaskOwner.CheckTemplate != null)
                                {
                                    this.Record.TaskOwner.CheckTemplate.Root.Encode(processRecord, context);
                                    isAlreadyEncoded = true;
                                }
                                else
                                {
                                    isAlreadyEncoded = this.Record.TaskOwner.DataTemplateOwner.EncodingTemplate.Root.Check(context, this.Record);
                                }

                            }
                            catch (Exception ex)
                            {
                                log.Info("Check template failed, card is considered as not-encoded.", ex);
                                isAlreadyEncoded = false;
                            }
                        }
                        if (!isAlreadyEncoded)
                        {
                            // A failed format only raises a warning, and encoding continues on the
                            // unformatted card.
                            if (this.Record.TaskOwner.FormatBeforeEncode)
                            {
                                try
                                {
                                    FormatCard.Format(this.Record.TaskOwner.DataTemplateOwner.EncodingTemplate, device, context);
                                }
                                catch (Exception ex)
                                {
                                    log.Error(ex);
                                    processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Warning, Resources.FormatError + " " + ex.Message, this);
                                }
                            }
                            // The success links run only after Encode returns, and result becomes
                            // true only after both. An exception from either goes to the catch
                            // with result still false.
                            this.Record.TaskOwner.DataTemplateOwner.EncodingTemplate.Root.Encode(processRecord, context);
                            processRecord.ApplyWorkControllerLinks(Record, WorkControllerLinkTrigger.AfterRecordEncodeSuccess);
                            result = true;
                        }
                        else
                        {
                            result = null;
                        }
                    }
                    else
                    {
                        throw new Exception(Resources.WrongCardType);
                    }
                }
                catch (Exception ex)
                {
                    log.Error("EncodeStep exception.", ex);
                    processRecord.lastException = ex;
                    // The message joins the inner exception's text, for example "Write failed -
                    // Timeout".
                    String sms = ex.Message;
                    if (ex.InnerException != null)
                    {
                        sms = sms + " - " + ex.InnerException.Message;
                    }
                    //Launch workcontroller link for this record
                    if (processRecord.ApplyWorkControllerLinks(Record, WorkControllerLinkTrigger.AfterRecordEncodeFailure) > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        processRecord.OnEncodingRecordMessageNotified(EncodingStateView.Error, EncodingMessageType.Error, sms, this, device);
                    }
                }
            }
            return result;
        }

        public override Object Clone()
        {
            // The copy is made with the parameterless constructor, which passes a null factory. It
            // is then handed to the base-class Clone overload.
            EncodeStep step = new EncodeStep();
            base.Clone(step);
            return step;
        }
    }
}
