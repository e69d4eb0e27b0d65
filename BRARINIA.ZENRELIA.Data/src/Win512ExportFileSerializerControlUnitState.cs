using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
    /// <summary>
    /// This class importas and decodes control unit data, and then calls lots of
    /// other states to inport all objects that are inteded to reside on said control unit.
    /// </summary>
    public class Win512ExportFileSerializerControlUnitState : Win512ExportFileSerializerState
    {
        # region Intra-State Data

        /// <summary>
        /// Each counter selects the next existing child of the control unit, so the blocks in the
        /// file must come in the same order as the control unit's own lists.
        /// </summary>
        private int _CurrentInput;          // These are all counters for the coresponding
        private int _CurrentLoop;           // object type. They are used to identify the
        private int _CurrentRelayOutput;    // object, which is to be impoted in a specific
        private int _CurrentVoltageOutput;  // state, and to gather the top level id of the object.

        public ControlUnit ControlUnit { get; set; }

        #endregion

        #region ControlFlow

        /// <summary>
        /// Called again for every control unit block, so nothing carries over from the one before.
        /// </summary>
        public override void InitState()
        {
            // The counters are to be reset when the state is engaged(and left (third member)).
            _CurrentInput = 0;
            _CurrentLoop = 0;
            _CurrentRelayOutput = 0;
            _CurrentVoltageOutput = 0;

            // Create the new control object.
            ControlUnit = new G3ControlUnit { Parent = Document.FireAlarmSystem };
        }
        /// <summary>
        /// Hands the finished control unit to the document only when its end tag is read; a file
        /// that stops early leaves it out.
        /// </summary>
        public override void ExitState()
        {
            // Adding the control unit to the document per serialization.
            Document.AddSerializing(this, ControlUnit);
        }

        #endregion

        #region ParsingFunctions

        /// <summary>
        /// The parsing function is identifyied by the block tag at the start of the row.
        /// Note that it occstionaly must switch state, and expects its subroutines to raise
        /// this state on their end.
        /// </summary>
        /// <param name="s">One row, vectorized.</param>
        public override void HandleRow(string[] s)
        {
            switch (s[0])
            {

                case "NAME":
                    ControlUnit.Name = GetName(s[1]);
                    break;

                case "ID":
                    ControlUnit.Id = GetId(s[1]);
                    break;

                // InitState runs before ParentState and Input are set, so the input state's
                // InitState must not depend on them.
                case "INPUT": // Input object is imported by the sub state.
                    Serializer.CurrentState = Win512ExportFileSerializer.InputState;
                    Serializer.CurrentState.InitState();

                    Win512ExportFileSerializer.InputState.ParentState = this;
                    // Indexing by the counter throws when the file has more input blocks than the
                    // control unit has inputs.
                    Win512ExportFileSerializer.InputState.Input = ControlUnit.Inputs[_CurrentInput];
                    _CurrentInput++;
                    break;

                case "RELAYOUTPUT": // Output of sorts (see import the inputs).
                    Serializer.CurrentState = Win512ExportFileSerializer.RelayOutputState;
                    Serializer.CurrentState.InitState();

                    Win512ExportFileSerializer.RelayOutputState.ParentState = this;
                    Win512ExportFileSerializer.RelayOutputState.Output = ControlUnit.RelayOutputs[_CurrentRelayOutput];
                    _CurrentRelayOutput++;
                    break;

                case "VOLTAGEOUTPUT": // Output of sorts (see import the inputs).
                    Serializer.CurrentState = Win512ExportFileSerializer.VoltageOutputState;
                    Serializer.CurrentState.InitState();

                    Win512ExportFileSerializer.VoltageOutputState.ParentState = this;
                    Win512ExportFileSerializer.VoltageOutputState.Output = ControlUnit.VoltageOutputs[_CurrentVoltageOutput];
                    _CurrentVoltageOutput++;
                    break;

                case "LOOP":
                    Serializer.CurrentState = Win512ExportFileSerializer.LoopState;
                    Serializer.CurrentState.InitState();

                    Win512ExportFileSerializer.LoopState.ParentState = this;
                    Win512ExportFileSerializer.LoopState.Loop = ControlUnit.Loops[_CurrentLoop];
                    _CurrentLoop++;
                    break;

                case "IOMATRIXBOARD":
                    Serializer.CurrentState = Win512ExportFileSerializer.IOMatrixState;
                    Serializer.CurrentState.InitState();
                    Win512ExportFileSerializer.IOMatrixState.ParentState = this;
                    break;

                case "ENDCONTROLUNIT":
                    // CurrentState is still this state here, so this runs the control unit's own
                    // ExitState.
                    Serializer.CurrentState.ExitState();
                    Serializer.CurrentState = Win512ExportFileSerializer.SystemState;
                    break;
            }
        }
        #endregion
    }
}
