/*
 * Collection of interlocking combinations that is limited by count only, with a lookup by area and
 * point.
 */
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class InterlockingCombinationCollection : EBLObjectCollection<InterlockingCombination>
    {
        public InterlockingCombinationCollection(string Name, uint Id, EBLObject theParent,uint MaxCount, string CollectionOverflowPattern)
            : base(Name,Id,theParent,MaxCount,CollectionOverflowPattern)
        {
           
        }

        /// <summary>
        /// Replaces the base validation entirely, so only the count limit is checked. For example,
        /// with MaxCount 10 and 10 items already present, adding one throws with the overflow
        /// pattern formatted with 10.
        /// </summary>
        public override void ValidateForAdd(InterlockingCombination Ob)
        {          
            if ((_CountLimited) && (this.Count == _MaxCount))
            {
                throw new BRARINIA.ZENRELIA.Common.UserErrorException(string.Format(_CollectionOverflowPattern, _MaxCount));
            }    
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                return (int)eTREEVIEWIMAGE.INTERLOCKINGCOMBINATIONCOLLECTION;
            }
        }

        public override bool OKToDeleteByUser()
        {
            return false;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return F.GetInterlockingCombinationCollectionMenu(this);
        }

        /// <summary>
        /// Returns the first item whose Area and Point both match, or null.
        /// </summary>
        public InterlockingCombination Find(uint Area, uint Point)
        {

            foreach (InterlockingCombination ic in this.Items)
            {
                if ((ic.Area == Area) && (ic.Point == Point))
                {
                    return ic;
                }
            }
            return null;
        }
    }
}
