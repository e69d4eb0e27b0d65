/*
 * Records a door status report from a device. The address, log date and passageway UID come from
 * the constructor. Door state and mode are held as enums but read and written as ints.
 */
using System;
namespace renrara.evoloAlliance.exos.Objects
{
    public class exosStatusMessage
    {

        public enum EvoloDoorState
        {
            Unknown = -1,
            Open = 0,
            Closed = 1

        }
        public enum EvoloDoorMode
        {
            Unknown = -1,
            AccessProfileCheck = 0,
            ReleasedOnce = 1,
            Blocked = 2,
            Released = 3
        }

        private EvoloDoorState _State;
        private EvoloDoorMode _Mode;
        private string _DeviceAddress;
        private DateTime _LogDate;
        private string _PassagewayUID;

        public exosStatusMessage(string DeviceAddress, string UID, DateTime LogDate)
        {
            _DeviceAddress = DeviceAddress;
            // Reading State and Mode here casts the still-default fields back, so a new message
            // starts at 0 (Open and AccessProfileCheck) until the setters are called.
            _State = (EvoloDoorState)State;
            _Mode = (EvoloDoorMode)Mode;
            _LogDate = LogDate;
            _PassagewayUID = UID;

        }
        public int State
        {

            get
            {
                return (int)_State;
            }
            set
            {
                // Any int is cast without a range check; for example 7 is kept and read back as 7,
                // and -1 maps to Unknown.
                _State = (EvoloDoorState)value;
            }
        }
        public int Mode
        {

            get
            {
                return (int)_Mode;
            }
            set
            {
                _Mode = (EvoloDoorMode)value;
            }
        }
        public DateTime LogDate
        {

            get
            {
                return _LogDate;
            }
        }
        public string DeviceAddress
        {

            get
            {
                return _DeviceAddress;
            }
        }
    }
}
