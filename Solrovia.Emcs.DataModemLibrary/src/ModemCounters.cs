using System;

namespace Solrovia.Emcs.DataModemLibrary
{
    /// <summary>
    /// This class facilitates modem counters, an application can sign-up to receive notifications 
    /// on the status of a modem. 
    /// 
    /// Counters: (events fire on counter incriment)
    ///     Connected - ModemConnected
    ///     Disconnected - ModemDisconnected
    ///     Data Received - ModemDataReceived
    ///     Data Sent - ModemDataSent
    ///     Make Call Timed Out - ModemMakeCallTimeout
    ///     Error Counter - ModemError
    /// </summary>
    public class ModemCounters
    {
        /// <summary>
        /// No counts are kept: each Increment method only raises its event, with a null sender.
        /// Handlers run while this lock is held, so only one runs at a time across all six events.
        /// A slow handler delays every caller of an Increment method.
        /// </summary>
        private object modemCountersLock = new object();

        /// <summary>
        /// Counter event for a modem connected
        /// </summary>
        public event EventHandler Connected;

        /// <summary>
        /// Counter event fired when a modem is disconnected
        /// </summary>
        public event EventHandler Disconnected;

        /// <summary>
        /// Counter event fired when data has been received from a modem
        /// </summary>
        public event EventHandler<ModemCounterEventArgs> DataReceived;

        /// <summary>
        /// Counter event fired when data has been sent to a modem
        /// </summary>
        public event EventHandler<ModemCounterEventArgs> DataSent;

        /// <summary>
        /// Counter event fired when a make call has timed out waiting for a connection
        /// </summary>
        public event EventHandler MakeCallTimedOut;

        /// <summary>
        /// Counter event fired when the modem has generated an error
        /// </summary>
        public event EventHandler<ModemCounterErrorEventArgs> Errors;

        internal void IncrementConnectedCounter()
        {
            lock (modemCountersLock)
            {
                // Connected, Disconnected and MakeCallTimedOut pass null EventArgs as well, so
                // their handlers must not dereference e.
                if (Connected != null)
                    Connected(null, null);
            }
        }

        internal void IncrementDisconnectedCounter()
        {
            lock (modemCountersLock)
            {
                if (Disconnected != null)
                    Disconnected(null, null);
            }
        }

        internal void IncrementDataReceivedCounter(int count)
        {
            lock (modemCountersLock)
            {
                if (DataReceived != null)
                    DataReceived(null, new ModemCounterEventArgs(count));
            }
        }

        internal void IncrementDataSentCounter(int count)
        {
            lock (modemCountersLock)
            {
                if (DataSent != null)
                    DataSent(null, new ModemCounterEventArgs(count));
            }
        }

        internal void IncrementMakeCallTimedoutCounter()
        {
            lock (modemCountersLock)
            {
                if (MakeCallTimedOut != null)
                    MakeCallTimedOut(null, null);
            }
        }

        internal void IncrementErrorsCounter(string message)
        {
            lock (modemCountersLock)
            {
                if (Errors != null)
                    Errors(null, new ModemCounterErrorEventArgs(message));
            }
        }
    }
}
