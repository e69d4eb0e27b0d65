/*
 * A binding list of deviations, kept in timestamp order and driven by incoming messages. The
 * constructor sorts three tables of message ids. HandleMessage then sorts each message into clear,
 * insert or remove by its ExtendedId, changes the list and raises the matching event. It checks
 * clear first, then insert, then remove, so an id listed in two tables takes the earlier meaning.
 * Subclasses reuse FindDeviationIndex, InsertSortedByTimeStamp and the Fire helpers, and every
 * deviation is created through the shared MsgDevBridge.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IMsgDev;


namespace BRARINIA.ZENRELIA.G3.Deviation
{
  public class Collection<T> :
    PropertySortedBindingList<T> 
    where T : IDeviation
  {
    /// <summary>
    /// Id tables are sorted in place by the constructor so that the Is...Message checks can binary
    /// search them; a null table matches no message.
    /// </summary>
    private ushort[] _InsertMessages;
    private ushort[] _RemoveMessages;
    private ushort[] _ClearMessages;

    #region DEVIATION EVENTS // ----------------------------------------------
    /// <summary>
    /// Raised from ClearItems only after the base list has been emptied, so handlers see an empty
    /// collection.
    /// </summary>
    public event CollectionClearedEventHandler DeviationsCleared
    {
      add { this._DeviationsCleared += value; }
      remove { this._DeviationsCleared -= value; }
    }
    protected event CollectionClearedEventHandler _DeviationsCleared;

    public event CollectionChangedEventHandler DeviationAdded
    {
      add { this._DeviationAdded += value; }
      remove { this._DeviationAdded -= value; }
    }
    protected event CollectionChangedEventHandler _DeviationAdded;
    /// <summary>
    /// The Fire helpers do nothing when there are no subscribers, and they always build the event
    /// args with false as the second argument.
    /// </summary>
    protected void FireOnDeviationAdded(IDeviation dev)
    {
      if(this._DeviationAdded != null)
        this._DeviationAdded(this, new CollectionChangedEventArgs(dev, false));
    }
    public event CollectionChangedEventHandler DeviationRemoved
    {
      add { this._DeviationRemoved += value; }
      remove { this._DeviationRemoved -= value; }
    }
    protected event CollectionChangedEventHandler _DeviationRemoved;
    protected void FireOnDeviationRemoved(IDeviation dev)
    {
      if(this._DeviationRemoved != null)
        this._DeviationRemoved(this, new CollectionChangedEventArgs(dev, false));
    }
    public event CollectionChangedEventHandler DeviationChanged
    {
      add { this._DeviationChanged += value; }
      remove { this._DeviationChanged -= value; }
    }
    protected event CollectionChangedEventHandler _DeviationChanged;

    protected void FireOnDeviationChanged(IDeviation dev)
    {
      if(this._DeviationChanged != null)
        this._DeviationChanged(this, new CollectionChangedEventArgs(dev, false));
    }
    #endregion

    #region PROPERTIES // ---------------------------------------------------
    public IMsgDevBridge MsgDevBridge
    {
      get { return this._MsgDevBridge; }
      set { this._MsgDevBridge = value; }
    }
    protected IMsgDevBridge _MsgDevBridge;
    #endregion

    #region METHODS // ------------------------------------------------------
    /// <summary>
    /// Removes all deviations with the specified origin
    /// </summary>
    /// <param name="origin">ID of a fire control unit</param>
    public void RemoveDeviationsWithOrigin(int origin)
    {
      // i advances only when the item at i is kept, because RemoveAt shifts later items down; for
      // origins [5,5,7] and origin 5, index 0 is removed twice, then i becomes 1 and the loop
      // ends.
      int i = 0;
      while(i < base.Count)
      {
        if(base[i].Origin == origin)
        {
          T devToRemove = base[i];
          base.RemoveAt(i);
          // The removed event is raised after removal, once for each matching deviation.
          this.FireOnDeviationRemoved(devToRemove);
        }
        else
        {
          i++;
        }
      }
    }
    #endregion

    public string EBLSystem { get; private set; }

    public bool ClearOnSync
    {
      get;
      set;
    }

    /// <summary>
    /// With this constructor all three id tables stay null, so the base HandleMessage matches no
    /// message and returns default, and EBLSystem stays null.
    /// </summary>
    public Collection()
    {
      _MsgDevBridge = null;
    }

    public Collection(string system, ushort[] insertMessages, ushort[] removeMessages, ushort[] clearMessages)
    {
      AllowEdit = false;
      AllowNew = false;
      AllowRemove = true;

      _MsgDevBridge = null;
      EBLSystem = system;
      _InsertMessages = insertMessages;
      _RemoveMessages = removeMessages;
      _ClearMessages = clearMessages;

      // Array.Sort reorders the caller's arrays themselves, not copies of them.
      if(_InsertMessages != null)
        Array.Sort<ushort>(_InsertMessages);

      if(_RemoveMessages != null)
        Array.Sort<ushort>(_RemoveMessages);

      if(_ClearMessages != null)
        Array.Sort<ushort>(_ClearMessages);
    }

    protected bool IsInsertMessage(IMessage M)
    {
      // BinarySearch returns a non-negative index only on a hit; it needs the array sorted, which
      // the constructor ensures.
      return _InsertMessages != null && Array.BinarySearch(_InsertMessages, M.ExtendedId) > -1;
    }

    protected bool IsRemoveMessage(IMessage M)
    {
      return _RemoveMessages != null && Array.BinarySearch(_RemoveMessages, M.ExtendedId) > -1;
    }

    protected bool IsClearMessage(IMessage M)
    {
      return _ClearMessages != null && Array.BinarySearch(_ClearMessages, M.ExtendedId) > -1;
    }

    protected int FindDeviationIndex(T t)
    {
      // IndexOf matches by equality, so a freshly created deviation finds a stored one only if the
      // two compare equal.
      return IndexOf(t);
    }

    #region METHODS // ================================================================

    protected override void ClearItems()
    {
      base.ClearItems();

      if(this._DeviationsCleared != null)
        this._DeviationsCleared(this);
    }

    public virtual T HandleMessage(IMessage M)
    {
      if(this.IsClearMessage(M))
      {
        // An empty list is not cleared, so no DeviationsCleared event fires for it; a clear
        // message returns default either way.
        if(this.Count > 0)
          this.ClearItems();
        return default(T);
      }
      if(this.IsInsertMessage(M))
      {
        T dev = (T)M.CreateDeviation(_MsgDevBridge);

        // If the message yields no deviation, nothing changes.
        if(dev == null)
          return default(T);

        int index = this.FindDeviationIndex(dev);

        if(index == -1)
        {
          this.InsertSortedByTimeStamp(dev);
          this.FireOnDeviationAdded(dev);
          return dev;
        }
        else
        {
          // Known deviation: its new data is assigned onto the stored item, the changed event
          // carries the newly created object, and the stored item is returned.
          T t = this[index];
          t.Assign(dev);
          if(this._DeviationChanged != null)
            this._DeviationChanged(this, new CollectionChangedEventArgs(dev, false));
          return this[index];
        }
      }
      if(this.IsRemoveMessage(M))
      {
        T dev = (T)M.CreateDeviation(_MsgDevBridge);
        // A remove message for a deviation that is not in the list falls through and returns
        // default.
        if(this.FindDeviationIndex(dev) > -1)
        {
          this.Remove(dev);
          this.FireOnDeviationRemoved(dev);
          return dev;
        }
      }
      return default(T);
    }

    /// <summary>
    /// Inserts before the first item whose timestamp is strictly later, so equal timestamps keep
    /// arrival order; for [1,3,5] a new 3 goes at index 2, giving [1,3,3,5], and with no later item
    /// it is appended.
    /// </summary>
    protected void InsertSortedByTimeStamp(T t)
    {
      int index = -1;
      for(int i = 0; index == -1 && i < this.Items.Count; i++)
      {
        if(((IDeviation)this.Items[i]).TimeStamp > t.TimeStamp)
        {
          index = i;
        }
      }
      if(index == -1)
      {
        this.Add(t);
      }
      else
      {
        this.Insert(index, t);
      }
    }
    #endregion
  }
}
