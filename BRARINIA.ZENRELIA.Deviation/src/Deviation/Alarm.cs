/*
 * Models one alarm from a control unit. The alarm is identified by its zone and address, and
 * bindings can watch it through INotifyPropertyChanged. The constructor fixes identity, origin,
 * technical number and timestamp. State, Source, Text and HausAlarm can change later, either
 * directly or through Assign from another Alarm. Equals and GetHashCode use only zone and address,
 * so two alarm objects for the same point compare equal even when their states differ. The state
 * and source display strings are read from ControlUnitTexts.Latest.Texts on every get, and the
 * state string also depends on the HausAlarm flag.
 */
using System;
using System.ComponentModel;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
    [Serializable]
    public class Alarm : IAlarm, IDeviation, INotifyPropertyChanged
    {
        /// <summary>
        /// Current alarm state. It drives the State property, StateDescription and IsResetable.
        /// </summary>
        private eAlarmState _State;
        private eAlarmSource _Source;

        /// <summary>
        /// Holds the zone and address that give this alarm its identity. Zone, Address,
        /// Description, Equals and GetHashCode all read it. It is created here so the constructor
        /// can write Zone and Address into it directly.
        /// </summary>
        private ZoneAddress _ZoneAddress = new ZoneAddress();

        private int _Origin;
        private System.DateTime _TimeStamp;

        /// <summary>
        /// The constructor overwrites this default instance with its argument, and TechNo returns
        /// that argument.
        /// </summary>
        private TechnicalNumber _TechnicalNumber = new TechnicalNumber();

        /// <summary>
        /// Starts empty, so Text reads as an empty string until it is set, except for zone 1001,
        /// which the getter handles separately.
        /// </summary>
        private string _Text = "";

        private void Debug(string s)
        {
        }

        public string EBLSystemName
        {
            get;
            set;
        }

        /// <summary>
        /// Year through second are assembled into a DateTime with zero milliseconds. State and
        /// Source are assigned after the try block, so they are stored even when the date is
        /// rejected. Zone and address arrive as int and are stored as UInt32.
        /// </summary>
        public Alarm(int origin,
                     int zone, int address,
                     TechnicalNumber technicalNumber,
                     eAlarmState state,
                     eAlarmSource source,
                     bool hausalarm,
                     int year, int month, int day, int hour, int minute, int second)
        {
            try
            {
                this._Origin = origin;
                this._ZoneAddress.Zone = (System.UInt32)zone;
                this._ZoneAddress.Address = (System.UInt32)address;
                this._TechnicalNumber = technicalNumber;
                this.HausAlarm = hausalarm;
                this.Debug(String.Format("New Alarm HausAlarm = {0}", this.HausAlarm));
                // For example, month 2 with day 30 makes this DateTime constructor throw, and
                // control jumps to the catch below.
                this._TimeStamp = new DateTime(year, month, day, hour, minute, second, 0);
            }
            catch
            {
                // An invalid panel date falls back to the local clock, so TimeStamp is always set.
                // The date is set last in the try block, so the other fields are kept.
                this._TimeStamp = DateTime.Now;
            }
            this._State = state;
            this._Source = source;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name. When no handler is attached,
        /// nothing happens.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Casts the stored UInt32 back to int. This value feeds Equals, GetHashCode and the zone
        /// check in Text.
        /// </summary>
        public int Zone
        {
            get
            {
                return (int)_ZoneAddress.Zone;
            }
        }

        public int Address
        {
            get
            {
                return (int)_ZoneAddress.Address;
            }
        }

        /// <summary>
        /// For zone 1001 the getter ignores the stored text and returns the shared key cabinet
        /// release string. The setter still stores the value and raises the event for that zone,
        /// but readers of Text never see what was stored.
        /// </summary>
        public string Text
        {
            get
            {
                // Schlss.Rltrkt.
                if (this.Zone == 1001)
                {
                    return BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.KeyCabinetReleaseTriggeredString;
                }
                else
                {
                    return _Text;
                }
            }
            set
            {
                _Text = value;
                this.NotifyPropertyChanged("Text");
            }
        }

        /// <summary>
        /// The setter has no equality check, so assigning the current state again still raises both
        /// events. StateDescription is announced too, because its text is derived from the state.
        /// </summary>
        public eAlarmState State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
                this.NotifyPropertyChanged("State");
                this.NotifyPropertyChanged("StateDescription");
            }
        }

        /// <summary>
        /// True for nine states. PREFIRE, QUIET_ALARM, DELAY_ALARM and AVF_ALARM, which
        /// StateDescription names, are not in this list, so alarms in those states report false.
        /// </summary>
        public bool IsResetable
        {
            get
            {
                return (_State == eAlarmState.ALARM_NOT_OVERRIDABLE ||
                        _State == eAlarmState.FIRE_1 ||
                        _State == eAlarmState.ISOLATED_ALARM ||
                        _State == eAlarmState.SMOKE_1 ||
                        _State == eAlarmState.ALARM_CONFIRM ||
                        _State == eAlarmState.ALERT ||
                        _State == eAlarmState.COINCIDENCE ||
                        _State == eAlarmState.ALERT_ACK ||
                        _State == eAlarmState.ALARM_QUIT_TEST);
            }
        }

        /// <summary>
        /// SourceDescription is also announced on every assignment, because its text is derived
        /// from the source.
        /// </summary>
        public eAlarmSource Source
        {
            get
            {
                return _Source;
            }
            set
            {
                _Source = value;
                this.NotifyPropertyChanged("Source");
                this.NotifyPropertyChanged("SourceDescription");
            }
        }

        public int Origin
        {
            get
            {
                return _Origin;
            }
        }

        public System.DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
        }

        /// <summary>
        /// Delegates to the ZoneAddress text, so it carries neither state nor source.
        /// </summary>
        public string Description
        {
            get
            {
                return this._ZoneAddress.ToString();
            }
        }

        /// <summary>
        /// Auto-property with no change event. StateDescription depends on it, so a changed flag
        /// reaches bindings only when State is set afterwards, as Assign does.
        /// </summary>
        public bool HausAlarm
        {
            get;
            set;
        }

        /// <summary>
        /// Matches any Alarm with the same zone and address, whatever its state, source, origin,
        /// text or timestamp. Anything that is not an Alarm, including null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return (false);
            }

            Alarm p = obj as Alarm;

            if (p == null)
            {
                return (false);
            }

            return (p.Zone == (long)_ZoneAddress.Zone && p.Address == (long)_ZoneAddress.Address);
        }

        /// <summary>
        /// Typed overload with the same zone-and-address rule as the object overload.
        /// </summary>
        public bool Equals(Alarm F)
        {
            if (F == null)
            {
                return (false);
            }

            return (F.Zone == (long)_ZoneAddress.Zone && F.Address == (long)_ZoneAddress.Address);
        }

        /// <summary>
        /// Combines the same two values Equals compares. For example, zone 3 and address 5 give 3 *
        /// 397 = 1191, and 1191 XOR 5 = 1186. The unchecked block lets large zones wrap instead of
        /// throwing in a checked build.
        /// </summary>
        public override int GetHashCode()
        {
            return (unchecked(this.Zone * 397) ^ this.Address);
        }

        public TechnicalNumber TechNo
        {
            get
            {
                return (_TechnicalNumber);
            }
        }

        #region IDeviation Members

        /// <summary>
        /// Passes this alarm to the bridge, which builds the acknowledge message; the alarm's own
        /// state is not changed here.
        /// </summary>
        public IMessage CreateAcknowledgeMessage(IMsgDevBridge Bridge)
        {
            return (Bridge.CreateAcknowledgeMessage(this));
        }

        /// <summary>
        /// Casts directly to Alarm, so another deviation type throws InvalidCastException and null
        /// throws on the first property read. Only HausAlarm, State and Source are taken over;
        /// zone, address, text, origin, timestamp and technical number keep their values. HausAlarm
        /// is copied first, so the StateDescription event raised by the State setter already
        /// reflects the new flag.
        /// </summary>
        public void Assign(IDeviation newdeviation)
        {
            Alarm newalarm = (Alarm)newdeviation;
            this.HausAlarm = newalarm.HausAlarm;
            this.State = newalarm.State;
            this.Source = newalarm.Source;
        }

        #endregion

        /// <summary>
        /// Maps the source to a display string on every read. FREE and FIRE share the generic other
        /// text, and any value not named here falls to the unknown text.
        /// </summary>
        public string SourceDescription
        {
            get
            {
                switch (_Source)
                {
                    case eAlarmSource.EXTINGUISHING:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceExtinguishing);

                    case eAlarmSource.HEAT:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceHeat);

                    case eAlarmSource.MCP:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceMCP);

                    case eAlarmSource.MULTI:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceMulti);

                    case eAlarmSource.FREE:
                    case eAlarmSource.FIRE:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceOther);

                    case eAlarmSource.SMOKE:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceSmoke);

                    default:
                        return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.AlarmSourceUnknown);
                }
            }
        }
        /// <summary>
        /// Each named state has its own text. When HausAlarm is set, that text is prefixed by the
        /// HausAlarm text and a comma. For example, SMOKE_1 with HausAlarm true yields the
        /// HausAlarm text, then ", ", then the heavy smoke text.
        /// </summary>
        public string StateDescription
        {
            get
            {
                switch (_State)
                {
                    case eAlarmState.FIRE_1:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHeavyHeat);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHeavyHeat);
                        }

                    case eAlarmState.ISOLATED_ALARM:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusIsolatedAlarm);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusIsolatedAlarm);
                        }

                    case eAlarmState.SMOKE_1:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHeavySmoke);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHeavySmoke);
                        }

                    case eAlarmState.PREFIRE:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusPreWarning);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusPreWarning);
                        }

                    case eAlarmState.QUIET_ALARM:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusQuietAlarm);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusQuietAlarm);
                        }

                    case eAlarmState.ALARM_QUIT_TEST:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusQuietTestAlarm);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusQuietTestAlarm);
                        }

                    case eAlarmState.ALERT:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusAlertAnnunciation);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusAlertAnnunciation);
                        }

                    case eAlarmState.COINCIDENCE:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusCoincidence);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusCoincidence);
                        }

                    case eAlarmState.ALERT_ACK:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusAlertAnnunciationAck);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusAlertAnnunciationAck);
                        }

                    case eAlarmState.DELAY_ALARM:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusDelayedAlarm);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusDelayedAlarm);
                        }

                    case eAlarmState.AVF_ALARM:
                        if (!HausAlarm)
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusAVFAlarm);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm + ", " + BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusAVFAlarm);
                        }

                    // States without their own text yield an empty string, or the HausAlarm text
                    // alone when the flag is set.
                    default:
                        if (!HausAlarm)
                        {
                            return (String.Empty);
                        }
                        else
                        {
                            return (BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.FireStatusHausAlarm);
                        }
                }

            }
        }

    }
}
