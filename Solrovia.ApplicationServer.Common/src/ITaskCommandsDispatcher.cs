namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Interface for task editor screen 
    /// </summary>
    public interface ITaskCommandsDispatcher
    {
        /// <summary>
        /// Send sys command to server
        /// </summary>
        /// <param name="parameters">Payload for this method</param>
        /// <returns>return by server</returns>
        byte[] SendSysCmd(byte[] parameters);

        /// <summary>
        /// Get the available command task parent types
        /// </summary>
        /// <returns></returns>
        byte[] GetCommandTaskParentTypes();

        /// <summary>
        /// Get the available database task subtypes
        /// </summary>
        /// <returns></returns>
        byte[] GetDatabaseTaskSubtypes();
    }
}
