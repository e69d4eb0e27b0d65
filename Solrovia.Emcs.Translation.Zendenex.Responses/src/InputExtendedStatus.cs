/*
 * Decodes one byte per input of an extended input status block into a transmitter level and three
 * flags. The constructor sizes the block as one leading byte plus one byte per point, and rejects
 * a buffer too short to hold it. BuildInputExtendedStateDictionary then walks those bytes from
 * Offset + 1 and keys each decoded state by its 1-based input number.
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
    public struct InputExtendedState
    {
        public int TransmitterStatusLevel { get; set; }
        public bool IsTamperActive { get; set; }
        public bool IsBatteryLow { get; set; }
        public bool IsSuspicionActive { get; set; }
    }

    public sealed class InputExtendedStatus : PointStatusBase
    {
        #region Constructor

        public InputExtendedStatus(byte[] data, int offset) : base(data, offset)
        {
            // One leading byte plus one byte per point: with 4 points the block is 5 bytes, and
            // RtuStatusResponse adds that to its running offset.
            dataSize = NumberOfPoints + 1;

            // This check runs after dataSize is set because DataSize reads that field. The bytes
            // left after offset must cover the whole block, or an ArgumentOutOfRangeException is
            // thrown.
            if (data.Length - offset < DataSize)
                throw new ArgumentOutOfRangeException("offset", "InputExtendedStatus messageData too small");
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is designed to allow the client to build input extended state information 
        /// in as efficient a manner as possible. Just construct this object and cache it.
        /// When you get a InputExtendedStatusResponse simply call this object to get all the extended states
        /// </summary>
        public IDictionary<int/*Input Number*/, InputExtendedState/*State*/> BuildInputExtendedStateDictionary()
        {
            var inputExtendedStates = new Dictionary<int, InputExtendedState>();
            var messageData = GetOriginalData();

            // Skips the leading byte at Offset; the point bytes follow in input order, one per
            // input.
            var messageIndex = Offset + 1;
            for (int i = 0; i < NumberOfPoints; i++)
            {
                byte inputData = messageData[messageIndex++];

                // Example: byte 0x2B has 0x08 and 0x20 set, so tamper and suspicion are true. 0x10
                // is clear, so battery low is false, and the level comes from the low three bits,
                // 011.
                var inputState = new InputExtendedState()
                                     {
                                         TransmitterStatusLevel = inputData.GetMaskedData((byte)InputExtendedStatusMask.TransmitterStatusLevelMask), 
                                         IsTamperActive = (inputData & (int) InputExtendedStatusMask.InputTamperMask) != 0,
                                         IsBatteryLow = (inputData & (int)InputExtendedStatusMask.InputBatteryLowMask) != 0, 
                                         IsSuspicionActive = (inputData & (int) InputExtendedStatusMask.SuspicionActiveMask) != 0,
                                     };

                // Keys run from 1 to NumberOfPoints, so Add never meets a duplicate key; a point
                // count of zero yields an empty dictionary.
                inputExtendedStates.Add(i + 1, inputState);	//all lists start at zero
            }

            return inputExtendedStates;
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

        /// <summary>
        /// Bit layout of each input byte: the low three bits hold the transmitter level and the
        /// next three bits are flags. Bits 0x40 and 0x80 are not decoded.
        /// </summary>
        private enum InputExtendedStatusMask
        {
            TransmitterStatusLevelMask = 0x07,
            InputTamperMask = 0x08,
            InputBatteryLowMask = 0x10,
            SuspicionActiveMask = 0x20
        }

        #endregion
    }
}
