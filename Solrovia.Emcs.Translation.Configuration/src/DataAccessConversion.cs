namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    using Solrovia.Cryptography;

    /// <summary>
    /// Contains methods for converting between data access object types and other data types.
    /// </summary>
    public static class DataAccessConversion
    {
        /// <summary>
        /// Converts password table to collection.
        /// </summary>
        /// <param name="securityInfo">The security info.</param>
        /// <returns>collection with 5 decrypted passwords (null or empty included)</returns>
        public static ICollection<string> ConvertPasswordTableToCollection(DataTable securityInfo)
        {
            string awkward;
            // A null password column is treated as an empty encrypted string. The method expects
            // at least one row, and Rows[0] throws on an empty table.
            if (securityInfo.Rows[0]["EncryptedPassword"].GetType() == typeof(System.DBNull)) awkward = string.Empty;
            else awkward = (string)securityInfo.Rows[0]["EncryptedPassword"];

            var decryptor = new BasicEncrypt();
            var cleaningPassword = decryptor.Decrypt(awkward);

            // a comma separated list of passwords. we might have some none set.
            var passwords = cleaningPassword.Split(new char[] { ',' });
            return passwords;
        }

        /// <summary>
        /// Converts file content table to stream.
        /// </summary>
        /// <param name="table">The table.</param>
        /// <returns>Similar to file stream. The stream containing information from file content table.</returns>
        public static Stream ConvertFileContentTableToStream(DataTable table)
        {
            // Returns null and not an empty stream when the table has no rows, so callers must
            // check for null.
            MemoryStream stream = null;

            // check to make sure that data was in file contents
            if (table.Rows.Count > 0)
            {
                var bytes = (byte[])table.Rows[0]["FileContent"];

                stream = new MemoryStream(bytes);
            }

            return stream;
        }
    }
}
