/*
 * A typed collection of display-unit sub-panels, bound to the owner object passed to its
 * constructor.
 */
using System.Diagnostics.CodeAnalysis;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DU5054SubPanelCollection : EBLTypedCollection<DU5054SubPanel>
    {
        public DU5054SubPanelCollection(EBLObject owner) : base(owner) { }
    }
}
