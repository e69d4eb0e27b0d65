using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Wireless manual call point. It draws no loop current and has one alarm point, marked as a
    /// wireless call point source.
    /// </summary>
    public class WirelessMCP4614 : LoopUnit
    {
        private AlarmPoint _AlarmPoint;
        LoopUnitDGVRecord R;

        public AlarmPoint AlarmPoint
        {
            get { return _AlarmPoint; }
            set { _AlarmPoint = value; }
        }

        /// <summary>
        /// See LoopUnit constructor.
        /// </summary>
        public WirelessMCP4614()
            : base("", 0, null, 111, 0, 0)
        {
            _AlarmPoint = CreateAlarmPoint();
            this.AlarmPoint.AlarmSource = Types.eAlarmSource.WirelessManualCallPoint;
        }

        /// <summary>
        /// See LoopUnit constructor.
        /// </summary>
        /// <param name="Parent">Parent of the LoopUnit.</param>
        public WirelessMCP4614(EBLObject Parent)
            : base("", 0, Parent, 111, 0, 0)
        {
            _AlarmPoint = CreateAlarmPoint();
            this.AlarmPoint.AlarmSource = Types.eAlarmSource.WirelessManualCallPoint;
        }

        /// <summary>
        /// Manual call point constructor.
        /// </summary>
        /// <param name="theName">Name of the LoopUnit.</param>
        /// <param name="theId">Id of the LoopUnit.</param>
        /// <param name="Parent">Parent of the LoopUnit.</param>
        /// <param name="Zone">Zone parameter of the alarm point.</param>
        /// <param name="Address">Address parameter of the alarm point.</param>
        /// <param name="AlertAnnunciationTimeChannel">Alert annunciation time channel parameter of the alarm point.</param>
        /// <param name="DisableTimeChannel">Disable time channel parameter of the alarm point.</param>
        /// <param name="fDependent">Dependent parameter of the alarm point.</param>
        /// <param name="DependentTimeChannel">Dependent time channel parameter of the alarm point.</param>
        /// <param name="theFreeText">Free Text of the LoopUnit.</param>
        public WirelessMCP4614(string theName, uint theId, EBLObject Parent, uint Zone, uint Address,  EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
            : base(theName, theId, Parent, 111, 0, 0)
        {
            // The alarm source must be set after the point is created, in every constructor.
            _AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText);
            this.AlarmPoint.AlarmSource = Types.eAlarmSource.WirelessManualCallPoint;

        }

        /// <summary>
        /// Creates an Alarm point.
        /// </summary>
        /// <returns>Newly created Alarm Point for this loop unit.</returns>
        public override AlarmPoint CreateAlarmPoint()
        {
            return new AlarmPoint(this);
        }

        /// <summary>
        /// Returns all AlarmPoints in the LoopUnit.
        /// </summary>
        /// <returns>All AlarmPoints in the LoopUnit.</returns>
        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { _AlarmPoint };
        }

        public override bool IsWireless
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// See LoopUnit.TreeViewImageListIndex.
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                return 55;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateWirelessManualCallPointPropertyForm(Document, this, Parameters).ShowDialog();
        }

        public override ContextMenuStrip GetContextMenuStrip(UIToDataBridge.IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord id = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord name = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord zone = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord address = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord disableAtStartUp = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                // Zone, address, haus alarm, annunciation channel and text come from the alarm
                // point. The other cells start empty.
                LoopUnitDGVRecord.BoolRecord hausAlarm = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord alarmPointIndication = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord dependentTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alertAnnunciationTC = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord disableTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord text = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord type = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alarmPointPriority = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord alarmPointIndication2 = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);

                // An empty record sits in the alarm point indication position, and the haus alarm
                // is attached afterwards. This keeps the constructor's column order.
                R = new LoopUnitDGVRecord(this, 0, id, name, zone, address,
                    disableAtStartUp, alarmPointIndication, alarmPointIndication2,  alertAnnunciationTC,  dependentTC, text, disableTC, alarmPointPriority, type);
                R.RecordData.HausAlarm = hausAlarm;
            }
            return new LoopUnitDGVRecord[] { this.R };
        }

        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // Dependent is always passed as false, whatever the record holds.
            WirelessMCP4614 Temp = new WirelessMCP4614(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address,
                Rec.AlertAnnunciationTC, Rec.DisableTC, false, Rec.DependentTC, Rec.Text);
            Temp.AlarmPoint.HausAlarm = Rec.HausAlarm;
            // The clone shares this unit's cached grid record.
            Temp.R = this.R;
            return Temp;
        }
    }
}
