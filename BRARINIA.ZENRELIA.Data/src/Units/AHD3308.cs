/*
 * Models a heat detector loop unit with one alarm point and one algorithm set, and shows them in
 * the grid editor as a single row. The constructors fill AlarmPoint and AlgorithmData, and
 * GetAlarmPoints and GetAlgorithmData each wrap one of them in a one-element array. GetDGVRecords
 * builds the row once from those two objects and caches it in R until ClearDGVRecords drops it.
 * CloneFromLoopUnitDGVRecord turns an edited row back into a new unit that shares the same cached
 * row.
 */
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using Debug = BRARINIA.ZENRELIA.Debug;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

using Collection = BRARINIA.ZENRELIA.Collections.Collection;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AHD3308 : LoopUnit
    {
        #region Variables
        /// <summary>
        /// The single alarm point; both constructors give it heat as its source.
        /// </summary>
        public AlarmPoint AlarmPoint;
        public AlgorithmData AlgorithmData;
        #endregion

        /// <summary>
        /// Cached grid row. Null means the next GetDGVRecords call rebuilds it from the current
        /// alarm point and algorithm data.
        /// </summary>
        private LoopUnitDGVRecord R;

        #region Constructor

        public AHD3308() : 
            base("", 0U, null, 3U, 0.3, 2.3)
        {
            // The parameterless CreateAlarmPoint overload takes no arguments, so the heat source
            // is set on its result afterwards.
            AlarmPoint = CreateAlarmPoint();
            AlarmPoint.AlarmSource = eAlarmSource.Heat;
            AlgorithmData = new AlgorithmData();
        }

        public AHD3308(string theName, 
			uint theId, 
			EBLObject theParent, 
			uint Zone, 
			uint Address, 
			EBLObject AlertAnnunciationTimeChannel, 
			EBLObject DisableTimeChannel, 
			bool fDependent, 
			EBLObject DependentTimeChannel,
			string theFreeText,
			Algorithm theRegularAlgorithm,
			Algorithm theAlternativeAlgorithm,
			EBLObject theAlternativeAlgorithmTimeChannel)
			: base(theName, theId, theParent, 3U, 0.3, 2.3)
        {
            // The dependent flag and its time channel go into the alarm point. The three algorithm
            // arguments are stored separately in AlgorithmData below.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, false, eAlarmSource.Heat, theFreeText);
            AlgorithmData = new AlgorithmData();
			AlgorithmData.RegularAlgorithm = theRegularAlgorithm;
			AlgorithmData.AlternativeAlgorithm = theAlternativeAlgorithm;
			AlgorithmData.AlternativeAlgorithmTimeChannel = theAlternativeAlgorithmTimeChannel;
		}
        #endregion

        public override AlarmPoint[] GetAlarmPoints()
        {
            AlarmPoint[] a = { AlarmPoint };
            return a;
        }
        public override AlgorithmData[] GetAlgorithmData()
        {
            AlgorithmData[] a = { AlgorithmData };
            return a;
        }
        public override bool IsHeatDetectorType => true;
        public override int TreeViewImageListIndex => (int)eTreeViewImageListContent.AHD;

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{ F.CreateAHD3308PropertyForm(Document, this, Parameters).ShowDialog(); }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }

        /// <summary>
        /// Call this after changing the alarm point or the algorithms, otherwise GetDGVRecords
        /// keeps returning the row built from the old values.
        /// </summary>
        public override void ClearDGVRecords() { R = null; }
        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // The row is built lazily and then reused, so edits to AlarmPoint made after the first
            // call do not show until ClearDGVRecords resets R.
            if (R == null) {
                LoopUnitDGVRecord.UIntRecord Id = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);

                LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord Delay = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.Delayed, true, false, false);
                LoopUnitDGVRecord.BoolRecord Haus = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(AlarmPoint.QuietAlarm, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord Dependent = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AATC = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DTC = new LoopUnitDGVRecord.EBLObjectRecord(AlarmPoint.DisableTimeChannel, true, false, false);
                LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(AlarmPoint.FreeText, true, false, false);

                LoopUnitDGVRecord.EBLObjectRecord Alg = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.RegularAlgorithm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlg = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(AlgorithmData.AlternativeAlgorithmTimeChannel, true, false, false);

                // The argument list has no slot for HausAlarm, so that field is attached through
                // RecordData right after the row is built.
                R = new LoopUnitDGVRecord(this, 0, Id, Name, Zone, Address, Delay, Quiet, DTC, AATC, Dependent, Text, Alg, AltAlg, AltAlgTC);
                R.RecordData.HausAlarm = Haus;
            }
            return new LoopUnitDGVRecord[] { R };
        }
        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // fDependent is passed as false whatever the record holds. The explicit Algorithm
            // casts throw InvalidCastException if the record holds a non-null object of another
            // type. QuietAlarm, HausAlarm and Delayed are not constructor parameters. The nested
            // initializer sets them on the alarm point the constructor just created rather than
            // replacing it. Copying R makes the clone hand out the same row object as this unit.
            return new AHD3308(Rec.Name, Rec.Id, Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text, (Algorithm)Rec.Alg, (Algorithm)Rec.AltAlg, Rec.AltAlgTC) 
            { AlarmPoint = { QuietAlarm = Rec.Quiet, HausAlarm = Rec.HausAlarm , Delayed = Rec.Delayed}, R = R };
        }
        public override bool IsLimitedActive => true;
    }
}
