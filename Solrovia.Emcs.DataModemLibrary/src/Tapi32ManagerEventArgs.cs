/*
 * Carries a line handle and a call handle, both unsigned integers, as serializable event data
 * visible only inside this assembly; both are fixed at construction and read back through matching
 * properties.
 */
using System;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.DataModemLibrary
{
    [Serializable]
    internal sealed class Tapi32ManagerEventArgs: EventArgs
    {
        #region Fields

        private readonly uint lineHandle;
        private readonly uint callHandle;

        #endregion
        #region Constructors

		public Tapi32ManagerEventArgs(uint lineHandle, uint callHandle)
        {
			this.lineHandle = lineHandle;
            this.callHandle = callHandle;
        }

        #endregion
        #region Properties

        public uint LineHandle
        {
            get { return lineHandle; }
        }

        public uint CallHandle
        {
            get { return callHandle; }
        }

        #endregion
    }
}
