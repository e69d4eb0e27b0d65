/*
 * Loop-unit collection in which a unit occupies every address in its Addresses list, so uniqueness
 * and range are checked over all of them. A Repeater4585 counts as its first address plus every
 * unit in its own nested LoopUnits, so the checks recurse into repeaters. For the six listed unit
 * classes, 128 is subtracted from each address before addresses are compared for uniqueness.
 */
using System;
using BRARINIA.ZENRELIA.Types;
namespace BRARINIA.ZENRELIA.Data.Units
{
    public class LoopUnitCollection : EBLObjectCollection<LoopUnit>
    {
        #region Constructors
        public LoopUnitCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, bool RequireUniqueId, string IdExistPattern, string IdOutOfRangePattern)
            : base(Name, Id, theParent, MinId, MaxId, RequireUniqueId, IdExistPattern, IdOutOfRangePattern)
        {
        }

        public LoopUnitCollection(uint minloopunitid, uint maxloopunitid)
            : base("", 0, null, minloopunitid, maxloopunitid, true, Resources.LoopUnitAddressExistAlready, Resources.LoopUnitAddressMustBeBetween)
        {
        }

        public LoopUnitCollection(string theName, uint theId, EBLObject theParent, uint minloopunitid, uint maxloopunitid)
            : base(theName, theId, theParent, minloopunitid, maxloopunitid, true, Resources.LoopUnitAddressExistAlready, Resources.LoopUnitAddressMustBeBetween)
        {
        }
        #endregion
        #region Protected Functions
        /// <summary>
        /// Returns true if NewLU would share an address with any unit here, including units inside
        /// repeaters.
        /// </summary>
        public override bool IdExist(LoopUnit NewLU)
        {
            foreach (LoopUnit L in _Items)
            {
                if (L is Repeater4585)
                {
                    Repeater4585 LU = (Repeater4585)L;

                    // Every address of the new unit is compared. The units listed below store
                    // their Id plus 128 and take the Id itself, which the first test covers.
                    bool addressClash = LU.Addresses[0] == NewLU.Id;
                    if (!(NewLU is MCP2333 || NewLU is AHD2340_2341 || NewLU is ION2300 || NewLU is OPT2304 || NewLU is ZI12821 || NewLU is ADB2330))
                    {
                        foreach (uint a in NewLU.Addresses)
                        {
                            if (a == LU.Addresses[0])
                            {
                                addressClash = true;
                            }
                        }
                    }

                    // For a repeater, a clash with its first address or with anything in its
                    // nested collection ends the search; otherwise the loop moves to the next unit
                    // without comparing the repeater's other addresses.
                    if (addressClash || LU.LoopUnits.IdExist(NewLU))
                    {
                        return true;
                    }
                    continue;
                }
                // Compares every stored address of L with every address of NewLU, after the 128
                // shift for the listed classes on either side. For example, an MCP2333 storing 130
                // clashes with a plain unit at 2, and two plain units at 130 clash as well.
                foreach (uint u in L.Addresses)
                {
                    foreach (uint u2 in NewLU.Addresses)
                    {

                        uint dupId = u;
                        uint newId = u2;

                        if (L is MCP2333 || L is AHD2340_2341 || L is ION2300 || L is OPT2304 || L is ZI12821 || L is ADB2330)
                        {
                            dupId = u - 128;
                        }

                        if (NewLU is MCP2333 || NewLU is AHD2340_2341 || NewLU is ION2300 || NewLU is OPT2304 || NewLU is ZI12821 || NewLU is ADB2330)
                        {
                            newId = u2 - 128;
                        }

                        if (newId == dupId)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Single-address form used by SuggestIdAfter. For the listed classes, a stored address
        /// matches when it minus 128 equals Id.
        /// </summary>
        public override bool IdExist(uint Id)
        {
            foreach (LoopUnit L in _Items)
            {
                if (L is Repeater4585)
                {
                    Repeater4585 LU = (Repeater4585)L;
                    if (LU.Addresses[0] == Id || LU.LoopUnits.IdExist(Id))
                    {
                        return true;
                    }
                    continue;
                }
                foreach (uint u in L.Addresses)
                {
                    if (L is MCP2333 || L is AHD2340_2341 || L is ION2300 || L is OPT2304 || L is ZI12821 || L is ADB2330)
                    {
                        if (u - 128 == Id)
                        {
                            return true;
                        }
                    }
                    else if (u == Id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Every address must lie within MinId to MaxId, and one address outside fails the whole
        /// unit. Addresses are compared as stored, without the 128 shift.
        /// </summary>
        public override bool IdInRange(LoopUnit LU)
        {
            if (!this._IdLimited)
            {
                return true;
            }
            foreach (uint u in LU.Addresses)
            {
                if (u < this._MinId || u > this._MaxId)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Scans upward from Id for the first free address, and an AMD4300 also needs the next
        /// address free. For example, with 5 taken and 6 and 7 free, Id 5 gives 6; for an AMD4300
        /// with 7 taken, 6 is skipped. Returns 0xFFFFFFFF when nothing fits.
        /// </summary>
        public override uint SuggestIdAfter(LoopUnit LU, uint Id)
        {
            // Without an id limit, the search stops one below UInt32.MaxValue, so i++ can move
            // past max and the loop ends.
            uint max = (uint)(_IdLimited ? _MaxId : UInt32.MaxValue - 1);

            for (uint i = Id; i <= max; i++)
            {
                if (!IdExist(i))
                {
                    if (LU is AMD4300)
                    {
                        if (!IdExist(i + 1))
                        {
                            return i;
                        }
                    }
                    else
                    {
                        return i;
                    }
                }
            }
            return 0xFFFFFFFF;
        }

        #endregion
        #region Public Fucntions

        /// <summary>
        /// Checks each unit's own addresses as stored, before its nested units if it is a repeater,
        /// and returns the first match or null.
        /// </summary>
        public LoopUnit GetLoopUnitWithAddress(uint Address)
        {
            foreach (LoopUnit L in this.Items)
            {
                foreach (uint u in L.Addresses)
                {
                    if (u == Address)
                    {
                        return L;
                    }
                }

                if (L is Repeater4585)
                {
                    LoopUnit l = (L as Repeater4585).GetLoopUnitWithAddress(Address);
                    if (l != null)
                    {
                        return l;
                    }
                }
            }
            return null;
        }
        #endregion
        #region IEBLCollection

        /// <summary>
        /// Removes OldOb for a moment so its own addresses do not clash with NewOb, and checks
        /// uniqueness in the top-level loop's collection, which is the repeater's parent when OldOb
        /// sits inside a repeater. OldOb goes back at the same index whether the check passes or
        /// fails; the replacement itself is done by the caller.
        /// </summary>
        public override void ValidateForReplace(LoopUnit OldOb, LoopUnit NewOb)
        {
            ThrowIfIdOutOfRange(NewOb);
            ILoop loop = OldOb.ParentLoop;
            ILoop OldParent;
            
            if (loop is Repeater4585)
            {
                OldParent = (ILoop)((Repeater4585)loop).Parent;
            }
            else
            {
                OldParent = loop;
            }

            int index = loop.LoopUnits.IndexOf(OldOb);
            if (index < 0)
            {
                // OldOb must be in its own ParentLoop's list; otherwise ArgumentException is
                // thrown and nothing is removed.
                throw new System.ArgumentException("Object does not exist to replace in collection.");
            }
            loop.LoopUnits.RemoveAt(index);
            if (_RequireUniqueId && OldParent.LoopUnits.IdExist(NewOb))
            {
                loop.LoopUnits.Insert(index, OldOb);
                throw new BRARINIA.ZENRELIA.Common.UserErrorException(String.Format(_IdExistPattern, NewOb.Id));
            }
            loop.LoopUnits.Insert(index, OldOb);
        }
        #endregion
    }
}
