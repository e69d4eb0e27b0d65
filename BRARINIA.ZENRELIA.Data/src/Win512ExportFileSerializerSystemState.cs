using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This is the class, that handles the system information.
    /// We need this for the system name.
    /// </summary>
    public class Win512ExportFileSerializerSystemState : Win512ExportFileSerializerState
    {
        /// <summary>
        /// As long as there is system informaton to be had, control units are expected not 
        /// not that such a change takes place.
        /// </summary>
        /// <param name="s">One line of the input file.</param>
        public override void HandleRow(string[] s)
        {
            // Rows not named here are skipped, so unknown tags do not stop the import.
            switch (s[0])
            {
                case "NAME":
                    Document.FireAlarmSystem.Name = GetName(s[1]);
                    break;

                case "CONTROLUNIT":
                    Serializer.CurrentState = Win512ExportFileSerializer.ControlUnitState;
                    // InitState runs after the switch, so each control unit block starts with
                    // fresh counters and a new control unit.
                    Serializer.CurrentState.InitState();
                    break;
            }
        }
    }
}
