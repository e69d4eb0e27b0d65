/*
 * Models a manual-call-point loop unit with one STATIONARY-source alarm point and a sequence
 * number that travels in the grid row as SCINo. GetDGVRecords builds and caches one row holding
 * id, name, zone, address, HausAlarm, alert time channel, free text, sequence number and serial
 * number, with fixed values in the other columns. CloneFromLoopUnitDGVRecord rebuilds a unit from
 * an edited row. UpdateDGVRecords pushes a changed SequenceNumber into the cached row, and
 * EBLEquals adds the sequence number to the base comparison.
 */
using System;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class MCP4433 : LoopUnit, IShortCircuitIsolator
    {
        #region Attribute
        public AlarmPoint AlarmPoint;
        /// <summary>
        /// GetDGVRecords and UpdateDGVRecords copy this into the row's SCINo, the clone reads it
        /// back from there, and EBLEquals compares it.
        /// </summary>
        public uint SequenceNumber { get; set; }
        #endregion

        /// <summary>
        ///  Konstruktor
        /// </summary>
        public MCP4433()
            : base("", 0, null, 0x48, 1.6, 2.7)
        {
            this.AlarmPoint = this.CreateAlarmPoint();
            this.AlarmPoint.AlarmSource = eAlarmSource.STATIONARY;
            this.SequenceNumber = 0;
        }
        public MCP4433(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText, uint theSequenceNumber)
            : base(theName, theId, theParent, 0x48, 1.6, 2.7)
        {
            // This CreateAlarmPoint overload takes no source argument, so STATIONARY is set on the
            // next line.
            this.AlarmPoint = this.CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText);
            this.AlarmPoint.AlarmSource = eAlarmSource.STATIONARY;
            this.SequenceNumber = theSequenceNumber;
        }


        public override bool IsManualCallPointType
        {
            get
            {
                return true;
            }
        }


        public override AlarmPoint[] GetAlarmPoints()
        {
            return new AlarmPoint[] { AlarmPoint };
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return 7;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateMCP4433PropertyForm(Document, this, Parameters).ShowDialog();
        }
        #region LoopUnitDGVRecord		

        LoopUnitDGVRecord R = null;

        public override void ClearDGVRecords()
        {
            R = null;
        }

        public override LoopUnitDGVRecord[] GetDGVRecords()
        {
            // Built once. Delayed, Quiet, the dependent and disable time channels, and the
            // algorithm columns get fixed false or null values; the rest is read from the unit and
            // its alarm point.
            if (R == null)
            {
                LoopUnitDGVRecord.UIntRecord IdStatus = new LoopUnitDGVRecord.UIntRecord(this.Id, true, false, false);
                LoopUnitDGVRecord.StringRecord NameStatus = new LoopUnitDGVRecord.StringRecord(this.Name, true, false, false);
                LoopUnitDGVRecord.UIntRecord ZoneStatus = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Zone, true, false, false);
                LoopUnitDGVRecord.UIntRecord AddressStatus = new LoopUnitDGVRecord.UIntRecord(this.AlarmPoint.Address, true, false, false);
                LoopUnitDGVRecord.BoolRecord DelayedStatus = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.BoolRecord HausAlarmStatusA = new LoopUnitDGVRecord.BoolRecord(this.AlarmPoint.HausAlarm, true, false, false);
                LoopUnitDGVRecord.BoolRecord QuietStatus = new LoopUnitDGVRecord.BoolRecord(false, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DependentTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord DateTCStatus = new LoopUnitDGVRecord.EBLObjectRecord(this.AlarmPoint.AlertAnnunciationTimeChannel, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord DisableTC = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.StringRecord FreeText = new LoopUnitDGVRecord.StringRecord(this.AlarmPoint.FreeText, true, false, false);
                LoopUnitDGVRecord.EBLObjectRecord AlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                LoopUnitDGVRecord.EBLObjectRecord AltAlgTCRecord = new LoopUnitDGVRecord.EBLObjectRecord(null, false, true, false);
                // The serial number is stored in its string form and parsed back by the clone
                // through FromString.
                LoopUnitDGVRecord.StringRecord SerialNumber = new LoopUnitDGVRecord.StringRecord(this.SerialNumber.ToString(), true, true, false);

                // This constructor overload also takes the sequence number and the serial-number
                // record after the algorithm records.
                R = new LoopUnitDGVRecord(this, 0, IdStatus, NameStatus, ZoneStatus, AddressStatus, DelayedStatus, QuietStatus,
                        DisableTC, DateTCStatus, DependentTCStatus, FreeText, AlgRecord, AltAlgRecord, AltAlgTCRecord, this.SequenceNumber, SerialNumber);
                R.RecordData.HausAlarm = HausAlarmStatusA;
            }
            return new LoopUnitDGVRecord[] { R };
        }


        public override LoopUnit CloneFromLoopUnitDGVRecord(LoopUnitDGVRecord Rec)
        {
            // The disable and dependent time channels are passed as null and fDependent as false,
            // matching the fixed columns; the row's SCINo becomes the new SequenceNumber.
            MCP4433 Copy = new MCP4433(Rec.Name, Rec.Id, this.Parent, Rec.Zone, Rec.Address, Rec.AlertAnnunciationTC, null, false, null, Rec.Text, Rec.SCINo);
            Copy.AlarmPoint.HausAlarm = Rec.HausAlarm;
            Copy.SerialNumber.FromString(Rec.SerialNumber);
            // The copy reuses this unit's cached row.
            Copy.R = this.R;
            return Copy;
        }

        public override void UpdateDGVRecords()
        {
            // Does nothing when no row is cached; otherwise only SCINo is refreshed and every
            // other column keeps its cached value.
            if (R != null)
                R.SCINo = SequenceNumber;
        }
		#endregion

        public override bool IsLimitedActive
        {
            get
            {
                return true;
            }
        }

        public override ContextMenuStrip GetContextMenuStrip(BRARINIA.ZENRELIA.UIToDataBridge.IEBLMenuFactory F)
        {
            return F.GetLoopUnitWithLEDContextMenu(this);
        }

        public override bool EBLEquals(EBLObject obj)
        {
            // A null argument, or one that is not an MCP4433, compares unequal; units that differ
            // in SequenceNumber return false before the base check runs.
            MCP4433 OtherMcp4433 = obj as MCP4433;

            if (OtherMcp4433 == null) 
                return false;

            if (this.SequenceNumber != OtherMcp4433.SequenceNumber) 
                return false;

            return base.EBLEquals(obj);
        }
    }
}
