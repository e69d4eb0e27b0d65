/*
 * Carries an integer increment amount as serializable event data, fixed in the constructor and
 * exposed through a read-only property.
 */
using System;

namespace Solrovia.Emcs.DataModemLibrary
{
    [Serializable]
    public sealed class ModemCounterEventArgs: EventArgs
    {
        #region Fields

        private readonly int incrementAmount;

        #endregion
        #region Constructors

        public ModemCounterEventArgs(int incrementAmount)
        {
            // Any int is accepted, including zero or negative.
            this.incrementAmount = incrementAmount;
        }

        #endregion
        #region Properties

        public int IncrementAmount
        {
            get { return incrementAmount; }
        }

        #endregion
    }
}
