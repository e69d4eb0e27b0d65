/*
 * Models a combined smoke and heat detector loop unit that holds one alarm point and one algorithm
 * set per sensor; Functionality decides how many of them it reports. With TwoAdresses, both
 * sensors are reported and shown as two full grid rows. In the other modes only the smoke point
 * and smoke algorithms are reported. OneAddressWithOrFunctionality also adds a placeholder heat
 * row that carries only the heat algorithms. Rows are built lazily and cached in Smoke and Heat
 * until ClearDGVRecords runs. CloneFromLoopUnitDGVRecord rebuilds a unit from whichever cached row
 * was edited and takes the other sensor's values from this unit.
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
	public class AMD4300 : LoopUnit
	{
        /// <summary>
        /// Values for Functionality. Any other value behaves like OneAddressWithDecisionAlgorithm:
        /// only the smoke point and smoke algorithms are reported, and no heat row is built.
        /// </summary>
        public const uint TwoAdresses = 0;
        public const uint OneAddressWithOrFunctionality = 1;
        public const uint OneAddressWithDecisionAlgorithm = 2;

        #region Variables
        public AlarmPoint HeatAlarmPoint;
        public AlarmPoint SmokeAlarmPoint;
        public AlgorithmData SmokeAlgorithmData;
        public AlgorithmData HeatAlgorithmData;
        /// <summary>
        /// Reporting mode, taken from the constants above. The parameterless constructor leaves it
        /// at 0, which is TwoAdresses.
        /// </summary>
        public uint Functionality;
        #endregion

        /// <summary>
        /// Cached grid rows. Smoke is row 0 and is always present once built. Heat is row 1 and
        /// stays null unless a row was built in mode 0 or 1.
        /// </summary>
        private LoopUnitDGVRecord Smoke;
        private LoopUnitDGVRecord Heat;
        #region Constructor

        public AMD4300() : 
            base("", 0U, null, 4U, 0.3, 2.3)
        {
            // Each sensor gets its own alarm point, with the source set afterwards because this
            // CreateAlarmPoint overload takes no arguments.
            SmokeAlarmPoint = CreateAlarmPoint();
            SmokeAlarmPoint.AlarmSource = eAlarmSource.Smoke;
            SmokeAlgorithmData = new AlgorithmData();
            HeatAlarmPoint = CreateAlarmPoint();
            HeatAlarmPoint.AlarmSource = eAlarmSource.Heat;
            HeatAlgorithmData = new AlgorithmData();
		}

		public AMD4300(string theName,
			uint theId,
			EBLObject theParent,
			uint theFunctionality,

			uint SmokeZone,
			uint SmokeAddress,
			EBLObject SmokeAlertAnnunciationTimeChannel,
			EBLObject SmokeDisableTimeChannel,
			bool fSmokeDependent,
			EBLObject SmokeDependentTimeChannel,
			string SmokeFreeText,
			Algorithm SmokeRegularAlgorithm,
			Algorithm SmokeAlternativeAlgorithm,
			EBLObject SmokeAlternativeAlgorithmTimeChannel,

			uint HeatZone, 
			uint HeatAddress, 
			EBLObject HeatAlertAnnunciationTimeChannel, 
			EBLObject HeatDisableTimeChannel, 
			bool fHeatDependent, 
			EBLObject HeatDependentTimeChannel,
			string HeatFreeText,
			Algorithm HeatRegularAlgorithm,
			Algorithm HeatAlternativeAlgorithm,
			EBLObject HeatAlternativeAlgorithmTimeChannel)
			: base(theName, theId, theParent, 4U, 0.3, 2.3)
		{ 
            // Both points use the same overload and differ only in their arguments and source.
            // Functionality is stored last and is not consulted while constructing.
            SmokeAlarmPoint = CreateAlarmPoint(SmokeZone, SmokeAddress, SmokeAlertAnnunciationTimeChannel, SmokeDisableTimeChannel, fSmokeDependent, SmokeDependentTimeChannel, false, eAlarmSource.Smoke, SmokeFreeText);
            SmokeAlgorithmData = new AlgorithmData();
			SmokeAlgorithmData.AlternativeAlgorithm = SmokeAlternativeAlgorithm;
			SmokeAlgorithmData.AlternativeAlgorithmTimeChannel = SmokeAlternativeAlgorithmTimeChannel;
			SmokeAlgorithmData.RegularAlgorithm = SmokeRegularAlgorithm;

            HeatAlarmPoint = CreateAlarmPoint(HeatZone, HeatAddress, HeatAlertAnnunciationTimeChannel, HeatDisableTimeChannel, fHeatDependent, HeatDependentTimeChannel,false, eAlarmSource.Heat, HeatFreeText);
            HeatAlgorithmData = new AlgorithmData();
			HeatAlgorithmData.AlternativeAlgorithm = HeatAlternativeAlgorithm;
			HeatAlgorithmData.AlternativeAlgorithmTimeChannel = HeatAlternativeAlgorithmTimeChannel;
            HeatAlgorithmData.RegularAlgorithm = HeatRegularAlgorithm;

			Functionality = theFunctionality;
		}
		#endregion

		/// <summary>
		/// Reports the unit Id as its only address, whatever Functionality holds.
		/// </summary>
		protected override uint[] GetAdresses()
		{
            uint[] a = { Id };
            return a;
        }
        /// <summary>
        /// Example: Functionality 0 gives {smoke, heat}, while 1 or 2 gives {smoke} only. The heat
        /// point is still held in those modes but is not reported.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
			if(Functionality == TwoAdresses)
			{ AlarmPoint[] a = { SmokeAlarmPoint, HeatAlarmPoint }; return a; }
			else
			{ AlarmPoint[] a = { SmokeAlarmPoint }; return a; }
        }
        /// <summary>
        /// Mirrors GetAlarmPoints so the two arrays line up entry for entry: smoke first, and heat
        /// second only with TwoAdresses.
        /// </summary>
        public override AlgorithmData[] GetAlgorithmData()
        {
			if (Functionality == TwoAdresses)
			{ AlgorithmData[] a = { SmokeAlgorithmData, HeatAlgorithmData }; return a; }
			else
			{ AlgorithmData[] a = { SmokeAlgorithmData }; return a; }
		}
        public override bool IsSmokeDetectorType => true;
		public override bool IsHeatDetectorType => true;

		/// <summary>
		/// Must be called after Functionality or any sensor setting changes. Otherwise
		/// GetDGVRecords keeps the rows built for the old mode; for example, a cached Heat row
		/// survives a switch to mode 2 and is still returned.
		/// </summary>
		public override void ClearDGVRecords() { Smoke = null; Heat = null; }
		public override LoopUnitDGVRecord[] GetDGVRecords()
		{
			// The last flag of each field depends on the mode. Id and Name get true in modes 0 and
			// 1, the smoke alarm fields get true only in mode 1, and the algorithm fields never
			// do.
			if (Smoke == null) {
                LoopUnitDGVRecord.UIntRecord Id = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, (Functionality == TwoAdresses || Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, (Functionality == TwoAdresses || Functionality == OneAddressWithOrFunctionality));

                LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(SmokeAlarmPoint.Zone, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(SmokeAlarmPoint.Address, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.BoolRecord Delay = new LoopUnitDGVRecord.BoolRecord(SmokeAlarmPoint.Delayed, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(SmokeAlarmPoint.QuietAlarm, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.EBLObjectRecord Dependent = new LoopUnitDGVRecord.EBLObjectRecord(SmokeAlarmPoint.TwoUnitDependentTimeChannel, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.EBLObjectRecord AATC = new LoopUnitDGVRecord.EBLObjectRecord(SmokeAlarmPoint.AlertAnnunciationTimeChannel, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.EBLObjectRecord DTC = new LoopUnitDGVRecord.EBLObjectRecord(SmokeAlarmPoint.DisableTimeChannel, true, false, (Functionality == OneAddressWithOrFunctionality));
                LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(SmokeAlarmPoint.FreeText, true, false, (Functionality == OneAddressWithOrFunctionality));

                LoopUnitDGVRecord.EBLObjectRecord Alg = new LoopUnitDGVRecord.EBLObjectRecord(SmokeAlgorithmData.RegularAlgorithm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlg = new LoopUnitDGVRecord.EBLObjectRecord(SmokeAlgorithmData.AlternativeAlgorithm, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(SmokeAlgorithmData.AlternativeAlgorithmTimeChannel, true, false, false);

                Smoke = new LoopUnitDGVRecord(this, 0, Id, Name, Zone, Address, Delay, Quiet, DTC, AATC, Dependent, Text, Alg, AltAlg, AltAlgTC);
			}
			if(Functionality == TwoAdresses)
			{
				if (Heat == null) {
                    // In two-address mode the heat row repeats the unit Id, has an empty name, and
                    // has all flags false on both. When this row is cloned, Id and Name are
                    // therefore taken from the unit.
                    LoopUnitDGVRecord.UIntRecord Id = new LoopUnitDGVRecord.UIntRecord(this.Id, false, false, false);
                    LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord("", false, false, false);

                    LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(HeatAlarmPoint.Zone, true, false, false);
                    LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(HeatAlarmPoint.Address, true, false, false);
                    LoopUnitDGVRecord.BoolRecord Delay = new LoopUnitDGVRecord.BoolRecord(HeatAlarmPoint.Delayed, true, false, false);
                    // The heat row's quiet value is always false, whatever HeatAlarmPoint holds.
                    LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                    LoopUnitDGVRecord.EBLObjectRecord Dependent = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlarmPoint.TwoUnitDependentTimeChannel, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord AATC = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord DTC = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlarmPoint.DisableTimeChannel, true, false, false);
                    LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(HeatAlarmPoint.FreeText, true, false, false);

                    LoopUnitDGVRecord.EBLObjectRecord Alg = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlgorithmData.RegularAlgorithm, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord AltAlg = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlgorithmData.AlternativeAlgorithm, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord AltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlgorithmData.AlternativeAlgorithmTimeChannel, true, false, false);

                    Heat = new LoopUnitDGVRecord(this, 1, Id, Name, Zone, Address, Delay, Quiet, DTC, AATC, Dependent, Text, Alg, AltAlg, AltAlgTC);
				}
			}
			else if (Functionality == OneAddressWithOrFunctionality)
			{
				if (Heat == null) {
                    // In OR mode the heat row is a placeholder. Zone and address are 0, the alarm
                    // fields are false or null, and only the three heat algorithm fields carry
                    // real values.
                    LoopUnitDGVRecord.UIntRecord Id = new LoopUnitDGVRecord.UIntRecord(this.Id, false, false, false);
                    LoopUnitDGVRecord.StringRecord Name = new LoopUnitDGVRecord.StringRecord("", false, false, false);

                    LoopUnitDGVRecord.UIntRecord Zone = new LoopUnitDGVRecord.UIntRecord(0, false, false, false);
                    LoopUnitDGVRecord.UIntRecord Address = new LoopUnitDGVRecord.UIntRecord(0, false, false, false);
                    LoopUnitDGVRecord.BoolRecord Delay = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
                    LoopUnitDGVRecord.BoolRecord Quiet = new LoopUnitDGVRecord.BoolRecord(false, false, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord Dependent = new LoopUnitDGVRecord.EBLObjectRecord(null, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord AATC = new LoopUnitDGVRecord.EBLObjectRecord(null, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord DTC = new LoopUnitDGVRecord.EBLObjectRecord(null, true, false, false);
                    LoopUnitDGVRecord.StringRecord Text = new LoopUnitDGVRecord.StringRecord(null, true, false, false);

                    LoopUnitDGVRecord.EBLObjectRecord Alg = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlgorithmData.RegularAlgorithm, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord AltAlg = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlgorithmData.AlternativeAlgorithm, true, false, false);
                    LoopUnitDGVRecord.EBLObjectRecord AltAlgTC = new LoopUnitDGVRecord.EBLObjectRecord(HeatAlgorithmData.AlternativeAlgorithmTimeChannel, true, false, false);

                    Heat = new LoopUnitDGVRecord(this, 1, Id, Name, Zone, Address, Delay, Quiet, DTC, AATC, Dependent, Text, Alg, AltAlg, AltAlgTC);
				}
			}
			// Heat is non-null only if a row was built for mode 0 or 1, in this call or an earlier
			// one; that decides between one and two rows.
			if(Heat != null)
			{
				LoopUnitDGVRecord[] A = { Smoke, Heat };
				return A;
			}
			else
			{
				LoopUnitDGVRecord[] A = { Smoke };
				return A;
			}
		}
		/// <summary>
		/// Rec must be one of the two cached rows returned by GetDGVRecords, because the comparison
		/// decides which sensor the edited values belong to. A record matching neither leaves a
		/// null, and the assignments after the branches then throw NullReferenceException.
		/// </summary>
		public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
		{
			AMD4300 a = null;
			if(Rec == Smoke) {
				// Smoke values come from the edited row and heat values from this unit. Both
				// dependent flags are read from this unit's alarm points, not from the row.
				a = new AMD4300(Rec.Name,
					Rec.Id,
					Parent,
					Functionality,
					Rec.Zone,
					Rec.Address,
					Rec.AlertAnnunciationTC,
					Rec.DisableTC,
					SmokeAlarmPoint.Dependent,
					Rec.DependentTC,
					Rec.Text,
					(Algorithm)Rec.Alg,
					(Algorithm)Rec.AltAlg,
					Rec.AltAlgTC,
                    HeatAlarmPoint.Zone,
                    HeatAlarmPoint.Address,
                    HeatAlarmPoint.AlertAnnunciationTimeChannel,
                    HeatAlarmPoint.DisableTimeChannel,
                    HeatAlarmPoint.Dependent,
                    HeatAlarmPoint.TwoUnitDependentTimeChannel,
                    HeatAlarmPoint.FreeText,
                    HeatAlgorithmData.RegularAlgorithm,
                    HeatAlgorithmData.AlternativeAlgorithm,
                    HeatAlgorithmData.AlternativeAlgorithmTimeChannel);

				// QuietAlarm and Delayed are not constructor parameters, so they are copied after
				// construction: the smoke ones from the row, and heat Delayed from this unit.
				a.SmokeAlarmPoint.QuietAlarm = Rec.Quiet;
				a.SmokeAlarmPoint.Delayed = Rec.Delayed;
                a.HeatAlarmPoint.Delayed = HeatAlarmPoint.Delayed;
            }
            else if (Rec == Heat)
			{
				// Name and Id come from this unit because the heat row holds an empty name. Heat
				// values come from the row and smoke values from this unit.
				a = new AMD4300(Name,
					Id,
					Parent,
					Functionality,

                    SmokeAlarmPoint.Zone,
					SmokeAlarmPoint.Address,
					SmokeAlarmPoint.AlertAnnunciationTimeChannel,
					SmokeAlarmPoint.DisableTimeChannel,
					SmokeAlarmPoint.Dependent,
					SmokeAlarmPoint.TwoUnitDependentTimeChannel,
					SmokeAlarmPoint.FreeText,
					SmokeAlgorithmData.RegularAlgorithm,
					SmokeAlgorithmData.AlternativeAlgorithm,
					SmokeAlgorithmData.AlternativeAlgorithmTimeChannel,

					Rec.Zone,
					Rec.Address,
					Rec.AlertAnnunciationTC,
					Rec.DisableTC,
					HeatAlarmPoint.Dependent,
					Rec.DependentTC,
					Rec.Text,
					(Algorithm)Rec.Alg,
					(Algorithm)Rec.AltAlg,
					Rec.AltAlgTC);
                // Smoke QuietAlarm and Delayed are carried over from this unit.
                a.HeatAlarmPoint.Delayed = Rec.Delayed;
                a.SmokeAlarmPoint.Delayed = SmokeAlarmPoint.Delayed;
                a.SmokeAlarmPoint.QuietAlarm = SmokeAlarmPoint.QuietAlarm;
            }
            // The clone shares both cached rows with this unit, so rows later passed back still
            // match the comparisons above.
            a.Smoke = Smoke;
            a.Heat = Heat;
            return a;
		}
		public override int TreeViewImageListIndex => (int)eTreeViewImageListContent.MDK;

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateAMD4300PropertyForm(Document, this, Parameters).ShowDialog();
		}

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetSensorLoopUnitWithLEDContextMenu(this);
        }
        public override bool IsLimitedActive => true;
    }
}
