/*
 * Converts a textual control expression into a flat list of records in reverse Polish order. Parse
 * first replaces each quoted time-channel name with that channel's numeric Id. It then passes the
 * text to Parser.InfixToReversePolish and walks the resulting identifiers. An operator becomes a
 * record that carries only its operator. An operand becomes a record with its SSD constant and up
 * to five parameters, and it also takes the operator that directly follows it, so that operator
 * gets no record of its own.
 */
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA
{
    /// <summary>
    /// One step of the postfix sequence. An operator-only record keeps Identifier at 0, while an
    /// operand record may also hold the operator that came right after it. Operator starts as None,
    /// the enum's first member.
    /// </summary>
    public class ControlExpressionRecord
    {
        private int _Identifier;
        private eControlExpressionOperator _Operator;
        /// <summary>
        /// Every string parameter starts as "0", so a slot the parsed identifier does not fill
        /// still holds a value rather than null.
        /// </summary>
        private string _Parameter1 = "0";
        private string _Parameter2 = "0";
        private string _Parameter3 = "0";
        private string _Parameter4 = "0";
        private string _Parameter5 = "0";
        private string _Parameter6 = "0";
        private string _Parameter7 = "0";
        private string _ParameterType = "0";
        private string _ParameterBuilding = "0";
        private string _ParameterPBSM = "0";
        private string _ParameterFloor = "0";
        private string _ParameterRegion = "0";
        private string _ParameterNumber = "0";

        public int Identifier
        {
            get => _Identifier;
            set => _Identifier = value;
        }

        public eControlExpressionOperator Operator
        {
            get => _Operator;
            set => _Operator = value;
        }

        public string Parameter1
        {
            get => _Parameter1;
            set => _Parameter1 = value;
        }

        public string Parameter2
        {
            get => _Parameter2;
            set => _Parameter2 = value;
        }

        public string Parameter3
        {
            get => _Parameter3;
            set => _Parameter3 = value;
        }

        public string Parameter4
        {
            get => _Parameter4;
            set => _Parameter4 = value;
        }

        public string Parameter5
        {
            get => _Parameter5;
            set => _Parameter5 = value;
        }

        public string Parameter6
        {
            get => _Parameter6;
            set => _Parameter6 = value;
        }

        public string Parameter7
        {
            get => _Parameter7;
            set => _Parameter7 = value;
        }

        public string ParameterType
        {
            get => _ParameterType;
            set => _ParameterType = value;
        }

        public string ParameterBuilding
        {
            get => _ParameterBuilding;
            set => _ParameterBuilding = value;
        }

        public string ParameterPBSM
        {
            get => _ParameterPBSM;
            set => _ParameterPBSM = value;
        }

        public string ParameterFloor
        {
            get => _ParameterFloor;
            set => _ParameterFloor = value;
        }

        public string ParameterRegion
        {
            get => _ParameterRegion;
            set => _ParameterRegion = value;
        }

        public string ParameterNumber
        {
            get => _ParameterNumber;
            set => _ParameterNumber = value;
        }
    }

    public static class ControlExpressionHelper
    {
        /// <summary>
        /// Returns the records in the same postfix order the parser produced, with fewer records
        /// than identifiers whenever an operand absorbs the operator that follows it.
        /// </summary>
        public static List<ControlExpressionRecord> Parse(string ControlExpression, List<EBLObject> TimeChannels)
        {
            List<ControlExpressionRecord> recs = new List<ControlExpressionRecord>();
            string S = ControlExpression;
            // This is plain text replacement, so a name is swapped only where it appears inside
            // single quotes. For example, a channel whose ToString gives Night with Id 7 turns
            // "'Night' & X" into "7 & X".
            foreach (EBLObject E in TimeChannels)
            {
                S = S.Replace("'" + E.ToString() + "'", E.Id.ToString());
            }
            Parser P = new Parser();
            List<Identifier> RPIDs = P.InfixToReversePolish(S);
            // The loop index is also advanced inside the body, so this cannot be rewritten as a
            // foreach without losing the operator folding.
            for (int I = 0; I < RPIDs.Count; I++)
            {
                ControlExpressionRecord Rec = new ControlExpressionRecord();
                Identifier ID = RPIDs[I];
                if (ID.IsOperator)
                {
                    AssignOperator(Rec, ID);
                }
                else
                {
                    Rec.Identifier = ID.SSDConstant;
                    // Only the next identifier is checked. Tracing "A B C & |": A and B each get a
                    // plain record, C gets a record with And and the & is skipped, and | gets a
                    // record of its own. So the result has four records.
                    if (I + 1 < RPIDs.Count)
                    {
                        Identifier NextID = RPIDs[I + 1];
                        if (NextID.IsOperator)
                        {
                            AssignOperator(Rec, NextID);
                            // This skips the operator just folded into Rec so it is not emitted
                            // again as a separate record.
                            I++;
                        }
                    }
                    // Parameters and the operator touch different fields, so running this after
                    // the folding does not change either one.
                    AssignParameters(Rec, ID);
                }
                recs.Add(Rec);
            }
            return recs;
        }

        private static void AssignFR7Parameters(ControlExpressionRecord Rec, Identifier I)
        {
            string S = I.IdentifierString;
            switch (S)
            {
                case "_049":
                case "_054":
                case "_058":
                    Rec.ParameterBuilding = I.Parameters[0];
                    Rec.ParameterFloor = I.Parameters[1];
                    break;

                case "_050":
                case "_055":
                case "_059":
                    Rec.ParameterBuilding = I.Parameters[0];
                    Rec.ParameterFloor = I.Parameters[1];
                    Rec.ParameterRegion = I.Parameters[2];
                    break;

                case "_051":
                case "_056":
                    Rec.ParameterBuilding = I.Parameters[0];
                    Rec.ParameterFloor = I.Parameters[1];
                    Rec.ParameterRegion = I.Parameters[2];
                    Rec.ParameterNumber = I.Parameters[3];
                    break;

                case "_052":

                case "_053":

                case "_057":

                case "_060":

                case "_061":

                case "_065":

                case "_069":

                case "_070":

                case "_071":

                case "_072":

                case "_073":

                case "_074":
                    break;

                case "_062":

                case "_066":
                    Rec.ParameterType = I.Parameters[0];
                    break;

                case "_063":

                case "_067":
                    Rec.ParameterType = I.Parameters[0];
                    Rec.ParameterBuilding = I.Parameters[1];
                    Rec.ParameterFloor = I.Parameters[2];
                    break;

                case "_064":

                case "_068":
                    Rec.ParameterType = I.Parameters[0];
                    Rec.ParameterBuilding = I.Parameters[1];
                    Rec.ParameterFloor = I.Parameters[2];
                    Rec.ParameterNumber = I.Parameters[3];
                    break;
            }
        }

        /// <summary>
        /// Copies parameters by position according to NumberOfParameters, up to five. Any further
        /// parameters are dropped, and Parameter6 and Parameter7 keep their "0" default.
        /// </summary>
        private static void AssignParameters(ControlExpressionRecord Rec, Identifier I)
        {
            if (I.NumberOfParameters > 0)
                Rec.Parameter1 = I.Parameters[0];
            if (I.NumberOfParameters > 1)
                Rec.Parameter2 = I.Parameters[1];
            if (I.NumberOfParameters > 2)
                Rec.Parameter3 = I.Parameters[2];
            if (I.NumberOfParameters > 3)
                Rec.Parameter4 = I.Parameters[3];
            if (I.NumberOfParameters > 4)
                Rec.Parameter5 = I.Parameters[4];
        }

        /// <summary>
        /// Maps "&amp;", "|" and "!" to And, Or and Not. Any other operator string leaves Operator
        /// unchanged, which is None for a new record.
        /// </summary>
        private static void AssignOperator(ControlExpressionRecord Rec, Identifier I)
        {
            if (I.IdentifierString == "&")
            {
                Rec.Operator = eControlExpressionOperator.And;
            }
            else if (I.IdentifierString == "|")
            {
                Rec.Operator = eControlExpressionOperator.Or;
            }
            else if (I.IdentifierString == "!")
            {
                Rec.Operator = eControlExpressionOperator.Not;
            }
        }
    }
}
