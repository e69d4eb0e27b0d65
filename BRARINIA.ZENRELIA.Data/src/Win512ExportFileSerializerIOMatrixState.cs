/*
 * Parses an I/O matrix board block as one state of the row-driven import machine. The control-unit
 * state switches to this state, calls InitState to create a fresh board, and sets ParentState. A
 * FANCONTROL row hands every following row to a FanControlReader until ENDFANCONTROL, which adds
 * the fan control to the board's device. ENDIOMATRIXBOARD returns control to the parent state and
 * attaches the board to the loop whose index was given by the LOOP row.
 */
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public class FanControlReader : ObjectReader
    {
        /// <summary>
        /// Each reader creates its own FanControl, and a new reader is made for every FANCONTROL
        /// block.
        /// </summary>
        public FanControl FC = new FanControl();
        public IOMatrixBoardFanControl ParentBoard { get; set; }
        public override void HandleRow(string[] s)
        {
            if (s[0] == "NAME")
            {
                FC.Name = GetName(s[1]);
            }
            else if (s[0] == "FANNUMBER")
            {
                FC.Id = GetId(s[1]);
            }
            else if (s[0] == "ENDFANCONTROL")
            {
                // ParentBoard must already be set when this row arrives, or this line throws.
                ParentBoard.FanControls.Add(FC);
            }

        }
    }

    public class Win512ExportFileSerializerIOMatrixState : Win512ExportFileSerializerState
    {
        #region Intra-State Data

        public IOMatrixBoard Board { get; set; }
        public Win512ExportFileSerializerControlUnitState ParentState { get; set; }

        private FanControlReader _FanControlReader;
        private int _LoopNumber;

        #endregion


        #region ControlFlow

        public override void InitState()
        {
            Board = new IOMatrixBoard();
            _FanControlReader = null;
        }

        #endregion

        #region ParsingFunctions

        public override void HandleRow(string[] s)
        {
            // While a fan control is being read, every row goes to the reader, so its NAME row
            // does not rename the board.
            if (_FanControlReader != null)
            {
                _FanControlReader.HandleRow(s);
                if (s[0] == "ENDFANCONTROL")
                {
                    // By this point the reader has already added FC to the device's list. Here it
                    // gets its parent, and the reader is dropped so later rows go back to the
                    // board.
                    _FanControlReader.FC.Parent = Board;
                    _FanControlReader = null;
                }

                return;
            }
            switch (s[0])
            {
                case "NAME":
                    Board.Name = GetName(s[1]);
                    break;

                case "LOOP":
                    {
                        // InitState does not reset this field, so a block without a LOOP row uses
                        // the previous board's value, or 0 for the first board.
                        _LoopNumber = (Int32)GetId(s[1]);
                    }
                    break;

                case "BOARDNO":
                    Board.Id = GetId(s[1]);
                    break;

                case "FANCONTROL":
                    {
                        _FanControlReader = new FanControlReader();
                        // The cast throws InvalidCastException if Board.Device is not an
                        // IOMatrixBoardFanControl.
                        _FanControlReader.ParentBoard = (IOMatrixBoardFanControl)Board.Device;
                    }
                    break;

                case "TYPE":
                    SetType(s[1]);
                    break;
                case "ENDIOMATRIXBOARD":
                    // CurrentState is this state, which inherits the empty ExitState.
                    Serializer.CurrentState.ExitState();
                    Serializer.CurrentState = ParentState;
                    // Loops[_LoopNumber] must exist on the parent's control unit, or the indexer
                    // fails.
                    Board.Parent = ParentState.ControlUnit.Loops[_LoopNumber];
                    ParentState.ControlUnit.Loops[_LoopNumber].AddIOMatrixBoard(Board);
                    break;
            }
        }

        /// <summary>
        /// Only the exact text "FANCONTROL" sets a type. Any other value leaves BoardType
        /// unchanged.
        /// </summary>
        private void SetType(String p)
        {
            if (p == "FANCONTROL")
            {
                Board.BoardType = IOMatrixBoard.eBoardType.FanControl;
            } 
        }

        #endregion
    }
}
