/*
 * Replaces the base handling for interlockings: a created deviation that matches a stored one is
 * updated in place, and the stored object is used from then on. Insert ids add only unknown
 * deviations. Remove ids drop an entry only when neither its input nor its output is active.
 * Without id tables, only in-place updates happen.
 */
using System.Collections.Generic;

using BRARINIA.ZENRELIA.Deviation;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  public class InterlockingActiveCollection : G3.Deviation.Collection<InterlockingActive>
  {
    #region CONSTRUCTORS // -------------------------------------------------
    /// <summary>
    /// Ids 3000, 3001, 3004 and 3005 insert; 3002 and 3003 remove. There are no clear messages.
    /// </summary>
    /// <summary>A plain list of active interlockings, not fed by messages.</summary>
    public InterlockingActiveCollection()
      : base() { }

    public InterlockingActiveCollection(string system)
      : base(system, new ushort[] { 3000, 3001, 3004, 3005 }, new ushort[] { 3002, 3003 }, null)
    { }



    #endregion
    public override InterlockingActive HandleMessage(IMsgDev.IMessage M)
    {
      InterlockingActive deviation = M.CreateDeviation(this._MsgDevBridge) as InterlockingActive;

      if(deviation != null)
      {
        int index = this.FindDeviationIndex(deviation);
        if(index > -1)
        {
          this[index].Assign(deviation);
          deviation = this[index];
        }

        if(this.IsInsertMessage(M))
        {
          if(index == -1)
          {
            // Add appends the item instead of placing it by timestamp as the base class does.
            this.Add(deviation);
            this.FireOnDeviationAdded(deviation);
          }
        }
        else if(this.IsRemoveMessage(M))
        {
          // An entry that still reports an active input or output stays in the list even after a
          // remove message.
          if(!deviation.InputActive && !deviation.OutputActive)
          {
            base.Remove(deviation);
            this.FireOnDeviationRemoved(deviation);
          }
        }

        return deviation;
      }

      return null;
    }
  }
}
