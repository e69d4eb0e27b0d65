/*
 * Models one input: its type (from Application's InputType objects), the event object it triggers,
 * and its contact activation. The numbered Type constants are fixed input-type ids. Where the
 * input appears in the tree, which menu it gets and whether it may be deleted all depend on its
 * parent's runtime type. Every constructor resets the input to not-programmed and normally open,
 * so Application.Instance must already exist when any Input is built. EBLEquals compares type id,
 * activation and trigger, so two separate inputs with the same settings count as equal.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class Input : EBLObject
    {
        public const uint TypeNotProgrammedInput                                        = 0;
        public const uint TypeKeyCabinetInput                                           = 1;
        public const uint TypeAlertAnnunciationAcknowledgeInput                         = 2;
        public const uint TypeAlertAnnunciationResetInput                               = 3;
        public const uint TypeExternalPowerFaultInput                                   = 4;
        public const uint TypeExternalFusesFaultInput                                   = 5;
        public const uint TypeExternalTimeChannelInput                                  = 6;
        public const uint TypeGeneralFireInput                                          = 7;
        public const uint TypeActivatedAlarmTransmitterInput                            = 8;
        public const uint TypeExternalProgrammableTextFaultInput                        = 9;
        public const uint TypeInterlockingInput                                         = 10;
        public const uint TypeExternalPowerSupplyDelayedMainsFaultInput                 = 11;
        public const uint TypeExternalPowerSupplyDelayedBatteryFaultInput               = 12;
        public const uint TypeFireDoorClosingTestInput                                  = 13;
        public const uint TypePreWarningInput                                           = 14;
        public const uint TypeActivatedFaultTransmitterInput                            = 15;
        public const uint TypeZoneLineInput                                             = 16;
        public const uint TypeActivatedVentilationInput                                 = 17;
        public const uint TypeActivatedExtinguishingInput                               = 18;
        public const uint TypeActivateOutputInput                                       = 19;
        public const uint TypeAlarmDevicesOffOrDisableZonesInput                        = 20;
        public const uint TypeExtinguishingAlarmInput                                   = 21;
        public const uint TypeFaultWarningRoutingEquipmentFaultInput                    = 22;
        public const uint TypeExtinguishingSystemFaultInput                             = 23;
        public const uint TypeActivatedKeyCabinetInput                                  = 24;
        public const uint TypeEvacuate                                                  = 25;
        public const uint TypeExtinguishingStart                                        = 26;
        public const uint TypeExtinguishingStop                                         = 27;
        public const uint TypeTechnicalWarningInput                                     = 28;
        public const uint TypeZoneLineInputEN54_13                                      = 29;
        public const uint TypeGermanKeyCabinetSupervision                               = 30;
        public const uint TypeGermanKeyCabinetFeedback                                  = 31;
        public const uint TypeActivateAlarmTransmitter                                  = 32;
        public const uint TypeFanPhaseFault                                             = 33;
        public const uint TypeFanPhaseFault_2_6                                         = 34;
        public const uint TypeGermanKeyCabinetFSE                                       = 35;        
        public const uint TypeDisableZoneInput                                          = 36;
        public const uint TypeDisableAllAlarmDevicesInput                               = 37;
        public const uint TypeDisableAllControlInput                                    = 38;
        public const uint TypeAlarmRoutingEquipmentFault                                = 39;
        public const uint TypeManualActivationOfTimeChannel                             = 40;


        /// <summary>
        /// The four constants map onto two bool values: NormallyOpen and NormallyLow are both true,
        /// and NormallyClosed and NormallyHigh are both false. Activation alone therefore cannot
        /// tell which pair was meant.
        /// </summary>
        public const bool NormallyOpen                                          = true;
        public const bool NormallyClosed                                        = false;
        public const bool NormallyHigh                                          = false;
        public const bool NormallyLow                                           = true;

        #region properties

        private EBLObject       mTrigger;                // Type: AlarmPoint, AuxiliaryEvent
        private InputType       _Type;
        private bool            mActivation;             // normally open, normally closed, not programmed.

        public EBLObject Trigger
        {
            get { return mTrigger; }
            set { mTrigger = value; }
        }

        public InputType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string TypeDescription
        {
            get { return _Type.Name; }
        }

        public bool Activation
        {
            get { return mActivation; }
            set { mActivation = value; }
        }

        public override string IdName
        {
            get { return string.Format(ResManager.IdNameInput, Id); }
        }

        public override string EBLAddress
        {
            // Appends "I" and the id to the parent's address. For example, a parent address P and
            // id 3 give P followed by "I3". Parent must not be null here.
            get { return Parent.EBLAddress + "I" + Id.ToString(); }
        }

        public override uint TreeNodeId
        {
            get
            {
                return base.TreeNodeId + 100;
            }
        }
        #endregion properties

        /// <summary>
        /// An input has no children, so only an empty remaining address resolves to this input and
        /// every other address gives null.
        /// </summary>
        public override EBLObject FindEBLObjectWithEBLAddress(string Address)
        {
            if (Address == string.Empty)
            {
                return this;
            }
            return null;
        }

        public Input()
            : this("", 0, null)
        {
        }

        /// <summary>
        /// Stays at 1023 until an InterlockingCombination selects this input and writes its own Id
        /// here.
        /// </summary>
        private int _InterlockingIndex = 1023;

        public Input(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
        {
            // SetNotUsed must run before any code reads Type, because EBLEquals and the
            // IsAlarmPointType properties dereference it.
            SetNotUsed();
            Activation = NormallyOpen;
        }

        public void SetNotUsed()
        {
            Trigger = null;
            Type = Application.Instance.InputTypeNotProgrammedInput;
        }

        public override EBLObject TreeViewParent
        {
            get
            {
                // Under a ControlUnit or an IOMatrixBoardGeneric the input is its own tree parent.
                // Otherwise the lookup moves up through the parent chain.
                if (Parent is ControlUnit || Parent is IOMatrixBoardGeneric)
                {
                    return this;
                }
                else
                {
                    return Parent.TreeViewParent;
                }
            }
        }

        public override Input ParentInput
        {
            get
            {
                return this;
            }
        }

        public bool IsAlarmPointType
        {
            get { return Type.IsAlarmPoint; }
        }

        public bool IsPreAlarmPointType
        {
            get { return Type.IsPreAlarmPoint; }
        }

        public virtual bool IsSupervised()
        {
            return false;
        }

        public virtual bool IsSupervisedByEOL()
        {
            return false;
        }

        public int InterlockingIndex
        {
            get { return _InterlockingIndex; }
            set { _InterlockingIndex = value; }
        }

        /// <summary>
        /// Indicate if this Ev object must be shown in TreeView
        /// </summary>
        public override bool ShowInTreeView
        {
            get
            {
                // This checks for IOMatrixBoard, while TreeViewParent above checks for
                // IOMatrixBoardGeneric.
                return (Parent is ControlUnit || Parent is IOMatrixBoard) ? true : false;
            }
        }

        public override int TreeViewImageListIndex
        {
            get { return (int)ImageIndex.Input; }
        }

        public override bool OKToDeleteByUser()
        {
            // Inputs whose parent is a ControlUnit cannot be deleted by the user. Inputs under any
            // other parent can.
            return Parent is ControlUnit ? false : true;
        }

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            // Inputs whose parent is an IOMatrixBoard get the removable-input menu. All others get
            // the plain input menu.
            if (Parent is IOMatrixBoard)
            {
                return F.GetRemovableInputContextMenu(this);
            }
            return F.GetInputContextMenu(this);
        }

        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            // Adds the interlocking index and a blank line after the base trace output.
            System.Diagnostics.Trace.WriteLine(Indent + "Ix = " + InterlockingIndex.ToString());
            System.Diagnostics.Trace.WriteLine("");
        }

        #region IEditable Members

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateInputPropertyForm(Document, this, Parameters).ShowDialog();
        }

        #endregion

        public override int SSDIndex
        {
            get
            {
                // The getter adds 1 while the setter stores the value as given, so setting 5 reads
                // back as 6.
                return base.SSDIndex + 1;
            }

            set
            {
                base.SSDIndex = value;
            }
        }

        public override bool EBLEquals(EBLObject obj)
        {
            Input I = obj as Input;
            if (I != null)
            {
                // Triggers match when both are null, or when both are set and EBLEquals holds. One
                // null trigger against a set one gives false.
                bool Trig= (Trigger!=null && I.Trigger!=null && Trigger.EBLEquals(I.Trigger)) || (Trigger==null && I.Trigger==null);
                // Types are compared by Id rather than by reference, so both Type values must be
                // non-null.
                return base.EBLEquals(obj) && Type.Id == I.Type.Id && Activation == I.Activation && Trig;
            }
            return false;
        }

    }
}
