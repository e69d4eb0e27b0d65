using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using DataWriter.DbLayer;
using DataWriterReaderLib;
using DataWriterReaderLib.Printing;

namespace DataWriterSelfUILib
{
    /// <summary>
    /// Runs encoding tasks for an encoding view: on this machine (local controller) or on a server (station
    /// controller). The base keeps the current record's field values, the printing engine of the task, and the
    /// steps the view reports, and raises the authentication events.
    /// </summary>
    [DataContract]
    public abstract class WorkController : DWObject<WorkController>
    {
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(WorkController));

        protected WorkController()
        {
            FieldContainer = new Dictionary<string, object>();
            FieldMaxValueContainer = new Dictionary<string, ulong>();
        }

        public event EventHandler Authenticated;
        public event EventHandler AuthenticatedAndReady;
        public event EventHandler TaskStopped;

        /// <summary>Field values of the current record, shared with the view's record control.</summary>
        [XmlIgnore, NotMapped, IgnoreDataMember]
        public IDictionary<string, object> FieldContainer { get; private set; }

        /// <summary>Largest value of each numeric field of the current record.</summary>
        [XmlIgnore, NotMapped, IgnoreDataMember]
        public IDictionary<string, ulong> FieldMaxValueContainer { get; private set; }

        [XmlIgnore, NotMapped, IgnoreDataMember]
        public DWSharedConfiguration SharedConfig { get; private set; }

        [XmlIgnore, NotMapped, IgnoreDataMember]
        public PrintingEngine PrintingEngine { get; private set; }

        [XmlIgnore, NotMapped, IgnoreDataMember]
        public PrintingEngineConfig PrintingEngineConfig { get; private set; }

        /// <summary>Card printed for the current record, made just before it is produced.</summary>
        [XmlIgnore, NotMapped, IgnoreDataMember]
        public PrintingEngineCard PrintingCard { get; private set; }

        [XmlIgnore, NotMapped, IgnoreDataMember]
        public string CardType { get; private set; }

        [XmlIgnore, NotMapped, IgnoreDataMember]
        public long CurrentRecordIndex { get; private set; }

        [XmlIgnore, NotMapped, IgnoreDataMember]
        public StepType CurrentStep { get; private set; }

        /// <summary>Shows the card reading screen; true when a card was analyzed.</summary>
        [XmlIgnore, NotMapped, IgnoreDataMember]
        public Func<bool> ShowReadCard { get; set; }

        #region Controller operations

        public abstract void Init(bool force = false, List<IEncodingDevice> devices = null);
        public abstract bool Authenticate();
        public abstract bool Authenticate(string username, string password);
        public abstract bool IsAuthenticated();
        public abstract void SetView(IEncodingProcessViewForm viewForm);
        public abstract void CancelCurrentRecord();
        public abstract void SkipCurrentRecord();
        public abstract void NotifyCurrentRecordClientIsReady();
        protected abstract void SetCurrentRecordActionStepStateImpl(StepType step, StepState state);
        public abstract bool CanAdministrate();
        public abstract bool CanControlTasks();
        public abstract bool CanControlRecords();
        public abstract void StartTask(long taskId);
        public abstract void StartTask(string taskName);
        public abstract void StartToken(string token);
        public abstract void EncodeOnCard(string taskName, IDictionary<string, object> applyFieldValues);
        public abstract void EncodeOnCard(long taskId, IDictionary<string, object> applyFieldValues);
        public abstract void EncodeSingleCard(string taskName, IDictionary<string, object> applyFieldValues);
        public abstract void EncodeSingleCard(long taskId, IDictionary<string, object> applyFieldValues);
        public abstract TaskInfo[] GetTasks(bool ext = false);
        public abstract string[] GetTemplateFieldsNames(string name);
        public abstract ServiceInfo[] GetServices(long taskId, string typeFilter = "");
        public abstract ServiceInfo[] GetServices(string taskName, string typeFilter = "");
        public abstract bool TryQuit(bool force = false);
        public abstract IDictionary<string, string> GetLocationAllocations();
        public abstract void SetVerbose(bool verbose);

        #endregion

        protected void OnAuthenticated()
        {
            Authenticated?.Invoke(this, EventArgs.Empty);
        }

        protected void OnAuthenticatedAndReady()
        {
            AuthenticatedAndReady?.Invoke(this, EventArgs.Empty);
        }

        protected void OnTaskStopped()
        {
            TaskStopped?.Invoke(this, EventArgs.Empty);
        }

        public void SetCurrentRecordActionStepState(StepType step, StepState state)
        {
            SetCurrentRecordActionStepStateImpl(step, state);
        }

        #region View notifications

        /// <summary>
        /// Prepares a task run: keeps the station configuration and card type, and starts the printing engine
        /// when this station prints and the task has a printing configuration.
        /// </summary>
        public virtual void PrepareWork(DWSharedConfiguration sharedConfig, PrintingEngineConfig printingEngineConfig, string cardType)
        {
            SharedConfig = sharedConfig;
            PrintingEngineConfig = printingEngineConfig;
            CardType = cardType;
            PrintingCard = null;
            if (PrintingEngine != null)
            {
                PrintingEngine.UnInitTask();
                PrintingEngine = null;
            }
            if (printingEngineConfig != null && printingEngineConfig.IsConfigured() && sharedConfig.CheckPrintingIsSupported())
            {
                var engine = new PrintingEngine();
                engine.InitTask(sharedConfig.Print, printingEngineConfig);
                PrintingEngine = engine;
            }
        }

        public virtual void NotifyCurrentRecordChanged(long recordIndex)
        {
            CurrentRecordIndex = recordIndex;
            CurrentStep = StepType.None;
            PrintingCard = null;
        }

        public virtual void NotifyBeginRecordCreationStep(StepType step)
        {
            CurrentStep = step;
        }

        /// <summary>With the RFID reader inside the card printer, the card is moved to it for encoding.</summary>
        public virtual void NotifyWaitInsertion(StepType step)
        {
            if (step == StepType.Encode && PrintingEngine != null && SharedConfig != null && SharedConfig.RFIDReaderIsEmbedded)
            {
                PrintingEngine.DockCard(CardType);
            }
        }

        /// <summary>With the RFID reader inside the card printer, the card is ejected once it is done.</summary>
        public virtual void NotifyWaitRemoval(StepType step)
        {
            if (step == StepType.Encode && PrintingEngine != null && SharedConfig != null && SharedConfig.RFIDReaderIsEmbedded)
            {
                PrintingEngine.EjectCard();
            }
        }

        /// <summary>Makes the card to print from the record's field values.</summary>
        public virtual void NotifyBeforeRecordProduced()
        {
            if (PrintingEngine != null)
            {
                PrintingCard = PrintingEngine.NewCard(FieldContainer);
            }
        }

        public virtual void NotifyRecordProduced()
        {
            PrintingCard = null;
        }

        /// <summary>Plays the encoding sound on a success message when the station asks for it.</summary>
        public virtual void NotifyEncodingRecordMessageNotified(EncodingStateView state, EncodingMessageType msgType, string message)
        {
            if (state == EncodingStateView.Success && SharedConfig != null && SharedConfig.PlayEncodingSound)
            {
                System.Media.SystemSounds.Asterisk.Play();
            }
        }

        /// <summary>Missing card sides are drawn from the card to print, when there is one.</summary>
        public virtual void NotifyProcessCardSidesBeforeRendering(CardPictureType type, ref Image front, ref Image back)
        {
            if (PrintingCard != null)
            {
                if (front == null) front = PrintingCard.GetCardFront();
                if (back == null) back = PrintingCard.GetCardBack();
            }
        }

        public virtual void EncodingProcessEnded()
        {
            StopPrinting();
            OnTaskStopped();
        }

        public virtual void EncodingProcessCanceled()
        {
            StopPrinting();
            OnTaskStopped();
        }

        private void StopPrinting()
        {
            if (PrintingEngine != null)
            {
                PrintingEngine.UnInitTask();
                PrintingEngine = null;
            }
            PrintingCard = null;
        }

        #endregion

        public override void Clone(object copy)
        {
            var wc = (WorkController)copy;
            wc.PrintingEngineConfig = PrintingEngineConfig?.Clone() as PrintingEngineConfig;
            wc.CardType = CardType;
        }
    }

    /// <summary>A task as offered to an encoding view.</summary>
    public class TaskInfo
    {
        public long Identifier { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A chip service of a task with the names of the data fields it uses.</summary>
    public class ServiceInfo
    {
        public ServiceInfo()
        {
        }

        public ServiceInfo(string name, string[] fields)
        {
            Name = name;
            Fields = fields;
        }

        public string Name { get; set; }
        public string[] Fields { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>A value applied to a named field when a card is encoded.</summary>
    public class FieldValue
    {
        public FieldValue()
        {
        }

        public FieldValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }
        public object Value { get; set; }
    }
}
