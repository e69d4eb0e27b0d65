using System;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UIToDataBridge;

namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// This expansion board provides eight independent changeover contacts and activation LEDs for wiring external
    /// devices. A set of DIL-switches is available on the expansion board for selecting each of the relay operating
    /// modes including fan shut down control. Please observe the relevant regulations and refer to the installation
    /// instructions of REC 5000.
    /// </summary>
    public class RE4581 : ExpansionBoard
    {
        private Output[] _Outputs;
        public Output[] Outputs
        {
            get
            {
                return _Outputs;
            }
        }
        public RE4581() : base("", 0, null)
        {
            CreateOutputs();
        }

        public RE4581(string name, UInt32 id, EBLObject theParent) : base(name, id, theParent)
        {
            CreateOutputs();
        }

        public virtual void CreateOutputs()
        {
            // Eight relay outputs with Id 0..7. The display name is formatted with the zero-based
            // index.
            _Outputs = new Output[8];
            for (UInt32 i = 0; i < 8; i++)
            {
                _Outputs[i] = new RelayOutput(string.Format(ResManager.RelayOutputXPattern, i), i, this);
            }
        }
        public override Output[] GetOutputs()
        {
            return _Outputs;
        }

        public override int TreeViewImageListIndex
            => 16;
        public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F) => F.GetExpansionBoardContextMenu(this);
        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateRE4581PropertyForm(Document, this, Parameters).ShowDialog();
        }
    }
}
