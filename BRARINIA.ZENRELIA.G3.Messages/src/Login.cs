/*
 * Defines the control-unit session messages: sign-on, login, port information and logout, each as
 * a command or request with its reply. Each is a ControlUnitMessage with a fixed id and a
 * control-unit byte. Types with a payload write it in Put after the base fields and read it back
 * in the same order in their decoding constructor, so both sides must change together. The port
 * messages share PortInformationMessage, which writes the port as a long word before the reply's
 * buffer counters. Most of these types report IsLoggedByFireAlarm as false.
 */
using System;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;


namespace BRARINIA.ZENRELIA.G3.Messages
{
    /// <summary>
    /// Message 1090 has no payload, and the parameterless form targets control unit 0.
    /// </summary>
    [Serializable]
    public class SignOnCommand : ControlUnitMessage
    {
        public SignOnCommand() : base(1090, 0) { }
        public SignOnCommand(byte theControlUnit) : base(1090, theControlUnit) { }
        public SignOnCommand(Common.Tools.ByteArrayReader D) : base(D) { }


        /// <summary>
        /// The :00 format pads the control unit to two digits, so 5 becomes "05".
        /// </summary>
        public override string EventDescription => $"SignOnCommand cu {ControlUnit:00}";

        public override bool IsLoggedByFireAlarm => false;
    }


    /// <summary>
    /// SignOnReply reads its random value when decoding and writes it again in Put after the base
    /// fields.
    /// </summary>
    public class SignOnReply : ControlUnitMessage
    {
        /// <summary>
        /// Defaults to 0 and is set only by the constructors, since Random has no setter.
        /// </summary>
        private UInt32 mRandom;
        public UInt32 Random { get { return mRandom; } }

        public SignOnReply() : base(1091, 0)
        {
            mRandom = 0;
        }
        public SignOnReply(byte CU, UInt32 random) : base(1091, CU)
        {
            mRandom = random;
        }
        public SignOnReply(ByteArrayReader theData)
            : base(theData)
        {
            mRandom = theData.NextLongWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = mRandom;
        }


        public override string EventDescription => $"SignOnReply cu {ControlUnit:00}, random {Random}";

        public override bool IsLoggedByFireAlarm => false;
    }


    /// <summary>
    /// Message 1092. Password is a public field sent as an unsigned 32-bit long word after the base
    /// fields.
    /// </summary>
    public class LoginCommand : ControlUnitMessage
    {
        public UInt32 Password;

        public LoginCommand() : base(1092, 0)
        {
            Password = 0;
        }
        public LoginCommand(byte theControlUnit, UInt32 thePassword) : base(1092, theControlUnit)
        {
            Password = thePassword;
        }
        public LoginCommand(ByteArrayReader D)
            : base(D)
        {
            Password = D.NextLongWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = Password;
        }


        public override string EventDescription => $"LoginCommand cu {ControlUnit:00}, password {Password}";

        public override bool IsLoggedByFireAlarm => false;
    }


    public class LoginReply : ControlUnitMessage
    {
        /// <summary>
        /// These are the result codes that ResultString recognises; any other value maps to the
        /// unknown-result text.
        /// </summary>
        public const ushort Ok = 0;
        public const ushort LoggedIn = 1;
        public const ushort WrongPassword = 2;

        private ushort _Result;
        public ushort Result => _Result;

        /// <summary>
        /// For example, a reply carrying result 5 shows the unknown result code text.
        /// </summary>
        public string ResultString
        {
            get
            {
                if (_Result == LoginReply.Ok)
                    return ResManager.Win128String_OK1;
                if (_Result == LoginReply.LoggedIn)
                    return ResManager.Win128String_ALREADYLOGGEDIN;
                if (_Result == LoginReply.WrongPassword)
                    return ResManager.Win128String_WRONGPASSWORD;
                return ResManager.Win128String_UNKNOWNRESULTCODE;
            }
        }

        public LoginReply() : base(1093, 0)
        {
            _Result = LoginReply.Ok;
        }
        public LoginReply(byte cu, ushort result) : base(1093, cu)
        {
            _Result = result;
        }
        /// <summary>
        /// Reads a 32-bit value and keeps only its low 16 bits. For example, 65538 becomes 2, which
        /// ResultString then shows as a wrong password.
        /// </summary>
        public LoginReply(ByteArrayReader theData)
            : base(theData)
        {
            _Result = (ushort)theData.NextLongWord();
        }

        public override string EventDescription => Texts.Latest.Texts.LoginReplyEventString;

        /// <summary>
        /// Widens the 16-bit result to a long word, matching the four bytes the decoding
        /// constructor reads.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = _Result;
        }
    }

    /// <summary>
    /// Base for the port request and reply: after the control-unit fields it carries the port as an
    /// unsigned 32-bit value. BuildString puts the port's integer value into the general-code
    /// field.
    /// </summary>
    public class PortInformationMessage : ControlUnitMessage
    {
        public eEBLCommunicationPort _Port;
        public eEBLCommunicationPort Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        /// <summary>
        /// The caller supplies the message id, and the subclasses fix it: 1100 for the request and
        /// 1101 for the reply.
        /// </summary>
        public PortInformationMessage(ushort Id, byte theControlUnit, eEBLCommunicationPort thePort)
            : base(Id, theControlUnit)
        {
            _Port = thePort;
        }
        public PortInformationMessage(ByteArrayReader theData)
            : base(theData)
        {
            // The port is read as a 32-bit long word, as Put writes it.
            _Port = (eEBLCommunicationPort)theData.NextLongWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = (uint)_Port;
        }

        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetGeneralCode(ref s, (int)_Port);
            return s;
        }

        public override bool IsLoggedByFireAlarm => false;
    }

    /// <summary>
    /// Message 1100. The parameterless form uses control unit 0 and port value 0.
    /// </summary>
    public class PortInformationRequest : PortInformationMessage
    {
        public PortInformationRequest() : base(1100, 0, 0) { }
        public PortInformationRequest(byte theControlUnit, eEBLCommunicationPort thePort)
            : base(1100, theControlUnit, thePort)
        {
        }
        public PortInformationRequest(ByteArrayReader theData)
            : base(theData)
        {
        }

        public override string EventDescription => $"PortInformationRequest cu {ControlUnit:00}, port {Port}";

        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetEvent(ref s, "PORT INFO REQUEST");
            return s;
        }

        public override bool IsLoggedByFireAlarm => false;
    }

    /// <summary>
    /// Message 1101: after the port come four 16-bit counters in the order MinOut, MinIn, LostOut,
    /// LostIn, giving eight bytes after the port.
    /// </summary>
    public class PortInformationReply : PortInformationMessage
    {
        private ushort _MinOutBuffer;
        private ushort _MinInBuffer;
        private ushort _LostOutMessages;
        private ushort _LostInMessages;

        public ushort MinOutBuffer
        {
            get { return _MinOutBuffer; }
            set { _MinOutBuffer = value; }
        }
        public ushort MinInBuffer
        {
            get { return _MinInBuffer; }
            set { _MinInBuffer = value; }
        }
        public ushort LostOutMessages
        {
            get { return _LostOutMessages; }
            set { _LostOutMessages = value; }
        }
        public ushort LostInMessages
        {
            get { return _LostInMessages; }
            set { _LostInMessages = value; }
        }

        /// <summary>
        /// The parameterless form sets the counters to 1, 2, 3 and 4, not zeros.
        /// </summary>
        public PortInformationReply()
            : base(1101, 0, 0)
        {
            _MinOutBuffer = 1;
            _MinInBuffer = 2;
            _LostOutMessages = 3;
            _LostInMessages = 4;
        }
        public PortInformationReply(byte cu, eEBLCommunicationPort port, ushort minout, ushort minin, ushort lostout, ushort lostin) : base(1101, cu, port)
        {
            _MinOutBuffer = minout;
            _MinInBuffer = minin;
            _LostOutMessages = lostout;
            _LostInMessages = lostin;
        }
        public PortInformationReply(ByteArrayReader D)
            : base(D)
        {
            _MinOutBuffer = D.NextWord();
            _MinInBuffer = D.NextWord();
            _LostOutMessages = D.NextWord();
            _LostInMessages = D.NextWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextWord = _MinOutBuffer;
            B.NextWord = _MinInBuffer;
            B.NextWord = _LostOutMessages;
            B.NextWord = _LostInMessages;
        }

        public override string EventDescription => $"PortInformationReply CU: {ControlUnit}, Port: {Port}, MinOut: {_MinOutBuffer}, MinIn: {_MinInBuffer}, LostOut: {_LostOutMessages}, LostIn: {_LostInMessages}";

        protected override string BuildString()
        {
            string s = base.BuildString();
            V1_1.BuildStringHelper.SetPortInfoReplyData(ref s, _MinOutBuffer, _MinInBuffer, _LostOutMessages, _LostInMessages);
            V1_1.BuildStringHelper.SetEvent(ref s, "PORT INFO REPLY");
            return s;
        }

        public override bool IsLoggedByFireAlarm => false;
    }


    /// <summary>
    /// Message 1094 has no payload beyond the control unit.
    /// </summary>
    public class LogoutCommand : ControlUnitMessage
    {
        public LogoutCommand() : base(1094, 0) { }
        public LogoutCommand(byte theControlUnit) : base(1094, theControlUnit) { }
        public LogoutCommand(ByteArrayReader D) : base(D) { }

        public override string EventDescription => $"LogoutCommand cu {ControlUnit:00}";

        public override bool IsLoggedByFireAlarm => false;
    }


    /// <summary>
    /// Message 1095. The parameterless form leaves Result at 0, and like LoginReply it does not
    /// override IsLoggedByFireAlarm.
    /// </summary>
    public class LogoutReply : ControlUnitMessage
    {
        private ushort _Result;
        public ushort Result => _Result;

        public LogoutReply() : base(1095, 0) { }
        public LogoutReply(byte cu, ushort result)
            : base(1095, cu)
        {
            _Result = result;
        }
        public LogoutReply(ByteArrayReader theData)
            : base(theData)
        {
            // Like LoginReply, the 32-bit value is truncated to 16 bits, and Put writes it as a
            // long word.
            _Result = (ushort)theData.NextLongWord();
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextLongWord = _Result;
        }

        public override string EventDescription => Texts.Latest.Texts.LogoutReplyEventString;
    }
}
