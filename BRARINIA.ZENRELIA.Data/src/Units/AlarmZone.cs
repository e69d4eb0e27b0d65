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
  public class AlarmZone : EBLObject, IComparable
  {
    /// <summary>
    /// Shared by every zone through the static ZonePattern. It starts empty until something assigns
    /// it.
    /// </summary>
    private static                string _ZonePattern        = string.Empty;

    private int   alarmPointCount;
    public int    AlarmPointCount
    {
      get   { return alarmPointCount; }
      set
      {
        alarmPointCount = value;
        NotifyPropertyChanged("AlarmPointCount");
      }
    }
    #region Constructor and destructor

    /// <summary>
    /// Zone is an alias for the inherited _Id, so changing it also changes TreeNodeId and the sort
    /// order.
    /// </summary>
    public UInt32 Zone
    {
      get   { return _Id; }
      set   { _Id = value; }
    }
    public AlarmZone()
      : base(string.Empty, 0, null)
    { }

    public AlarmZone(string name, UInt32 id, EBLObject parent)
      : base(name, id, parent)
    { }

    #endregion

    #region IEBLObject Members
    /// <summary>
    /// Used when a dialog must display exactly what an EBL nameed object refers to 
    /// in the treeview which may not follow the tradition of "ParentIdParentName -> Name".
    /// E.g. the reset input may be called "Reset all units",
    ///      but when a dialog must use the name of the input, it shall use "<ParentName>  |  <Name>".
    ///      In this case that woud be "Input  |  Reset all units"
    /// 
    /// </summary>
    public override string IdName
    {
      get { return string.Format(ResManager.IdNameZone, ToString()); }
    }

    #endregion
    #region Property ZoneDescription

    public string ZoneDescription
    {
      get { return string.Format(Resources.ZonePatternG3, Zone); }
    }


    #endregion

    /// <summary>
    /// The zone number is copied only when the source is an AlarmZone; other types get the base
    /// Assign alone.
    /// </summary>
    public override void Assign(EBLObject O)
    {
      base.Assign(O);

      AlarmZone AZ = O as AlarmZone;

      if (AZ != null)
      {
        Zone = AZ.Zone;
      }
    }

    /// <summary>
    /// Operator <= >.
    /// </summary>
    public static Boolean operator <=(AlarmZone ap1, AlarmZone ap2)
    {
      // These operators do not check for null, so a null operand throws.
      return ap1.Zone <= ap2.Zone;
    }

    /// <summary>
    /// Operator >=.
    /// </summary>
    public static Boolean operator >=(AlarmZone ap1, AlarmZone ap2)
    {
      return ap1.Zone >= ap2.Zone;
    }

    /// <summary>
    /// Pattern used when calcualting zoneaddress representsion
    /// </summary>
    public static String ZonePattern
    {
      get
      {
        return _ZonePattern;
      }

      set
      {
        _ZonePattern = value;
      }
    }

    public override string ToString()
    {
      return Name;
    }

    #region IComparable Members

    /// <summary>
    /// A null or non-AlarmZone argument throws NullReferenceException, unlike the presentation
    /// wrapper's CompareTo.
    /// </summary>
    public int CompareTo(object o)
    {
      AlarmZone AZ = o as AlarmZone;

      return this.Zone.CompareTo(AZ.Zone);
    }


    public override uint TreeNodeId
    {
      get { return Zone; }
    }

    #endregion

    public override int TreeViewImageListIndex
    {
      get
      {
        return 30;
      }
    }

    public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
    {
      return F.GetAlarmZoneContextMenu();
    }

    public override EBLObject TreeViewParent
    {
      // Skips its own parent in the tree and shows up under the grandparent. Parent must be
      // non-null.
      get	{	return Parent.TreeViewParent;	}
    }

    /// <summary>
    /// Zones cannot be deleted by the user through the tree.
    /// </summary>
    public override Boolean OKToDeleteByUser() { return false; }
  }
}
