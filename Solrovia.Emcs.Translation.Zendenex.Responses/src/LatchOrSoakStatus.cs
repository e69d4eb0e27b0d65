/*
 * Reads a bitmap with one bit per point, packed eight points per byte after a leading byte at
 * Offset, and reports whether a given point's bit is set. The constructor only computes the block
 * size and makes no length check, so the read guards the array bound itself.
 */
#region

using System;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// This class is used for both input soak status, and input latch status.
    /// </summary>
    public sealed class LatchOrSoakStatus : PointStatusBase
    {
        #region Constructor

        public LatchOrSoakStatus(byte[] data, int offset) : base(data, offset)
        {
            // Leading byte plus one byte per eight points, rounded up: with 10 points, 10 / 8 + 1
            // = 2, and the remainder of 2 adds one byte, giving 3.
            dataSize = NumberOfPoints / 8 + 1;
            if (NumberOfPoints % 8 > 0)
                dataSize++;
        }

        #endregion

        #region Methods

        public bool IsPointLatchedOrSoaked(int pointNumber)
        {
            if (pointNumber <= 0 || pointNumber > NumberOfPoints + 1)
                throw new ArgumentOutOfRangeException("pointNumber");

            int pointIndex = pointNumber - 1;

            // Point 1 is bit 0 of byte Offset + 1; point 10 gives index 9, so byte Offset + 2, bit
            // 1.
            var messageDataIndex = Offset + 1 + pointIndex / 8;
            int bitIndex = pointIndex % 8;

            var messageData = GetOriginalData();

            // A byte past the end of the array reads as not set instead of throwing.
            if (messageDataIndex >= messageData.Length)
                return false;

            return ((messageData[messageDataIndex] >> bitIndex) & 1) != 0;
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
    }
}
