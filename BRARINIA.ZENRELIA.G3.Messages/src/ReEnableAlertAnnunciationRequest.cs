/*
 * Asks for the alert annunciation function to be reenabled and carries no data of its own beyond
 * the base message. Its record text uses the same event line as the reenabled notice.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLWin;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class ReEnableAlertAnnunciationRequest : Message
    {
        public ReEnableAlertAnnunciationRequest()
            : base( (ushort)Messages.eCode.ReEnableAlertAnnunciationFunctionRequest )
        { }

        public ReEnableAlertAnnunciationRequest( byte origin, DateTime dt, bool isSyncMessage )
            : base( origin, (ushort)Messages.eCode.ReEnableAlertAnnunciationFunctionRequest, dt, isSyncMessage )
        { }

        public ReEnableAlertAnnunciationRequest(ByteArrayReader D) : base(D)
        {
        }

        #region Implementation
        public override string EventDescription
        {
            get
            {
                // An empty argument array is passed, so the text must have no {n} placeholders, or
                // string.Format throws FormatException. Literal braces would need doubling.
                return
                    string.Format( EBLWinTexts.ReenableAlertAnnunciationCommandString, new object[0] );
            }
        }

        protected override string BuildString()
        {
            // 102_x	*ALERT ANN ENABLED
            string text = base.BuildString();
            // Appends the same "*ALERT ANN ENABLED" line that AlertAnnunciationReenabledMessage
            // uses, so the two records differ only in their base part.
            BuildStringHelper.SetEvent( ref text, "ALERT ANN ENABLED" );
            return text;
        }
        #endregion implementation
    }
}
