/*
 * Reads a voltage output block. NAME and ID set the Output handed in by the entering state, and
 * ENDVOLTAGEOUTPUT calls ExitState and restores ParentState. Any other keyword is ignored.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Common;

namespace BRARINIA.ZENRELIA.Data
{
    public class Win512ExportFileSerializerVoltageOutputState : Win512ExportFileSerializerState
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
                    // Keeps the whole parsed id, unlike loop units, whose ids are cut to their
                    // last three digits.
                    Output.Id = GetId(s[1]);
                    break;
                case "ENDVOLTAGEOUTPUT":
                    // CurrentState is this state while Read dispatches to it, so this runs its own
                    // ExitState before control moves back.
                    Serializer.CurrentState.ExitState();
                    Serializer.CurrentState = ParentState;
                    break;
            }
                                                      
        }
    }
}
