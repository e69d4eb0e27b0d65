using System;
using System.Threading;
using d3lwinformstools;
using DataWriterLib.Properties;
using DataWriterReaderLib;

namespace DataWriterLib
{
    /// <summary>
    /// Erases a card on a reader: waits for the card, formats it for the template's chip type and waits for its
    /// removal, telling what happens through events.
    /// </summary>
    public class FormatCard
    {
        private Thread thrdFormat;

        public FormatCard()
        {
            WaitRemoval = true;
        }

        public EncodingTemplate Template { get; set; }
        public bool IsEnded { get; private set; }
        public bool IsCanceled { get; private set; }
        public bool WaitRemoval { get; set; }
        public int MaxWait { get; set; }

        public event EventHandler<FormatCardEventArgs> CardFormated;
        public event EventHandler<FormatCardEventArgs> InformationNotified;
        public event EventHandler<FormatCardEventArgs> ErrorOccured;
        public event EventHandler Canceled;

        protected void OnCardFormated()
        {
            CardFormated?.Invoke(this, new FormatCardEventArgs());
        }

        protected void OnInformationNotified(string message)
        {
            InformationNotified?.Invoke(this, new FormatCardEventArgs(message));
        }

        protected void OnErrorOccured(string message)
        {
            ErrorOccured?.Invoke(this, new FormatCardEventArgs(message));
        }

        public void Cancel()
        {
            IsCanceled = true;
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        public void StartFormat(IEncodingDevice device)
        {
            thrdFormat = new Thread(() =>
            {
                if (DWSharedConfiguration.LoadCultureFromConfig)
                    CultureSetter.LoadCultureInfoFromConfiguration(true);
                Format(device);
            });
            thrdFormat.Start();
        }

        public void Format(IEncodingDevice device)
        {
            IsCanceled = false;
            device.Initialize();
            try
            {
                if (device.ConnectToReader())
                {
                    if (Template != null)
                        device.SetCardType(Template.Type);

                    OnInformationNotified(Resources.WaitingInsertion);
                    int waited = 0;
                    while (!IsCanceled && !device.WaitCardInsertion(500))
                    {
                        waited += 500;
                        if (MaxWait > 0 && waited >= MaxWait)
                            Cancel();
                    }

                    if (!IsCanceled)
                    {
                        if (device.ConnectToCard())
                        {
                            using (EncodingContext context = device.CreateContext())
                            {
                                Format(Template, device, context);
                            }
                            device.DisconnectFromCard();
                            OnCardFormated();
                        }
                        else
                        {
                            OnErrorOccured(Resources.CardConnectError);
                        }

                        OnInformationNotified(Resources.WaitingRemoval);
                        if (WaitRemoval)
                            while (!IsCanceled && !device.WaitCardRemoval(500)) ;
                        if (!IsCanceled)
                        {
                            IsEnded = true;
                            OnInformationNotified(Resources.CardRemoved);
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
            device.Uninitialize();
        }

        /// <summary>
        /// Formats the card reached through the context; the card must be of the template's chip type when a
        /// template is given.
        /// </summary>
        public static void Format(EncodingTemplate template, IEncodingDevice device, EncodingContext context)
        {
            if (template != null && !context.IsValidCardType(template.Type))
                throw new Exception(Resources.WrongCardType);
            if (!device.Format(context))
                throw new Exception(Resources.FormatError);
        }
    }
}
