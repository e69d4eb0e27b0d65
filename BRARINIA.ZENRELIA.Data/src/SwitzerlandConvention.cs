using BRARINIA.ZENRELIA.UnicodeCharacterTable;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// Swiss variant: inherits every TELNETRA rule but widens the alert annunciation time limits.
    /// </summary>
    public class SwitzerlandConvention : TELNETRAConvention
    {
        public SwitzerlandConvention()
        {
        }

        public SwitzerlandConvention(string Name, uint Id, int SSDConstant)
            : base(Name, Id, SSDConstant)
        {
        }

        /// <summary>
        /// Also raises the limit used by the inherited acknowledgement-time check to 180.
        /// </summary>
        public override uint MaxAlertAnnunciationAcknowledgementTime
        {
            get
            {
                return 180;
            }
        }

        public override uint MaxAlertAnnunciationInvestigationTime
        {
            get
            {
                return 5;
            }
        }
    }
}
