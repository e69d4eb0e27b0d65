/*
 * Models an expansion board with eight detector lines. Both constructors call CreateDETLines, so
 * the lines exist before any query runs. The lines and the alarm points of connected lines reach
 * callers through the ExpansionBoard overrides, and the property-dialog and context-menu calls go
 * to the passed-in factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This expansion board provides eight supervised detector line connections. A dedicated alarm point is created for
    /// each line and allocated to a programmable detector zone. Line test can be requested.
    /// </summary>
    public class DET4580 : ExpansionBoard
    {
        private DETLine[] _DETLines;

        public DETLine[] DETLines
        {
            get
            {
                return _DETLines;
            }
        }

        public DET4580() : base("", 0, null)
        {
            CreateDETLines();
        }

        public DET4580(string Name, UInt32 Id, EBLObject theParent) : base(Name, Id, theParent)
        {
            CreateDETLines();
        }

        /// <summary>
        /// This is virtual and called from both constructors, so an override runs before a derived
        /// class's own constructor body. Lines get Ids 0 to 7, the shared name and this board as
        /// Parent.
        /// </summary>
        public virtual void CreateDETLines()
        {
            _DETLines = new DETLine[8];
            for (int i = 0; i < 8; i++)
            {
                _DETLines[i] = new DETLine();
                _DETLines[i].Id = (UInt32)i;
                _DETLines[i].Name = "DETLine";
                _DETLines[i].Parent = this;
            }
        }
        /// <summary>
        /// Lines whose LineType is NoConnection contribute no alarm point. When all eight are
        /// unconnected the result is null rather than an empty array, matching the base-class
        /// default.
        /// </summary>
        public override AlarmPoint[] GetAlarmPoints()
        {
            var Result = new List<AlarmPoint>();
            foreach (var l in _DETLines)
            {
                if (l.LineType != eDETLineType.NoConnection)
                    Result.Add(l.DETAlarmPoint);
            }
            if (Result.Count > 0)
                return Result.ToArray();
            return null;

        }
        /// <summary>
        /// Returns the live array rather than a copy, so changes made through it alter this board's
        /// lines.
        /// </summary>
        public override DETLine[] GetDETLines()
        {
            return _DETLines;
        }

        public override int TreeViewImageListIndex
            => 16;
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F) => F.GetExpansionBoardContextMenu(this);
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateDET4580PropertyForm(Document, this, Parameters).ShowDialog();
        }
    }
}
