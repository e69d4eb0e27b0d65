namespace Solrovia.Emcs.ProtocolService.Configuration
{
    using System;
    using System.Reflection;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.MessageBus.Interfaces;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Emcs.MessageBus.Enums;

    /// <summary>
    /// A storer implementation that will be used when an object must be 'wrapped' and then sent off to the Message Bus.
    /// </summary>
    public class MessageBusStorer : IDatabaseStorer
    {
        // logging instance
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // The configuration manager interface.
        private readonly IConfigurationManager configurationManager;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="configurationManager">The configuration interface.</param>
        public MessageBusStorer(IConfigurationManager configurationManager)
        {
            this.configurationManager = configurationManager;
        }

        /// <summary>
        /// Executes a specific store procedure on the database with the parameters specified
        /// in the parameter list.
        /// </summary>
        /// <param name="command">The database command to display.</param>
        public void RunStoredProcedure(DatabaseCommand command)
        {
            // Without a configuration manager no command is forwarded, yet the completion event
            // below is still raised.
            if (null != this.configurationManager)
            {
                switch (command.StoredProcedureName)
                {
                    // Parameters are read by position: server id, controller address, then user
                    // id; a wrong type or a shorter array throws from the cast or index.
                    case MethodName.SetControllerMasterKey:
                        {
                            // Cast parameters
                            object[] parameters = command.GetStoredProcedureParameters();

                            int serverId = (int)parameters[0];
                            int controllerAddress = (int)parameters[1];
                            string userid = (string)parameters[2];

                            // Call the method
                            this.configurationManager.SetControllerMasterKey(
                                serverId, controllerAddress, userid);
                        }
                        break;
                    // Same layout as the set case without the user id: server id, then controller
                    // address.
                    case MethodName.ResetControllerMasterKey:
                        {
                            // Cast parameters
                            object[] parameters = command.GetStoredProcedureParameters();

                            int serverId = (int)parameters[0];
                            int controllerAddress = (int)parameters[1];

                            // Call the method
                            this.configurationManager.ResetControllerMasterKey(serverId, controllerAddress);                            
                        }
                        // Any other procedure name is ignored and goes straight to the completion
                        // event.
                        break;
                }
            }

            // Listeners are told of completion whether or not a call was made; a handler exception
            // is logged rather than passed back to the caller.
            try
            {
                if (null != this.OnStoreProcedureComplete)
                {
                    this.OnStoreProcedureComplete(this, new DataStorerEventArgs(command));
                }
            }
            catch (Exception ex)
            {
                log.Error("Critical RunStoredProcedure exception : ", ex);
            }
        }

        /// <summary>
        /// Delegate method that is fired when the database complete's. Note the command responsible is stored in the
        /// arguments.
        /// </summary>
        public event EventHandler<DataStorerEventArgs> OnStoreProcedureComplete;
    }
}
