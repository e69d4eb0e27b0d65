/*
 * Requests system information from one control unit and shows its program version in a message box
 * when the reply comes. Execute posts the request and sets an in-progress flag. OnMessage acts
 * only on the first SystemInformationReply after that and clears the flag, so later replies are
 * ignored.
 */
using BRARINIA.ZENRELIA.Protocol;
using BRARINIA.ZENRELIA.G3.Messages;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Handlers
{
    public class GetControlUnitInformation : Handler
    {
        private uint _ControlUnit;
        private bool _OperationInProgress;

        //constructors
        public GetControlUnitInformation(IProtocol protocol, IMessageFactory MessageFactory)
        : base(protocol, MessageFactory)
        {
            _ControlUnit = 0;
        }

        public GetControlUnitInformation(IProtocol protocol, IMessageFactory MessageFactory, uint ControlUnit)
        : base(protocol, MessageFactory)
        {
            _ControlUnit = ControlUnit;
        }

        public override void Execute()
        {
            base.Execute();
            // The unit number is narrowed to a byte, so 300 becomes 44.
            _Protocol.PostMessage(new SystemInformationRequest((byte)_ControlUnit));
            _OperationInProgress = true;
        }

        public override void OnMessage(IMessage Msg)
        {
            base.OnMessage(Msg);
            // Every message still passes through the base handler first.
            if (_OperationInProgress && Msg is SystemInformationReply)
            {
                _OperationInProgress = false;
                SystemInformationReply reply = (SystemInformationReply)Msg;
                MessageBox.Show(string.Format(ResManager.SoftwareVersion, reply.ProgramVersion), ResManager.ControlUnitInformation, MessageBoxButtons.OK);
            }
        }
    }
}
