/*
 * Keeps one AlarmZone for each zone number used by alarm points, along with a count of the points
 * in each zone. Add(AlarmPoint) creates a zone the first time its number is used, and
 * Remove(AlarmPoint) drops the zone when its count reaches 0. ZoneAdded, ZoneRemoved and
 * ZoneChanged are raised with a ZoneEventArgs carrying the zone; ZoneChanged is forwarded from
 * each zone's PropertyChanged.
 */
using BRARINIA.ZENRELIA.DotNetResources;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ZoneEventArgs : EventArgs
    {
        public AlarmZone Zone
        {
            set;
            get;
        }
    }

    public class IdComparer : IComparer<EBLObject>
    {
        #region IComparer<EBLObject> Members

        /// <summary>
        /// Orders by Id; x and y must not be null.
        /// </summary>
        public int Compare(EBLObject x, EBLObject y)
        {
            return x.Id.CompareTo(y.Id);
        }
        #endregion
    }

    public class ZoneCollection : BindingList<AlarmZone>
    {
        public event EventHandler ZoneAdded;

        public event EventHandler ZoneRemoved;

        public event EventHandler ZoneChanged;

        public AlarmZone Find(uint zone)
        {
            foreach (AlarmZone c in this.Items)
            {
                if (c.Id == zone)
                {
                    return c;
                }
            }
            return null;
        }

        public bool Exist(uint zone)
        {
            return this.Find(zone) != null;
        }

        /// <summary>
        /// Adds the zone and then sorts the inner list by Id in place. The sort goes straight to
        /// that list, so binding listeners get the add notification but not the reorder.
        /// </summary>
        public void AddAlarmZone(AlarmZone z)
        {
            this.Add(z);
            ((List<AlarmZone>)this.Items).Sort(new IdComparer());
            if (ZoneAdded != null)
            {
                ZoneAdded(this, new ZoneEventArgs() { Zone =z});
            }
            z.PropertyChanged += new PropertyChangedEventHandler(OnZonePropertyChanged);
        }

        /// <summary>
        /// Overload taking an AlarmPoint rather than a zone. A new zone starts with a count of 1
        /// and a name built from ZonePattern and ZonePatternG3 with the point's zone number.
        /// </summary>
        public void Add(AlarmPoint ap)
        {
            AlarmZone zone = this.Find(ap.Zone);
            if (zone != null)
            {
                zone.AlarmPointCount += 1;
            }
            else
            {
                zone = new AlarmZone()
                {
                    Id = ap.Zone,
                    AlarmPointCount = 1,
                    Name = string.Format(Resources.ZonePattern, string.Format(Resources.ZonePatternG3, ap.Zone))
                };
                this.AddAlarmZone(zone);
            }
        }

        private void OnZonePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ZoneChanged != null)
            {
                ZoneChanged(sender, new ZoneEventArgs() {Zone = sender as AlarmZone });
            }
        }

        /// <summary>
        /// Does nothing if the zone is not found. When the count reaches 0, the zone is removed,
        /// unsubscribed and announced with ZoneRemoved. Unsubscribing with a new delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        public void Remove(AlarmPoint ap)
        {
            AlarmZone zone = this.Find(ap.Zone);
            if (zone != null)
            {
                zone.AlarmPointCount -= 1;
                if (zone.AlarmPointCount == 0)
                {
                    this.Remove(zone);
                    zone.PropertyChanged -= new PropertyChangedEventHandler(OnZonePropertyChanged);
                    if (ZoneRemoved != null)
                    {
                        ZoneRemoved(this,new ZoneEventArgs() { Zone = zone });
                    }
                }
            }
        }
    }
}
