namespace Solrovia.Emcs.ProtocolService
{
    using System;

    using Solrovia.Emcs.ProtocolService.Contracts;

    /// <summary>
    /// Provides an interface for executing a store procedure.
    /// </summary>
    public interface IDatabaseStorer
    {
        /// <summary>
        /// Executes a specific store procedure on the database with the parameters specified
        /// in the parameter list.
        /// </summary>
        /// <param name="command">The database command to display.</param>
        void RunStoredProcedure(DatabaseCommand command);

        /// <summary>
        /// Delegate method that is fired when the database complete's. Note the command responsible is stored in the
        /// arguments.
        /// </summary>
        event EventHandler<DataStorerEventArgs> OnStoreProcedureComplete;
    }
}
