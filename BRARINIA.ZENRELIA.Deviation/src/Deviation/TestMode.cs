/*
 * Represents a zone that is in test mode. The zone number is both its identity and the content of
 * its display text. Origin, zone and timestamp are fixed when the object is built, and no property
 * raises PropertyChanged. Assign takes nothing over from another instance.
 */
using System;

using System.ComponentModel;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Deviation
{
    public class TestMode : ITestMode, IDeviation, INotifyPropertyChanged
    {
        protected DateTime _TimeStamp;

        private int _Origin;
        private int _Zone;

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

        public int Zone
        {
            get
            {
                return _Zone;
            }
        }

        /// <summary>
        /// Stamps the current local time and uses zone 0. Origin keeps its default of 0.
        /// </summary>
        public TestMode()
        {
            _TimeStamp = DateTime.Now;
            _Zone = 0;
        }

        public TestMode(int origin, DateTime dt, int zone)
        {
            _Origin = origin;
            _TimeStamp = dt;
            _Zone = zone;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }


        #endregion

        #region IDeviation Members

        public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
        {
            return (bridge.CreateAcknowledgeMessage(this));
        }

        public string EBLSystemName
        {
            get;
            set;
        }

        #endregion
        #region Object Members

        /// <summary>
        /// Formats the zone number into the test mode pattern from the texts table; Description
        /// returns this text.
        /// </summary>
        public override string ToString()
        {
            return (String.Format(BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts.ZoneInTestModePattern, Zone));
        }
        #endregion

        /// <summary>
        /// Compares only the zone. Two entries for the same zone from different origins or times
        /// are therefore equal, while null or another type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return (false);
            }

            TestMode p = obj as TestMode;

            if (p == null)
            {
                return (false);
            }

            return (_Zone == p.Zone);
        }

        public bool Equals(TestMode F)
        {
            if (F == null)
            {
                return (false);
            }

            return (_Zone == F.Zone);
        }

        /// <summary>
        /// Uses the zone alone, matching the rule in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return _Zone.GetHashCode();
        }

        #region IDeviation Members


        public void Assign(IDeviation newdeviation)
        {
            // A test mode has no changeable state to take over.
        }

        #endregion
    }
}
