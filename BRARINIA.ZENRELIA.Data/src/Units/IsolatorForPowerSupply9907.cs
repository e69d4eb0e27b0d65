/*
 * Models a power-supply isolator loop unit with no inputs or outputs of its own. It gives the base
 * the 7000-series type plus 2.2 for both trailing values, as the 9901, 9902, 9904 and 9906 units
 * do. LUType8000 gives its 8000-series type, and editing opens the 9907 form.
 */
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class IsolatorForPowerSupply9907 : LoopUnit
    {
        public IsolatorForPowerSupply9907()
            : base("", 0, null, (uint)eLoopUnitType7000.IsolatorForPowerSupply, 2.2, 2.2)
        {
        }

        public IsolatorForPowerSupply9907(string theName, uint theId, EBLObject theParent)
            : base(theName, theId, theParent, (uint)eLoopUnitType7000.IsolatorForPowerSupply, 2.2, 2.2)
        {
        }

        public override eLoopUnitType8000 LUType8000
        {
            get
            {
                return eLoopUnitType8000.IsolatorForPowerSupply9907;
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.Create9907PropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion
    }
}
