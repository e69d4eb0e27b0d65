/*
 * Defines four door-open deviations, each a record of origin, timestamp and hardware location that
 * formats itself as display text. EBL512FBPDoor chooses one of three EBLG3 patterns from its board
 * number and display unit type, while ControlUnitDoor, ServiceDoor and DisplayUnitDoor each fill a
 * single Latest pattern. Every class returns ToString as its Description and hands itself to a
 * caller-supplied bridge to build its acknowledge message. Equality and hashing use location
 * fields only, so timestamp, origin and system name never decide whether two instances match.
 */
using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;
using BRARINIA.ZENRELIA.ControlUnitTexts.Latest;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts.Latest.Texts;

namespace BRARINIA.ZENRELIA.Deviation
{
  public class EBL512FBPDoor : IDeviation, INotifyPropertyChanged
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

    public string Description
    {
      get { return this.ToString(); }
    }
    
    private int _ControlUnit;

    public int ControlUnit
    {
      get { return this._ControlUnit; }
    }

    private int _DisplayUnit;

    public int DisplayUnit
    {
      get { return this._DisplayUnit; }
    }

    private int _Board;

    public int Board
    {
      get { return this._Board; }
    }

    /// <summary>
    /// Decides between the 1587 and 1582 patterns in ToString when Board is not 255; only the full
    /// constructor sets it.
    /// </summary>
    private bool _Is1587DisplayUnit;

    public bool Is1587DisplayUnit
    {
      get { return this._Is1587DisplayUnit; }
    }

    /// <summary>
    /// Leaves Origin 0 and Is1587DisplayUnit false, so a default instance formats with the 1582
    /// pattern for display unit 0, board 0, control unit 0.
    /// </summary>
    public EBL512FBPDoor()
    {
      this._TimeStamp = DateTime.Now;
      this._ControlUnit = 0;
      this._DisplayUnit = 0;
      this._Board = 0;
    }

    public EBL512FBPDoor(int origin, DateTime dt, int controlunit, int board, int displayunit, bool is1587displayunit)
    {
      _Origin = origin;
      this._TimeStamp = dt;
      this._ControlUnit = controlunit;
      this._DisplayUnit = displayunit;
      this._Board = board;
      this._Is1587DisplayUnit = is1587displayunit;
    }

    #region IDeviation Members
    /// <summary>
    /// Passing this with its static type lets overload resolution pick a bridge overload for this
    /// door type over a more general one.
    /// </summary>
    public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
    {
      return bridge.CreateAcknowledgeMessage(this);
    }
    #endregion

    public string EBLSystemName
    {
      get;
      set;
    }

    public override string ToString()
    {
      // A board of 255 selects the pattern taking control unit then display unit; otherwise the
      // pattern receives display unit, board and control unit in that order, so placeholder {0}
      // holds a different field in each branch.
      if (_Board == 255)
      {
        return string.Format(EBLG3Texts.DoorOpenFPBPattern, this._ControlUnit, this._DisplayUnit);
      }
      else
      {
        if (Is1587DisplayUnit)
        {
          return string.Format(EBLG3Texts.DoorOpenFBP1587Pattern, this._DisplayUnit, this._Board, this._ControlUnit);
        }
        else
        {
          return string.Format(EBLG3Texts.DoorOpenFBP1582Pattern, this._DisplayUnit, this._Board, this._ControlUnit);
        }
      }
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      EBL512FBPDoor tmp = obj as EBL512FBPDoor;
      if ((Object)tmp == null)
      {
        return false;
      }
      // The display unit type takes part in equality, so the same control unit, board and display
      // unit numbers on a 1587 and a 1582 unit are two different doors.
      return ((ControlUnit == tmp.ControlUnit) && (_Board == tmp.Board) 
        && (_DisplayUnit == tmp.DisplayUnit) && (_Is1587DisplayUnit == tmp.Is1587DisplayUnit));
    }

    public bool Equals(EBL512FBPDoor F) 
    {
      if ((Object)F == null)
      {
        return false;
      }
      return ((ControlUnit == F.ControlUnit) && (_Board == F.Board) 
        && (_DisplayUnit == F.DisplayUnit) && (_Is1587DisplayUnit == F.Is1587DisplayUnit));
    }

    public override int GetHashCode()
    {
      // XOR of the three numbers; leaving out the display unit type keeps equal doors hashing
      // alike. Distinct doors can collide, e.g. control unit 1, board 2, display unit 3 gives
      // 1^2^3 = 0, the same as all zeros.
      return ControlUnit ^ _Board ^ _DisplayUnit;
    }

    public void Assign(IDeviation newdeviation)
    {
    }


    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
  }

  public class ControlUnitDoor : IDeviation, INotifyPropertyChanged
  {
    protected DateTime _TimeStamp;

    public string EBLSystemName
    {
      get;
      set;
    }

    public DateTime TimeStamp
    {
      get { return this._TimeStamp; }
    }

    private int _Origin;

    public int Origin
    {
      get { return this._Origin; }
    }

    public string Description
    {
      get { return this.ToString(); }
    }
    
    private int _ControlUnit;

    public int ControlUnit
    {
      get { return this._ControlUnit; }
    }

    public ControlUnitDoor()
    {
      this._TimeStamp = DateTime.Now;
      this._ControlUnit = 0;
    }

    public ControlUnitDoor(int origin, DateTime dt, int controlunit)
    {
      _Origin = origin;
      this._TimeStamp = dt;
      this._ControlUnit = controlunit;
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
      // Raises the event only when a handler is attached; with no subscribers the call does
      // nothing.
      if (this.PropertyChanged != null)
      {
        this.PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }	
		#endregion

		#region IDeviation Members
    public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
    {
      return bridge.CreateAcknowledgeMessage(this);
    }
    #endregion
        
    /// <summary>
    /// Fills the main-door pattern with the control unit number as its only argument.
    /// </summary>
    public override string ToString()
    {
      return string.Format(Texts.MainDoorOpenEventPattern, this._ControlUnit);
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      ControlUnitDoor tmp = obj as ControlUnitDoor;
      if ((Object)tmp == null)
      {
        return false;
      }
      // Only the control unit decides equality, and the as cast fails for other types, so a
      // ServiceDoor with the same number never equals a ControlUnitDoor.
      return (ControlUnit == tmp.ControlUnit);
    }

    public bool Equals(ControlUnitDoor F) 
    {
      if ((Object)F == null)
      {
        return false;
      }
      return (ControlUnit == F.ControlUnit);
    }

    public override int GetHashCode()
    {
      // Returns the control unit number itself, which matches Equals since it compares nothing
      // else.
      return ControlUnit;
    }

    public void Assign(IDeviation newdeviation)
    {
    }
  }

  public class ServiceDoor : IDeviation, INotifyPropertyChanged
  {
    protected DateTime _TimeStamp;

    public string EBLSystemName
    {
      get;
      set;
    }

    public DateTime TimeStamp
    {
      get { return this._TimeStamp; }
    }

    private int _Origin;

    public int Origin
    {
      get { return this._Origin; }
    }

    public string Description
    {
      get { return this.ToString(); }
    }
    
    private int _ControlUnit;

    public int ControlUnit
    {
      get { return this._ControlUnit; }
    }

    public ServiceDoor()
    {
      this._TimeStamp = DateTime.Now;
      this._ControlUnit = 0;
    }

    public ServiceDoor(int origin, DateTime dt, int controlunit)
    {
      _Origin = origin;
      this._TimeStamp = dt;
      this._ControlUnit = controlunit;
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

		#region IDeviation Members
    public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
    {
      return bridge.CreateAcknowledgeMessage(this);
    }
    #endregion

    public override string ToString()
    {
      // The service door pattern is what sets this text apart from a ControlUnitDoor with the same
      // control unit number.
      return string.Format(Texts.ServiceDoorOpenEventPattern, this._ControlUnit);
    }
    
    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      ServiceDoor tmp = obj as ServiceDoor;
      if ((Object)tmp == null)
      {
        return false;
      }
      // Equality and hashing both rest on the control unit alone, and the type check keeps service
      // doors apart from main doors.
      return (ControlUnit == tmp.ControlUnit);
    }

    public bool Equals(ServiceDoor F) 
    {
      if ((Object)F == null)
      {
        return false;
      }
      return (ControlUnit == F.ControlUnit);
    }

    public override int GetHashCode()
    {
      return ControlUnit;
    }

    public void Assign(IDeviation newdeviation)
    {
    }
  }

  public class DisplayUnitDoor : IDeviation, INotifyPropertyChanged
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

    public string Description
    {
      get { return this.ToString(); }
    }

    private int _ControlUnit;

    public int ControlUnit
    {
      get { return this._ControlUnit; }
    }

    private int _DisplayUnit;

    public int DisplayUnit
    {
      get { return this._DisplayUnit; }
    }

    public DisplayUnitDoor()
    {
      this._TimeStamp = DateTime.Now;
      this._ControlUnit = 0;
      this._DisplayUnit = 0;
    }

    public DisplayUnitDoor(int origin, DateTime dt, int controlunit, int displayunit)
    {
      _Origin = origin;
      this._TimeStamp = dt;
      this._ControlUnit = controlunit;
      this._DisplayUnit = displayunit;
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

		#region IDeviation Members
    public IMessage CreateAcknowledgeMessage(IMsgDevBridge bridge)
    {
      return bridge.CreateAcknowledgeMessage(this);
    }
    #endregion

    public string EBLSystemName
    {
      get;
      set;
    }

    public override string ToString()
    {
      // Uses the Latest pattern of the same name as EBL512FBPDoor's board-255 case, with the same
      // argument order, resolved here through the Texts alias.
      return string.Format(Texts.DoorOpenFPBPattern, this._ControlUnit, this._DisplayUnit);
    }

    public override bool Equals(object obj)
    {
      if (obj == null)
      {
        return false;
      }
      DisplayUnitDoor tmp = obj as DisplayUnitDoor;
      if ((Object)tmp == null)
      {
        return false;
      }
      // Pairs control unit and display unit, so the same display unit number on two control units
      // gives two distinct doors.
      return ((ControlUnit == tmp.ControlUnit) && (DisplayUnit == tmp.DisplayUnit));
    }

    public bool Equals(DisplayUnitDoor F) 
    {
      if ((Object)F == null)
      {
        return false;
      }
      return ((ControlUnit == F.ControlUnit) && (DisplayUnit == F.DisplayUnit));
    }

    public override int GetHashCode()
    {
      // XOR is symmetric, so swapped numbers collide: control unit 2 with display unit 5 and
      // control unit 5 with display unit 2 both hash to 7, while Equals still keeps them apart.
      return ControlUnit ^ DisplayUnit;
    }

    public void Assign(IDeviation newdeviation)
    {
    }
  }
}
