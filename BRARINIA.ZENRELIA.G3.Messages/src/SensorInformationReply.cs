/*
 * Reply carrying sensor values for one device, addressed by technical numbers, a target control
 * unit and a zone address. The parse constructor and Put share one order: base fields, requested
 * technical number, target control unit byte, technical number, zone address, then the
 * SensorValueRecord. Data and IsValidReply expose the record. BuildString shows the technical
 * number, zone address and sensor values, and the message is kept out of the event log and
 * fire-alarm logging.
 */
using System;

using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class SensorInformationReply : Message
    {
        #region Properties

        private TechnicalNumber _TechNo;
        private TechnicalNumber _RequestedTechNo;
        private byte _TargetControlUnit;
        private ZoneAddress _ZoneAddress;

       private SensorValueRecord _SensorInfo;
       public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }
        public TechnicalNumber RequestedTechNo
        {
            get { return _RequestedTechNo; }
            set { _RequestedTechNo = value; }
        }
        public SensorValueRecord Data { get => _SensorInfo; }
        /// <summary>
        /// Reads Valid from the record, so the record passed to the second constructor must not be
        /// null.
        /// </summary>
        public bool IsValidReply => _SensorInfo.Valid;
        #endregion

        #region Constructors
        /// <summary>
        /// Calls no base constructor with a message id and leaves the target control unit at 0; the
        /// other fields start as fresh empty objects.
        /// </summary>
        public SensorInformationReply(TechnicalNumber techno)
        {
            _TechNo = techno;
            _RequestedTechNo = new TechnicalNumber();
            _ZoneAddress = new ZoneAddress();
            _SensorInfo = new SensorValueRecord();
        }

            public SensorInformationReply(byte origin, DateTime dt, bool isSyncMessage, TechnicalNumber techno, SensorValueRecord sensorinfo)
            : base(origin, (ushort)MessageIDs.GetSensorInformationReply, dt, isSyncMessage)
        {
            _TargetControlUnit = 0;
            _RequestedTechNo = new TechnicalNumber();
            _TechNo = techno;
            _ZoneAddress = new ZoneAddress();
            _SensorInfo = sensorinfo;
        }
       
        public SensorInformationReply(ByteArrayReader D)
            : base(D)
        {
            _ZoneAddress = new ZoneAddress();
            _SensorInfo = new SensorValueRecord();
            _RequestedTechNo = new TechnicalNumber();
            _TechNo = new TechnicalNumber();
            // Fields are read in the same order Put writes them: the requested number comes before
            // the target byte and the answering number.
            _RequestedTechNo.FromByteArrayReader(D);
            _TargetControlUnit = D.NextByte();
            _TechNo.FromByteArrayReader(D);
            _ZoneAddress.FromByteArrayReader(D);
            _SensorInfo.FromByteArrayReader(D);

        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _RequestedTechNo.ToByteArrayWriter(B);
            B.NextByte = _TargetControlUnit;
            _TechNo.ToByteArrayWriter(B);
            _ZoneAddress.ToByteArrayWriter(B);
            _SensorInfo.ToByteArrayWriter(B);
        }

        #endregion
        #region Overrides

        public override string EventDescription
        {
            get { return "Sensor information reply " + _TechNo.ToString(); }
        }
        /// <summary>
        /// RequestedTechNo and the target control unit are not part of this string.
        /// </summary>
        protected override string BuildString()
        {
            string txt = base.BuildString();

            BuildStringHelper.SetTechnicalNumber(ref txt, _TechNo);
            BuildStringHelper.SetZoneAddress(ref txt, _ZoneAddress);
            BuildStringHelper.SetSensorValueRecord(ref txt, _SensorInfo);
            BuildStringHelper.SetEvent(ref txt, "SENSOR REPLY");

            return txt;
        }
        public override EventLogRecord GetEventLogRecord()
        {
            return null;
        }
        public override bool IsLoggedByFireAlarm => false;

        #endregion

    }
}
