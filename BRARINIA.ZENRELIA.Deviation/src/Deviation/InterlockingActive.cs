/*
 * Represents an active interlocking point, identified by area and point. It carries separate
 * active flags and times for its input and output sides, plus a buzzer flag. Each setter raises
 * PropertyChanged only when the value actually changes. Setters whose change alters the ToString
 * text also announce Description. Assign copies every changeable value from another instance
 * through those setters, so bindings see each real change, while Equals and GetHashCode look only
 * at area and point.
 */
using System;
using System.ComponentModel;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.Deviation
{
    public class InterlockingActive : IDeviation, INotifyPropertyChanged
    {
        /// <summary>
        /// Set only by the constructor; no setter exists for it.
        /// </summary>
        protected DateTime _TimeStamp;

        private int _Origin;
        private int _Area;
        private int _Point;
        private bool _AffectBuzzer;
        private bool _InputActive;
        private DateTime _InputActiveTime;
        private bool _OutputActive;
        private DateTime _OutputActiveTime;

        public DateTime TimeStamp
        {
            get
            {
                return _TimeStamp;
            }
        }

        public int Origin
        {
            get
            {
                return _Origin;
            }
        }

        /// <summary>
        /// Rebuilt through ToString on every read, so it follows the current input and output
        /// flags.
        /// </summary>
        public string Description
        {
            get
            {
                return ToString();
            }
        }

        public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
        {
            return (bridge.CreateAcknowledgeMessage(this));
        }
        
        public string EBLSystemName
        {
            get;
            set;
        }

        /// <summary>
        /// Part of the identity used by Equals and GetHashCode. Changing it while the object is in
        /// a hash-based collection leaves it filed under its old hash.
        /// </summary>
        public int Area
        {
            get
            {
                return _Area;
            }
            set
            {
                if (_Area != value)
                {
                    _Area = value;
                    this.NotifyPropertyChanged("Area");
                    this.NotifyPropertyChanged("Description");
                }
            }
        }

        public int Point
        {
            get
            {
                return (_Point);
            }
            set
            {
                if (_Point != value)
                {
                    _Point = value;
                    this.NotifyPropertyChanged("Point");
                    this.NotifyPropertyChanged("Description");
                }
            }
        }
        public bool AffectBuzzer
        {
            get
            {
                return _AffectBuzzer;
            }
            set
            {
                if (_AffectBuzzer != value)
                {
                    _AffectBuzzer = value;
                    NotifyPropertyChanged("AffectBuzzer");
                }
            }
        }
        /// <summary>
        /// Besides InputActive and Description, InputActiveTime is announced as well, even though
        /// this setter does not change the time.
        /// </summary>
        public bool InputActive
        {
            get
            {
                return _InputActive;
            }
            set
            {
                if (_InputActive != value)
                {
                    _InputActive = value;
                    this.NotifyPropertyChanged("InputActive");
                    this.NotifyPropertyChanged("Description");
                    this.NotifyPropertyChanged("InputActiveTime");
                }
            }
        }
        /// <summary>
        /// DateTime.Equals compares ticks only, so an assignment that differs only in DateTimeKind
        /// raises no event.
        /// </summary>
        public DateTime InputActiveTime
        {
            get
            {
                return _InputActiveTime;
            }
            set
            {
                if (!_InputActiveTime.Equals(value))
                {
                    _InputActiveTime = value;
                    NotifyPropertyChanged("InputActiveTime");
                }
            }
        }
        /// <summary>
        /// Mirrors InputActive for the output side, announcing OutputActive, Description and
        /// OutputActiveTime.
        /// </summary>
        public bool OutputActive
        {
            get
            {
                return _OutputActive;
            }
            set
            {
                if (_OutputActive != value)
                {
                    _OutputActive = value;
                    this.NotifyPropertyChanged("OutputActive");
                    this.NotifyPropertyChanged("Description");
                    this.NotifyPropertyChanged("OutputActiveTime");
                }
            }
        }
        public DateTime OutputActiveTime
        {
            get
            {
                return _OutputActiveTime;
            }
            set
            {
                if (!_OutputActiveTime.Equals(value))
                {
                    _OutputActiveTime = value;
                    NotifyPropertyChanged("OutputActiveTime");
                }
            }
        }
        /// <summary>
        /// Fields are written directly rather than through the setters, so construction raises no
        /// PropertyChanged events.
        /// </summary>
        public InterlockingActive(int origin,
                                                DateTime timestamp,
                                                int area, int point,
                                                bool affectbuzzer,
                                                bool inputactive, DateTime inputactivetime,
                                                bool outputactive, DateTime outputactivetime)
        {
            _Origin = origin;
            _TimeStamp = timestamp;
            _Area = area;
            _Point = point;
            _AffectBuzzer = affectbuzzer;
            _InputActive = inputactive;
            _InputActiveTime = inputactivetime;
            _OutputActive = outputactive;
            _OutputActiveTime = outputactivetime;
        }

        /// <summary>
        /// Matches any InterlockingActive with the same area and point; buzzer, flags, times,
        /// origin and timestamp are ignored. Null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return (false);
            }

            InterlockingActive p = obj as InterlockingActive;

            if (p == null)
            {
                return (false);
            }

            return ((_Area == p.Area) && (_Point == p.Point));
        }

        public bool Equals(InterlockingActive F)
        {
            if (F == null)
            {
                return (false);
            }

            return ((_Area == F.Area) && (_Point == F.Point));
        }

        /// <summary>
        /// XOR of the two identity values. For example, area 3 with point 5 and area 5 with point 3
        /// both give 6; Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return _Area ^ _Point;
        }

        #region Object Members

        /// <summary>
        /// Checks both sides first, then input, then output, so an entry with both flags set uses
        /// the combined pattern rather than either single one.
        /// </summary>
        public override string ToString()
        {
            if (_InputActive && _OutputActive)
            {
                return (String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ActivatedInterlockingInputOutputPattern, _Area, _Point));
            }

            if (_InputActive)
            {
                return (String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ActivatedInterlockingInputPattern, _Area, _Point));
            }

            if (_OutputActive)
            {
                return (String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ActivatedInterlockingOutputPattern, _Area, _Point));
            }

            // When neither side is active, the literal text Error is returned instead of a string
            // from the texts table.
            return ("Error");
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        #region IDeviation Members


        /// <summary>
        /// Casts directly, so another deviation type throws InvalidCastException. Origin and
        /// timestamp are not copied. Because each setter compares before it writes, only values
        /// that really differ raise events.
        /// </summary>
        public void Assign(IDeviation newdeviation)
        {
            InterlockingActive newinterlockingactive = (InterlockingActive)newdeviation;

            this.Area = newinterlockingactive.Area;
            this.AffectBuzzer = newinterlockingactive.AffectBuzzer;
            this.InputActive = newinterlockingactive.InputActive;
            this.InputActiveTime = newinterlockingactive.InputActiveTime;
            this.OutputActive = newinterlockingactive.OutputActive;
            this.OutputActiveTime = newinterlockingactive.OutputActiveTime;
            this.Point = newinterlockingactive.Point;
        }

        #endregion
    }
}
