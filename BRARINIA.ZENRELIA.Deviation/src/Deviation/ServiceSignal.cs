/*
 * Reports a sensor that needs service, shown as dirty or, when ByAge is set, as dirty by age, at a
 * zone and an optional address. Equals and GetHashCode use the origin plus the technical number,
 * not the zone address. Assign takes over only the ByAge flag from another ServiceSignal, and
 * Description rebuilds its text through ToString on each read.
 */
using System;
using System.ComponentModel;

using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.Deviation
{
    public class ServiceSignal : IDeviation, INotifyPropertyChanged
    {
        protected DateTime _TimeStamp;

        private int _Origin;

        private TechnicalNumber _TechNo;
        private ZoneAddress _ZA;
        private bool _ByAge;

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

        public TechnicalNumber TechNo
        {
            get
            {
                return (_TechNo);
            }
        }

        public ZoneAddress ZoneAddress
        {
            get
            {
                return (_ZA);
            }
        }

        /// <summary>
        /// Narrows the stored zone to 16 bits; for example, zone 70000 reads back as 4464.
        /// </summary>
        public UInt16 Zone
        {
            get
            {
                return ((UInt16)_ZA.Zone);
            }
        }

        /// <summary>
        /// Narrows the stored address to 8 bits; for example, address 300 reads back as 44, and
        /// address 256 reads as 0, which ToString treats as no address.
        /// </summary>
        public byte Address
        {
            get
            {
                return ((byte)_ZA.Address);
            }
        }

        /// <summary>
        /// The setter has no equality check, so every assignment raises both events. Description is
        /// announced because ToString picks its pattern from this flag.
        /// </summary>
        public bool ByAge
        {
            get
            {
                return _ByAge;
            }
            set
            {
                _ByAge = value;
                NotifyPropertyChanged("ByAge");
                NotifyPropertyChanged("Description");
            }
        }

        #region Object Members


        /// <summary>
        /// Builds the location first: an address above zero uses the zone-and-address pattern, and
        /// zero uses the zone-only pattern. For example, zone 12 and address 3 fill the first
        /// pattern with 12 and 3. The location string is then inserted into either the by-age
        /// pattern or the plain dirty sensor pattern.
        /// </summary>
        public override string ToString()
        {
            string zoneaddress = String.Empty;

            if (this.Address > 0)
            {
                zoneaddress = String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneAddressPattern, Zone, Address);
            }
            else
            {
                zoneaddress = String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZonePattern, Zone);
            }

            if (_ByAge)
            {
                return (String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DirtyByAgeSensorPattern, zoneaddress));
            }
            else
            {
                return (String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.DirtySensorPattern, zoneaddress));
            }
        }
        #endregion

        public ServiceSignal(int origin,
                                         DateTime timestamp,
                                         TechnicalNumber techno,
                                         ZoneAddress zoneaddress,
                                         bool fByAge = false)
        {
            _Origin = origin;
            _TimeStamp = timestamp;
            _TechNo = techno;
            _ZA = zoneaddress;
            _ByAge = fByAge;
        }

        /// <summary>
        /// Two signals match when their origin is equal and TechnicalNumber.Equals reports their
        /// technical numbers equal; zone, address and ByAge are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return (false);
            }

            ServiceSignal p = obj as ServiceSignal;

            if (p == null)
            {
                return (false);
            }

            return ((_Origin == p.Origin) && (_TechNo.Equals(p.TechNo)));
        }

        public bool Equals(ServiceSignal F)
        {
            if (F == null)
            {
                return (false);
            }

            return ((_Origin == F.Origin) && (_TechNo.Equals(F.TechNo)));
        }

        /// <summary>
        /// Combines the same two values Equals uses, so equal signals produce equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return (_Origin ^ _TechNo.GetHashCode());
        }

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
        /// Uses as rather than a cast, so a deviation of another type is ignored without an
        /// exception.
        /// </summary>
        public void Assign(IDeviation newdeviation)
        {
            ServiceSignal n = newdeviation as ServiceSignal;

            if (n != null)
            {
                this.ByAge = n.ByAge;
            }
        }

        #endregion
    }
}
