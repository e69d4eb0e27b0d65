namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// The loop side of the repeater: the lookups and id suggestions of its sub loop, as Loop has
    /// them for a main loop. Ids are suggested from the lowest loop unit address on.
    /// </summary>
    public partial class Repeater4585
    {
        public bool LoopUnitIdExist(uint id)
        {
            return GetLoopUnitWithAddress(id) != null;
        }

        public bool IOMatrixBoardIdExist(uint id)
        {
            return IOMatrixBoards.IdExist(id);
        }

        /// <summary>
        /// Board addresses are split into blocks of 8 from 0x100, as on a main loop.
        /// </summary>
        public IOMatrixBoard GetIOMatrixBoardWithAddress(uint Address)
        {
            foreach (IOMatrixBoard B in IOMatrixBoards)
                if (B.Id == ((Address - 0x100) / 8))
                    return B;
            return null;
        }

        public IAlarmAcknowledgeFacilityControl FindAAFZone(uint z)
        {
            foreach (object o in LoopUnits)
                if (o is IAlarmAcknowledgeFacilityControl aaf && aaf.AAFCZone == z)
                    return aaf;
            return null;
        }

        public uint SuggestLoopUnitId()
        {
            return LoopUnits.SuggestIdAfter(Document.Constants.MinLoopUnitId);
        }

        public uint SuggestLoopUnitId(LoopUnit LU)
        {
            return LoopUnits.SuggestIdAfter(LU, Document.Constants.MinLoopUnitId);
        }

        public uint SuggestLoopUnitIdAfter(uint id)
        {
            return LoopUnits.SuggestIdAfter(id);
        }

        public uint SuggestLoopUnitIdAfter(LoopUnit LU, uint id)
        {
            return LoopUnits.SuggestIdAfter(LU, id);
        }

        public uint SuggestIOMatrixBoardId()
        {
            return IOMatrixBoards.SuggestId();
        }

        public uint SuggestIOMatrixBoardIdAfter(uint id)
        {
            return IOMatrixBoards.SuggestIdAfter(id);
        }
    }
}
