/*
 * Drives one card read on an encoding device and reports progress only through events. It connects
 * to the reader, waits for a card, analyzes it into a DeviceLocationNode tree, then optionally
 * waits for removal. StartCheck runs Analyze on a new thread, so the events it raises fire on that
 * worker thread and UI handlers must marshal back themselves. Cancel sets IsCanceled, which the
 * wait loops poll every 500 ms; Analyze clears it again at its start. Failures inside the reader
 * session are reported through ErrorOccured rather than thrown.
 */
using System;
using DataWriterReaderLib;
using DataWriterSelfUILib;
using DataWriterLib.DataSource;
using System.Threading;
using log4net;
using d3lwinformstools;
using CommonLib;
using DataWriter.DbLayer;
using DataWriter.Crypto;

namespace DataWriterLib
{
    public class ReadRawCard
    {
        protected static readonly ILog log = LogManager.GetLogger(typeof(ReadRawCard));

        public bool IsEnded { get; private set; }
        public bool IsCanceled { get; private set; }
        /// <summary>
        /// True by default, set in the constructor: after analysis the read blocks until the card
        /// is taken out before it ends.
        /// </summary>
        public bool WaitRemoval { get; set; }
        /// <summary>
        /// Limit in milliseconds on waiting for insertion, counted in 500 ms polls; zero or a
        /// negative value waits until Cancel is called.
        /// </summary>
        public int MaxWait { get; set; }
        /// <summary>
        /// When set, its card type is pushed to the device before waiting, and its root action
        /// builds the profile on the card context before the tree is read.
        /// </summary>
        public EncodingTemplate Template { get; set; }

        public event EventHandler<ReadRawCardEventArgs> InformationNotified;
        public void OnInformationNotified(string message)
        {
            if (InformationNotified != null)
                InformationNotified(this, new ReadRawCardEventArgs(message));
        }

        public event EventHandler<ReadRawCardEventArgs> ErrorOccured;
        public void OnErrorOccured(string message)
        {
            if (ErrorOccured != null)
                ErrorOccured(this, new ReadRawCardEventArgs(message));
        }

        public event EventHandler<ReadRawCardEventArgs> CardAnalyzed;
        public void OnCardAnalyzed(DeviceLocationNode rootNode)
        {
            if (CardAnalyzed != null)
                CardAnalyzed(this, new ReadRawCardEventArgs() { RootNode = rootNode });
        }

        public event EventHandler Canceled;
        public void OnCanceled()
        {
            if (Canceled != null)
                Canceled(this, new EventArgs());
        }

        public ReadRawCard()
        {
            WaitRemoval = true;
        }

        /// <summary>
        /// Only raises a flag that the worker sees at its next poll; Canceled fires on the thread
        /// that calls Cancel, which is the worker itself when MaxWait runs out.
        /// </summary>
        public void Cancel()
        {
            IsCanceled = true;
            OnCanceled();
        }

        private Thread thrdAnalyze;
        /// <summary>
        /// Returns at once; the device is handed to CheckAnalyze on a new foreground thread.
        /// </summary>
        public void StartCheck(DataWriterReaderLib.IEncodingDevice device)
        {
            thrdAnalyze = new Thread(CheckAnalyze);
            thrdAnalyze.Start(device);
        }

        private void CheckAnalyze(object o)
        {
            IEncodingDevice d = o as IEncodingDevice;

            // The worker thread's culture is loaded from configuration here when the shared
            // setting asks for it, before any resource message is produced.
            if (DWSharedConfiguration.LoadCultureFromConfig)
                CultureSetter.LoadCultureInfoFromConfiguration(true);

            Analyze(d);
        }

        /// <summary>
        /// Can also be called directly to run the whole read synchronously on the caller's thread.
        /// </summary>
        public void Analyze(IEncodingDevice device)
        {
            IsCanceled = false;

            // Initialize runs before the try and Uninitialize after it, so an exception while
            // connected is reported through ErrorOccured and the device is still uninitialized.
            device.Initialize();

            try
            {
                if (device.ConnectToReader())
                {
                    if (Template != null)
                        device.SetCardType(Template.Type);

                    WaitAndAnalyzeCard(device);

                    device.DisconnectFromReader();
                }
                else
                    OnErrorOccured(Properties.Resources.ReaderConnectionError);
            }
            catch (Exception exp)
            {
                OnErrorOccured(exp.Message);
            }

            device.Uninitialize();
        }

        private void WaitAndAnalyzeCard(IEncodingDevice device)
        {
            if (device != null)
            {
                OnInformationNotified(Properties.Resources.WaitingInsertion);

                int totalWaited = 0;
                // Each failed poll adds 500 ms; with MaxWait 2000 the fourth failed poll brings
                // totalWaited to 2000, Cancel is called, and no card step runs.
                while (!IsCanceled && !device.WaitCardInsertion(500))
                {
                    totalWaited += 500;

                    if (MaxWait > 0 && totalWaited >= MaxWait)
                        Cancel();
                }

                if (!IsCanceled)
                {
                    if (device.ConnectToCard())
                    {
                        Thread.Sleep(700);

                        // DisconnectFromCard runs inside the using block, so the card is
                        // disconnected before the context is disposed.
                        using (EncodingContext context = device.CreateContext())
                        {
                            AnalyzeCard(context);
                            device.DisconnectFromCard();
                        }
                    }
                    else
                        OnErrorOccured(Properties.Resources.CardConnectError);

                    // Announced whether or not the card connection worked, so a failed connect
                    // still moves on to the removal wait.
                    OnInformationNotified(Properties.Resources.WaitingRemoval);

                    if (WaitRemoval)
                    {
                        while (!IsCanceled && !device.WaitCardRemoval(500)) ;
                    }

                    // IsEnded becomes true only on a run that was not canceled; a canceled run
                    // leaves it as it was.
                    if (!IsCanceled)
                    {
                        OnInformationNotified(Properties.Resources.CardRemoved);
                        IsEnded = true;
                    }
                }
            }
        }

        /// <summary>
        /// Without a template the context's own root node is used; a null root is reported as an
        /// error instead of CardAnalyzed.
        /// </summary>
        private void AnalyzeCard(EncodingContext context)
        {
            if (Template != null)
                Template.Root.ConstructProfile(context);

            DeviceLocationNode rootNode = context.GetRootLocationNode();

            if (rootNode != null)
                OnCardAnalyzed(rootNode);
            else
                OnErrorOccured(Properties.Resources.AnalyzeCardError);
        }

    }
}
