/*
 * Carries a CallDirection value as serializable event data; the value is set once in the
 * constructor and exposed through a read-only property.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Emcs.DataModemLibrary
{
    [Serializable]
    public sealed class CallStatusEventArgs: EventArgs
    {
        #region Fields

        private readonly CallDirection callDirection;

        #endregion
        #region Constructors

        public CallStatusEventArgs(CallDirection callDirection)
        {
            // Stored as passed, without any validation.
            this.callDirection = callDirection;
        }

        #endregion
        #region Properties

        public CallDirection CallDirection
        {
            get { return callDirection; }
        }

        #endregion
    }
}
