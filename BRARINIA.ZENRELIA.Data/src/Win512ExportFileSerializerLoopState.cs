using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This state parses loops out of the internal .win128 format.
    /// </summary>
    public class Win512ExportFileSerializerLoopState : Win512ExportFileSerializerState
    {
        #region Intra-State Data

        /// <summary>
        /// Set by the parent before rows arrive; it is filled in place, not created here.
        /// </summary>
        public Loop Loop { get; set; }
        public Win512ExportFileSerializerState ParentState { get; set; }

        #endregion

        #region ParsingFunctions

        /// <summary>
        /// This member function parses loops.
        /// </summary>
        /// <param name="s">One row of input vectorized.</param>
        public override void HandleRow(string[] s)
        {
            switch (s[0])
            {
                case "NAME":
                    Loop.Name = GetName(s[1]);
                    break;

                case "ID":
                    Loop.Id = GetId(s[1]);
                    break;

                case "LOOPUNIT": // Import the loop unit.
                    Serializer.CurrentState = Win512ExportFileSerializer.LoopUnitState;
                    // Loop and ParentState are set before InitState here, unlike the control unit
                    // state, so the loop unit state may use them while initialising.
                    Win512ExportFileSerializer.LoopUnitState.Loop = Loop;
                    Win512ExportFileSerializer.LoopUnitState.ParentState = this;
                    Serializer.CurrentState.InitState();
                    break;

                case "ENDLOOP":
                    Serializer.CurrentState.ExitState();
                    Serializer.CurrentState = ParentState;
                    break;
            }
        }

        #endregion
    }
}
