/*
 * A list of child objects that is itself an EBLObject, so it can sit in the object tree as a named
 * node. The constructor chosen decides three optional rules: an inclusive id range, a maximum
 * count, and unique ids. Add, AddRange, Insert and Replace do not check those rules. Callers are
 * expected to run ValidateForAdd or ValidateForReplace first. Those throw a UserErrorException
 * built from the stored message patterns. SuggestId finds a free id inside the range. Clone and
 * Assign copy the settings, and also the items, from another collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class EBLObjectCollection<T> : EBLObject, IEnumerable<T> where T : EBLObject
    {
        /// <summary>
        /// These flags and limits are set by the constructors. Clone and Assign also copy some of
        /// them, and derived classes can reach them because they are protected.
        /// </summary>
        protected bool _CountLimited;
        protected bool _IdLimited;
        protected bool _RequireUniqueId;
        protected uint _MinId;
        protected uint _MaxId;
        protected uint _MaxCount;
        protected string _IdExistPattern;
        protected string _IdOutOfRangePattern;
        protected string _CollectionOverflowPattern;
        protected List<T> _Items = new List<T>();

        public List<T> Items => _Items;

        public string IdExistPattern => _IdExistPattern;

        public string IdOutOfRangePattern => _IdOutOfRangePattern;

        public string CollectionOverflowPattern => _CollectionOverflowPattern;

        /// <summary>
        /// Only the constructors that take MaxCount set it. With every other constructor it stays
        /// 0, and the collection is hidden from the tree.
        /// </summary>
        public override bool ShowInTreeView => base.ShowInTreeView && _MaxCount != 0;

        /// <summary>
        /// The id-out-of-range and overflow patterns stay null here. That is harmless only while
        /// the matching limits are off.
        /// </summary>
        public EBLObjectCollection()
            : base("", 0, null)
        {
            _MinId = 0;
            _MaxId = 0;
            _IdLimited = false;
            _CountLimited = false;
            _RequireUniqueId = false;
            _IdExistPattern = "";
        }

        /// <summary>
        /// A collection with neither an id range nor a count limit, that allows repeated ids.
        /// </summary>
        public EBLObjectCollection(string Name, uint Id = 0, EBLObject theParent = null)
            : this(Name, Id, theParent, false, string.Empty)
        {
        }

        public EBLObjectCollection(string Name, uint Id, EBLObject theParent, bool RequireUniqueId, string IdExistPattern)
            : base(Name, Id, theParent)
        {
            _MinId = 0;
            _MaxId = 0;
            _IdLimited = false;
            _CountLimited = false;
            _RequireUniqueId = RequireUniqueId;
            _IdExistPattern = IdExistPattern;
        }

        public EBLObjectCollection(string Name, uint Id, EBLObject theParent, uint MaxCount, string CollectionOverflowPattern)
            : base(Name, Id, theParent)
        {
            _MinId = 0;
            _MaxId = 0;
            _MaxCount = MaxCount;
            _IdLimited = false;
            _CountLimited = true;
            _RequireUniqueId = false;
            _IdExistPattern = string.Empty;
            _IdOutOfRangePattern = string.Empty;
            _CollectionOverflowPattern = CollectionOverflowPattern;
        }

        public EBLObjectCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, bool RequireUniqueId,
            string IdExistPattern, string IdOutOfRangePattern)
            : base(Name, Id, theParent)
        {
            _MinId = MinId;
            _MaxId = MaxId;
            _IdLimited = true;
            _CountLimited = false;
            _RequireUniqueId = RequireUniqueId;
            _IdExistPattern = IdExistPattern;
            _IdOutOfRangePattern = IdOutOfRangePattern;
        }

        public EBLObjectCollection(string Name, uint Id, EBLObject theParent, uint MinId, uint MaxId, uint MaxCount, bool RequireUniqueId,
            string IdExistPattern, string IdOutOfRangePattern, string CollectionOverflowPattern)
            : base(Name, Id, theParent)
        {
            _MinId = MinId;
            _MaxId = MaxId;
            _MaxCount = MaxCount;
            _IdLimited = true;
            _CountLimited = true;
            _RequireUniqueId = RequireUniqueId;
            _IdExistPattern = IdExistPattern;
            _IdOutOfRangePattern = IdOutOfRangePattern;
            _CollectionOverflowPattern = CollectionOverflowPattern;
        }

        public virtual bool IdExist(T Ob)
        {
            return IdExist(Ob.Id);
        }

        /// <summary>
        /// Scans the items in order, so the time grows with the number of items.
        /// </summary>
        public virtual bool IdExist(uint Id)
        {
            foreach (T Ob in _Items)
                if (Ob.Id == Id)
                    return true;
            return false;
        }

        public virtual bool IdInRange(T Ob)
        {
            // Both ends of the range are included. When ids are not limited, every id is in range.
            return !_IdLimited || Ob.Id >= _MinId && Ob.Id <= _MaxId;
        }

        public uint SuggestId()
        {
            // The search starts at _MinId when ids are limited and at 0 otherwise.
            return _IdLimited ? SuggestIdAfter(_MinId) : SuggestIdAfter(0);
        }

        public virtual uint SuggestIdAfter(uint Id)
        {
            // Capping the search at 0xFFFFFFFE means BAD_ID can never be a real suggestion. It
            // also means i++ cannot wrap past the largest uint while ids are not limited.
            const uint NO_LIMIT = 0xFFFFFFFE;
            const uint BAD_ID = 0xFFFFFFFF;
            uint TopId = _IdLimited ? _MaxId : NO_LIMIT;
            // The given Id is itself a candidate, and the first unused value wins. Example: range
            // 1 to 3 with ids 1 and 2 taken gives 3. If 1 to 3 are all taken, or the start is
            // above the top, the result is BAD_ID.
            for (uint i = Id; i <= TopId; i++)
                if (!IdExist(i))
                    return i;
            return BAD_ID;
        }

        /// <summary>
        /// This functions returns SuggestIdAfter by default, but can be overwritten to return a custom ID
        /// for instance DisplayUnits has special handling when editing an area of indexed objects
        /// </summary>
        public virtual uint SuggestIdAfter(T t, uint Id)
        {
            return SuggestIdAfter(Id);
        }

        public void Add(T t)
        {
            // Adds the item with no checks. Call ValidateForAdd first to apply the collection's
            // rules.
            _Items.Add(t);
        }

        public void AddRange(T[] tArray)
        {
            _Items.AddRange(tArray);
        }

        public void Insert(int index, T item)
        {
            _Items.Insert(index, item);
        }

        public bool Remove(T t)
        {
            return _Items.Remove(t);
        }

        public void RemoveAt(int index)
        {
            _Items.RemoveAt(index);
        }

        /// <summary>
        /// Swaps in New at every position that holds Old. The result is true if at least one
        /// position was changed.
        /// </summary>
        public bool Replace(T Old, T New)
        {
            bool replaced = false;
            for (int i = 0; i < _Items.Count; i++)
                if (_Items[i] == Old)
                {
                    _Items[i] = New;
                    replaced = true;
                }
            return replaced;
        }

        public int Count => _Items.Count;

        public void Clear()
        {
            _Items.Clear();
        }

        public T this[int index] => _Items[index];

        public void Sort()
        {
            // Uses the default comparer for T. If the list has more than one item, T must be
            // comparable, or List.Sort throws an InvalidOperationException.
            _Items.Sort();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public T[] ToArray()
        {
            return _Items.ToArray();
        }

        /// <summary>
        /// Checks in this order: count, then range, then unique id. The first rule that fails
        /// throws, and nothing is added.
        /// </summary>
        public virtual void ValidateForAdd(T Ob)
        {
            ThrowIfCollectionOverflow();
            ThrowIfIdOutOfRange(Ob);
            ThrowIfIdExist(Ob);
        }

        public void ThrowIfIdExist(T Ob)
        {
            if (_RequireUniqueId == true && IdExist(Ob) == true)
                throw new UserErrorException(string.Format(_IdExistPattern, Ob.Id));
        }

        public void ThrowIfIdOutOfRange(T Ob)
        {
            if (IdInRange(Ob) == false)
                throw new UserErrorException(string.Format(_IdOutOfRangePattern, _MinId, _MaxId));
        }

        public void ThrowIfCollectionOverflow()
        {
            // Throws once the collection is already full. Example: with a maximum of 10 and Count
            // of 10, adding one more fails.
            if (_CountLimited && Count == _MaxCount)
                throw new UserErrorException(string.Format(_CollectionOverflowPattern, _MaxCount));
        }

        public void ThrowIfCollectionOverflow(T[] Ob)
        {
            // Counts the whole batch. Example: with a maximum of 10, Count of 8 and 3 new items,
            // 11 > 10 throws.
            if (_CountLimited && Count + Ob.Length > _MaxCount)
                throw new UserErrorException(string.Format(_CollectionOverflowPattern, _MaxCount));
        }

        public virtual void ValidateForAdd(T[] Ob)
        {
            ThrowIfCollectionOverflow(Ob);
            // Each id is checked against the items already present, not against the other items in
            // the same batch.
            foreach (T t in Ob)
            {
                ThrowIfIdOutOfRange(t);
                ThrowIfIdExist(t);
            }
        }

        /// <summary>
        /// Check that the new object has unique id, and that it is within range
        /// </summary>
        public virtual void ValidateForReplace(T OldOb, T NewOb)
        {
            // A range error on NewOb throws before the list is touched. Removing OldOb for the
            // uniqueness check lets NewOb keep OldOb's own id. Both paths then put OldOb back at
            // the same index, so the list is unchanged when this method returns or throws.
            int index = _Items.IndexOf(OldOb);
            if (index < 0)
                throw new ArgumentException("Object does not exist to replace in collection.");
            ThrowIfIdOutOfRange(NewOb);
            //Remove old ob from collection temporarily, to allow elements without id change
            _Items.RemoveAt(index);
            if (_RequireUniqueId == true && IdExist(NewOb) == true)
            {
                //Reinsert
                _Items.Insert(index, OldOb);
                throw new UserErrorException(string.Format(_IdExistPattern, NewOb.Id));
            }
            //Reinsert
            _Items.Insert(index, OldOb);
        }

        public int IndexOf(T t)
        {
            return _Items.IndexOf(t);
        }

        public T Find(uint Id)
        {
            // Returns the first match, or null when no item has that id or name.
            return _Items.Find(x => x.Id == Id);
        }

        public T Find(string Name)
        {
            return _Items.Find(x => x.Name == Name);
        }

        /// <summary>
        /// Every item is cloned and cast back to T. The copy is always the base collection type,
        /// even when this object belongs to a derived class.
        /// </summary>
        public override EBLObject Clone()
        {
            // Always uses the full constructor, then copies the id limit and count limit flags
            // from this collection.
            EBLObjectCollection<T> C = new EBLObjectCollection<T>(Name, Id, Parent,
                _MinId, _MaxId, _MaxCount, _RequireUniqueId, _IdExistPattern, _IdOutOfRangePattern, _CollectionOverflowPattern);
            C._IdLimited = _IdLimited;
            C._CountLimited = _CountLimited;
            foreach (T It in _Items)
                C.Add((T)It.Clone());
            return C;
        }

        public override void Assign(EBLObject O)
        {
            base.Assign(O);
            // The cast throws if O is not a collection of the same T. The settings are copied
            // before the size check, so they are already overwritten if that check throws. The two
            // limit flags are not copied. The items themselves are not replaced: each one is
            // assigned in place from the item at the same index.
            var C = (EBLObjectCollection<T>)O;
            _MinId = C._MinId;
            _MaxId = C._MaxId;
            _MaxCount = C._MaxCount;
            _RequireUniqueId = C._RequireUniqueId;
            _IdExistPattern = C._IdExistPattern;
            _IdOutOfRangePattern = C._IdOutOfRangePattern;
            _CollectionOverflowPattern = C._CollectionOverflowPattern;
            if (Count != C.Count)
                throw new ArgumentException("Assigning lists of different sizes is not supported.");
            for (int i = 0; i < Count; i++)
            {
                this[i].Assign(C[i]);
            }
        }

        public void DumpToTrace()
        {
            // Writes to the System.Diagnostics trace listeners: a header with the type, name and
            // id, then each item's ToString.
            System.Diagnostics.Trace.WriteLine("_____________________________________________________");
            System.Diagnostics.Trace.WriteLine(GetType().ToString());
            System.Diagnostics.Trace.WriteLine(Name + ": " + Id);
            System.Diagnostics.Trace.WriteLine("_____________________________________________________");
            foreach (T Ob in _Items)
                System.Diagnostics.Trace.WriteLine(Ob.ToString());
            System.Diagnostics.Trace.WriteLine("_____________________________________________________");
            System.Diagnostics.Trace.WriteLine("                                                     ");
            System.Diagnostics.Trace.WriteLine("                                                     ");
        }

        /// <summary>
        /// Uses the parent's name, so Parent must be set.
        /// </summary>
        public override string HierarchicalIdName => Parent.HierarchicalIdName;

        public void Swap(int first, int second)
        {
            // Both indexes must be valid, or the list indexer throws ArgumentOutOfRangeException.
            T temp = _Items[first];
            _Items[first] = _Items[second];
            _Items[second] = temp;
        }

    }
}
