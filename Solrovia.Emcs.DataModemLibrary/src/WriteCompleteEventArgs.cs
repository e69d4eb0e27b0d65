/*
 * Carries a uint length as serializable event data, fixed in the constructor.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.DataModemLibrary
{
    [Serializable]
    public sealed class WriteCompleteEventArgs: EventArgs
    {
        #region Fields

        private readonly uint length;

        #endregion
        #region Constructors

        public WriteCompleteEventArgs(uint length)
        {
            this.length = length;
        }
        #endregion
        #region Properties

        public int Length
        {
            // Converted to int on read; the stored field stays unsigned.
            get { return (int)length; }
        }
        #endregion
    }
}
