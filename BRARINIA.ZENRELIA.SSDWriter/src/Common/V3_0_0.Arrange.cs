/*
 * Gathers one control unit's alarm points, pre-alarm points, inputs and outputs from a document
 * into the writer's lists, sorts them and gives inputs and outputs sequential SSD indexes. Inputs
 * and outputs are ordered by EBLAddress through the nested comparers. Items are added to the lists
 * without clearing them first.
 */
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.SSDWriter.Common
{
    public partial class V3_0_0 : ISSDWriter
    {
        /// <summary>
        /// Sorts inputs by ascending EBLAddress, which sets their SSD index order.
        /// </summary>
        public class InputComparer : IComparer<Input>
        {
            int IComparer<Input>.Compare(Input x, Input y) { return x.EBLAddress.CompareTo(y.EBLAddress); }
        }

        public class OutputComparer : IComparer<Output>
        {
            int IComparer<Output>.Compare(Output x, Output y) { return x.EBLAddress.CompareTo(y.EBLAddress); }
        }

        /// <summary>
        /// Selects points whose parent unit equals CU under ==, then sorts each list with its
        /// elements' default comparison.
        /// </summary>
        private void ArrangeAlarmAndPreWarningPoints(IDocument Doc, ControlUnit CU)
        {
            foreach (AlarmPoint ap in Doc.AlarmPoints)
            {
                if (ap.ParentControlUnit == CU) AlarmPoints.Add(ap);
            }
            foreach (AlarmPoint ap in Doc.PreAlarmPoints)
            {
                if (ap.ParentControlUnit == CU) PreAlarmPoints.Add(ap);
            }
            AlarmPoints.Sort();
            PreAlarmPoints.Sort(); 
        }
 
        private void ArrangeInputsAndOutputs(IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId)
        {
            foreach (Input i in Doc.Inputs)
            {
                if (i.ParentControlUnit == CU) Inputs.Add(i);
            }
            foreach (Output o in Doc.Outputs)
            {
                if (o.ParentControlUnit == CU) Outputs.Add(o);
            }
            Inputs.Sort(new InputComparer());
            Outputs.Sort(new OutputComparer());
            // Indexes follow sorted order, so three inputs get 0, 1 and 2.
            int inputIndex = 0;
            foreach (Input i in Inputs)
            {
                i.SSDIndex = inputIndex++;
            }
            int outputIndex = 0;
            foreach (Output o in Outputs)
            {
                // With renumbering on, every output gets interlocking index 1023, whether used or
                // not.
                if (fRenumberInterlockingId) o.InterlockingIndex = 1023; 
                // Unused outputs get -1 and take no slot, so used, unused, used outputs get 0, -1
                // and 1.
                if (o.IsUsed) o.SSDIndex = outputIndex++;
                else o.SSDIndex = -1; 
            }
        }

        protected virtual ISSD GetSSD()
        {
            return null; 
        }

        public ISSD SSD
        {
            get {
                // Each read calls GetSSD again, and the base version returns null unless a
                // subclass overrides it.
                return GetSSD(); 
            }
        }
    }
    
}
