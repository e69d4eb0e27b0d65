/*
 * Decodes a packed input status block in which each input takes one nibble, two inputs per byte
 * after a leading byte. The constructor computes the block size and rejects short buffers. Single
 * inputs are read through getInputMask, which finds the byte and nibble; GetInputMode and
 * IsInputIsolated then split that nibble into a 3-bit mode and an isolated bit.
 * BuildInputStateDictionary decodes every input in one pass, using the same even/odd nibble order
 * as getInputMask.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Emcs.Translation.Encoding;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes",
        Justification = "Equality is never checked on this struct.")]
    public struct InputState
    {
        public InputMode Mode { get; set; }
        public bool IsIsolated { get; set; }
    }

    public sealed class InputStatus : PointStatusBase
    {
        #region Constructor

        public InputStatus(byte[] data, int offset) : base(data, offset)
        {
            // Leading byte plus one byte per two inputs, rounded up: with 5 points, 5 / 2 + 1 = 3,
            // and the odd remainder adds one byte for the unpaired nibble, giving 4.
            dataSize = NumberOfPoints / 2 + 1;
            if (NumberOfPoints % 2 > 0)
                dataSize++;

            // Throws when fewer bytes remain after offset than the computed block size.
            if (data.Length - offset < DataSize)
                throw new ArgumentOutOfRangeException("offset", "InputStatus messageData too small");
        }

        #endregion

        #region Methods

        public InputMode GetInputMode(int inputNumber)
        {
            // The low three bits of the nibble are the mode; the value is cast without checking
            // that it names a defined InputMode.
            return (InputMode) (getInputMask(inputNumber) & (byte) InputStatusBitMasks.ModeMask);
        }

        public bool IsInputIsolated(int inputNumber)
        {
            // Bit 0x08 of the nibble marks the input as isolated.
            return (getInputMask(inputNumber) & (byte) InputStatusBitMasks.IsolatedMask) != 0;
        }

        /// <summary>
        /// This method is designed to allow the client to build input state information 
        /// in as efficient a manner as possible. Just construct this object and cache it.
        /// When you get a status message simply call this object to get all the status messages
        /// </summary>
        public IDictionary<int/*Input Number*/, InputState/*Mode*/> BuildInputStateDictionary()
        {
            var inputStates = new Dictionary<int, InputState>();

            // Same values as ModeMask and IsolatedMask in InputStatusBitMasks, repeated here as
            // local constants for the loop.
            const byte inputTypeMask = 0x07;
            const byte isolatedMask = 0x08;

            var messageData = GetOriginalData();

            // The first packed byte follows the leading byte at Offset.
            var messageIndex = Offset + 1;
            for (int i = 0; i < NumberOfPoints; i++)
            {
                var inputStatus = messageData[messageIndex];
                byte inputStateData;
                // Even indexes take a byte's low nibble and odd indexes its high nibble. The byte
                // index advances only after the high nibble, so each byte serves two inputs; with
                // an odd point count the last byte's high nibble is never read.
                if (i%2 == 0)	//even
                {
                    inputStateData = inputStatus.GetLowerNibble();
                }
                else	//odd
                {
                    inputStateData = inputStatus.GetUpperNibble();
                    ++messageIndex;
                }

                var inputState = new InputState()
                                     {
                                         IsIsolated = inputStateData.IsBitSet((Bitmasks) isolatedMask),
                                         Mode = (InputMode) (inputStateData & inputTypeMask)
                                     };

                // Keys are 1-based input numbers, the same numbering that GetInputMode and
                // IsInputIsolated take.
                inputStates.Add(i + 1, inputState);	//all lists start at zero
            }

            return inputStates;
        }

        #endregion

        #region Implementation

        private byte getInputMask(int inputNumber)
        {
            // inputNumber is 1-based; this check rejects zero, negatives and values above
            // NumberOfPoints + 1.
            if (inputNumber <= 0 || inputNumber > NumberOfPoints + 1)
                throw new ArgumentOutOfRangeException("inputNumber");

            int inputIndex = inputNumber - 1;

            // Two inputs share each byte after the leading byte. Input 3 gives index 2 and byte
            // Offset + 2, low nibble; input 4 gives index 3 and the same byte, high nibble.
            var messageDataIndex = Offset + inputIndex / 2 + 1;

            var messageData = GetOriginalData();

            byte inputStatus = messageData[messageDataIndex];

            byte inputStateData;
            // The even branch keeps bits 0 to 3 and the odd branch shifts the high nibble down, so
            // both return a value from 0 to 15.
            if (inputIndex % 2 == 0)	//even
                inputStateData = (byte) (inputStatus & 0x0F);
            else	//odd
                inputStateData = (byte) (inputStatus >> 4);

            return inputStateData;
        }

        #endregion

        #region Properties

        public override int DataSize
        {
            get { return dataSize; }
        }

        #endregion

        #region Fields

        private readonly int dataSize;

        #endregion

        #region Enums

        private enum InputStatusBitMasks
        {
            ModeMask = 0x07,
            IsolatedMask = 0x08
        }

        #endregion
    }
}
