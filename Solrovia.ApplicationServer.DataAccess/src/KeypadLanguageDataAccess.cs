using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using Solrovia.ResourceManagement;
using Solrovia.Server;

namespace Solrovia.ApplicationServer.DataAccess
{
    /// <summary>
    /// keypad language data access class.
    /// </summary>
    public class KeypadLanguageDataAccess : DataAccessBaseMain
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeypadLanguageDataAccess"/> class. 
        /// Constructor.
        /// </summary>
        public KeypadLanguageDataAccess()
            : base(ConfigurationManager.ConnectionStrings["Config"].ConnectionString)
        {
        }

       /// <summary>
        /// Initializes a new instance of the <see cref="KeypadLanguageDataAccess"/> class. 
        /// Constructor.
        /// </summary>
        /// <param name="transaction">Transaction</param>
        public KeypadLanguageDataAccess(SqlTransaction transaction)
            : base(transaction)
        {
        }

        /// <summary>
        /// Gets Keypad Languages
        /// </summary>
        /// <param name="siteId">Optional site id to filter results</param>
        /// <param name="keypadLanguageId">Optional keypadLanguageId to filter results</param>
        /// <returns>DataSet contains keypad Language and associated sites</returns>
        public DataSet GetKeypadLanguages(long? siteId, int? keypadLanguageId)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] keypadParams = new object[] { siteId, keypadLanguageId };
            // Values are passed by position, so their order must match the stored procedure's
            // parameter order; a null filter goes through as null.
            return ExecuteSpParamsDataSet("dbo.GetKeypadLanguage", keypadParams);
        }

        /// <summary>
        /// Gets the configured Keypad language's sites
        /// </summary>
        /// <param name="siteId">Optional site id to filter results</param>
        /// <param name="keypadLanguageId">Optional keypadLanguageId to filter results</param>
        /// <returns>DataTable of sites</returns>
        public DataTable GetKeypadLanguageSites(long? siteId, int? keypadLanguageId)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] keypadSiteParams = new object[] { siteId, keypadLanguageId };
            // Only the first result set of the procedure is returned.
            return ExecuteSpParamsDataSet("dbo.GetKeypadLanguageSites", keypadSiteParams).Tables[0];
        }

        /// <summary>
        /// Saves Keypad Language to the database.
        /// </summary>
        /// <param name="languageId">Keypad language identifier </param>
        /// <param name="name">Name of the keypad language</param>
        /// <param name="language">Keypad language</param>
        /// <param name="languageProperties">The language properties to save as xml.</param>
        /// <param name="sitesAsXml">The associated sites for the keypad language as an xml string</param>
        /// <returns>Keypad language identifier id</returns>
        public int SaveKeypadLanguage(
                                    int languageId,
                                    string name, 
                                    string language,
                                    string languageProperties, 
                                    string sitesAsXml)
        {
            int newKeypadLanguageID = -1;

            try
            {
                //// List of stored procedure parameter values to be passed into the stored procedure.
                object[] keypadParams = new object[] 
                { 
                                    languageId, 
                                    name,
                                    language,
                                    languageProperties,
                                    sitesAsXml
                };

                // The procedure's scalar result is the id; -1 is returned only if that call is
                // skipped, since any failure throws.
                newKeypadLanguageID = ExecuteSpParamsT<int>("dbo.SaveKeypadLanguage", keypadParams);
            }
            catch (SqlException sqlEx)
            {
                // Error 50046 from the procedure is reported as a localized name validation
                // message that includes the name; every other SQL error is rethrown unchanged,
                // keeping its stack trace.
                if (sqlEx.Number == 50046) 
                {
                    string message = 
                                string.Format(
                                                CultureInfo.CurrentCulture, 
                                                ResourceManager.GetString("SiteManager_KeypadLanguageNameValidation"), 
                                                name);

                   throw new Exceptions.SolroviaException(message, sqlEx); 
                }
                else
                {
                     throw;
                }
            }

            return newKeypadLanguageID;
        }

        /// <summary>
        /// Deletes the Keypad Language with the specified keypad language id. 
        /// </summary>
        /// <param name="keypadLanguageId">Keypad Language Id</param>
        public void DeleteKeypadLanguage(int keypadLanguageId)
        {
            // List of stored procedure parameter values to be passed into the stored procedure.
            object[] keypadParams = new object[] { keypadLanguageId };

            // Positional parameters; the id is the procedure's only argument.
            ExecuteSpParamsVoid("dbo.DeleteKeypadLanguage", keypadParams);
        }
    }
}
