namespace Solrovia.Emcs.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;

    using Solrovia.Cryptography;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Utilities;

    /// <summary>
    /// The Controller Security Configuration Database Class.
    /// </summary>
    public sealed class ControllerSecurityDatabase : ConfigurationDatabase, ISessionKeyDecrypter
    {
        #region Constructors
        /// <summary>
        ///     Initializes a new instance of the <see cref="ControllerSecurityDatabase"/> class 
        ///     using a database connection.
        /// </summary>
        public ControllerSecurityDatabase()
            : base("dbo.GetControllerSecurityInfo", EmcsConfigurationChangeTypes.ControllerSecurity)
        {
            // Populates the security monitor during construction, so lookups work as soon as the
            // object exists.
            LoadConfiguration();
            UpdateDataFromTable(ConfigurationTable);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Update the data in the configuration monitor from the new incoming table.
        /// </summary>
        /// <param name="incomingData">The new incoming data.</param>
        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            UpdateData(incomingData, controllerSecurity);
        }

        /// <summary>
        /// Public and static so that a table fetched somewhere else can be applied to any monitor.
        /// An empty table applies nothing and keeps the existing configuration, unlike the
        /// blacklist, which is replaced with an empty list.
        /// </summary>
        public static void UpdateData(DataTable incomingData, ConfigurationMonitor<ControllerSecurityData> controllerSecurity)
        {
            // Create a new instance of the controller security data
            var securityData = new Dictionary<LogicalAddress, ControllerSecurityInfo>();

            // Set the row count
            int count = incomingData.Rows.Count;

            // If we have at least 1 row, continue
            if (count > 0)
            {
                // Go through the new table data
                foreach (DataRow row in incomingData.Rows)
                {
                    // Typed reads: SiteNumber must be a bigint and LogicalId an int. A DBNull
                    // value or a different type throws InvalidCastException, and the row is
                    // skipped.
                    long siteNumber;
                    int logicalId;
                    byte[] secretMasterKey = null;
                    byte[] controllerPassword = null;
                    ControllerAuthenticationMode commissionState = ControllerAuthenticationMode.Untrusted;

                    try
                    {
                        // Grab the site number
                        siteNumber = (long)row["SiteNumber"];

                        // Grab the controller logical id
                        logicalId = (int)row["LogicalId"];

                        // Create the encrypter from BasicEncrypt
                        var encrypter = new BasicEncrypt();

                        // Grab the master key
                        var stMasterKey = row["EncryptedMasterKey"] as string;

                        // Do not try if it is null
                        if (stMasterKey != null)
                        {
                            // If the master key is not null
                            string encryptedMasterKey = stMasterKey;

                            // Convert the key to bytes
                            if (encryptedMasterKey != null)
                            {
                                // The master key is stored still encrypted, as bytes of the
                                // database string. Nothing is decrypted for it here.
                                secretMasterKey = encryptedMasterKey.ToByteArray();
                            }
                        }

                        // Grab the controller password
                        string stPassword = row["EncryptedPassword"] as string;

                        // Do not try if its null
                        if (stPassword != null)
                        {
                            // Decrypt the value from the database
                            string decryptedPassword = encrypter.Decrypt(stPassword);

                            if (decryptedPassword != null)
                            {
                                // Get the index of the comma
                                int index = decryptedPassword.LastIndexOf(',');

                                // Make sure it is valid
                                if (index > 0)
                                {
                                    // Take the characters AFTER the comma
                                    string pwdWorkerString = decryptedPassword.Substring(index + 1);

                                    // Create the item to convert a string to a byte array
                                    var converter = new UnicodeEncoding(true, false);

                                    // Convert the string to a byte array
                                    controllerPassword = converter.GetBytes(pwdWorkerString);
                                }
                            }
                        }

                        // Grab the commission state
                        var isCommissioned = false;

                        // Get the value and parse it
                        bool.TryParse(row["IsCommissioned"].ToString(), out isCommissioned);

                        // If commissioned, set the state (default to untrusted)
                        if (isCommissioned)
                            commissionState = ControllerAuthenticationMode.Trusted;
                    }
                    catch (InvalidCastException exception)
                    {
                        log.Error("Key Cache cast error : ", exception);

                        // Skip to the next captures row
                        continue;
                    }
                    catch (FormatException exception)
                    {
                        log.Error("Key Cache format error : ", exception);

                        // Skip to the next captures row
                        continue;
                    }
                    catch (ArgumentException exception)
                    {
                        log.Error("Key Cache argument error : ", exception);

                        // Skip to the next captures row
                        continue;
                    }

                    // Create the address
                    var controllerAddress = new LogicalAddress(0, NodeType.Site, (uint)siteNumber, OpenAlveVikType.ControllerIalcx, (ushort)logicalId);

                    // When a controller address repeats, the first row wins and later rows are
                    // ignored.
                    if (!securityData.ContainsKey(controllerAddress))
                    {
                        // Create an instance of the controller security data
                        securityData.Add(controllerAddress, new ControllerSecurityInfo(controllerPassword, secretMasterKey, commissionState));
                    }
                }

                // Store the new configuration data
                controllerSecurity.ApplyConfiguration(new ControllerSecurityData(securityData));
            }
        }

        public byte[] EncryptSessionKey(LogicalAddress remoteAddress, byte[] sessionKey, HashType hashType, KeyAlgorithmType algorithmType)
        {
            return controllerSecurity.EncryptSessionKey(remoteAddress, sessionKey, hashType, algorithmType);
        }

        /// <summary>
        /// Get a session key decrypter.
        /// </summary>
        /// <param name="remoteAddress">The address of the remote device with which to communicate.</param>
        /// <param name="encryptedSessionKey">The encrypted session key bytes.</param>
        /// <param name="hashType">The type of hash used.</param>
        /// <param name="algorithmType">The type of algorithm used to encrypt the session key.</param>
        /// <returns>The session key or null if the information is insufficient to create one.</returns>
        public byte[] DecryptSessionKey(LogicalAddress remoteAddress, byte[] encryptedSessionKey, HashType hashType, KeyAlgorithmType algorithmType, ControllerAuthenticationMode commissionState = ControllerAuthenticationMode.None)
        {
            // The default commission state of None is passed through to the monitor as it is.
            return controllerSecurity.DecryptSessionKey(remoteAddress, encryptedSessionKey, hashType, algorithmType, commissionState);
        }

        /// <summary>
        /// Get the commissioned state for a specific controller.
        /// </summary>
        /// <param name="remoteAddress">The controller address.</param>
        /// <returns>The commissioned mode of the controller.</returns>
        public ControllerAuthenticationMode GetDeviceCommissionedState(LogicalAddress remoteAddress)
        {
            return controllerSecurity.GetDeviceCommissionedState(remoteAddress);
        }

        /// <summary>
        /// Get the password encryptor.
        /// </summary>
        /// <param name="remoteAddress">The controller address.</param>
        /// <param name="padding">The password encryption padding mode.</param>
        /// <param name="hashType">((HashType)security.AuthenticationMode.PasswordHash).</param>
        /// <param name="algorithmType">The algorithm type (KeyAlgorithmType)context.AlgorithmType</param>
        /// <returns>The encryptor to be used for encrypting the login request.</returns>
        public SymmetricAlgorithm GetPasswordEncryptor(LogicalAddress remoteAddress, PaddingMode padding, HashType hashType, KeyAlgorithmType algorithmType)
        {
            return controllerSecurity.GetPasswordEncryptor(remoteAddress, padding, hashType, algorithmType);
        }

        /// <summary>
        /// Override of the IDisposable.dispose
        /// </summary>
        /// <param name="disposing">true if we releasing resources</param>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    controllerSecurity.Dispose();
                }
            }
            catch (Exception e)
            {
                log.Error("SiteTimeZoneDatabase Dispose exception : ", e);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The C# - style destructor for the class.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ControllerSecurityDatabase()
        {
            Dispose(false);

            DebuggingAsserter<ControllerSecurityDatabase>.DisplayAlertIfDebuggee(this);
        }

        #endregion

        #region Variables

        /// <summary>
        /// Created with the object, so UpdateData in the constructor always has a monitor to apply
        /// data to.
        /// </summary>
        private readonly ControllerSecurityMonitor controllerSecurity = new ControllerSecurityMonitor();

        /// <summary>
        /// A static reference to the EmcsConfiguration logger.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion
    }
}
