/*
 * Models a disablement deviation as a record of origin, timestamp and disable reason, all set once
 * by a constructor and read through get-only properties. ReasonDescription turns the reason into
 * display text from the Latest Texts resources. Equality and hashing rest on the reason alone, so
 * origin, timestamp and system name never decide whether two disablements match.
 * CreateAcknowledgeMessage hands the instance to a caller-supplied bridge, which builds the
 * message.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Deviation
{
  public class Disablement : IDisablement, IDeviation, INotifyPropertyChanged
  {
    protected DateTime _TimeStamp;

    public DateTime TimeStamp
    {
      get { return this._TimeStamp; }
    }

    private int _Origin;

    public int Origin
    {
      get { return this._Origin; }
    }

    /// <summary>
    /// The class does not override ToString, so this returns the full type name from
    /// object.ToString; readable text for the reason comes from ReasonDescription.
    /// </summary>
    public string Description
    {
      get { return this.ToString(); }
    }
    
    private eDisableReason _Reason;
    private const eDisableReason _DefaultReason = eDisableReason.ManualBlock;

    public eDisableReason Reason
    {
      get { return this._Reason; }
    }

    public string ReasonDescription
    {
      get
      {
        // Maps each listed reason to its own text, except HostUncheck, which shares the
        // ManualBlock text; any other reason value falls through to the no-reason text below.
        switch (_Reason)
        {
          case eDisableReason.OpenDoorBlock:
            return Texts.OpenDoorBlockString;
          case eDisableReason.OpenDoorUnBlock:
            return Texts.OpenDoorUnBlockString;
				  case eDisableReason.Unable:
					  return Texts.UnableMessageString;
          case eDisableReason.Old:
            return Texts.NotUsedMessageString;
          case eDisableReason.ManualBlock:
            return Texts.ManualBlockString;
				  case eDisableReason.HostUncheck:
					  return Texts.ManualBlockString;
          case eDisableReason.ManualInterlocking:
            return Texts.ManualInterlockingBlockString;
          case eDisableReason.TimeChannel:
            return Texts.TimeChannelBlockString;
        }
        return Texts.NoReasonBlockString;
      }
    }
 
    /// <summary>
    /// A default instance gets the ManualBlock reason, the current local time and an Origin of 0.
    /// </summary>
    public Disablement()
    {
      this._TimeStamp = DateTime.Now;
      this._Reason = _DefaultReason;
    }
    
    public Disablement(int origin, DateTime dt, eDisableReason reason)
		{
      _Origin = origin;
      this._TimeStamp = dt;
      this._Reason = reason;
    }

		#region INotifyPropertyChanged Members
		/// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Notifies subscribers that a property value has changed.
    /// </summary>
    /// <param name="info">The name of the property that changed.</param>
    protected void NotifyPropertyChanged(string info)
    {
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
		#endregion

    /// <summary>
    /// Passing this with its static type lets overload resolution pick a bridge overload for
    /// Disablement over a more general IDeviation one.
    /// </summary>
    public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
    {
      return bridge.CreateAcknowledgeMessage(this);
    }

    public void Assign(IDeviation newdeviation)
    {
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      Disablement tmp = obj as Disablement;
      if ((Object)tmp == null)
      {
        return false;
      }
      // Two disablements with the same reason are equal even when origin or timestamp differ;
      // GetHashCode hashes the same single field, so hash-based collections treat them as one key.
      return (Reason == tmp.Reason);
    }

    public bool Equals(Disablement F) 
    {
      if ((Object)F == null)
      {
        return false;
      }
      return (Reason == F.Reason);
    }

    public override int GetHashCode()
    {
      return _Reason.GetHashCode();
    }

    public string EBLSystemName
    {
      get;
      set;
    }
  }
}
