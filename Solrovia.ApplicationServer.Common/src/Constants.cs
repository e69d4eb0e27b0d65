using System;


namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Enum info for UserLogOnStatus
    /// </summary>
    [Serializable]
    public enum UserLogOnStatus
    {
        /// <summary>
        /// Logged on 
        /// </summary>
        LoggedOn,
        /// <summary>
        /// Logged off
        /// </summary>
        LoggedOff,
        /// <summary>
        /// Messagebus connection could not be established with message bus installed on application server
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Messagebus")]
        MessagebusNotAvailable
    }

    /// <summary>
    /// Enum of User Type
    /// </summary>
    [Serializable]
    public enum UserType
    {
        /// <summary>
        /// Unknown means for some reason we are unable to obtain user type eg: wrong password
        /// </summary>
        Unknown,
        /// <summary>
        /// Firebird/Messagebus user
        /// </summary>
        Firebird,
        /// <summary>
        /// AD user
        /// </summary>
        ActiveDirectory
    }
}
