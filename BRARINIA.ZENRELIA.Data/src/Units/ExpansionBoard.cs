/*
 * Base for expansion boards: each query method returns null here, and subclasses override the ones
 * their hardware has. The duplicate checks build on GetAlarmPoints and GetInputs. They compare
 * every ordered pair of entries and return the first entry, by outer index, that matches another,
 * or null when there is none or no list is supplied. Trace writes this board and then each input
 * and output one tab deeper.
 */
using BRARINIA.ZENRELIA.DotNetResources;
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class ExpansionBoard : EBLObject
    {
        public ExpansionBoard(
            string theName,
            uint theId,
            EBLObject theParent) : base(
                theName,
                theId,
                theParent)
        {
        }

        public override string IdName => string.Format(ResManager.IdNameExpansionboard, Id);
        public virtual Output[] GetOutputs()
        {
            return null;
        }
        public virtual Input[] GetInputs()
        {
            return null;
        }
        public virtual AlarmPoint[] GetAlarmPoints()
        {
            return null;
        }
        /// <summary>
        /// Two alarm points clash when both Zone and Address are equal. Example: with points at
        /// indices 0 to 3 where only 1 and 3 share zone and address, the outer loop first hits i=1,
        /// j=3 and returns the point at index 1.
        /// </summary>
        public AlarmPoint GetMultipleAlarmPoint()
        {
            var APs = GetAlarmPoints();
            if (APs != null)
            {
                for (int i = 0; i < APs.Length; i++)
                {
                    for (int j = 0; j < APs.Length; j++)
                    {
                        if (i != j)
                        {
                            if (APs[i].Zone == APs[j].Zone
                                        && APs[i].Address == APs[j].Address)
                            {
                                return APs[i];
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// The same pair scan over inputs, counting only pairs where both have type Id 9 and their
        /// triggers share a Name. Inputs of other types never match, even with equal trigger names.
        /// </summary>
        public Input GetMultipleExternalFaults()
        {
            var inputs = GetInputs();
            if (inputs != null)
            {
                for (int i = 0; i < inputs.Length; i++)
                {
                    for (int j = 0; j < inputs.Length; j++)
                    {
                        if (i != j)
                        {
                            if (inputs[i].Type.Id == 9
                                && inputs[j].Type.Id == 9
                                && inputs[i].Trigger.Name == inputs[j].Trigger.Name)
                            {
                                return inputs[i];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The same scan as GetMultipleExternalFaults, restricted to inputs whose type Id is 6.
        /// </summary>
        public Input GetMultipleExternalTimeChannels()
        {
            var inputs = GetInputs();
            if (inputs != null)
            {
                for (int i = 0; i < inputs.Length; i++)
                {
                    for (int j = 0; j < inputs.Length; j++)
                    {
                        if (i != j)
                        {
                            if (inputs[i].Type.Id == 6
                                && inputs[j].Type.Id == 6
                                && inputs[i].Trigger.Name == inputs[j].Trigger.Name)
                            {
                                return inputs[i];
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The same scan again, restricted to inputs whose type Id is 28.
        /// </summary>
        public Input GetMultipleTechnicalWarnings()
        {
            var inputs = GetInputs();
            if (inputs != null)
            {
                for (int i = 0; i < inputs.Length; i++)
                {
                    for (int j = 0; j < inputs.Length; j++)
                    {
                        if (i != j)
                        {
                            if (inputs[i].Type.Id == 28
                                && inputs[j].Type.Id == 28
                                && inputs[i].Trigger.Name == inputs[j].Trigger.Name)
                            {
                                return inputs[i];
                            }
                        }
                    }
                }
            }
            return null;
        }
        public virtual DETLine[] GetDETLines()
        {
            return null;
        }

        /// <summary>
        /// Every board reports itself as its own ParentExpansionBoard.
        /// </summary>
        public override ExpansionBoard ParentExpansionBoard => this;

        /// <summary>
        /// Inputs are traced before outputs. Either list may be null and is then skipped.
        /// </summary>
        public override void Trace(String Indent)
        {
            base.Trace(Indent);
            Input[] inputs = GetInputs();
            if (inputs != null)
            {
                foreach (Input I in inputs)
                {
                    I.Trace(Indent + "\t");
                }
            }
            Output[] outputs = GetOutputs();
            if (outputs != null)
            {
                foreach (Output O in outputs)
                {
                    O.Trace(Indent + "\t");
                }
            }
        }
    }
}
