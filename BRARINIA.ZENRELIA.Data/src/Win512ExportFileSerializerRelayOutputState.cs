/*
 * Reads a relay output block. NAME and ID set the Output given by the state that entered this one;
 * ENDRELAYOUTPUT calls ExitState and returns control to ParentState. Other keywords are ignored.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    public class Win512ExportFileSerializerRelayOutputState : Win512ExportFileSerializerState
    {
        public Output Output { get; set; }
        public Win512ExportFileSerializerState ParentState { get; set; }

        public override void HandleRow(string[] s)
        {
            switch (s[0])
            {
                case "NAME":
                    Output.Name = GetName(s[1]);
                    break;
                case "ID":
                    // The full parsed id is stored here, not reduced modulo 1000 as loop units
                    // are.
                    Output.Id = GetId(s[1]);
                    break;
                case "ENDRELAYOUTPUT":
                    // Read dispatches through CurrentState, so at this point CurrentState is this
                    // state and its own ExitState runs.
                    Serializer.CurrentState.ExitState();
                    Serializer.CurrentState = ParentState;
                    break;
            }
        }
    }
}
