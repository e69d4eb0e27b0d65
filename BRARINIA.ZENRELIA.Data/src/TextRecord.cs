/*
 * Holds a text string keyed by a zone number and an optional address. The key is formatted as a
 * string through the patterns on AlarmPoint and parsed back from a hyphen-separated string.
 * Setting Text raises OnTextChanged when the value differs and PropertyChanged every time. Setting
 * ZoneAddress raises OnZoneAddressChanged only when the formatted key differs. Records compare by
 * a number that packs the zone and the address together.
 */
using System;
using System.ComponentModel;

using BRARINIA.ZENRELIA.Data.Units;

namespace BRARINIA.ZENRELIA.Data
{
    public class TextRecord : IComparable<TextRecord>, INotifyPropertyChanged
    {
        #region OnTextChanged
        public delegate void TextChangedEventHandler(TextRecord R, string OldText, string NewText);
        private event TextChangedEventHandler onTextChanged;
        public event TextChangedEventHandler OnTextChanged { add { onTextChanged += value; } remove { onTextChanged -= value; } }
        #endregion

        #region OnZoneAddressChanged
        public delegate void ZoneAddressChangedEventHandler(TextRecord R, string OldZoneAddress, string NewZoneAddress);
        private event ZoneAddressChangedEventHandler onZoneAddressChanged;
        public event ZoneAddressChangedEventHandler OnZoneAddressChanged { add { onZoneAddressChanged += value; } remove { onZoneAddressChanged -= value; } }
        #endregion
        /// <summary>
        /// Marks a zone-only record: ZoneAddress then uses the zone pattern, and IsZoneText returns
        /// true.
        /// </summary>
        public const int NoAddress = 0xFFFF;
        //----------------------------------------------------------- fields ----------------------------------
        private uint zone;
        private uint address;

        #region Text
        private string _Text = null;
        #endregion

        #region ExtraText
        private string _ExtraText = null;
        #endregion

        //----------------------------------------------------------- properties ----------------------------------
        [Browsable(false)]
        public uint Zone { get => zone; set => zone = value; }
        [Browsable(false)]
        public uint Address { get => address; set => address = value; }

        public string ZoneAddress
        {
            get
            {
                // Zone 0 with address 0 formats as an empty string, which is the state the
                // ZoneAddress setter leaves after a failed parse.
                if (zone == 0 && address == 0)
                {
                    return string.Empty;
                }

                if (address != NoAddress)
                {
                    return string.Format(AlarmPoint.ZoneAddressPattern, zone, address);
                }

                return string.Format(AlarmPoint.ZonePattern, zone);
            }
            // Splits on '-'. "7" gives zone 7 and NoAddress, and "3-12" gives zone 3 and address
            // 12. Three or more parts leave both fields unchanged. A parse failure or a null value
            // resets both fields to 0 and raises no event.
            set
            {
                try
                {
                    // Captured before any field changes so that the formatted keys, not the raw
                    // numbers, decide whether the event fires.
                    string OldZoneAddress = ZoneAddress;
                    string[] f = value.Split('-');

                    if (f.Length == 1)
                    {
                        this.zone = (uint)uint.Parse(f[0]);
                        this.address = NoAddress;
                    }
                    else if (f.Length == 2)
                    {
                        this.zone = (uint)uint.Parse(f[0]);
                        this.address = (uint)uint.Parse(f[1]);
                    }


                    string NewZoneAddress = ZoneAddress;
                    if (onZoneAddressChanged != null && OldZoneAddress != NewZoneAddress)
                    {
                        onZoneAddressChanged(this, OldZoneAddress, NewZoneAddress);
                    }
                }
                catch
                {
                    this.zone = 0;
                    this.address = 0;
                }
            }
        }

        #region Text
        public string Text
        {
            get => _Text; set
            {
                string OldText = _Text;
                _Text = value;

                // OnTextChanged fires only on a real change, but PropertyChanged below is raised
                // on every assignment.
                if (onTextChanged != null && OldText != value)
                {
                    onTextChanged(this, OldText, value);
                }
                NotifyPropertyChanged("Text");
            }
        }
        public int TextId { get; set; }
        #endregion

        #region ExtraText
        /// <summary>
        /// Unlike Text, this raises only PropertyChanged and has no dedicated change event.
        /// </summary>
        public string ExtraText { get => _ExtraText; set { _ExtraText = value; NotifyPropertyChanged("ExtraText"); } }
        public int ExtraTextId { get; set; }
        #endregion

        //----------------------------------------------------------- constructors ----------------------------------
        public TextRecord(uint z, string text)
        {
            // The constructors write the fields directly, so no change events or PropertyChanged
            // fire during construction.
            this.zone = z;
            this.address = NoAddress;
            this._Text = text;
        }

        public TextRecord(uint z, uint a, string text)
        {
            this.zone = z;
            this.address = a;
            this._Text = text;
        }
        /// <summary>
        /// Copies zone, address, text and extra text; TextId and ExtraTextId keep their default of
        /// 0.
        /// </summary>
        public TextRecord(TextRecord R)
        {
            this.zone = R.Zone;
            this.address = R.Address;
            this._Text = R.Text;
            this._ExtraText = R._ExtraText;
        }

        //----------------------------------------------------------- methods ----------------------------------
        public bool IsEmpty
        {
            get
            {
                return (this._Text == null) || (this._Text == string.Empty);
            }
        }

        public bool IsZoneText
        {
            get
            {
                return (this.address == NoAddress);
            }
        }

        public int CompareTo(TextRecord other)
        {
            // The zone is shifted 16 bits and the address is added. Zone 2 with address 5 gives
            // 131077, and zone 2 with NoAddress gives 196607, so a zone-only record sorts after
            // that zone's addressed records.
            uint ZoneAddressInt = (this.Zone << 16) + this.Address;
            uint OtherZone = (uint)(other.Zone << 16) + other.Address;
            return ZoneAddressInt.CompareTo(OtherZone);
        }

        #region INotifyPropertyChanged members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name only when a handler is attached.
        /// </summary>
        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
