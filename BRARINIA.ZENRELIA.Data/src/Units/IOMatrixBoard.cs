using System.Collections.Generic;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Models an I/O matrix board that holds three alternative device configurations at once:
    /// generic inputs and outputs, fan control, and zone control. BoardType picks which one is
    /// active, and Device, TreeViewImageListIndex and GetContextMenuStrip all switch on it. Both
    /// constructors build all three configurations through EBLObjectFactory, so switching BoardType
    /// keeps the data of the inactive configurations. AssignDevice makes one board share another
    /// board's configuration objects.
    /// </summary>
    public class IOMatrixBoard : EBLObject
    {
        public enum eBoardType { Generic, FanControl, ZoneControl };

        #region properties

        private eBoardType                  _BoardType;
        private IOMatrixBoardGeneric        _IOMatrixBoardGeneric;
        private IOMatrixBoardZoneControl    _IOMatrixBoardZoneControl;
        private IOMatrixBoardFanControl     _IOMatrixBoardFanControl;
        private bool                        _LEDTestOnLastInput;

        public eBoardType BoardType
        {
            get { return _BoardType; }
            set { _BoardType = value; }
        }

        public EBLObject Device
        {
            get
            {
                // An enum value outside the three named members falls through to the null return
                // below.
                switch (_BoardType)
                {
                    case eBoardType.FanControl:
                        return _IOMatrixBoardFanControl;

                    case eBoardType.Generic:
                        return _IOMatrixBoardGeneric;

                    case eBoardType.ZoneControl:
                        return _IOMatrixBoardZoneControl;
                }

                return null;
            }
        }

        public IOMatrixBoardGeneric IOMatrixBoardGeneric
        {
            get { return _IOMatrixBoardGeneric; }
            set { _IOMatrixBoardGeneric = value; }
        }

        public IOMatrixBoardZoneControl IOMatrixBoardZoneControl
        {
            get { return _IOMatrixBoardZoneControl; }
            set { _IOMatrixBoardZoneControl = value; }
        }

        public IOMatrixBoardFanControl IOMatrixBoardFanControl
        {
            get { return _IOMatrixBoardFanControl; }
            set { _IOMatrixBoardFanControl = value; }
        }

        public bool LEDTestOnLastInput
        {
            get { return _LEDTestOnLastInput; }
            set { _LEDTestOnLastInput = value; }
        }
        #endregion properties

        public IOMatrixBoard()
        {
            _IOMatrixBoardGeneric = EBLObjectFactory.Instance.CreateIOMatrixBoardGeneric();
            _IOMatrixBoardFanControl = EBLObjectFactory.Instance.CreateIOMatrixBoardFanControl();
            _IOMatrixBoardZoneControl = EBLObjectFactory.Instance.CreateIOMatrixBoardZoneControl();
            // LEDTestOnLastInput starts false, and BoardType keeps its default value, Generic.
            _LEDTestOnLastInput = false;
        }

        public IOMatrixBoard(string Name, uint Id, EBLObject theParent)
            : base(Name, Id, theParent)
        {
            _IOMatrixBoardGeneric = EBLObjectFactory.Instance.CreateIOMatrixBoardGeneric();
            _IOMatrixBoardFanControl = EBLObjectFactory.Instance.CreateIOMatrixBoardFanControl();
            _IOMatrixBoardZoneControl = EBLObjectFactory.Instance.CreateIOMatrixBoardZoneControl();
            _LEDTestOnLastInput = false;
        }

        /// <summary>
        /// Copies the three configuration references, so both boards then share the same objects
        /// and an edit through one is visible through the other. BoardType and LEDTestOnLastInput
        /// are not copied.
        /// </summary>
        public void AssignDevice(IOMatrixBoard B)
        {
            _IOMatrixBoardGeneric = B._IOMatrixBoardGeneric;
            _IOMatrixBoardFanControl = B._IOMatrixBoardFanControl;
            _IOMatrixBoardZoneControl = B._IOMatrixBoardZoneControl;
        }

        /// <summary>
        /// Only a Generic board yields alarm points, one for each input whose type is an alarm
        /// point. Any other board type returns an empty array, not null.
        /// </summary>
        public AlarmPoint[] GetAlarmPoints()
        {
            List<AlarmPoint> L = new List<AlarmPoint>();
            if (BoardType == eBoardType.Generic)
            {
                foreach (Input I in _IOMatrixBoardGeneric.Inputs.Items)
                {
                    if (I.IsAlarmPointType)
                    {
                        // The "as" cast gives null when the trigger is not an AlarmPoint, and that
                        // null is still added to the list.
                        L.Add(I.Trigger as AlarmPoint);
                    }
                }
            }
            return L.ToArray();
        }

        public override uint TreeNodeId
        {
            get
            {
                // Shifts the board's node id above MaxLoopUnitId. For example, if MaxLoopUnitId
                // were 250 and the base id 3, the result would be 254.
                return Document.Constants.MaxLoopUnitId + base.TreeNodeId + 1;
            }
        }

        public override int TreeViewImageListIndex
        {
            get
            {
                switch (BoardType)
                {
                    case eBoardType.Generic: { return (int)ImageIndex.IOMatrixBoardLP; }
                    case eBoardType.FanControl: { return (int)ImageIndex.IOMatrixBoardFireFan; }
                    // ZoneControl and any value outside the enum share the zone-control image.
                    case eBoardType.ZoneControl:
                    default: { return (int)ImageIndex.IOMatrixBoardZoneControl; }
                }
            }
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            switch (BoardType)
            {
                case eBoardType.Generic:
                    {
                        return F.GetIOMatrixBoardGenericContextMenu(this);
                    }
                case eBoardType.FanControl:
                    {
                        return F.GetIOMatrixBoardFanControlContextMenu(this);
                    }
                // Any value outside the enum gets the zone-control menu, the same as in the image
                // switch above.
                case eBoardType.ZoneControl:
                default:
                    {
                        return F.GetIOMatrixBoardZoneControlContextMenu(this);
                    }
            }
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateIOMatrixBoardPropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion

        public override string IdName
        {
            get { return string.Format(ResManager.IdNameIOMatrixBoard, Id); }
        }

        /// <summary>
        /// Both consumption values are fixed at 6.0 whatever the board type.
        /// </summary>
        public double ActiveConsumption
        {
            get
            {
                return 6.0;
            }
        }

        public double QuiescentConsumption
        {
            get
            {
                return 6.0;
            }
        }

   }
}
