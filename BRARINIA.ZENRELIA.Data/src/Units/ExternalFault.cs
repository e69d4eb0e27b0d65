/*
 * Represents a named external fault whose Text is its Name, shown in the tree under its parent's
 * tree parent and ordered through CompareToEBLAddress.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ExternalFault : EBLObject, IComparable
    {
        public ExternalFault(
            string theFaultText,
            uint theFaultId,
            EBLObject theParent) : base(
                theFaultText,
                theFaultId,
                theParent)
        {
        }

        public string Text { get => Name; set { Name = value; } }
        public override EBLObject TreeViewParent => Parent.TreeViewParent;
        /// <summary>
        /// One-based: Id 0 displays as 1.
        /// </summary>
        public uint DisplayId { get { return Id + 1; } }
        public int CompareTo(object o) => CompareToEBLAddress(o);
    }
}
