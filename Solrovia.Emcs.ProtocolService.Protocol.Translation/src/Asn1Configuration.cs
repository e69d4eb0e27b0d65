using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Configuration settings for the ASN1 protocol
    /// connection manager
    /// </summary>
    [Serializable]
    public sealed class Asn1Configuration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">Serialization info containing the deserialization data</param>
        /// <param name="context">Streaming context</param>
        private Asn1Configuration(SerializationInfo info, StreamingContext context)
        {
            // This type has no settings, so nothing is read after the null check.
            if (info == null)
                throw new ArgumentNullException("info");
        }

        /// <summary>
        /// Constructor accepting a dictionary of string/value pairs.
        /// The key should match one of the defined tags.
        /// </summary>
        /// <param name="data">Dictionary containing the value/data pairs</param>
        public Asn1Configuration(IDictionary<string, Object> data)
        {            
            if (data == null)
                throw new ArgumentNullException("data");

            if (Asn1Configuration.log == null)
                throw new ArgumentNullException("log");

            // The try block is empty, so none of these handlers can run. The constructor only
            // checks its arguments.
            try
            {
            }
            catch (InvalidCastException ice)
            {
                Asn1Configuration.log.Error(
                    "Invalid ApplicationInterface configuration cast : ", ice);
            }
            catch (ArgumentException arge)
            {
                Asn1Configuration.log.Error(
                    "Invalid ApplicationInterface configuration argument : ", arge);
            }
            catch (InvalidOperationException ioe)
            {
                Asn1Configuration.log.Error("Error during de-serialization : ", ioe);
            }
        }
        #region ISerializable Members

        #region IConfiguration Members

        /// <summary>
        /// Name of configuration
        /// </summary>
        public string Name
        {
            // This name would prefix configuration keys if this type read any settings.
            get { return "Asn1"; }
        }

        /// <summary>
        /// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/>
        /// with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/>
        /// to populate with data.</param>
        /// <param name="context">The destination (see
        /// <see cref="System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="System.Security.SecurityException">The caller does not have
        /// the required permission.
        /// </exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Nothing is written, so the deserialization constructor reads nothing back.
            if (info == null)
                throw new ArgumentNullException("info");
        }

        #endregion

        #endregion
    }
}
