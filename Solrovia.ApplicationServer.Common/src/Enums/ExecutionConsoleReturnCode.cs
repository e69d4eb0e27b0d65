namespace Solrovia.ApplicationServer.Common.Enums
{
    /// <summary>
    /// Execution console return code
    /// </summary>
    public enum ExecutionConsoleReturnCode
    {
        /// <summary>
        /// Represents a successful return from the Command Line Executor
        /// </summary>
        Success = 0,

        /// <summary>
        /// Represents a failed return from the Command Line Executor
        /// </summary>
        Failed = 1,

        /// <summary>
        /// Represents an argument error returned by the Command Line Executor
        /// </summary>
        InvalidNumberOfArguments = 2,

        /// <summary>
        /// Represents and invalid unique key returned by the Command Line Executor
        /// </summary>
        InvalidUniqueKey = 3,

        /// <summary>
        /// Represents an invalid temp value returned by the Command Line Executor
        /// </summary>
        InvalidTemporaryTaskValue = 4,

        /// <summary>
        /// Represents an unspecified error returned by the Command Line Executor
        /// </summary>
        UnknownError = 5
    }
}
