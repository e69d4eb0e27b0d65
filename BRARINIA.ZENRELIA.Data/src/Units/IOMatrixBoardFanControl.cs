/*
 * Holds one collection of fan controls for an I/O matrix board. The collection takes the
 * constructor's parent as its parent, not this object, and is created with the bounds 0 and 3 next
 * to an id-range error message.
 */
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Data.Units
{
	public class IOMatrixBoardFanControl : EBLObject
	{
        private EBLObjectCollection<FanControl> _FanControls;

        public EBLObjectCollection<FanControl> FanControls
        {
            get { return _FanControls; }
            set { _FanControls = value; }
        }

		/// <summary>
		/// Constructor
		/// </summary>
        public IOMatrixBoardFanControl(EBLObject theParent)
            : base("", 0, theParent)
		{
            _FanControls = new EBLObjectCollection<FanControl>("Fan controls", 0, theParent, 0, 3, true, ResManager.IdExistsFanControl, "Fan control id must be between {0} and {1}.");
		}
	}
}
