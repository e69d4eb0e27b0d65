/*
 * Wraps one ControlUnit in a container object so that it can be shown as a selected control unit
 * for alarm presentation. It takes its tree node id from the wrapped unit, shows no context menu,
 * cannot be deleted by the user, and sorts by the wrapped unit's Id.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Compiling;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

using System;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Data.Units
{
  public class AlarmPresentationSelectedControlUnit : EBLObjectContainer<ControlUnit>, IComparable
  {
    public AlarmPresentationSelectedControlUnit( ControlUnit cu) : base(cu) { }
    public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
    {
      return null;
    }
    public override UInt32 TreeNodeId
    {
      get
      {
        return ContainedEBLObject.TreeNodeId;
      }
    }

    public override Boolean OKToDeleteByUser() { return false; }


    /// <summary>
    /// A null argument sorts before this instance. Otherwise the order is that of the wrapped
    /// control units' Id values.
    /// </summary>
    int IComparable.CompareTo(Object o)
    {
      if (o == null)
      {
        return 1;
      }
      AlarmPresentationSelectedControlUnit A = o as AlarmPresentationSelectedControlUnit;
      return this.ContainedEBLObject.Id.CompareTo(A.ContainedEBLObject.Id);
    }
  }
}
