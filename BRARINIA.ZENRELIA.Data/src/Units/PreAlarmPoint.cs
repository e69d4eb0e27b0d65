/*
 * A pre-alarm point that is valid only when its zone lies between MinZone and MaxZone and its
 * address lies between MinAddressForZoneLine and MaxAddress, with all bounds inclusive and taken
 * from the document's constants.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class PreAlarmPoint : AlarmPoint
    {
        public PreAlarmPoint()
            : base()
        {
        }

        public PreAlarmPoint(uint theZone, uint theAddress)
            : base(theZone, theAddress, null, null, false, null, string.Empty)
        {
        }

        public override bool Valid(IDocument doc)
        {
            return ((this.Zone >= doc.Constants.MinZone) &&
               (this.Address >= doc.Constants.MinAddressForZoneLine) &&
               (this.Zone <= doc.Constants.MaxZone) &&
               (this.Address <= doc.Constants.MaxAddress));
        }
    }
}
