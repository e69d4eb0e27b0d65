/*
 * Carries the DatabaseCommand whose stored procedure run has just been attempted to the
 * OnStoreProcedureComplete handlers of DatabaseStorer.
 */
using System;
using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    ///   Database storer event args.
    /// </summary>
    public class DataStorerEventArgs : EventArgs
    {
        #region Constructors

        public DataStorerEventArgs(DatabaseCommand command)
        {
            Command = command;
        }

        #endregion Constructors

        #region Public Properties

        public DatabaseCommand Command { get; set; }

        #endregion Public Properties
    }
}
