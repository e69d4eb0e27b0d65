/*
 * Reads IO matrix boards from a line-oriented text stream. ReadIOMatrixBoards scans for "START
 * IOMATRIXBOARD" lines until CheckEnd reports the end of the IOMATRIXBOARDS section, and hands
 * each one to ReadIOMatrixBoard. That method turns keyword/value lines into a new board until its
 * own end marker. Board-level keywords set properties, while START sub-sections read inputs,
 * outputs, fan controls or zone numbers into the board's Device. Each finished board is registered
 * with the document through AddSerializing.
 */
using System;
using System.IO;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data
{
    public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
    {
        /// <summary>
        /// The board starts with an empty name, Id 0 and the given parent, and keywords missing
        /// from the stream leave those values in place.
        /// </summary>
        public IOMatrixBoard ReadIOMatrixBoard(IDocument doc, StreamReader R, Loop parent, bool fAddChildren)
        {
            IOMatrixBoard theboard = new IOMatrixBoard(string.Empty,0u, parent);

            // Read the keyword/value pairs one at a time until you hit ENDIOMATRIXBOARD
            int numOutputs = 0;
            int numInputs = 0;
            string strtmp = string.Empty;
            uint tmpuint = 0;
            bool tmpbool = false;

            // The loop also stops at the end of the stream (null) or on an empty word array.
            for (string[] words = NextLine(R); words != null && words.Length > 0 && !CheckEnd(words, "IOMATRIXBOARD"); words = NextLine(R))
            {
                if (words[0] == "NAME")
                {
                    Assign(ref strtmp, words);
                    theboard.Name = strtmp;
                }
                else if (words[0] == "ID")
                {
                    Assign(ref tmpuint, words);
                    theboard.Id = tmpuint;
                }
                else if (words[0] == "LED")
                {
                    Assign(ref tmpbool, words);
                    theboard.LEDTestOnLastInput = tmpbool;
                }
                else if (words[0] == "TYPE")
                {
                    // Enum.Parse matches the word by enum name and throws on an unknown name.
                    theboard.BoardType = (IOMatrixBoard.eBoardType)Enum.Parse(typeof(IOMatrixBoard.eBoardType), words[1]);
                }
                else if (words[0] == "I")
                {
                    Assign(ref numInputs, words);
                }
                else if (words[0] == "O")
                {
                    Assign(ref numOutputs, words);
                }
                else if (words[0] == "START")
                {
                    if (words[1] == "INPUTS")
                    {
                        // The casts in these sections assume Device has the matching runtime type;
                        // a mismatch throws InvalidCastException.
                        IOMatrixBoardGeneric b = (IOMatrixBoardGeneric)theboard.Device;
                        Input[] Inputs = new Input[numInputs];
                        // Inputs are added to the device's list before ReadInputs fills them, so
                        // the list holds the same objects that get read.
                        for (int i = 0; i < numInputs; i++)
                        {
                            Inputs[i] = new Input { Parent = theboard };
                            b.Inputs.Add(Inputs[i]);
                        }
                        ReadInputs(R, Inputs, fAddChildren);
                        if (fAddChildren)
                            foreach (Input input in Inputs)
                                _Doc.AddSerializing(this, input);
                    }
                    else if (words[1] == "OUTPUTS")
                    {
                        IOMatrixBoardGeneric b = (IOMatrixBoardGeneric)theboard.Device;
                        Output[] Outputs = new Output[numOutputs];
                        // Every output slot is created as a RelayOutput parented to the board, and
                        // ReadOutputs then fills it.
                        for (int i = 0; i < numOutputs; i++)
                            Outputs[i] = new RelayOutput { Parent = theboard };

                        ReadOutputs(R, Outputs);
                        if (fAddChildren)
                            foreach (Output output in Outputs)
                                _Doc.AddSerializing(this, output);
                    }
                    else if (words[1] == "FANCONTROLS")
                    {
                        // Fan controls are read into the device's existing collection, and their
                        // parents are set afterwards.
                        ReadFanControls(R, ((IOMatrixBoardFanControl)theboard.Device).FanControls);
                        foreach (FanControl o in ((IOMatrixBoardFanControl)theboard.Device).FanControls.Items)
                            o.Parent = theboard;
                    }
                    else if (words[1] == "ZONES")
                    {
                        IOMatrixBoardZoneControl b = (IOMatrixBoardZoneControl)theboard.Device;
                        // This section has no end marker, so exactly MaxZonesInZoneControl lines
                        // are consumed; if that constant is 8, the next 8 lines are read.
                        // UInt32.Parse throws on a non-numeric first word.
                        for (int i = 0; i < _Doc.Constants.MaxZonesInZoneControl; i++)
                        {
                            words = NextLine(R);
                            b.Zones[i] = UInt32.Parse(words[0]);
                        }
                    }
                }
            }


            return theboard;
        }

        private void ReadIOMatrixBoards(EBLObjectCollection<IOMatrixBoard> IOMatrixBoards, Loop theLoop)
        {
            for (string[] words = NextLine(); words != null && words.Length > 0 && !CheckEnd(words, "IOMATRIXBOARDS"); words = NextLine())
            {
                if (words[0] == "START" && words[1] == "IOMATRIXBOARD")
                {
                    // Passing true makes each board's inputs and outputs register with the
                    // document as well.
                    IOMatrixBoard board = ReadIOMatrixBoard(_Doc, this.SR, theLoop, true);
                    _Doc.AddSerializing(this, board);
                }
            }
            return;
        }

        #region IDocumentSerializer Members


        /// <summary>
        /// Identifies documents handled by this serializer as SystemG3.
        /// </summary>
        public eDocumentType DocumentType
        {
            get { return eDocumentType.SystemG3; }
        }

        #endregion
    }
}
