/*
 * Holds a sensor information reply: the requested technical number, a target control unit, the
 * reporting technical number, a zone address and a sensor value record. The byte-array constructor
 * reads those fields in that order. It picks how the record is parsed from the high bit of the
 * address. EventDescription uses the reporting number, and the message produces no event log
 * record.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_1
{
    /// <summary>
    /// 2103 Sensorinformation response message
    /// </summary>
    public class SensorInformationReply : Message
    {
        /// <summary>
        /// Number of the sensor that answered; EventDescription and the factory's matching use this
        /// one.
        /// </summary>
        private TechnicalNumber _TechNo;

        /// <summary>
        /// Number that was asked for; it is read first from the byte array and left empty in
        /// messages built by the other constructors.
        /// </summary>
        private TechnicalNumber _RequestedTechNo;

        /// <summary>
        /// Read from the byte after the requested number; no property of this class exposes it.
        /// </summary>
        private byte _TargetControlUnit = 0;

        private ZoneAddress _ZoneAddress = null;

        private SensorValueRecord _SensorInfo = null;

        public TechnicalNumber TechNo { get { return _TechNo; } set { _TechNo = value; } }

        public TechnicalNumber RequestedTechNo { get { return _RequestedTechNo; } set { _RequestedTechNo = value; } }


        public SensorValueRecord Data { get { return _SensorInfo; } }

        public bool Valid { get { return _SensorInfo.Valid; } }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public SensorInformationReply(TechnicalNumber techno)
        {
            _TechNo = techno;
            _RequestedTechNo = new TechnicalNumber();
            _ZoneAddress = new ZoneAddress();
            _SensorInfo = new SensorValueRecord();
        }

        /// <summary>
        /// Constructs the message.
        /// </summary>
        public SensorInformationReply(byte origin, System.DateTime dt, bool isSyncMessage, TechnicalNumber techno, SensorValueRecord sensorinfo) :
            base(origin, (ushort)ParameterIDs.SensorInformationReply, dt, isSyncMessage)
        {
            _TargetControlUnit = 0;
            _RequestedTechNo = new TechnicalNumber();
            _TechNo = techno;
            _ZoneAddress = new ZoneAddress();
            _SensorInfo = sensorinfo;
        }

        /// <summary>
        /// Constructs the message to be read from a byte array.
        /// </summary>
        public SensorInformationReply(ByteArrayReader D) : base(D)
        {
            _ZoneAddress = new ZoneAddress();
            _SensorInfo = new SensorValueRecord();
            _RequestedTechNo = new TechnicalNumber();
            _TechNo = new TechnicalNumber();

            // Wire order: requested number, control unit byte, reporting number, zone address,
            // then the sensor record.
            _RequestedTechNo.FromByteArrayReader(D);
            _TargetControlUnit = D.NextByte();

            _TechNo.FromByteArrayReader(D);
            _ZoneAddress.FromByteArrayReader(D);

            //Fix Lower and UpperLower als tempern. Der Parser ist Wrong!!
            if ((_ZoneAddress.Address & 128) == 128)//0x80 Lower 
            {
                // The high bit of Address is cleared before use, so 0x85 (133) becomes 5, and the
                // record is parsed with true. An address below 128 keeps its value and is parsed
                // with false.
                _ZoneAddress.Address -= 128;
                _SensorInfo.FromByteArrayReaderV2_1(D, true); // dosoft1-1016
            }
            else //0x90 Upper or 0x98 UpperLower
            {
                _SensorInfo.FromByteArrayReaderV2_1(D, false); // dosoft1-1016
            }
        }

        #region IMessage Members

        public override string EventDescription { get { return "Sensor information reply " + _TechNo.ToString(); } }

        /// <summary>
        /// Returns null, so this reply adds no entry to the event log; IsLoggedByFireAlarm is false
        /// as well.
        /// </summary>
        public override EventLogRecord GetEventLogRecord()
        {
            return null;
        }

        public override bool IsLoggedByFireAlarm { get { return false; } }

        #endregion
    }
}
