using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This state serializes input objects.
    /// </summary>
    public class Win512ExportFileSerializerInputState : Win512ExportFileSerializerState
    {
        #region Intra-State Data

        /// <summary>
        /// The input to fill; it must be set before the first row reaches this state.
        /// </summary>
        public Input Input { get; set; }
        public Win512ExportFileSerializerState ParentState { get; set; }

        #endregion

        #region ParsingFunctions

        /// <summary>
        /// It is a string parser for input devices. It should be fairly straight forward.
        /// It recognises what lines are for this state, and imports the revievant state.
        /// </summary>
        /// <param name="s">One line vectorized.</param>
        public override void HandleRow(string[] s)
        {
            switch (s[0])
            {
                case "NAME":
                    Input.Name = GetName(s[1]);
                    break;

                case "ID":
                    Input.Id = GetId(s[1]);
                    break;

                case "ENDINPUT":
                    // Runs this state's ExitState before handing control back to the state that
                    // opened the block.
                    Serializer.CurrentState.ExitState();
                    Serializer.CurrentState = ParentState;
                    break;
            }
        }
        #endregion
    }
}
