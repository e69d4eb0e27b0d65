using System;
using System.Collections.Generic;
using System.Linq;

using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;


namespace BRARINIA.ZENRELIA.Data.Units
{
    /// <summary>
    /// Generic I/O unit whose inputs and outputs are a mixed list. The list contents decide its
    /// address count.
    /// </summary>
    public class GenericEightInEightOut : LoopUnit, IShortCircuitIsolator
    {
        private List<EBLObject> _Items;

        public string TemplateName { get; set; }

        public System.Collections.Generic.List<EBLObject> Items
        {
            get
            {
                return _Items;
            }
        }

        /// <summary>
        /// See LoopUnit constructor.
        /// </summary>
        public GenericEightInEightOut()
            : base("", 0u, null, 92, 1, 1)
        {
            _Items = new List<EBLObject>();
        }

        /// <summary>
        /// See LoopUnit constructor.
        /// </summary>
        /// <param name="theName">Name of the LoopUnit.</param>
        /// <param name="theId">Id of the LoopUnit.</param>
        /// <param name="theParent">Parent of the LoopUnit.</param>
        /// <param name="theType">Type of the LoopUnit.</param>
        /// <param name="theNormalQC">NMQC consumption of the LoopUnit.</param>
        /// <param name="theActiveQC">Active consumption of the LoopUnit.</param>
        public GenericEightInEightOut(string theName, uint theId, EBLObject theParent, uint theType, double theNormalQC, double theActiveQC)
            : base(theName, theId, theParent, theType, theNormalQC, theActiveQC)
        {
            _Items = new List<EBLObject>();
        }

        /// <summary>
        /// The index of associated image in TreeView
        /// </summary>
        public override int TreeViewImageListIndex
        {
            get
            {
                return 37;
            }
        }

        public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
        {
            F.CreateGenericEightInEightOut44XXPropertyForm(Document, this, Parameters).ShowDialog();
        }

        /// <summary>
        /// See LoopUnit.AddingAlarmPointsByInputs
        /// </summary>
        public override bool AddingAlarmPointsByInputs
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Filters the mixed list by type. The result keeps list order and skips other kinds of
        /// objects.
        /// </summary>
        public override Input[] GetInputs()
        {
            List<Input> Inputs = new List<Input>();
            foreach (EBLObject item in _Items)
                if (item is Input)
                    Inputs.Add((Input)item);

            return Inputs.ToArray();
        }

        public override Output[] GetOutputs()
        {
            List<Output> Outputs = new List<Output>();
            foreach (EBLObject item in _Items)
                if (item is Output)
                    Outputs.Add((Output)item);

            return Outputs.ToArray();
        }

        public override AlarmPoint[] GetAlarmPoints()
        {
            List<AlarmPoint> AlarmPoints = new List<AlarmPoint>();

            // Only inputs whose trigger is an alarm point contribute. Inputs with any other
            // trigger are skipped.
            foreach (EBLObject item in _Items)
                if (item is Input)
                    if (((Input)item).Trigger is AlarmPoint)
                        AlarmPoints.Add((AlarmPoint)((Input)item).Trigger);

            return AlarmPoints.ToArray();
        }

        /// <summary>
        /// Returns all addresses which used by this unit. Please override if a unit has more one address. For example IshaAggregatedIoDevice.
        /// </summary>
        /// <returns></returns>
        protected override uint[] GetAdresses()
        {
            // More than 8 items takes a second address. For example, 10 items at Id 20 uses
            // addresses 20 and 21.
            if (_Items.Count > 8)
                return new uint[] { Id, Id + 1 };
            else
                return new uint[] { Id };
        }

        public override bool EBLEquals(EBLObject obj)
        {
            GenericEightInEightOut g = obj as GenericEightInEightOut;
            // Compares only the sequence number and base fields. Items and TemplateName are not
            // compared.
            return g != null && (SequenceNumber == g.SequenceNumber && base.EBLEquals(obj));
        }

        /// <summary>
        /// Sequence Number of the Unit itself. Check EBL 500 equipment guidance.
        /// </summary>
        public uint SequenceNumber { get; set; }
    }
}
