using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace Solrovia.Classes
{ 
    /// <summary>
    /// This class implementes a KeyedList class. It is based on the Collection (Of T) class and therefore is fully functional as generic collections with a minimum of additional members to complete the interface.
    /// To implement a Keyed List class simply derive from this class and supply the type names of the key (first) and item (second). The second type passed must be derived from the KeyedItemBase (of T) class
    /// and must implement the first type as the key. 
    /// </summary>
    /// <typeparam name="TKey">The key type</typeparam>
    [DataContract]
    public abstract class KeyedItemBase<TKey>
    {
        /// <summary>
        /// The key storage for this keyed item. Derived classes must initialise this field with their key value
        /// </summary>
        protected TKey KeyField { get; set; }

        /// <summary>
        /// Returns the key of this instance.
        /// </summary>
        /// <returns></returns>
        public virtual TKey GetKey()
        {
            // KeyedCollection reads the key through this when an item is added, so changing the
            // key of an item already in a collection leaves it filed under the old key.
            return KeyField;
        }
    }

    /// <summary>
    /// Generalised keyed collection class that is aware of the underlying collection key type
    /// </summary>
    /// <typeparam name="TKey">The collection key type</typeparam>
    /// <typeparam name="TItem">The collection item type</typeparam>
    [CollectionDataContract]
    public class KeyedItemCollection<TKey, TItem> : KeyedCollection<TKey, TItem> where TItem : KeyedItemBase<TKey>
    {
        /// <summary>
        /// Create a new instance of this class
        /// </summary>
        public KeyedItemCollection():base()
        {
        }


        /// <summary>
        /// Create a new instance of this class
        /// </summary>
        /// <param name="comparer">Comparer class to compare two keys</param>
        public KeyedItemCollection(IEqualityComparer<TKey> comparer):base(comparer)
        {
        }



        /// <summary>
        /// Retrieves the key from an item.
        /// </summary>
        /// <param name="item">The item</param>
        /// <returns>The key</returns>
        protected override TKey GetKeyForItem(TItem item)
        {
            // An item with a null key is stored in the list but never in the lookup dictionary, so
            // Find cannot return it.
            return item.GetKey();
        }

        /// <summary>
        /// Adds a range of items to the collection. If any key is equivalent to an existing item an exception is trown.
        /// </summary>
        /// <param name="items">The range of items to add</param>
        public void AddRange(IEnumerable<TItem> items)
        {
            // Items are added one by one; a duplicate key throws partway and leaves the earlier
            // items added.
            foreach (var item in items)
                Add(item);
        }

        /// <summary>
        /// Adds a range of items to the collection. If any key is equivalent to an existing item an exception is trown.
        /// </summary>
        /// <param name="items">The items to add</param>
        public void AddRange(params TItem[] items)
        {
            foreach (var item in items)
                Add(item);
        }

        /// <summary>
        /// Removes a range of items from the collection
        /// </summary>
        /// <param name="items">The items to remove</param>
        public void RemoveRange(IEnumerable<TItem> items)
        {
            // Removal is by key, so any item sharing the key is removed, not only this instance; a
            // missing key is ignored.
            foreach (var item in items)
                Remove(item.GetKey());
        }

        /// <summary>
        /// Removes a range of items from the collection
        /// </summary>
        /// <param name="items">The items to remove</param>
        public void RemoveRange(params TItem[] items)
        {
            foreach (var item in items)
                Remove(item.GetKey());
        }

        /// <summary>
        /// Sets (adds or replaces) an item in the collection, replacing any item with the same key.
        /// </summary>
        /// <param name="item">The item to set</param>
        public void Set(TItem item)
        {
            // Removing first avoids the duplicate-key exception from Add; the replacement goes to
            // the end of the list, not the old position.
            if (Contains(item.GetKey()))
                Remove(item.GetKey());
            Add(item);
        }

        /// <summary>
        /// Searches for and returns an item with the given key. This method differs from the this[key] method in that it will return default for the item instead of throwing an exception if the item with the key is not found.
        /// </summary>
        /// <param name="key">The key of the item to retrieve</param>
        /// <returns>The item or default if it is not found</returns>
        public TItem Find(TKey key)
        {
            TItem item = default(TItem);

            // KeyedCollection creates its dictionary only once items exist (or past its creation
            // threshold), so it can be null on an empty collection; a null key would make
            // TryGetValue throw.
            if (Dictionary != null && key != null)
                Dictionary.TryGetValue(key, out item);

            return item;
        }

        /// <summary>
        /// Returns the item at the given position/index in the list. This method is equivalent to the default [index] property of the list and wraps it providing a typed return value.
        /// </summary>
        /// <param name="index">The index of the item to retrieve</param>
        /// <returns>Returns the value at the specified index</returns>
        public TItem ItemAt(int index)
        {
            // Reads the inner list directly; an out-of-range index throws
            // ArgumentOutOfRangeException.
            return Items[index];
        }

        /// <summary>
        /// Finds the index of the given item key.
        /// </summary>
        /// <param name="key">The key of the item to find</param>
        /// <returns>The item index</returns>
        public int IndexOf(TKey key)
        {
            // The indexer throws KeyNotFoundException for an unknown key rather than returning -1.
            return IndexOf(this[key]);
        }

        /// <summary>
        /// Returns a collection of the keys of the collection
        /// </summary>
        /// <returns></returns>
        public ICollection<TKey> GetKeys() => Dictionary?.Keys ?? new List<TKey>();

        /// <summary>
        /// Returns a collection of the item values of the collection.
        /// </summary>
        /// <returns></returns>
        public IList<TItem> GetItems()
        {
            // This is the live inner list; changing it directly bypasses key tracking and leaves
            // the dictionary out of step.
            return Items;
        }

        /// <summary>
        /// Sorts the collection based on an IComparer class.
        /// </summary>
        /// <param name="comparer">The item comparer class</param>
        public void Sort(IComparer<TItem> comparer)
        {
            (Items as List<TItem>).Sort(comparer);
        }


        /// <summary>
        /// Sorts the collection based on a comparison delegate that accepts two items of TItem and performs an item comparison, return an integer containing the sort result. 
        /// </summary>
        /// <param name="comparison">The comparison delegate that takes two items as above</param>
        public void Sort(Comparison<TItem> comparison)
        {
            (Items as List<TItem>).Sort(comparison);
        }


        /// <summary>
        /// Executes the given action for each item in the list.
        /// </summary>
        /// <param name="action">The action to execute</param>
        public void ForEach(Action<TItem> action)
        {
            // Modifying the collection inside the action makes the enumerator throw.
            foreach (var item in this)
                action(item);
        }
    }


    /// <summary>
    /// A concrete name/value pair class to implement a lookup list item
    /// </summary>
    /// <remarks>
    /// This class inherits from KeyedItemBase and is therefore aware of its own index key.
    /// </remarks>
    [DataContract]
    public class LookupItem<TKey, TValue> : KeyedItemBase<TKey>
    {
        /// <summary>
        /// Gets and sets the lookup item name/key field
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public TKey Key { get { return KeyField; } set { KeyField = value; } }

        /// <summary>
        /// Gets and sets the lookup item value field.
        /// </summary>
        [DataMember]
        public TValue Value { get; set; }

        /// <summary>
        /// Returns the display text for this item
        /// </summary>
        public string DisplayText { get { return $"({Key}) {Value}"; } }

        /// <summary>
        /// Implement the ToString method to return the display text
        /// </summary>
        /// <returns>Item string</returns>
        public override string ToString()
        {
            return DisplayText;
        }

    }

    /// <summary>
    /// Defines a lookup list
    /// </summary>
    [CollectionDataContract]
    public class LookupList<TKey, TValue> : KeyedItemCollection<TKey, LookupItem<TKey, TValue>>
    {
        /// <summary>
        /// Creates a customized instance of a lookup list filled from an item list (uses the AddRange method).
        /// </summary>
        /// <param name="items">The items to add to the collection</param>
        [SuppressMessage("Microsoft.Naming", "1710")]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public LookupList(IEnumerable<LookupItem<TKey, TValue>> items)
        {
            // A null items argument throws, and a duplicate key throws with the earlier items
            // already added.
            AddRange(items);
        }

        /// <summary>
        /// Create a LookupList class
        /// </summary>
        public LookupList():base()
        {
        }

        /// <summary>
        /// Returns an enumerable to the list keys.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public IEnumerable<TKey> Keys
        {
            get
            {
                // Lazily enumerated in list order, so changing the collection while iterating
                // throws.
                foreach (var item in this)
                    yield return item.Key;
            }
        }

        /// <summary>
        /// Returns a collection of the item values of the collection.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public IEnumerable<TValue> Values
        {
            get
            {
                foreach (var item in this)
                    yield return item.Value;
            }
        }

        /// <summary>
        /// Adds a new item to the collection based on the supplied key and value. A LookupItem object that wraps both the key and value is added to the list.
        /// </summary>
        /// <param name="key">The key value to use for the item added</param>
        /// <param name="value">The value to store</param>
        /// <returns>An instance of the keyed item class - useful if more properties need to be set after the item has been created</returns>
        public LookupItem<TKey, TValue> Add(TKey key, TValue value)
        {
            // Key and Value are set before Add, since the key is read when the item is inserted.
            var item = new LookupItem<TKey, TValue>()
            {
                Key = key,
                Value = value
            };

            Add(item);

            return item;
        }

        /// <summary>
        /// Returns the given value from the collection matching the supplied key else a key not found exception is thrown.
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The value</returns>
        public TValue GetValue(TKey key)
        {
            var item = Find(key);

            // A stored item is never null, so a null result here means the key is absent or null.
            if (item != null)
                return item.Value;
            else
                throw new KeyNotFoundException();
        }

        /// <summary>
        /// Returns a the given value from the collection matching the supplied key else returns default(TValue) if the key is not found.
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The value</returns>
        public TValue GetValueOrDefault(TKey key)
        {
            // A found item with a default value is indistinguishable from a missing key.
            var item = Find(key);

            if (item != null)
                return item.Value;
            else
                return default(TValue);
        }
    }
}
