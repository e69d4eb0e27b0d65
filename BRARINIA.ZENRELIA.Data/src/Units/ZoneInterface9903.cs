/*
 * Models a zone interface loop unit that owns exactly one alarm point, created by the base
 * CreateAlarmPoint. Unlike most units, it passes 2.2 and 12.0 as the trailing base values. The
 * parameterised constructor passes zone, address, time channels, the dependent flag and free text
 * to that alarm point. GetAlarmPoints always returns a one-element array.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ZoneInterface9903 : LoopUnit
    {
        public AlarmPoint AlarmPoint;

        public ZoneInterface9903()
            : base("", 0, null, (uint)eLoopUnitType7000.ZoneInterface, 2.2, 12.0)
        {
            AlarmPoint = CreateAlarmPoint();
        }

        public ZoneInterface9903(string theName, uint theId, EBLObject theParent, uint Zone, uint Address, EBLObject AlertAnnunciationTimeChannel, EBLObject DisableTimeChannel, bool fDependent, EBLObject DependentTimeChannel, string theFreeText)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.ZoneInterface, 2.2, 12.0)
        {
            // The base constructor has run by now, so CreateAlarmPoint can use the name, id and
            // parent already set.
            AlarmPoint = CreateAlarmPoint(Zone, Address, AlertAnnunciationTimeChannel, DisableTimeChannel, fDependent, DependentTimeChannel, theFreeText);
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
            // Builds a new array on each call, holding whatever the public field currently refers
            // to.
            return new AlarmPoint[] { AlarmPoint };
        }

        public override eLoopUnitType8000 LUType8000
        {
            get
            {
                return eLoopUnitType8000.ZoneInterface9903;
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.Create9903PropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }

}
