using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Messages.V2_5;

namespace BRARINIA.ZENRELIA.Messages.V2_10_3
{
    /// <summary>
    /// Request for loop statistics
    /// </summary>
    public class GetLoopStatisticsRequest : NMASTSubLoopMessage
    {
        /// <summary>
        /// No fields beyond the control unit, loop and sub loop header.
        /// </summary>
        public GetLoopStatisticsRequest(ByteArrayReader theData) : base(theData)
        {
        }

        /// <summary>
        /// Message constructor
        /// </summary>
        /// <param name="controlunit">
        /// Control unit
        /// </param>
        /// <param name="loop">
        /// Loop
        /// </param>
        /// <param name="subloop">
        /// Subloop
        /// </param>
        public GetLoopStatisticsRequest(byte controlunit, byte loop, byte subloop) : 
            base(MessageType.GetLoopStatisticsRequest, controlunit, loop, subloop)
		{
		}

		public override string EventDescription
        {
			// This is a fixed English text, not a resource pattern.
			get { return string.Format("GetLoopStatisticsRequest CU {0}, Loop {1}, Subloop {2}", 
					ControlUnit,
					Loop,
					SubLoop);
			}
		}
	}
}
