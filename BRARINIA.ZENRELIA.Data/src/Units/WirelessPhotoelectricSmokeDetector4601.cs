/*
 * Models a wireless smoke detector built on SounderOrSiren, with loop unit type 31 and zero draw.
 * It holds one AlarmPoint, and each constructor marks that point's source as wireless. Its grid
 * row is cached the first time it is asked for, and its zone, address, time channels and text come
 * from the AlarmPoint. Cloning from an edited row builds a new detector from the row's values and
 * carries over this instance's outputs, sound types and cached row. Equality adds the three sound
 * types to the base comparison.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;
using System;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class WirelessPhotoelectricSmokeDetector4601 : SounderOrSiren
    {
        /// <summary>
        /// The single alarm point returned by GetAlarmPoints.
        /// </summary>
        AlarmPoint _AlarmPoint;

        public AlarmPoint AlarmPoint
        {
            get => _AlarmPoint;
            set => _AlarmPoint = value;
        }

        public override bool IsSounderOrSirenType => true;

        #region Constructors

        /// <summary>
        /// Each constructor creates the alarm point and then sets its source to wireless.
        /// </summary>
        public WirelessPhotoelectricSmokeDetector4601()
          : base("", 0, null, 31, 0, 0)
        {
            _AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.Wireless;
        }

        public WirelessPhotoelectricSmokeDetector4601(EBLObject Parent)
          : base("", 0, Parent, 31, 0, 0)
        {
            _AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.Wireless;
        }

        public WirelessPhotoelectricSmokeDetector4601(string theName, uint theId, EBLObject Parent, 
                                                      uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel,
                                                      EBLObject DisableTimeChannel, 
                                                      bool fDependent, EBLObject DependentTimeChannel,
                                                      string theFreeText)
          : base(theName, theId, Parent, 31, 0, 0)
        {
            // Zone, address, time channels and text go to the alarm point, and the source is set
            // to wireless right after.
            _AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel,
                                           DisableTimeChannel,
                                           fDependent, DependentTimeChannel,
                                           theFreeText);
            AlarmPoint.AlarmSource = eAlarmSource.Wireless;
        }
        #endregion

        #region Loop unit

        #region Alarm point

        /// <summary>
        /// Used by the parameterless constructors to create an alarm point owned by this unit.
        /// </summary>
        public override AlarmPoint CreateAlarmPoint()
        {
            return new AlarmPoint(this);
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { _AlarmPoint };
        }

        #endregion

        public override bool IsSmokeDetectorType => true;

        public override bool HasSensorInformation => false;

        public override bool IsWireless => true;

        public override Int32 TreeViewImageListIndex => 27;

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            Form P = F.CreateWirelessSmokeDetectorPropertyForm(Document, this, Parameters);
            P.ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

        #endregion

        #region DgvRecord

        /// <summary>
        /// Cached grid row, built by GetDGVRecords on first use and dropped by ClearDGVRecords.
        /// </summary>
        LoopUnitDGVRecord R;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                var uintId = new LoopUnitDGVRecord.UIntRecord(Id);
                var stringName = new LoopUnitDGVRecord.StringRecord(Name);
                var zone = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone);
                var address = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address);
                // The quiet and delayed columns get fixed flags instead of the alarm point's
                // values. ZI12821, by contrast, fills them from its alarm point.
                var quiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var hausAlarm = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm);
                var delayed = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                var dependentTC = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel);
                var aatc = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel);
                var disableTC = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel);
                var text = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText);
                // The three auxiliary time channel columns start with no channel.
                var aux1TC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true);
                var aux2TC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true);
                var aux3TC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true);
                // In this constructor, delayed comes before quiet in the argument order.
                R = new LoopUnitDGVRecord(this, 0, uintId, stringName, zone, address, delayed, quiet, disableTC, aatc, dependentTC, text, aux1TC, aux2TC, aux3TC);
                R.RecordData.HausAlarm = hausAlarm;
            }

            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The dependent flag is passed as false whatever the row holds. The nested AlarmPoint
            // initializer sets the quiet, delayed and house alarm flags on the alarm point the
            // constructor created, not on a new one. The outputs are this instance's objects,
            // whose parent is this instance, so both detectors share them. The clone also reuses
            // the cached row.
            return new WirelessPhotoelectricSmokeDetector4601(Rec.Name, Rec.Id, Parent,
                                                   Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC,
                                                   Rec.DisableTC,
                                                   false, Rec.DependentTC,
                                                   Rec.Text)
            {
                AlarmPoint = 
                {
                    QuietAlarm = Rec.Quiet, 
                    Delayed = Rec.Delayed, 
                    HausAlarm = Rec.HausAlarm
                },
                HighPriorityOutput = HighPriorityOutput,
                MediumPriorityOutput = MediumPriorityOutput,
                LowPriorityOutput = LowPriorityOutput,
                HighPrioritySoundType = HighPrioritySoundType,
                MediumPrioritySoundType = MediumPrioritySoundType,
                LowPrioritySoundType = LowPrioritySoundType,
                R = R
            };
        }

        #endregion

        /// <summary>
        /// Compares all three priority sound types.
        /// </summary>
        private bool EqualSoundTypes(WirelessPhotoelectricSmokeDetector4601 sir)
        {
            return LowPrioritySoundType == sir.LowPrioritySoundType &&
                MediumPrioritySoundType == sir.MediumPrioritySoundType &&
                HighPrioritySoundType == sir.HighPrioritySoundType;
        }

        /// <summary>
        /// When the other object is the same type, the sound types must match as well. Otherwise
        /// only the base comparison applies.
        /// </summary>
        public override bool EBLEquals(EBLObject obj)
        {
            if (obj is WirelessPhotoelectricSmokeDetector4601 a)
            {
                return base.EBLEquals(obj) && EqualSoundTypes(a);
            }

            return base.EBLEquals(obj);
        }
    }
}
