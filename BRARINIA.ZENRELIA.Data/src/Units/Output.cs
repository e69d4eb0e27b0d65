/*
 * Models one output of a unit: its type, activation flag, signal period, interlocking index, group
 * and control expression. Callers read its tree view, context menu, tooltip and FDC rules. Derived
 * outputs change the address letter, id name and supervision answers. IsAffectedBy resolves the
 * expression that drives the output, from the group if there is one and otherwise from the output
 * itself. It parses that expression into reverse Polish tokens and checks whether a given alarm
 * point, through its zone, its address or a general condition, would change the output.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class Output : EBLObject
    {
        /// <summary>
        /// Starts as OutputGroup.None in both constructors; when it is not None, IsAffectedBy uses
        /// the group's control expression instead of this output's own.
        /// </summary>
        public OutputGroup Group { set; get; }

        public const uint TypeControl = 0;
        public const uint TypeVentilation = 1;
        public const uint TypeExtinguisher = 2;
        public const uint TypeAlarmDevices = 3;
        public const uint TypeAlarmTransmitter = 4;
        public const uint TypeNeutral = 5;
        public const uint TypeInterlocking = 6;
        public const uint TypeAlarmDeviceForEvacuation = 7;

        /// <summary>
        /// Used as an index into Application.Instance.OutputTypes by OutputTypeDescription and
        /// Matches, so it must stay within that list.
        /// </summary>
        public uint Type = TypeControl;

        public override string IdName
        {
            get { return string.Format(Resources.IdNameOutput, Id); }
        }

        public override string EBLAddress
        {
            // Adds 'O' and the id to the parent's address, so a parent address "P" and Id 3 give
            // "PO3"; derived outputs use other letters.
            get { return _Parent.EBLAddress + 'O' + Id.ToString(); }
        }

        public override EBLObject FindEBLObjectWithEBLAddress(string Address)
        {
            // An output has no children, so only an empty remaining address resolves, and it
            // resolves to the output itself.
            return Address == string.Empty ? this : null;
        }

        public bool Activation = true;
        public string ControlExpression = string.Empty;

        public const bool NormallyOpen = true;
        public const bool NormallyClosed = false;

        /// <summary>
        /// The High and Low constants are the reverse of the Open and Closed pair: NormallyLow is
        /// true and NormallyHigh is false.
        /// </summary>
        public const bool NormallyHigh = false;
        public const bool NormallyLow = true;

        private int _InterlockingIndex = 1023;

        public OutputSignalPeriod SignalPeriod;

        public Output(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
        {
            Group = OutputGroup.None;
        }

        public Output()
        {
            Group = OutputGroup.None;
        }

        /// <inheritdoc />
        /// <summary>
        /// If this Output is used to assemble many alarmpoints in an OutputGroup, it expects the OutputGroup as a parent
        /// </summary>
        public override EBLObject TreeViewParent => Parent is ControlUnit || Parent is IOMatrixBoard ? (EBLObject)this : Parent.TreeViewParent;

        public virtual bool IsSupervised()
        {
            return false;
        }

        public virtual bool IsSupervisedByEOL()
        {
            return false;
        }

        /// <summary>
        /// Compares the group's id with OutputGroup.NoOutputGroupId rather than comparing the group
        /// with OutputGroup.None.
        /// </summary>
        public bool IsInOutputGroup => Group?.Id != OutputGroup.NoOutputGroupId;

        /// <summary>
        /// Trims first, so an expression of only whitespace counts as empty.
        /// </summary>
        public bool HasControlExpression => ControlExpression.Trim() != string.Empty;

        /// <summary>
        /// An output with no expression can still be used if it belongs to a group.
        /// </summary>
        public bool IsUsed => HasControlExpression || IsInOutputGroup;

        public bool IsValidForFDC => _IsValidForFDC();

        /// <summary>
        /// Outputs on a ControlUnit qualify when Activation is false. On SU23364 or SU24464 parents
        /// they also need Activation false, and either the output is Outputs[2], the third in the
        /// list, or the parent has FireDoorClosing set. Outputs on an IShortCircuitIsolator always
        /// qualify, and all other parents never do.
        /// </summary>
        private bool _IsValidForFDC()
        {
            if (Parent is ControlUnit)
                return !Activation;

            if (Parent is SU23364 parent)
            {
                if (!Activation && (this == parent.Outputs[2] || parent.FireDoorClosing))
                {
                    return true;
                }
            }
            else
            {
                if (Parent is SU24464 parent1)
                {
                    if (!Activation && (this == parent1.Outputs[2] || parent1.FireDoorClosing))
                    {
                        return true;
                    }
                }
                else if (Parent is IShortCircuitIsolator)
                {
                    return true;
                }
            }

            return false;
        }

        /// <inheritdoc />
        public override bool ShowInTreeView => Parent is ControlUnit || Parent is IOMatrixBoard;

        public override int TreeViewImageListIndex => 5;

        /// <inheritdoc />
        public override bool OKToDeleteByUser()
        {
            // Outputs that belong to a ControlUnit cannot be deleted by the user.
            return !(Parent is ControlUnit);
        }

        public int InterlockingIndex
        {
            set => _InterlockingIndex = value;
            get => _InterlockingIndex;
        }

        public string OutputTypeDescription => Application.Instance.OutputTypes[(int)Type].Name;

        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
        {
            return Parent is IOMatrixBoard ? F.GetIOMatrixOutputContextMenu(this) : F.GetOutputContextMenu(this);
        }

        public override void Trace(string Indent)
        {
            base.Trace(Indent);
            System.Diagnostics.Trace.WriteLine(Indent + "Ix = " + InterlockingIndex.ToString());
            System.Diagnostics.Trace.WriteLine("");
        }

        /// <summary>
        /// The getter adds 1 to the stored base value but the setter stores the value unchanged, so
        /// setting 4 then reading gives 5.
        /// </summary>
        public override int SSDIndex
        {
            get { return base.SSDIndex + 1; }
            set { base.SSDIndex = value; }
        }

        public override void Assign(EBLObject O)
        {
            // The cast comes before base.Assign, so passing an object that is not an Output throws
            // before any field is copied.
            var o = (Output) O;
            base.Assign(O);
            _InterlockingIndex = o._InterlockingIndex;
            Type = o.Type;
            Activation = o.Activation;
            // Copies the reference, so both outputs then share one OutputSignalPeriod instance.
            SignalPeriod = o.SignalPeriod;
            ControlExpression = o.ControlExpression;
            Group = o.Group;
        }

        public override bool EBLEquals(EBLObject ob)
        {
            var o = ob as Output;
            return o != null && (base.EBLEquals(ob) && Type == o.Type && Activation == o.Activation &&
                                 SignalPeriod.EBLEquals(o.SignalPeriod) && ControlExpression == o.ControlExpression && Group == o.Group);
        }

        public override bool Matches(FindArgs args)
        {
            // Matches only if the base match succeeds and this output's type is among the selected
            // output types.
            return base.Matches(args) && args.OutputTypes.Contains(Application.Instance.OutputTypes[(int)Type]);
        }

        /// <summary>
        /// Returns false at once for an unused output. Otherwise it parses the group's or the
        /// output's prepared expression into reverse Polish tokens and returns true on the first
        /// token the alarm point affects.
        /// </summary>
        public bool IsAffectedBy(AlarmPoint ap, IDocument doc)
        {
            if (!IsUsed)
                return false;
            var p = new Parser();
            string ControlExpression;
            if (Group != OutputGroup.None)
            {
                ControlExpression = doc.PrepareControlExpressionForCompiling(Group.ControlExpression);
            }
            else
            {
                ControlExpression = doc.PrepareControlExpressionForCompiling(this.ControlExpression);
            }
            var band = p.InfixToReversePolish(ControlExpression);
            foreach (var t in band)
            {
                var ident = t.IdentifierString;
                if (ident == "_097" || ident == "_098" || ident == "_099")
                {
                    // Argument 0 is a 1-based zone group index: 3 reads doc.ZoneGroups[2], and 0
                    // skips the token.
                    var zonegroup = t.GetArgument(0);
                    if (zonegroup > 0)
                    {
                        var zonelist = new System.Collections.Generic.List<ushort>();
                        // Fills zonelist from the group's zone string; the token matches only if
                        // parsing succeeds and the alarm point's zone is in that list.
                        if (doc.GetZonesFromTwoZoneDependencyString(doc.ZoneGroups[zonegroup - 1].Zones, zonelist))
                        {
                            foreach (var za in zonelist)
                                if (za == ap.Zone)
                                {
                                    return true;
                                }
                        }
                    }
                }
                else
                {
                    // Any other token matches if it names this alarm point, a general alarm point
                    // or zone, or the alarm point's zone.
                    if (t.IsAffectedByAlarmPoint(ap.Zone, ap.Address, ap.AlarmSource) ||
                        t.IsAffectedByGeneralAlarmPointOrZone() ||
                        t.IsAffectedByZone(ap.Zone, ap.AlarmSource))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public override string GetTreeNodeToolTip()
        {
            var tooltip = base.GetTreeNodeToolTip();
            tooltip += Environment.NewLine + "Type: " + OutputTypeDescription +
                        Environment.NewLine + $"Used: {IsUsed}" +
                        Environment.NewLine + $"Supervised: {IsSupervised()}" +
                        Environment.NewLine + $"Signalperiod: {SignalPeriod}"
                        + Environment.NewLine + "Control expression: " + ControlExpression;
            return tooltip;
        }
    }
}
