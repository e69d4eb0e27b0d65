using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Deviation;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Types;

namespace CALRIVEX.control.GUI.FRPanel
{
    /// <summary>
    /// Carries a change in one fire unit's alarm list, with the list change type and indexes as
    /// ListChangedType reports them.
    /// </summary>
    public class AlarmListChangedEventArgs : System.EventArgs
    {
        public ListChangedType list_ListChangedType { get; set; }
        public int list_NewIndex { get; set; }
        public int list_OldIndex { get; set; }
        /// <summary>
        /// Alarms and UnitID are public fields, not properties, so they cannot be targets of WPF
        /// data binding.
        /// </summary>
        public Collection<IAlarm> Alarms;
        public int UnitID;
        public string FireUnitIPA { get; set; }
    }
    /// <summary>
    /// This structure holds the event parameters for the AlarmFireExEventHandler delegate. Used for signaling,
    /// that a new FireEx was entered into the alarm memory.
    /// </summary>
    public class AlarmFireExEventArgs : System.EventArgs
    {
        public DateTime dt;
        public bool almsync;
        public int zone;
        public int address;
        public TechnicalNumber technicalNumber;
        public eAlarmState almstate;
        public eAlarmSource almsource;
        public int almalgorithm;

        public int UnitID;
    }

    /// <summary>
    /// Fault counterpart of AlarmListChangedEventArgs, with the same list change fields and no fire
    /// unit address.
    /// </summary>
    public class FaultListChangedEventArgs : System.EventArgs
    {
        public ListChangedType list_ListChangedType { get; set; }
        public int list_NewIndex { get; set; }
        public int list_OldIndex { get; set; }
        public Collection<IFault> Faults;
        public int UnitID;
    }

    /// <summary>
    /// Interlocking counterpart of the list change arguments, carrying the active interlockings of
    /// one unit.
    /// </summary>
    public class ActiveInterlockingsChangedEventArgs : System.EventArgs
    {
        public ListChangedType list_ListChangedType { get; set; }
        public int list_NewIndex { get; set; }
        public int list_OldIndex { get; set; }
        public InterlockingActiveCollection ActiveInterlockings;
        public int UnitID;
    }

    /// <summary>
    /// This structure holds the event parameters for the ConnectStateChangedHandler delegate. Used for signaling,
    /// that the module changed its 'connected to fire unit' state.
    /// </summary>
    public class ConnectStateChangedEventArgs : System.EventArgs
    {
        public int UnitID { get; set; }
        public bool Connected { get; set; }
    }
}
