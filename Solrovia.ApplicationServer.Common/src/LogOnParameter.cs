using System;
using Solrovia.Cryptography;

namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// This class contains whatever is required for the client to log on to the server.
    /// </summary>
    [Serializable]
    public class LogOnParameter
    {
        /// <summary>
        /// Starts empty rather than null, so EncryptedPassword is empty when no password was ever
        /// set or when null was passed.
        /// </summary>
        private string encryptedPassword = string.Empty;

        /// <summary>
        /// Default ctor for remoting 
        /// </summary>
        public LogOnParameter()
        { }

        /// <summary>
        /// This constructor is used when server side App operates its own Authentication mode
        /// </summary>
        /// <param name="userName">User Name must be set</param>
        /// <param name="password">Password; it is encrypted when not null</param>
        /// <param name="cultureName">Culture Name</param>
        /// <param name="autoLogOn">Auto Logon : This is in user management and is stored</param>
        public LogOnParameter(string userName, string password, string cultureName, bool autoLogOn)
        {
            this.UserName = userName;
            SetPassword(password);
            this.CultureName = cultureName;
            this.AutoLogOn = autoLogOn;
        }

        /// <summary>
        /// This constructor is used when AD (server side App) operates its own Authentication mode
        /// </summary>
        /// <param name="userName">User Name must be set</param>
        /// <param name="cultureName">Culture Name</param>
        /// <param name="useActiveDirectoryAuthentication">UseActiveDirectoryAuthentication decides which type of Authentication scheme is used</param>
        public LogOnParameter(string userName, string cultureName, bool useActiveDirectoryAuthentication)
        {
            this.UserName = userName;
            this.CultureName = cultureName;
            this.UseActiveDirectoryAuthentication = useActiveDirectoryAuthentication;
        }

        /// <summary>
        /// Gets or sets the admin module screen layout
        /// </summary>
        public string AdminScreenLayout { get; set; }

        /// <summary>
        /// Gets or sets a flag to indicate if auto log on is allowed
        /// </summary>
        public bool AutoLogOn { get; set; }

        /// <summary>
        /// Gets or sets the client time zone offset
        /// </summary>
        public TimeSpan ClientOffset { get; set; }

        /// <summary>
        /// Gets or sets the culture name of this user
        /// </summary>
        public string CultureName { get; set; }

        /// <summary>
        /// Gets or set the name or Ip address of the currently running computer
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Left at zero unless a caller assigns it; no constructor sets it.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets a flag to indicate if the client is closing
        /// </summary>
        public bool IsClosing { get; set; }

        /// <summary>
        /// Only the encrypted form is kept; the plain text is not stored in any field. A null
        /// password is ignored and leaves the previous value in place, so it cannot be used to
        /// clear an existing password.
        /// </summary>
        public void SetPassword(string password)
        {
            if (password != null)
            {
                // A new encryptor is created on every call, so calling SetPassword twice replaces
                // the stored value with the encryption of the second password.
                var encrypt = new BasicEncrypt();
                encryptedPassword = encrypt.Encrypt(password);
            }
        }

        /// <summary>
        /// Gets the encrypted password
        /// </summary>
        public string EncryptedPassword
        {
            get { return encryptedPassword; }
        }

        /// <summary>
        /// Gets or sets onscreen layout preference
        /// </summary>
        public string ScreenLayout { get; set; }

        /// <summary>
        /// Gets or sets the user name to login with
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets a flag to indicate if the login password should be validated
        /// through active directory or built-in application security
        /// </summary>
        public bool UseActiveDirectoryAuthentication { get; set; }

        /// <summary>
        /// User Transaction Viewer Formatter binary array. If this is 
        /// present in the Database it will have it 
        /// otherwise application server public formatter will be sent 
        /// </summary>
        public byte[] UserTransactionFormatter { get; set; }
    }
}
