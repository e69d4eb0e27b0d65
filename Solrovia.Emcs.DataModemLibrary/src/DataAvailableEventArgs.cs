/*
 * Carries a byte array and a separate length as serializable event data, both fixed at
 * construction; GetData hands back the same array reference that was passed in.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.DataModemLibrary
{
    [Serializable]
    public sealed class DataAvailableEventArgs: EventArgs
    {
        #region Fields

        private readonly byte[] data;
        private readonly uint length;

        #endregion
        #region Constructors

        public DataAvailableEventArgs(byte[] data, uint length)
        {
            this.data = data;
            // The length is not checked against the array, so it can differ from data.Length.
            this.length = length;
        }

        #endregion
        #region Properties

        public int Length
        {
            get { return (int)length; }
        }

        #endregion
        #region Methods

        public byte[] GetData()
        {
            return data;
        }
        #endregion
    }
}
