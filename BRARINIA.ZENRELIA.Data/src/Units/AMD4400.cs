using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This class represents the smoke detector loop unit AMD 4400.
    /// It has a regular and an alternative algorithm.
    /// </summary>
    public class AMD4400 : LoopUnit
    {
        /// <summary>
        /// The alarm point of this loop unit.
        /// </summary>
        public AlarmPoint AlarmPoint;

        /// <summary>
        /// The algorithm data of this loop unit.
        /// </summary>
        public AdvancedAlgorithmData AlgorithmData;

        /// <summary>
        /// The time channel disabling the smoke detector.
        /// </summary>
        public EBLObject SmokeDetectorDisableTimeChannel;

        /// <summary>
        /// Constructor. Its default values are set.
        /// </summary> 
        public AMD4400() : base("", 0, null, 78, 0.325, 1.325)
        {
            // The parameterless constructor leaves the algorithms and the smoke detector disable
            // channel unset; only learning mode is switched off.
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.eAS_SmokeDetectorLoopUnit;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.LearningMode = false;
        }

        /// <summary>
        /// Overridden constructor. Its values are set.
        /// </summary>
        /// <param name="theName"></param>
        /// <param name="theId"></param> ;
        /// <param name="theParent"></param>
        /// <param name="Zone"></param>
        /// <param name="Address"></param>
        /// <param name="AlertAnnunciationTimeChannel"></param>
        /// <param name="DisableTimeChannel"></param>
        /// <param name="fDependent"></param>
        /// <param name="DependentTimeChannel"></param>
        /// <param name="theFreeText"></param>
        /// <param name="theRegularAlgorithm"></param>
        /// <param name="theAlternativeAlgorithm"></param>
        /// <param name="theAlternativeAlgorithmTimeChannel"></param>
        /// <param name="theSmokeDetectorDisableTimeChannel"></param>
        public AMD4400(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel,
            EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText,
            Algorithm theRegularAlgorithm, Algorithm theAlternativeAlgorithm, EBLObject theAlternativeAlgorithmTimeChannel,
            EBLObject theSmokeDetectorDisableTimeChannel)
            : base(theName, theId, theParent, 78, 0.325, 1.325)
        {
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel,
                fDependent, DependentTimeChannel, false, eAlarmSource.eAS_SmokeDetectorLoopUnit, theFreeText);
            // Only this constructor sets the alarm point's Parent; the parameterless one leaves it
            // as CreateAlarmPoint returns it.
            AlarmPoint.Parent = this;
            AlgorithmData = new AdvancedAlgorithmData();
            AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
            AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
            AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
            // Learning mode always starts off; the clone sets it from the grid only after
            // construction.
            AlgorithmData.LearningMode = false;
            SmokeDetectorDisableTimeChannel = theSmokeDetectorDisableTimeChannel;
        }

        /// <summary>
        /// Get all alarm point types. There exists only one for this type.
        /// </summary>
        /// <returns></returns>
        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { AlarmPoint };
        }

        /// <summary>
        /// Get all algorithm data types. There exists only one for this type.
        /// </summary>
        /// <returns></returns>
        public override AlgorithmData[] GetAlgorithmData()
        {
            return new AlgorithmData[] { AlgorithmData };
        }


        /// <summary>
        /// Return true if this object is a smoke detector type.
        /// </summary>
        public override bool IsSmokeDetectorType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Return true, since this loop unit is a heat detector type.
        /// </summary>
        public override bool IsHeatDetectorType
        {
            get
            {
                // The unit reports itself as both smoke and heat detector, so it matches checks
                // for either type.
                return true;
            }
        }

        #region Properties of EBLOBject

        /// <summary>
        ///  This ImageListIndex Defines the Icon for the Loop Unit in the Plan tree.
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get { return 20; }
        }

        #endregion

        public override void ClearDGVRecords()
        {
            // The next GetDGVRecords rebuilds the row from the current alarm point and algorithm
            // data.
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord addressRecord = new LoopUnitDGVRecord.UIntRecord(Id, true, false, false);
                LoopUnitDGVRecord.StringRecord nameRecord = new LoopUnitDGVRecord.StringRecord(Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zoneRecord = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord alarmGroupNoRecord = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord delayedRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord hausRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord quietRecord = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord algTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord textRecord = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);
                // The third flag follows LearningMode, so the algorithm columns behave differently
                // while learning mode is on.
                LoopUnitDGVRecord.EBLObjectRecord rAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.RegularAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTimeRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithm, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord rAlgTResetRecord = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithmTimeChannel, true, AlgorithmData.LearningMode, false);
                LoopUnitDGVRecord.EBLObjectRecord sdDisableRecord = new LoopUnitDGVRecord.EBLObjectRecord(SmokeDetectorDisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.BoolRecord learningRecord = new LoopUnitDGVRecord.BoolRecord(AlgorithmData.LearningMode, true, false, false);
                // The serial number is held as a string in the grid and parsed back with
                // FromString when cloning.
                LoopUnitDGVRecord.StringRecord serialNumberRecord = new LoopUnitDGVRecord.StringRecord(SerialNumber.ToString(), true, true, false);
                // The record takes the alarm point's time channels in reset, time, algorithm
                // order, followed by the algorithm, disable, learning and serial number records.
                R = new LoopUnitDGVRecord(this, 0, addressRecord, nameRecord, zoneRecord, alarmGroupNoRecord, delayedRecord, quietRecord, algTResetRecord, algTimeRecord, algRecord, textRecord, rAlgRecord, rAlgTimeRecord, rAlgTResetRecord, sdDisableRecord, learningRecord, serialNumberRecord);
                R.RecordData.HausAlarm = hausRecord;
            }
            return new LoopUnitDGVRecord[] { R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The algorithm columns are cast to Algorithm; a value of another type in the grid
            // throws InvalidCastException.
            AMD4400 unit = new AMD4400(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC,
                                       Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC, Rec.SDDisableTC)
            {
                AlarmPoint =
                {
                    QuietAlarm = Rec.Quiet,
                    HausAlarm = Rec.HausAlarm,
                    Delayed = Rec.Delayed
                },
                AlgorithmData =
                {
                    LearningMode = Rec.Learning
                }
            };
            // The serial number is parsed after construction because the constructor has no
            // parameter for it.
            unit.SerialNumber.FromString(Rec.SerialNumber);
            unit.R = R;

            return unit;
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateAMD4400PropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        /// <summary>
        /// Return true, since this loop unit type is limited active.
        /// </summary>
        public override bool IsLimitedActive
        {
            get
            {
                return true;
            }
        }
        public override bool EBLEquals(EBLObject obj)
        {
            AMD4400 oAMD4400 = obj as AMD4400;
            // Another AMD4400 must have an equal disable time channel; if the local channel is
            // null, the other must be null too. For other types only base.EBLEquals decides.
            return !(oAMD4400 != null && !(SmokeDetectorDisableTimeChannel == null
                ? oAMD4400.SmokeDetectorDisableTimeChannel == null
                : SmokeDetectorDisableTimeChannel.EBLEquals(oAMD4400.SmokeDetectorDisableTimeChannel))) && base.EBLEquals(obj);
        }
        private LoopUnitDGVRecord R;
    }
}
