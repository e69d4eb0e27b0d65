/*
 * Models a zone/address detection point as an EBLObject in a configuration tree. ToString builds
 * the point's text from two static patterns or zero-padded defaults, and IdName and Trace reuse
 * that text. Points are ordered by zone and then address through CompareTo, the two operators and
 * LessThanOrEqual. Inc and Valid take their limits from the document's constants. Assign and
 * EBLEquals copy and compare the configuration fields, and ZoneLineAlarmPoint extends both with
 * DependentZone and uses a different lower address bound in Valid.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System;

// ReSharper disable CheckNamespace

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// A zone/address detection point. Address 0 stands for the whole zone. Ordering is by zone
    /// first, then by address.
    /// </summary>
    public class AlarmPoint : EBLObject, IComparable
    {
        /// <summary>
        /// Static format strings shared by every instance. When empty, ToString falls back to a
        /// zero-padded form.
        /// </summary>
        private static string _ZoneAddressPattern = string.Empty;
        /// <summary>
        /// The pattern is static, so setting it changes ToString and IdName for every AlarmPoint at
        /// once. string.Format receives the zone as {0} and the address as {1}.
        /// </summary>
        public static string ZoneAddressPattern
        {
            set => _ZoneAddressPattern = value;
            get => _ZoneAddressPattern;
        }
        private static string _ZonePattern = string.Empty;
        /// <summary>
        /// Used only for points whose Address is 0, and it receives the zone as its only argument,
        /// {0}.
        /// </summary>
        public static string ZonePattern
        {
            set => _ZonePattern = value;
            get => _ZonePattern;
        }
        /// <summary>
        /// Unsigned, so a zone can never be negative. Zone 0 appears after Inc rolls past the last
        /// valid point.
        /// </summary>
        private uint _Zone;
        public uint Zone
        {
            set => _Zone = value;
            get => _Zone;
        }

        /// <summary>
        /// Address 0 switches ToString and IdName to their zone-only forms.
        /// </summary>
        private uint _Address;

        public uint Address
        {
            set => _Address = value;
            get => _Address;
        }

        /// <summary>
        /// The time channels are stored as references. Assign copies the reference, so both points
        /// then share the same channel object.
        /// </summary>
        private EBLObject alertAnnunciationTimeChannel;

        public EBLObject AlertAnnunciationTimeChannel
        {
            set => alertAnnunciationTimeChannel = value;
            get => alertAnnunciationTimeChannel;
        }

        private EBLObject disableTimeChannel;

        public EBLObject DisableTimeChannel
        {
            set => disableTimeChannel = value;
            get => disableTimeChannel;
        }

        /// <summary>
        /// Only the constructors that take theDependentTimeChannel set this channel; the other
        /// constructors leave it null.
        /// </summary>
        private EBLObject _TwoUnitDependentTimeChannel;

        public EBLObject TwoUnitDependentTimeChannel
        {
            set => _TwoUnitDependentTimeChannel = value;
            get => _TwoUnitDependentTimeChannel;
        }

        
        private bool dependent;
        /// <summary>
        /// Every constructor still writes this property and Assign copies it, so a copied point
        /// keeps its value even though EBLEquals ignores it.
        /// </summary>
        [Obsolete]
        public bool Dependent
        {
            set => dependent = value;
            get => dependent;
        }


        private bool delayed;

        public bool Delayed
        {
            set => delayed = value;
            get => delayed;
        }

        /// <summary>
        /// No constructor sets this, so it starts false. Assign copies it, but EBLEquals does not
        /// compare it.
        /// </summary>
        public bool AbortDelayOnHeat { get; set; }

        /// <summary>
        /// Every constructor sets this to false; only the setter or Assign can change it.
        /// </summary>
        public bool HausAlarm { get; set; }

        private bool _QuietAlarm;

        public bool QuietAlarm
        {
            set => _QuietAlarm = value;
            get => _QuietAlarm;
        }

        /// <summary>
        /// Defaults to eAlarmSource.AlarmPoint unless the nine-argument constructor passes another
        /// source.
        /// </summary>
        private eAlarmSource _AlarmSource;

        public eAlarmSource AlarmSource
        {
            set => _AlarmSource = value;
            get => _AlarmSource;
        }

        private string _FreeText;

        public string FreeText
        {
            // Null is stored as an empty string, so equality tests never see null.
            set => _FreeText = value ?? string.Empty;
            get => _FreeText;
        }

        /// <summary>
        /// Protected so that subclasses can set it directly. It starts at 1, and both Assign and
        /// EBLEquals include it.
        /// </summary>
        protected uint _NumberOfAlarmPoints = 1;
        public uint NumberOfAlarmPoints
        {
            set => _NumberOfAlarmPoints = value;
            get => _NumberOfAlarmPoints;
        }

        /// <summary>
        /// An auto-property that starts false; Assign copies it and EBLEquals compares it.
        /// </summary>
        public bool UsedForFireDoorClosing { get; set; }

        /// <summary>
        /// Technical number of the loop unit the point is on; null for a point on no loop unit.
        /// </summary>
        public TechnicalNumber TechnicalNumber => ParentLoopUnit?.TechnicalNumber;

        /// <summary>
        /// Picks the zone-only or the zone-address resource format according to Address and inserts
        /// ToString's text as {0}. For example, 7-0 with default patterns formats IdNameZone with
        /// "007".
        /// </summary>
        public override string IdName
        {
            get
            {
                if (Address == 0)
                    return string.Format(ResManager.IdNameZone, ToString());
                return string.Format(ResManager.IdNameZoneAddress, ToString());
            }
        }

        /// <summary>
        /// Leaves the point at 1-1 with no time channels, no parent and a single alarm point.
        /// </summary>
        public AlarmPoint() :base(string.Empty,0,null)
        {
            Zone = 1;
            Address = 1;
            AlertAnnunciationTimeChannel = null;
            DisableTimeChannel = null;
            Dependent = false;
            Delayed = false;
            HausAlarm = false;
            _QuietAlarm = false;
            _AlarmSource = eAlarmSource.AlarmPoint;
            FreeText = string.Empty;
            _NumberOfAlarmPoints = 1;
        }

        /// <summary>
        /// The parent is set after the base constructor, which receives null.
        /// </summary>
        public AlarmPoint(EBLObject parent) : base(string.Empty, 0, null)
        {
            Zone = 1;
            Address = 1;
            AlertAnnunciationTimeChannel = null;
            DisableTimeChannel = null;
            Dependent = false;
            Delayed = false;
            HausAlarm = false;
            _QuietAlarm = false;
            _AlarmSource = eAlarmSource.AlarmPoint;
            FreeText = string.Empty;
            Parent = parent;
            _NumberOfAlarmPoints = 1;
        }

        /// <summary>
        /// Sets the dependent time channel and leaves Delayed false.
        /// </summary>
        public AlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent,
            EBLObject theDependentTimeChannel, string theFreeText) :  base(string.Empty,0,null)
        {
            Zone = theZone;
            Address = theAddress;
            AlertAnnunciationTimeChannel = theAlertAnnunciationTimeChannel;
            DisableTimeChannel = theDisableTimeChannel;
            Dependent = fDependent;
            TwoUnitDependentTimeChannel = theDependentTimeChannel;
            Delayed = false;
            HausAlarm = false;
            _QuietAlarm = false;
            _AlarmSource = eAlarmSource.AlarmPoint;
            FreeText = theFreeText;
            _NumberOfAlarmPoints = 1;
        }

        /// <summary>
        /// Takes a Delayed flag but no dependent time channel, so that channel stays null.
        /// </summary>
        public AlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent, bool fDelayed, string theFreeText) 
            :  base(string.Empty,0,null)
        {
            Zone = theZone;
            Address = theAddress;
            AlertAnnunciationTimeChannel = theAlertAnnunciationTimeChannel;
            DisableTimeChannel = theDisableTimeChannel;
            Dependent = fDependent;
            Delayed = fDelayed;
            FreeText = theFreeText;
            HausAlarm = false;
            _QuietAlarm = false;
            _AlarmSource = eAlarmSource.AlarmPoint;
            _NumberOfAlarmPoints = 1;
        }

        /// <summary>
        /// Like the previous overload, but it also takes the quiet-alarm flag.
        /// </summary>
        public AlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent, bool fDelayed, bool fQuietAlarm, string theFreeText) 
            :  base(string.Empty,0,null)
        {
            Zone = theZone;
            Address = theAddress;
            AlertAnnunciationTimeChannel = theAlertAnnunciationTimeChannel;
            DisableTimeChannel = theDisableTimeChannel;
            Dependent = fDependent;
            HausAlarm = false;
            Delayed = fDelayed;
            FreeText = theFreeText;
            _QuietAlarm = fQuietAlarm;
            _AlarmSource = eAlarmSource.AlarmPoint;
            _NumberOfAlarmPoints = 1;
        }

        /// <summary>
        /// The only constructor that sets AlarmSource to something other than
        /// eAlarmSource.AlarmPoint.
        /// </summary>
        public AlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent, EBLObject theDependentTimeChannel, bool fQuietAlarm, eAlarmSource theAlarmSource, string theFreeText)
            :  base(string.Empty,0,null)
        {
            Zone = theZone;
            Address = theAddress;
            AlertAnnunciationTimeChannel = theAlertAnnunciationTimeChannel;
            DisableTimeChannel = theDisableTimeChannel;
            Dependent = fDependent;
            TwoUnitDependentTimeChannel = theDependentTimeChannel;
            HausAlarm = false;
            Delayed = false;
            _QuietAlarm = fQuietAlarm;
            _AlarmSource = theAlarmSource;
            FreeText = theFreeText;
            _NumberOfAlarmPoints = 1;
        }

        /// <summary>
        /// Returning false for every instance means this check never allows the user to delete an
        /// alarm point.
        /// </summary>
        public override bool OKToDeleteByUser()
        {
            return false;
        }

        /// <inheritdoc />
        public override EBLObject TreeViewParent => Parent.TreeViewParent;

        /// <summary>
        /// Indent is passed only to the base trace; the zone-address line is written without it.
        /// </summary>
        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            System.Diagnostics.Trace.WriteLine("Zone-address: " + ToString());
        }

        /// <summary>
        /// Base fields are copied first, so an override that calls this method can copy its own
        /// fields afterwards.
        /// </summary>
        public override void Assign(EBLObject O)
        {
            base.Assign(O);
            // A non-AlarmPoint argument copies only the base fields. UsedForFireDoorClosing and
            // AbortDelayOnHeat are copied as well.
            if (O is AlarmPoint o)
            {
                Address = o.Address;
                AlertAnnunciationTimeChannel = o.AlertAnnunciationTimeChannel;
                Delayed = o.Delayed;
                Dependent = o.Dependent;
                HausAlarm = o.HausAlarm;
                _TwoUnitDependentTimeChannel = o._TwoUnitDependentTimeChannel;
                DisableTimeChannel = o.DisableTimeChannel;
                FreeText = o.FreeText;
                Zone = o.Zone;
                _QuietAlarm = o._QuietAlarm;
                _AlarmSource = o._AlarmSource;
                _NumberOfAlarmPoints = o.NumberOfAlarmPoints;
                UsedForFireDoorClosing = o.UsedForFireDoorClosing;
                AbortDelayOnHeat = o.AbortDelayOnHeat;
            }
        }


        /// <summary>
        /// Base fields are not part of this comparison; only the AlarmPoint fields listed below are
        /// checked.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            if (obj is AlarmPoint o)
            {
                // Each time channel matches only if both sides are null or both are non-null and
                // EBL-equal. Dependent is not compared.
                return
                   ((AlertAnnunciationTimeChannel != null && o.AlertAnnunciationTimeChannel != null &&
                     AlertAnnunciationTimeChannel.EBLEquals(o.AlertAnnunciationTimeChannel)) ||
                    (AlertAnnunciationTimeChannel == null && o.AlertAnnunciationTimeChannel == null))
                   &&
                   ((_TwoUnitDependentTimeChannel != null && o._TwoUnitDependentTimeChannel != null &&
                     _TwoUnitDependentTimeChannel.EBLEquals(o._TwoUnitDependentTimeChannel)) ||
                    (_TwoUnitDependentTimeChannel == null && o._TwoUnitDependentTimeChannel == null))
                   &&
                   ((DisableTimeChannel != null && o.DisableTimeChannel != null &&
                     DisableTimeChannel.EBLEquals(o.DisableTimeChannel)) ||
                    (DisableTimeChannel == null && o.DisableTimeChannel == null))
                   &&
                   (Zone == o.Zone && Address == o.Address && FreeText == o.FreeText && _QuietAlarm == o._QuietAlarm &&
                    _AlarmSource == o._AlarmSource &&
                    Delayed == o.Delayed && _NumberOfAlarmPoints == o.NumberOfAlarmPoints && HausAlarm == o.HausAlarm && UsedForFireDoorClosing == o.UsedForFireDoorClosing);
            }
            // Any argument that is not an AlarmPoint, null included, compares unequal.
            return (false);
        }

        /// <summary>
        /// Moves to the next address, rolling over to MinAddress in the next zone. After
        /// MaxZone/MaxAddress it becomes 0-0. For example, with MaxAddress 99, zone 5 address 99
        /// becomes 6-MinAddress.
        /// </summary>
        public void Inc(IDocument doc)
        {
            // The address is compared only with MaxAddress, so an address below MinAddress is
            // simply incremented, for example 5-12 becomes 5-13.
            if (Address < doc.Constants.MaxAddress)
                Address++;
            else if (Zone < doc.Constants.MaxZone)
            {
                Zone++;
                Address = doc.Constants.MinAddress;
            }
            else
            {
                // The 0-0 result marks the wrap after MaxZone/MaxAddress, and ToString then prints
                // it as "000".
                Zone = 0;
                Address = 0;
            }
        }

        /// <summary>
        /// Lexicographic on zone then address; for example, 3-99 &lt;= 4-01 is true. Both arguments
        /// must be non-null.
        /// </summary>
        public static bool operator <=(AlarmPoint ap1, AlarmPoint ap2)
        {
            // A lower zone decides the result before the addresses are looked at. For example,
            // 4-02 <= 4-10 reaches the address test and is true.
            if (ap1.Zone < ap2.Zone)
                return true;
            return ap1.Zone == ap2.Zone && ap1.Address <= ap2.Address;
        }

        /// <summary>
        /// Mirrors &lt;=. For example, 4-01 &gt;= 3-99 is true because zone 4 is greater, whatever
        /// the addresses are.
        /// </summary>
        public static bool operator >=(AlarmPoint ap1, AlarmPoint ap2)
        {
            if (ap1.Zone > ap2.Zone)
                return true;
            return ap1.Zone == ap2.Zone && ap1.Address >= ap2.Address;
        }

        /// <summary>
        /// Same ordering as operator &lt;=, written as an instance method. Both the instance and AP
        /// must be non-null.
        /// </summary>
        public bool LessThanOrEqual(AlarmPoint AP)
        {
            if (Zone < AP.Zone)
                return true;
            return Zone == AP.Zone && Address <= AP.Address;
        }

        /// <summary>
        /// All four bounds are inclusive and are read from the document's constants on each call.
        /// The method is virtual, so ZoneLineAlarmPoint can swap in a different minimum address.
        /// </summary>
        public virtual bool Valid(IDocument document)
        {
            return (Zone >= document.Constants.MinZone)   && (Address >= document.Constants.MinAddress) &&
                   (Zone <= document.Constants.MaxZone  ) && (Address <= document.Constants.MaxAddress);
        }

        public override string ToString()
        {
            // With default patterns, zone 7 gives "007" and zone 7 address 3 gives "007-03".
            if (_Address == 0)
            {
                // A zone wider than three digits prints in full, for example zone 1234 gives
                // "1234".
                if (_ZonePattern == string.Empty)
                    return $"{_Zone:000}";
                return string.Format(_ZonePattern, _Zone);
            }
            // The zone is padded to three digits and the address to two, for example 12-5 gives
            // "012-05".
            if (_ZoneAddressPattern == string.Empty)
                return $"{_Zone:000}-{_Address:00}";
            // string.Format receives the zone as {0} and the address as {1}.
            return string.Format(_ZoneAddressPattern, _Zone, _Address);
        }

        /// <summary>
        /// Throws NullReferenceException if o is null or not an AlarmPoint.
        /// </summary>
        public int CompareTo(object o)
        {
            // The zones are compared first, and the addresses only when the zones tie. For
            // example, 3-99 against 4-01 returns -1 from the zones, and 4-10 against 4-02 returns
            // 1 from the addresses.
            var ap = o as AlarmPoint;
            if (Zone.CompareTo(ap.Zone) == 0)
                return Address.CompareTo(ap.Address);
            return Zone.CompareTo(ap.Zone);
        }

        /// <summary>
        /// Unique only while Address stays below 1000; for example, 12-34 becomes 12034.
        /// </summary>
        public override uint TreeNodeId => Zone * 1000 + Address;

        /// <inheritdoc />
        public override int TreeViewImageListIndex
        {
            // The search starts at Parent, so the point's own index is never considered, and a
            // matching ancestor's getter is called twice.
            get
            {
                // Takes the first icon index other than -1 found up the parent chain, falling back
                // to 31.
                for (var o = Parent; o != null; o = o.Parent)
                {
                    if (o.TreeViewImageListIndex != -1)
                        return o.TreeViewImageListIndex;
                }

                // 31 is returned when there is no parent or when every ancestor reports -1.
                return 31;
            }
        }

        /// <inheritdoc />
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // The menu comes from the factory, so this class only chooses which factory method to
            // call.
            return F.GetAlarmPointContextMenu();
        }

        /// <summary>
        /// Skips an Input that is not attached directly to a control unit or IO matrix board, and
        /// also skips a DETLine, returning the next level up.
        /// </summary>
        public EBLObject Owner
        {
            // Only one level is skipped: the parent of an Input or a DETLine is returned, not
            // searched further.
            get
            {
                var r = Parent;
                if (r is Input)
                {
                    // An Input directly under a ControlUnit or an IOMatrixBoard is itself the
                    // owner.
                    if (!(r.Parent is ControlUnit || r.Parent is IOMatrixBoard))
                        r = r.Parent;
                }
                else if (r is DETLine)
                    r = r.Parent;
                // For any other parent type, or a null parent, Parent is returned unchanged.
                return r;
            }
        }
    }

    /// <summary>
    /// An alarm point on a zone line. Its minimum address is MinAddressForZoneLine instead of
    /// MinAddress, and it also carries DependentZone.
    /// </summary>
    public class ZoneLineAlarmPoint : AlarmPoint
    {
        /// <summary>
        /// Starts at 0. Assign copies it only from another ZoneLineAlarmPoint, and EBLEquals
        /// compares it.
        /// </summary>
        public uint DependentZone { set; get; }

        /// <summary>
        /// Chains implicitly to AlarmPoint(), so a new point starts at 1-1 with empty FreeText.
        /// </summary>
        public ZoneLineAlarmPoint()
        {
            FreeText = "";
        }

        /// <summary>
        /// These overloads pass address 0, so the point stands for the whole zone.
        /// </summary>
        public ZoneLineAlarmPoint(uint theZone, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent,
            EBLObject theDependentTimeChannel, string theFreeText) : base(theZone, 0, theAlertAnnunciationTimeChannel,
            theDisableTimeChannel, fDependent, theDependentTimeChannel, theFreeText)
        {
        }


        /// <summary>
        /// Unlike the overload above, this one takes an explicit address, so the point can stand
        /// for a single address on the zone line.
        /// </summary>
        public ZoneLineAlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent,
            EBLObject theDependentTimeChannel, string theFreeText) : base(theZone, theAddress,
            theAlertAnnunciationTimeChannel, theDisableTimeChannel, fDependent, theDependentTimeChannel, theFreeText)
        {
        }


        /// <summary>
        /// Delayed variant of the whole-zone form; the address is fixed to 0 and no dependent time
        /// channel is set.
        /// </summary>
        public ZoneLineAlarmPoint(uint theZone, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent, bool fDelayed,
            string theFreeText) : base(theZone, 0, theAlertAnnunciationTimeChannel, theDisableTimeChannel, fDependent,
            fDelayed, theFreeText)
        {
        }


        /// <summary>
        /// Delayed variant with an explicit address; the dependent time channel stays null.
        /// </summary>
        public ZoneLineAlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent, bool fDelayed, string theFreeText) :
            base(theZone, theAddress, theAlertAnnunciationTimeChannel, theDisableTimeChannel, fDependent, fDelayed,
                theFreeText)
        {
        }


        /// <summary>
        /// Forwards every setting, including the quiet flag and the alarm source, to the
        /// nine-argument base constructor.
        /// </summary>
        public ZoneLineAlarmPoint(uint theZone, uint theAddress, EBLObject theAlertAnnunciationTimeChannel,
            EBLObject theDisableTimeChannel, bool fDependent,
            EBLObject theDependentTimeChannel, bool fQuietAlarm, eAlarmSource theAlarmSource, string theFreeText) :
            base(theZone, theAddress, theAlertAnnunciationTimeChannel, theDisableTimeChannel, fDependent,
                theDependentTimeChannel, fQuietAlarm, theAlarmSource, theFreeText)
        {
        }


        /// <summary>
        /// The limits come from doc.Constants, not from the attribute text. Only the lower address
        /// bound differs from AlarmPoint.Valid.
        /// </summary>
        [Description("Determines whether the Zone and Address are within valid limits (001-00 to 999-99).")]
        [Category("Alarmpoint")]
        [Browsable(true)]
        public override bool Valid(IDocument doc)
        {
            return (Zone >= doc.Constants.MinZone)   && (Address >= doc.Constants.MinAddressForZoneLine) &&
                   (Zone <= doc.Constants.MaxZone  ) && (Address <= doc.Constants.MaxAddress);
        }

        /// <summary>
        /// Assigning from a plain AlarmPoint copies the base fields and leaves DependentZone at its
        /// current value.
        /// </summary>
        public override void Assign(EBLObject O)
        {
            base.Assign(O);
            if (O is ZoneLineAlarmPoint o)
            {
                DependentZone = o.DependentZone;
            }
        }

        public override bool EBLEquals(EBLObject obj)
        {
            // Requires both objects to be ZoneLineAlarmPoints, so comparing with a plain
            // AlarmPoint is always false.
            if (obj is ZoneLineAlarmPoint o)
            {
                // base.EBLEquals compares all the AlarmPoint fields, so DependentZone is the only
                // extra field checked here.
                return (base.EBLEquals(o) && DependentZone == o.DependentZone);
            }
            return (false);
        }
    }
}
