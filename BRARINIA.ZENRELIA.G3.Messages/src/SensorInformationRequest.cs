/*
 * Request for a device's sensor information, addressed by technical number. The payload after the
 * base fields is the technical number, a forward-search flag, the target control unit, the source
 * control unit and a zone address; the parse constructor and Put keep this order. BuildString
 * shows only the technical number, and the message produces no event log record and is not logged
 * by the fire alarm.
 */
using BRARINIA.ZENRELIA.Common.Tools;

using BRARINIA.ZENRELIA.G3.Messages.V1_1;

using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class SensorInformationRequest : Message
    {
        #region Properties

        private TechnicalNumber _TechNo;

        private bool _ForwardSearch;
        private byte _TargetControlUnit;
        private byte _SourceControlUnit;
        private ZoneAddress _ZoneAddress;

        public TechnicalNumber TechNo
        {
            get { return _TechNo; }
            set { _TechNo = value; }
        }
        

        #endregion

        #region Constructors

        /// <summary>
        /// Forward search defaults to true and the target is taken from the technical number's
        /// control unit; the source control unit stays 0 and the zone address empty.
        /// </summary>
        public SensorInformationRequest(TechnicalNumber techno)
            : base((ushort)MessageIDs.GetSensorRequest)
        {
            _TechNo = techno;
            _ForwardSearch = true;
            _TargetControlUnit = _TechNo.ControlUnit;
            _ZoneAddress = new ZoneAddress();
        }

        public SensorInformationRequest(ByteArrayReader D)
            : base(D)
        {
            _ZoneAddress = new ZoneAddress();
            _TechNo = new TechnicalNumber();
            _TechNo.FromByteArrayReader(D);
            // Any nonzero byte is a forward search; Put writes it back as 1 or 0.
            _ForwardSearch = D.NextByte() > 0;
            _TargetControlUnit = D.NextByte();
            _SourceControlUnit = D.NextByte();
            _ZoneAddress.FromByteArrayReader(D);
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            _TechNo.ToByteArrayWriter(B);
            B.NextByte = (byte)(_ForwardSearch ? 1 : 0);
            B.NextByte = _TargetControlUnit;
            B.NextByte = _SourceControlUnit;
            _ZoneAddress.ToByteArrayWriter(B);
        }

        #endregion
        #region Overrides

        public override string EventDescription
        {
            get { return "Sensor information request"; }
        }
        protected override string BuildString()
        {
            string txt = base.BuildString();

            BuildStringHelper.SetTechnicalNumber(ref txt, _TechNo);
            BuildStringHelper.SetEvent(ref txt, "SENSOR REQUEST");
          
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
