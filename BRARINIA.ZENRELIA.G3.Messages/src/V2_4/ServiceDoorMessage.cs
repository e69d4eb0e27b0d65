/*
 * Two control-unit messages with no payload of their own, 10920 and 10921, signal that a control
 * unit's service door has opened or closed. Both rely on ControlUnitMessage for the header and
 * build their text from a Texts pattern with the control unit number. Both report true for
 * IsLoggedByFireAlarm.
 */
using System;
using System.Linq;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    // 10920
    public class ServiceDoorOpenMessage : ControlUnitMessage
    {
        #region Create a new message

        public ServiceDoorOpenMessage() : base((ushort)10920, 0)
        {
        }

        #endregion

        #region Build from ByteArrayReader

        /// <summary>
        /// There are no fields beyond the base, so nothing more is read.
        /// </summary>
        public ServiceDoorOpenMessage(ByteArrayReader theData) : base(theData)
        {
        }

        #endregion

        /// <summary>
        /// The id is fixed; only origin, timestamp, sync flag and control unit vary.
        /// </summary>
        public ServiceDoorOpenMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)10920, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(Texts.ServiceDoorOpenEventPattern, ControlUnit);
            }
        }

        public override bool IsLoggedByFireAlarm => true;
    }

    // 10921
    public class ServiceDoorClosedMessage : ControlUnitMessage
    {
        #region Create a new message

        public ServiceDoorClosedMessage() : base((ushort)10921, 0)
        {
        }

        #endregion

        #region Build from ByteArrayReader

        public ServiceDoorClosedMessage(ByteArrayReader theData) : base(theData)
        {
        }

        #endregion

        /// <summary>
        /// This mirrors the door-open constructor, with id 10921.
        /// </summary>
        public ServiceDoorClosedMessage(byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit)
            : base(origin, (ushort)10921, dt, isSyncMessage, theControlUnit)
        {
        }

        public override string EventDescription
        {
            get
            {
                return string.Format(Texts.ServiceDoorCloseEventPattern, ControlUnit);
            }
        }

        public override bool IsLoggedByFireAlarm => true;
    }
}
