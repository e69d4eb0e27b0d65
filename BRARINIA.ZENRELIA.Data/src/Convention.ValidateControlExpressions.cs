/*
 * Checks a document's outputs, output groups, control units, loops, alarm points and system
 * settings against limits from Doc.Constants. It adds a ValidateResult entry to the caller's list
 * for each breach. Control expression identifiers are matched by their IdentifierString. For
 * alarm-source identifiers, the parsed parameters are looked up in the document, and a warning is
 * added when no matching source exists. Expression lengths are summed per output and per control
 * unit, and loop card counts are checked for each loop and for each Repeater4585 found inside a
 * loop. The methods only append to the list, so findings from several checks build up in the same
 * list.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Standard;
using IProtocol = BRARINIA.ZENRELIA.Protocol.IProtocol;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class Convention : Units.EBLObject
    {
        /// <summary>
        /// Maps one alarm-source identifier to a document lookup and adds a warning, attached to
        /// owner, when the lookup finds nothing; ob is not read. The identifiers fall into four
        /// groups by how many entries of Id.Parameters they use: none (HasAlarmSource with the kind
        /// alone), one (HasAlarmSource with a number), two (IsAlarmSource) and four
        /// (CountAlarmSource must be non-zero). Each group covers the same five eAlarmSource kinds.
        /// An identifier matched by no branch adds nothing, and one call adds at most one warning.
        /// </summary>
        private void ValidateAlarmSourceControlExpression(IDocument Doc, List<ValidateResult> L, Units.EBLObject ob, Units.EBLObject owner, Identifier Id)
        {
            // String == is an ordinal, case-sensitive comparison, so an identifier must match
            // these literals exactly to be checked at all.
            if (Id.IdentifierString == "_106")
            {
                // Without parameters, any source of this kind in the document is enough. The
                // message shows Id.UIString, not the raw identifier string.
                if (!Doc.HasAlarmSource(eAlarmSource.PointInRepeater4585))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_102")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.LocalInput))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_114")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.NetworkInput))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_110")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.MultiSensor))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_118")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.ModuleInput))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_107")
            {
                // uint.Parse throws FormatException or OverflowException for text that is not a
                // whole number in 0..4294967295, and indexing past the end of Id.Parameters
                // throws. Either way the exception leaves this method instead of producing a
                // warning.
                uint i = uint.Parse(Id.Parameters[0]);
                // The parsed number is passed with the kind, so this lookup is narrower than the
                // parameterless check of the same kind above.
                if (!Doc.HasAlarmSource(eAlarmSource.PointInRepeater4585, i))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_103")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.LocalInput, i))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_115")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.NetworkInput, i))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_111")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.MultiSensor, i))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_119")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.ModuleInput, i))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_108")
            {
                // Two parameters are parsed in order, the first passed as i and the second as a,
                // and the pair is tested with IsAlarmSource rather than HasAlarmSource.
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.PointInRepeater4585, i, a))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_104")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.LocalInput, i, a))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_116")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.NetworkInput, i, a))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_112")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.MultiSensor, i, a))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_120")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.ModuleInput, i, a))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_109")
            {
                // Four parameters go to CountAlarmSource in their written order; for example,
                // parameters "1", "2", "3", "4" become i=1, a=2, b=3, c=4.
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                // Only a count of zero warns; any positive count, whether 1 or many, is accepted
                // without a result.
                if (0 == Doc.CountAlarmSource(eAlarmSource.PointInRepeater4585, i, a, b, c))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_105")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.LocalInput, i, a, b, c))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_117")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.NetworkInput, i, a, b, c))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_113")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.MultiSensor, i, a, b, c))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_121")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.ModuleInput, i, a, b, c))
                {
                    L.Add(new ValidateResult(owner, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
        }

        /// <summary>
        /// Uses the same identifier table and lookups as the overload above, but the warning's
        /// owner comes from OutputOwner(O), which is computed only on the path that adds a warning.
        /// The two overloads keep their branch lists separately, so a change to one list needs the
        /// matching change in the other.
        /// </summary>
        private void ValidateAlarmSourceControlExpression(IDocument Doc, List<ValidateResult> L, Units.Output O, Identifier Id)
        {
            if (Id.IdentifierString == "_106")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.PointInRepeater4585))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_102")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.LocalInput))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_114")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.NetworkInput))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_110")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.MultiSensor))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_118")
            {
                if (!Doc.HasAlarmSource(eAlarmSource.ModuleInput))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_107")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.PointInRepeater4585, i))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_103")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.LocalInput, i))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_115")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.NetworkInput, i))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_111")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.MultiSensor, i))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_119")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                if (!Doc.HasAlarmSource(eAlarmSource.ModuleInput, i))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_108")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.PointInRepeater4585, i, a))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_104")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.LocalInput, i, a))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_116")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.NetworkInput, i, a))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_112")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.MultiSensor, i, a))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_120")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                if (!Doc.IsAlarmSource(eAlarmSource.ModuleInput, i, a))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_109")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.PointInRepeater4585, i, a, b, c))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_105")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.LocalInput, i, a, b, c))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_117")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.NetworkInput, i, a, b, c))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_113")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.MultiSensor, i, a, b, c))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
            else if (Id.IdentifierString == "_121")
            {
                uint i = uint.Parse(Id.Parameters[0]);
                uint a = uint.Parse(Id.Parameters[1]);
                uint b = uint.Parse(Id.Parameters[2]);
                uint c = uint.Parse(Id.Parameters[3]);
                if (0 == Doc.CountAlarmSource(eAlarmSource.ModuleInput, i, a, b, c))
                {
                    L.Add(new ValidateResult(OutputOwner(O), Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateAlarmSourceControlExpression, Id.UIString)));
                }
            }
        }

        /// <summary>
        /// For all outputs and output groups: Check if alarm sources used in control expression are defined
        /// </summary>
        /// <param name="Doc">Document</param>
        /// <param name="Result">Result list</param>
        public virtual void ValidateControlExpressionsParameters(IDocument Doc, List<ValidateResult> Result)
        {
            // Outputs and groups are validated in two passes, so results for ungrouped outputs
            // come first in the list, followed by those of the groups.
            foreach (Units.Output O in Doc.Outputs)
            {
                // Only ungrouped outputs are checked on their own. An output in a group is covered
                // by its group's expression in the second loop, not by its own ControlExpression.
                if (O.Group == Units.OutputGroup.None)
                {
                    // The output is passed as the checked object, and OutputOwner(O) is passed as
                    // the owner reported in any result.
                    ValidateOneControlExpressionParameters(Doc, Result, O.ControlExpression, O, OutputOwner(O));
                }
            }
            foreach (Units.OutputGroup OG in Doc.OutputGroups)
            {
                // A group serves as both the checked object and the owner of its results.
                ValidateOneControlExpressionParameters(Doc, Result, OG.ControlExpression, OG, OG);
            }
        }

        /// <summary>
        /// Adds nothing here; because the method is virtual, a derived convention can override it
        /// to check expression syntax.
        /// </summary>
        public virtual void ValidateControlExpressionSyntax(IDocument Doc, List<ValidateResult> Result)
        {
        }

        /// <summary>
        /// Check number of expression terms in control expression of outputs and output groups
        /// </summary>
        public virtual void ValidateControlExpressionMemoryUsage(IDocument Doc, List<ValidateResult> Result)
        {
            // Holds one running total per control unit, indexed by ControlUnit.Id. An output whose
            // parent control unit Id is MaxNumberOfControlUnits or more makes the addition to
            // Total throw IndexOutOfRangeException.
            UInt32[] Total = new UInt32[Doc.Constants.MaxNumberOfControlUnits];
            UInt32 Length;
            // Every slot starts at zero before any output is counted.
            for (UInt32 i = 0; i < Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                Total[i] = 0;
            }
            Length = 0;

            // Output control expressions
            foreach (Units.Output O in Doc.Outputs)
            {
                // Outputs without a control expression count as length zero, so they add nothing
                // to their unit's total and never exceed the per-output limit.
                if (O.HasControlExpression)
                {
                    Length = ControlExpressionSSDLength(Doc, O);
                }
                else
                {
                    Length = 0;
                }
                // The per-output test is strict, so a length equal to
                // MaxNumberOfControlExpressionsTermsPerOutput passes. One result is added for each
                // output over the limit.
                if (Length > Doc.Constants.MaxNumberOfControlExpressionsTermsPerOutput)
                {
                    Result.Add(new SingleControlExpressionTooLong(OutputOwner(O), O));
                }
                // An output's length is added even when it has already failed the per-output
                // limit, so one long expression can also push its control unit over the total
                // limit. Example: with a unit limit of 100, outputs of 60 and 50 on unit 3 give
                // Total[3] = 110.
                Total[O.ParentControlUnit.Id] += Length;
            }
            // Units are checked only after all outputs are summed, in Id order from 0, so each
            // unit over the limit gets a single result carrying its Id, its total and the limit.
            // In the example above, unit 3 is reported with 110 and 100.
            for (UInt32 i = 0; i < Doc.Constants.MaxNumberOfControlUnits; i++)
            {
                if (Total[i] > Doc.Constants.MaxNumberOfControlExpressionsTermsPerControlUnit)
                {
                    Result.Add(new TotalControlExpressionsTooLong(i, Total[i], Doc.Constants.MaxNumberOfControlExpressionsTermsPerControlUnit));
                }
            }
        }

        /// <summary>
        /// For each control unit, compares GetNumberOfGFBP4583 with MaxNumberOf4583 and adds a
        /// warning for each unit above it, with a message formatted from the unit Id and the limit.
        /// These warnings carry a null owner, so they are not tied to any unit object.
        /// </summary>
        public virtual void ValidateExpansionBoards(IDocument Doc, List<ValidateResult> Result)
        {
            foreach (Units.ControlUnit CU in Doc.ControlUnits)
            {
                // The comparison is strict, so a unit holding exactly MaxNumberOf4583 boards adds
                // nothing.
                if (CU.GetNumberOfGFBP4583() > Doc.Constants.MaxNumberOf4583)
                {
                    Result.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.Max_X_4583ExpansionBoardsAreAllowed, CU.Id, Doc.Constants.MaxNumberOf4583)));
                }
            }

            // This is a document-wide check that runs after the per-unit loop. When TABBremen is
            // set on the fire alarm system and the document's total from GetNumberOfGFBP4583 is
            // zero, one more warning is added, naming Resources.DefaultName4583.
            if (Doc.FireAlarmSystem.TABBremen && (Doc.GetNumberOfGFBP4583() == 0))
            {
                Result.Add(new ValidateResult(null, Standards.None, ValidateResult.eResult.Warning, string.Format(Resources.ValidateTABBremenUsedWithout4583, Resources.DefaultName4583)));
            }
        }

        /// <summary>
        /// Looks at outputs whose Type is 0x04 and that have an entry in _OutputsWithCheckedSyntax,
        /// scanning that entry's identifier list for a non-operator identifier equal to "_018".
        /// Outputs without an entry are skipped, so the result depends on _OutputsWithCheckedSyntax
        /// having been filled for the outputs beforehand.
        /// </summary>
        public virtual void ValidateFireBrigadeTX_LED_Indication(IDocument Doc, List<ValidateResult> Result)
        {
            foreach (Units.Output OU in Doc.Outputs)
            {
                // ContainsKey is tested first because the indexer below throws
                // KeyNotFoundException for an output that has no entry.
                if (OU.Type == 0x04 && _OutputsWithCheckedSyntax.ContainsKey(OU))
                {
                    List<Identifier> IL = _OutputsWithCheckedSyntax[OU];
                    for (int j = 0; j < IL.Count; j++)
                    {
                        Identifier I = IL[j];
                        // IsOperator is tested first so that only operand identifiers are compared
                        // with the literal.
                        if (!I.IsOperator && I.IdentifierString == "_018")
                        {
                            Result.Add(new AlarmTransmitterOutputWithFireBrigadeTxActivatedControlExpression(OU));
                            System.Diagnostics.Trace.WriteLine("ILLEGAL");
                            // Leaving the inner loop on the first match gives at most one result
                            // per output, however often the identifier appears. The Trace line
                            // goes to the configured trace listeners, not to the result list.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds nothing here; because the method is virtual, a derived convention can override it.
        /// </summary>
        public virtual void ValidateInputTypePrewarning(IDocument Doc, List<ValidateResult> Result)
        {
        }

        /// <summary>
        /// For each alarm point whose DisableTimeChannel is the internal time channel at index 1,
        /// adds a result naming the point's Parent. Several points with the same parent each add
        /// their own result.
        /// </summary>
        public virtual void ValidateLoopUnitAlwaysDisabled(IDocument Doc, List<ValidateResult> Result)
        {
            foreach (Units.AlarmPoint A in Doc.AlarmPoints)
            {
                // This == is a reference comparison unless the channel type overloads the
                // operator. Doc.InternalTimeChannels must hold at least two entries, or the index
                // throws.
                if (A.DisableTimeChannel == Doc.InternalTimeChannels[1])
                {
                    Result.Add(new AlarmPointAlwaysDisabled(A.Parent));
                }
            }
        }

        /// <summary>
        /// Adds one result for the fire alarm system when MainPowerLossFaultDelayTime exceeds 30.
        /// </summary>
        public virtual void ValidateMainPowerLossDelayTime(IDocument Doc, List<ValidateResult> Result)
        {
            // The comparison is strict: 30 passes and 31 adds the result.
            if (Doc.FireAlarmSystem.MainPowerLossFaultDelayTime > 30)
            {
                Result.Add(new MainPowerLossDelayTimeMoreThan30(Doc.FireAlarmSystem));
            }
        }

        /// <summary>
        /// The Max Number of 3377/8/9/4477 cards allowed per loop is defined by the document constants.
        /// </summary>
        public virtual void ValidateNumberOf_3377_3378_4477(IDocument Doc, List<ValidateResult> Result)
        {
            // Every loop of every control unit is checked, and then each Repeater4585 among that
            // loop's units is checked on its own against the same per-loop limit.
            foreach (Units.ControlUnit CU in Doc.ControlUnits)
            {
                foreach (Units.Loop L in CU.Loops)
                {
                    // The loop is passed twice: once as the ILoop whose units are counted and once
                    // as the object the result is attached to.
                    ValidateOneLoop_3377_3378_4477(Doc, Result, L, L);
                    // Enumerating L yields its loop units. Only those that are Repeater4585 are
                    // checked further, and the pattern variable R4585 serves as both the counted
                    // loop and the reported object.
                    foreach (Units.LoopUnit LU in L)
                    {
                        if (LU is Units.Repeater4585 R4585)
                        {
                            ValidateOneLoop_3377_3378_4477(Doc, Result, R4585, R4585);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sums GetNumberOfLoopUnits for the unit codes 10, 77, 11 and 81. It adds one
        /// TooMany337XLoopUnits result, attached to ob, when the sum exceeds
        /// MaxNumberOf3377_3378_3379_4477_PerLoop.
        /// </summary>
        private static void ValidateOneLoop_3377_3378_4477(IDocument Doc, List<ValidateResult> Result, Units.ILoop l, Units.EBLObject ob)
        {
            // Example: 2 units of code 10, 1 of code 77, none of code 11 and 1 of code 81 give
            // CardCount = 4. With a limit of 3, this adds a result carrying 4 and 3.
            uint CardCount = l.GetNumberOfLoopUnits(10) + l.GetNumberOfLoopUnits(77) + l.GetNumberOfLoopUnits(11) + l.GetNumberOfLoopUnits(81);
            // The limit itself is allowed, so a count equal to it adds nothing.
            if (CardCount > Doc.Constants.MaxNumberOf3377_3378_3379_4477_PerLoop)
            {
                Result.Add(new TooMany337XLoopUnits(ob, (int)CardCount, (int)Doc.Constants.MaxNumberOf3377_3378_3379_4477_PerLoop));
            }
        }
    }
}
