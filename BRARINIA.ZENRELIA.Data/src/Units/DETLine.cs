/*
 * A detection line that owns one ZoneLineAlarmPoint, created and given this line as its parent in
 * the constructor. It also holds the line type and a flag for alarming on short circuit. In the
 * tree view it shows under its parent's tree parent, so Parent must be set.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
	using UIToDataBridge;
	using Types;

	public class DETLine : EBLObject
	{

		public DETLine()
		{
			CreateDETAlarmPoint();
		}

		private bool fAlarmWhenShortCircuit;
		private eDETLineType _LineType;
		private ZoneLineAlarmPoint _DETAlarmPoint;

		public bool AlarmWhenShortCircuit
		{
			get { return fAlarmWhenShortCircuit; }
			set { fAlarmWhenShortCircuit = value; }
		}

		public eDETLineType LineType
		{
			get { return _LineType; }
			set { _LineType = value; }
		}

		public ZoneLineAlarmPoint DETAlarmPoint
		{
			get { return _DETAlarmPoint; }
			set { _DETAlarmPoint = value; }
		}

		public override EBLObject TreeViewParent
		{
			get { return Parent.TreeViewParent; }
		}

		/// <summary>
		/// Virtual so subclasses can build a different alarm point; it runs from the constructor,
		/// before a subclass constructor body.
		/// </summary>
		public virtual void CreateDETAlarmPoint()
		{
			_DETAlarmPoint = new ZoneLineAlarmPoint();
			_DETAlarmPoint.Parent = this;
		}

        /// <summary>
        /// Overrides global method <see cref="EBLObject.IdName"/>
        /// </summary>
		public override string IdName
		{
            get
            {
                return string.Format(Resources.IdNameInput, Id);
			}
		}
	}
}
