/*
 * Adds IEditableObject transactions to an EBL collection whose items are editable themselves.
 * BeginEdit builds a shadow collection holding the same item references and starts an edit on each
 * item. CancelEdit restores the item list from the shadow and cancels each item's edit. EndEdit
 * commits each item's edit and drops the shadow.
 */
using System.ComponentModel;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class EditableEBLObjectCollection<T> : EBLObjectCollection<T>, IEditableObject where T : EBLObject,IEditableObject
    {
        #region Constructors
        public EditableEBLObjectCollection(string Name, uint Id, EBLObject theParent, bool RequireUniqueId, string IdExistPattern)
            : base(Name, Id, theParent, RequireUniqueId, IdExistPattern)
        {
        }

        public EditableEBLObjectCollection(string Name, uint Id, EBLObject theParent, uint MaxCount, string CollectionOverflowPattern)
            : base(Name, Id, theParent, MaxCount, CollectionOverflowPattern)
        {
        }

        public EditableEBLObjectCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, bool RequireUniqueId, string IdExistPattern, string IdOutOfRangePattern)
            : base(Name, Id, theParent, MinId, MaxId, RequireUniqueId, IdExistPattern, IdOutOfRangePattern)
        {
        }

        public EditableEBLObjectCollection(string Name,uint Id,EBLObject theParent, uint MinId, uint MaxId, uint MaxCount, bool RequireUniqueId, string IdExistPattern, string IdOutOfRangePattern, string CollectionOverflowPattern)
            : base(Name,Id,theParent,MinId, MaxId, MaxCount,RequireUniqueId,IdExistPattern,IdOutOfRangePattern,CollectionOverflowPattern)
        {
        }
       
        #endregion

        #region IEditableObject

        /// <summary>
        /// Shadow built by BeginEdit; it is null when no edit has started or after EndEdit.
        /// </summary>
        private EditableEBLObjectCollection<T> _IEditableObjectCopy;

        /// <summary>
        /// The shadow copies every limit and message pattern, so it matches this collection's
        /// settings. Items go into _Items directly and each one starts its own edit.
        /// </summary>
        public void BeginEdit()
        {
            _IEditableObjectCopy = new EditableEBLObjectCollection<T>(this.Name, this.Id, this._Parent, this._MinId, this._MaxId, this._MaxCount, this._RequireUniqueId, this._IdExistPattern, this._IdOutOfRangePattern,this._CollectionOverflowPattern);
            foreach (T b in _Items)
            {
                _IEditableObjectCopy._Items.Add(b);
                b.BeginEdit();
            }
        }

        /// <summary>
        /// Clear drops items added since BeginEdit, and the shadow's items are put back in their
        /// original order. Nothing happens when no edit is open.
        /// </summary>
        public void CancelEdit()
        {
            if (_IEditableObjectCopy != null)
            {
                this.Clear();
                foreach (T b in _IEditableObjectCopy._Items)
                {
                    _Items.Add(b);
                    ((EBLObject)b).CancelEdit();
                }
            }
        }

        /// <summary>
        /// Only the items present at BeginEdit get EndEdit; items added since then are not touched.
        /// </summary>
        public void EndEdit()
        {
            if (_IEditableObjectCopy == null)
            {
                return;
            }
            foreach (T b in _IEditableObjectCopy._Items)
            {
                ((EBLObject)b).EndEdit();
            }
            _IEditableObjectCopy = null;

        }

        #endregion
    }
}
