using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using DataBaseTools.Hologram;
using DataWriterReaderLib;
using log4net;

namespace DataWriterSelfUILib
{
    /// <summary>
    /// A record step that the encoding station runs itself (read the card id, print, hologram, analyze). Apply runs
    /// it on a worker thread and reports its state to the work controller, unless it was cancelled first.
    /// </summary>
    public abstract class WorkControllerStep
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(WorkControllerStep));

        private volatile bool canceled;

        protected WorkControllerStep(WorkController controller, IEncodingProcessRecordView view, StepType type)
        {
            Controller = controller;
            View = view;
            Type = type;
        }

        public WorkController Controller { get; private set; }
        public IEncodingProcessRecordView View { get; private set; }
        public StepType Type { get; private set; }
        protected bool IsCanceled { get { return canceled; } }

        public event EventHandler WorkControllerEnded;

        public void Apply(DWSharedConfiguration config)
        {
            var thread = new Thread(() => Execute(config)) { IsBackground = true, Name = "WorkControllerStep " + Type };
            thread.Start();
        }

        public void Cancel()
        {
            canceled = true;
        }

        private void Execute(DWSharedConfiguration config)
        {
            StepState state;
            try
            {
                state = Run(config);
            }
            catch (Exception ex)
            {
                log.Error("Client creation step failed.", ex);
                View.NotifyEncodingRecordMessageNotified(EncodingStateView.Failed, EncodingMessageType.Error, ex.Message);
                state = StepState.Failed;
            }
            if (!canceled)
            {
                Controller.SetCurrentRecordActionStepState(Type, state);
            }
            WorkControllerEnded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Runs the step; the result is the state reported for it.</summary>
        protected abstract StepState Run(DWSharedConfiguration config);

        /// <summary>Waits for a card on the device until one comes or the step is cancelled.</summary>
        protected bool WaitCard(IEncodingDevice device)
        {
            while (!canceled)
            {
                if (device.WaitCardInsertion(500)) return true;
            }
            return false;
        }
    }

    /// <summary>Reads the chip identifier on each enabled read-ID device into the fields ReadId-0, ReadId-1...</summary>
    public class ReadIdWorkControllerStep : WorkControllerStep
    {
        public ReadIdWorkControllerStep(WorkController controller, IEncodingProcessRecordView view)
            : base(controller, view, StepType.ReadId)
        {
        }

        protected override StepState Run(DWSharedConfiguration config)
        {
            List<IEncodingDevice> devices = config.ReadId.CreateReadDevices(config.ChipDriver);
            bool read = false;
            for (int i = 0; i < devices.Count && !IsCanceled; i++)
            {
                IEncodingDevice device = devices[i];
                if (device == null) continue;
                try
                {
                    if (!device.ConnectToReader()) throw new Exception(DataWriterReaderLib.Properties.Resources.NotAvailableError);
                    View.NotifyEncodingRecordMessageNotified(EncodingStateView.Waiting, EncodingMessageType.Info, string.Format(Properties.Resources.ReadIdOnReader, device.GetDeviceName()));
                    if (!WaitCard(device)) break;
                    if (!device.ConnectToCard()) throw new Exception(DataWriterReaderLib.Properties.Resources.CardConnectError);
                    using (EncodingContext context = device.CreateContext())
                    {
                        Controller.FieldContainer["ReadId-" + i] = context.ChipIdentifier;
                    }
                    read = true;
                    device.DisconnectFromCard();
                    if (config.ReadId.WaitCardRemoval)
                    {
                        while (!IsCanceled && !device.WaitCardRemoval(500))
                        {
                        }
                    }
                }
                finally
                {
                    device.DisconnectFromReader();
                    device.Uninitialize();
                }
            }
            return read ? StepState.Passed : (IsCanceled ? StepState.Canceled : StepState.NotAvailable);
        }
    }

    /// <summary>Opens the card analysis of the work controller; passed when a card was analyzed.</summary>
    public class ReadWorkControllerStep : WorkControllerStep
    {
        public ReadWorkControllerStep(WorkController controller, IEncodingProcessRecordView view)
            : base(controller, view, StepType.Read)
        {
        }

        protected override StepState Run(DWSharedConfiguration config)
        {
            if (Controller.ShowReadCard == null) return StepState.NotAvailable;
            return Controller.ShowReadCard() ? StepState.Passed : StepState.Failed;
        }
    }

    /// <summary>Prints the card: the sides sent by the server when there are some, else the card of the record.</summary>
    public class PrintWorkControllerStep : WorkControllerStep
    {
        private Image front;
        private Image back;

        public PrintWorkControllerStep(WorkController controller, IEncodingProcessRecordView view)
            : base(controller, view, StepType.Print)
        {
        }

        public void Init(Image front, Image back)
        {
            this.front = front;
            this.back = back;
        }

        protected override StepState Run(DWSharedConfiguration config)
        {
            var engine = Controller.PrintingEngine;
            if (engine == null) return StepState.NotAvailable;
            if (front != null || back != null)
            {
                engine.PrintCard(front, back);
            }
            else if (Controller.PrintingCard != null)
            {
                engine.PrintCard(Controller.PrintingCard);
            }
            else
            {
                return StepState.NotAvailable;
            }
            return StepState.Passed;
        }
    }

    /// <summary>Applies the hologram: done by the card printer itself, or by the configured hologram printer.</summary>
    public class HologramWorkControllerStep : WorkControllerStep
    {
        public HologramWorkControllerStep(WorkController controller, IEncodingProcessRecordView view)
            : base(controller, view, StepType.Hologram)
        {
        }

        protected override StepState Run(DWSharedConfiguration config)
        {
            var hologram = config.HologramConfig;
            if (hologram == null) return StepState.NotAvailable;
            if (hologram.CardPrinterHasHologram) return StepState.Passed;
            if (string.IsNullOrEmpty(hologram.HologramPrinter)) return StepState.NotAvailable;
            new HologramPrinter(hologram.HologramPrinter).PrintHologram();
            return StepState.Passed;
        }
    }
}
