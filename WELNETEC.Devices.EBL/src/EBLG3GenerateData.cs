/*
 * Records a generated node together with the import item it came from, and takes its name from
 * that item.
 */
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices;
using WELNETEC.Devices.EBL.G3Import;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// To keep record of generated nodes (to create links for transactions)
    /// </summary>
    public class EBLG3GenerateData : NodeGenerateData
    {
        /// <summary>
        /// The base name starts empty. A null item leaves it empty, otherwise it becomes the item
        /// name. With bAddId, an item named Hall with Id 7 gives "Hall : 7".
        /// </summary>
        public EBLG3GenerateData(NodeType pNodeType, NameBase pItem, bool bAddId = false)
            : base(pNodeType, string.Empty)
        {
            Item = pItem;
            if (pItem != null)
            {
                Name = pItem.Name;
                if (bAddId)
                {
                    Name = string.Format("{0} : {1}", pItem.Name, pItem.Id);
                }
            }
        }

        public NameBase Item { get; private set; }
        public int ZoneId { get; set; }
    }
}
