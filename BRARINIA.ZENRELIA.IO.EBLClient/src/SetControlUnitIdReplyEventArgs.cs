using BRARINIA.ZENRELIA.Deviation;
using System;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
    /// <summary>
    /// Carries the reply to a control unit Id change; ResultDescription is computed from Result on
    /// each read, so only Result needs setting.
    /// </summary>
    public class SetControlUnitIdReplyEventArgs : EventArgs
    {
        /// <summary>
        /// Id of the control unit for which the result message was sent
        /// </summary>
        public Byte ControlUnit { get; set; }
        /// <summary>
        /// New Id of the control unit
        /// </summary>
        public Byte NewId { get; set; }
        /// <summary>
        /// Indicates if Id change was successful
        /// </summary>
        public BRARINIA.ZENRELIA.Messages.V3_0.SetControlUnitIdReply.Reply Result { get; set; }
        /// <summary>
        /// Result description
        /// </summary>
        public string ResultDescription
        {
            get
            {
                switch (Result)
                {
                    case Messages.V3_0.SetControlUnitIdReply.Reply.Success: return Resources.GENERAL_Ok;
                    case Messages.V3_0.SetControlUnitIdReply.Reply.Failure: return Resources.Error;
                    case Messages.V3_0.SetControlUnitIdReply.Reply.ProductionSSDFault: return Resources.ProductionSSDFault;
                    // Any reply value not listed, including one added to the protocol later, is
                    // reported as a general error rather than left blank.
                    default:
                        return Resources.Error;
                }
            }
        }
    }
}
