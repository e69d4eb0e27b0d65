/*
 * Handles faults through its own state machine and does not use the base message-id tables, which
 * it passes as null. A message that implements the clearing interface may empty the list. Any
 * other message creates a fault, which is matched against the stored faults; a new fault is added
 * only if it is Activated or the message is synchronised. The incoming fault's state then picks
 * the handler that is applied to the stored fault. Latch decides whether a serviced fault leaves
 * at once or stays until it is acknowledged.
 */
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
  public class FaultCollection : Collection<IFault>
  {
    private bool _Latch;

    public FaultCollection(string system) 
      : base(system, null, null, null)
    { }
    public bool Latch
    {
      get { return _Latch; }
      set { _Latch = value; }
    }

    public override IFault HandleMessage(IMessage M)
    {
      ICollectionClearingMessage cleaning_message = M as ICollectionClearingMessage;

      // A clearing message always returns null; when ShouldClear is set, ClearItems runs even on
      // an empty list and raises DeviationsCleared.
      if(cleaning_message != null)
      {
        if(cleaning_message.ShouldClear)
          this.ClearItems();

        return null;
      }

      IFault F = M.CreateDeviation(_MsgDevBridge) as IFault;

      if(F == null)
        return null;

      int index = this.FindDeviationIndex(F);
      IFault t = null;
      if(index > -1)
      {
        t = this[index];
      }
      else if(F.State == FaultState.Activated || M.IsSynchronised)
      {
        this.InsertSortedByTimeStamp(F);
        this.FireOnDeviationAdded(F);
        t = F;
      }

      if(t != null)
      {
        // The switch uses the incoming state but acts on the stored fault t. For example, with
        // Latch set, Activated is stored, Serviced marks it, and Acknowledged then removes it.
        switch(F.State)
        {
          case FaultState.Activated:
          this.HandleActivatedFault(t);
          break;

          case FaultState.Serviced:
          this.HandleServicedFault(t);
          break;

          case FaultState.Acknowledged:
          this.HandleAcknowledgedFault(t);
          break;
        }
      }
      

      return t;
    }

    protected void HandleNewFault(IFault theFault)
    {
      this.Add(theFault);
    }

    protected void HandleActivatedFault(IFault theFault)
    {
      if(theFault.State != FaultState.Activated)
      {
        theFault.State = FaultState.Activated;
        this.FireOnDeviationChanged(theFault);
      }
    }

    protected void HandleServicedFault(IFault theFault)
    {
      // Unlatched faults, or latched faults that were already acknowledged, are removed when
      // serviced. A fault newly added in the Serviced state is therefore removed straight away
      // when unlatched.
      if(!this._Latch || theFault.State == FaultState.Acknowledged)
      {
        Remove(theFault);
        FireOnDeviationRemoved(theFault);
      }
      else if(theFault.State == FaultState.Activated && theFault.State != FaultState.Serviced)
      {
        theFault.State = FaultState.Serviced;
        this.FireOnDeviationChanged(theFault);
      }
    }

    protected void HandleAcknowledgedFault(IFault theFault)
    {
      // Acknowledging a serviced fault removes it; other states are marked Acknowledged once, so
      // repeats raise no further event.
      if(theFault.State == FaultState.Serviced)
      {
        Remove(theFault);
        FireOnDeviationRemoved(theFault);
      }
      else if(theFault.State != FaultState.Acknowledged)
      {
        theFault.State = FaultState.Acknowledged;
        this.FireOnDeviationChanged(theFault);
      }
    }

    /// <summary>
    /// Each Find method scans in list order and returns the first fault of that type whose key
    /// fields all match, or null.
    /// </summary>
    public ControlUnitFault FindControlUnitFault(int controlunit, G3.Types.eControlUnitFaultType faultType)
    {
      for(int i = 0; i < base.Items.Count; i++)
      {
        IFault F = base.Items[i];
        if(F is ControlUnitFault)
        {
          ControlUnitFault f = (ControlUnitFault)F;
          if(f.ControlUnit == controlunit && f.FaultType == faultType)
            return f;
        }
      }

      return null;
    }

    public LoopUnitFault FindLoopUnitFault(ZENRELIA.Types.TechnicalNumber tnr, G3.Types.eLoopUnitFaultType type)
    {
      for(int i = 0; i < base.Items.Count; i++)
      {
        IFault F = base.Items[i];
        if(F is LoopUnitFault)
        {
          LoopUnitFault f = (LoopUnitFault)F;
          if(f.TechNo == tnr && f.FaultType == type)
            return f;
        }
      }

      return null;
    }

    public NMASTExpansionBoardFault FindNMASTExpansionBoardFault(int controlunit, int board, ZENRELIA.Types.eNMASTExpansionBoardFaultType type)
    {
      for(int i = 0; i < base.Items.Count; i++)
      {
        IFault F = base.Items[i];
        if(F is NMASTExpansionBoardFault)
        {
          NMASTExpansionBoardFault f = (NMASTExpansionBoardFault)F;
          if(f.ControlUnit == controlunit && f.ExpansionBoard == board && f.FaultType == type)
            return f;
        }
      }

      return null;
    }

    public RestartFault FindRestartFault(int controlunit, ZENRELIA.Types.eRestartCause cause)
    {
      for(int i = 0; i < base.Items.Count; i++)
      {
        IFault F = base.Items[i];
        if(F is RestartFault)
        {
          RestartFault f = (RestartFault)F;
          if(f.ControlUnit == controlunit && f.Cause == cause)
            return f;
        }
      }
      return null;
    }
  }
}
