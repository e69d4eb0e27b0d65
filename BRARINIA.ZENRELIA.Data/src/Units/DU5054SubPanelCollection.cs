/*
 * Collection of DU5054 sub-panels in which an id only has to be unique within one sub-panel type,
 * with a helper that finds the lowest free id for a type.
 */
using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class DU5054SubPanelCollection : EBLObjectCollection<DU5054SubPanel>
    {
        public DU5054SubPanelCollection(EBLObject parent)
            : base("", 0, parent, false, string.Empty)
        {
        }

        public bool IdExist(uint id, eSubPanel type)
        {
            foreach (DU5054SubPanel sb in this.Items)
            {
                if (sb.Type == type && sb.SubPanelObject.Id == id)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts up from 0 to the first id not used by this type. For example, with ids 0, 1 and 3
        /// taken it returns 2, and with no panels of the type it returns 0.
        /// </summary>
        public uint SuggestId(eSubPanel type)
        {
            uint id = 0;
            while (this.IdExist(id, type))
            {
                id++;
            }
            return id;
        }
    }
}
