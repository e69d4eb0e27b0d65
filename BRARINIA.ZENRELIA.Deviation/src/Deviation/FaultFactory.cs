using System;
using System.Collections.Generic;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Protocol;

/*
 * A brief overview about how this thing works:
 * 
 * 1. Installs itself as OnMessage-Handler for the protocol (incoming and outgoing messages).
 * 
 * 2. Gets called for each Fault message. Faults can be activated, serviced or acknowledged.
 * 
 * 3. When a new fault message is read in, it is stored to the Faults-List (called _Faults).
 * 
 * 4. The logic is triggered internally, meaning faults transition between states. This is because we have to handle
 *    latched and unlatched modes (with or without acknowledgement).
 *    
 * 5. When a fault message comes in, it is first tested whether the fault is already known in the Faults-list,
 *    via the FindFaultIndex-method (the fault classes supply the compare operator).
 *    
 * 6. If it is not currently known, and it is activated or synchronised, we create the fault with HandleNewFault.
 * 
 * 7. If it is known, the reference from the Faults-List is used.
 * 
 * 8. Either way, that fault is passed to one of the functions HandleActivatedFault, HandleServicedFault or
 *    HandleAcknowledgedFault.
 * 
 * 9. Without latching, a serviced fault is removed at once. With latching, a fault is removed once it is
 *    both serviced and acknowledged, in either order:
 *    Activated->Service->Acknowledge->OK
 *    Activated->Acknowledge->Service->OK
 * 
 * 10. A clearing message removes all faults.
 *     
 * 11. The Fault-Factory relies on the interface IFault instead of protocol-specific messages.
 */

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// Keeps the list of open faults built from protocol traffic and mirrors every add, update,
    /// removal and clear to the registered observers.
    /// </summary>
    public class FaultFactory : IDisposable
    {
        protected List<IFault> _Faults;
        protected List<IFaultObserver> _Observers;

        private IMsgDevBridge _MsgDevBridge;
        private IProtocol _Protocol;
        /// <summary>
        /// False removes a fault as soon as it is serviced. True keeps it until it is both serviced
        /// and acknowledged.
        /// </summary>
        private bool _Latch;
 
        public bool Latch
        {
            get
            {
                return _Latch;
            }
            set
            {
                _Latch = value;
            }
        }

        /// <summary>
        /// Both directions feed OnMessage, so faults in messages this side sends are tracked the
        /// same way as received ones.
        /// </summary>
        public FaultFactory(IProtocol protocol, IMsgDevBridge Bridge)
        {
            _Faults = new List<IFault>();
            _Observers = new List<IFaultObserver>();

            _Protocol = protocol;
            _Protocol.OnIncomingMessage += new MessageDelegate(OnMessage);
            _Protocol.OnOutgoingMessage += new MessageDelegate(OnMessage);

            _MsgDevBridge = Bridge;
        }

        /// <summary>
        /// No duplicate check. An observer registered twice gets every notification twice, and
        /// UnRegisterFaultObserver removes only one registration.
        /// </summary>
        public void RegisterFaultObserver(IFaultObserver F)
        {
            _Observers.Add(F);
        }

        public void UnRegisterFaultObserver(IFaultObserver F)
        {
            _Observers.Remove(F);
        }

        /// <summary>
        /// Matches with IFault.Equals and returns the first match, or -1 when the fault is not in
        /// the list.
        /// </summary>
        protected int FindFaultIndex(IFault theFault)
        {
            for (int i = 0; i < _Faults.Count; i++)
            {
                if (_Faults[i].Equals(theFault)) { return (i); }
            }
            return (-1);
        }

        // Handlers for the Messages
        protected void HandleNewFault(IFault theFault)
        {
            _Faults.Add(theFault);

            foreach (IFaultObserver F in _Observers)
            {
                F.AddFault(theFault);
            }
        }

        protected void HandleActivatedFault(IFault theFault)
        {
            // Update state
            theFault.State = FaultState.Activated;

            foreach (IFaultObserver F in _Observers)
            {
                F.UpdateFault(theFault);
            }
        }

        /// <summary>
        /// With latching, a fault that is already Serviced is left as it is when serviced again.
        /// </summary>
        protected void HandleServicedFault(IFault theFault)
        {
            // Without latching, we trash the fault on resolution
            if (_Latch == false)
            {
                // Trash the fault
                _Faults.Remove(theFault);

                foreach (IFaultObserver F in _Observers)
                {
                    F.RemoveFault(theFault);
                }
            }
            else
            {
                // Acknowledged->Service
                if (theFault.State == FaultState.Acknowledged)
                {
                    _Faults.Remove(theFault);

                    foreach (IFaultObserver F in _Observers)
                    {
                        F.RemoveFault(theFault);
                    }
                }
                // Activated->Service, waiting for Acknowledge
                else if (theFault.State == FaultState.Activated)
                {
                    theFault.State = FaultState.Serviced;

                    foreach (IFaultObserver F in _Observers)
                    {
                        F.UpdateFault(theFault);
                    }
                }
            }
        }

        /// <summary>
        /// Observers are cleared before the internal list.
        /// </summary>
        protected void HandleClearAll()
        {
            foreach (IFaultObserver F in _Observers)
            {
                F.ClearAll();
            }

            _Faults.Clear();
        }

        /// <summary>
        /// Latch is not checked here. Without latching, an acknowledged fault stays in the list
        /// until a service message removes it.
        /// </summary>
        protected void HandleAcknowledgedFault(IFault theFault)
        {
            // Service->Acknowledged
            if (theFault.State == FaultState.Serviced)
            {
                _Faults.Remove(theFault);

                foreach (IFaultObserver F in _Observers)
                {
                    F.RemoveFault(theFault);
                }
            }
            // New->Acknowledged
            else
            {
                theFault.State = FaultState.Acknowledged;

                foreach (IFaultObserver F in _Observers)
                {
                    F.UpdateFault(theFault);
                }
            }
        }

        protected void OnMessage(IMessage M)
        {
            if (M is ICollectionClearingMessage)
            {
                if (((ICollectionClearingMessage)M).ShouldClear)
                {
                    HandleClearAll();
                }

                return;
            }

            // Messages that do not produce an IFault are ignored.
            IFault F = M.CreateDeviation(_MsgDevBridge) as IFault;

            if (F == null)
            {
                return;
            }

            int faultindex = FindFaultIndex(F);

            IFault RelevantFault = null;

            if (faultindex > -1)
            {
                // The stored instance is updated. The newly created F only supplies the incoming
                // state.
                RelevantFault = _Faults[faultindex];
            }
            else
            {
                // First message for a given fault must be new or there must be synchronisation.
                if (F.State == FaultState.Activated || M.IsSynchronised == true)
                {
                    HandleNewFault(F);

                    RelevantFault = F;
                }
            }

            if (RelevantFault != null)
            {
                // The switch uses the state of the incoming message, not the state of the stored
                // fault.
                switch (F.State)
                {
                    case FaultState.Activated:
                        HandleActivatedFault(RelevantFault);
                        break;

                    case FaultState.Serviced:
                        HandleServicedFault(RelevantFault);
                        break;

                    case FaultState.Acknowledged:
                        HandleAcknowledgedFault(RelevantFault);
                        break;
                }
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Nothing is released here. Derived classes override Dispose(bool).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {

        }

        #endregion // Disposable Pattern

        ~FaultFactory()
        {
            Dispose(false);
        }
    }
}
