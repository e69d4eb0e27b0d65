using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Import;

namespace WELNETEC.Devices.EBL
{
	/// <summary>
	/// Data item used for generating nodes.
	/// </summary>
	internal class EBLGenerateData : NodeGenerateData
	{       
        /// <summary>Creates a new <see cref="EBLGenerateData"/> instance.</summary>
        /// <param name="pItem">Object containing data for a single item of the node which is being created.</param>
        /// <param name="bAddId">Whether the id of the item is appended to its name.</param>
        public EBLGenerateData( NodeType pNodeType, IdNameBase pItem = null, bool bAddId = false ) : base( pNodeType, string.Empty )
        {
            Item = pItem;
            // With a null item the name stays the empty string passed to the base constructor;
            // ZoneId stays 0 unless set later.
            if ( pItem != null )
            {
                Name = pItem.Name;
                if ( bAddId )
                {
                    // Replaces the plain name, e.g. item "Loop 1" with id 7 becomes "Loop 1 : 7".
                    Name = string.Format("{0} : {1}", pItem.Name, pItem.Id);
                }
            }
        }

        /// <summary>Gets or sets Object containing data for a single item of the node which is being created.</summary>
        public IdNameBase Item
        {
            // Set only by the constructor, so the item cannot be swapped after creation.
            get;private set;
        }
        /// <summary>Gets or sets the ZoneId.</summary>
        public int ZoneId { get; set; }
	}
}
