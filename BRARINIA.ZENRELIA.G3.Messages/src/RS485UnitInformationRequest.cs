/*
 * Requests a display unit's information. It has no fields of its own, so the data it writes and
 * reads is exactly the DisplayUnitMessage data.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class RS485UnitInformationRequest : DisplayUnitMessage
	{
        /// <summary>
        /// Both display unit and control unit are zero here.
        /// </summary>
        public RS485UnitInformationRequest()
            : base( (ushort)Messages.eCode.RS485UnitInformationRequest, 0, 0 )
        { }

        public RS485UnitInformationRequest( byte theDisplayUnit, byte theControlUnit )
            : base( (ushort)Messages.eCode.RS485UnitInformationRequest, theDisplayUnit, theControlUnit )
        { }

        public RS485UnitInformationRequest( ByteArrayReader D )
			: base( D )
		{
		}

        /// <summary>
        /// Only delegates to the base, so nothing is added after the display unit data.
        /// </summary>
        protected override void Put(ExpandableByteArrayWriter B ) 
		{
			base.Put(B);
		}

        #region Implementation
        public override string EventDescription
        {
            get
            {
                return string.Format( ResManager.EventPatternDisplayUnitInformationRequest, DisplayUnit, ControlUnit );
            }
		}
		#endregion Implementation
	}
}
