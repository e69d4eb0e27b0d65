/*
 * Holds the settings for the serial-over-IP link layer: a connection ID, a passphrase and a nested
 * serial protocol configuration. Values come either from a key/value dictionary, whose keys are
 * the Name value followed by a tag, or from .NET runtime serialization, where GetObjectData and
 * the protected constructor use the bare tags. The connection class in this document reads
 * ConnectionId and Passphrase to choose which frames it accepts and to derive the key for each
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Xml.XPath;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Utilities;

namespace Solrovia.Emcs.ProtocolService.LinkLayer
{
    /// <summary>
    /// Class that contains the serial over IP connection configuration
    /// </summary>
	[Serializable()]
	public class SerialOverIPConfiguration<TSerialProtocolConfiguration> : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stored as IConfiguration and cast to and from TSerialProtocolConfiguration by the
        /// SerialProtocolConfiguration property; the serialization constructor also reads it back
        /// by that type.
        /// </summary>
        private IConfiguration serialProtocolConfiguration;

        /// <summary>
        /// Each tag is used as it stands as a serialization name and, prefixed with Name, as a
        /// dictionary key, e.g. "SerialOverIP" + "ConnectionID".
        /// </summary>
        private const string connectionIdTag = "ConnectionID";
        private const string passphraseTag = "Passphrase";
        private const string serialProtocolConfigurationTag = "SerialProtocolConfiguration";

        /// <summary>
        /// Kept when the dictionary lacks the key or its value fails to parse; the connection sends
        /// this as the device ID of its enquiry and only accepts frames whose device ID equals it.
        /// </summary>
        private int connectionId = 1; // Default connection id for outgoing connections
        /// <summary>
        /// Replaced by the dictionary value when one is present; the connection decrypts the value
        /// first if it is in BasicEncrypt form.
        /// </summary>
        private string passphrase = "Solrovia01"; // Default passphrase

        /// <summary>
        /// Constructor
        /// </summary>
        public SerialOverIPConfiguration()
        {
        }

        /// <summary>
        /// Constructor. 
        /// </summary>
        /// <param name="data">Configuration data.</param>
        /// <param name="serialProtocolConfiguration">Serial Protocol Configuration.</param>
        public SerialOverIPConfiguration(Dictionary<string, object> data, IConfiguration serialProtocolConfiguration)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            if (serialProtocolConfiguration == null)
            {
                throw new ArgumentNullException("serialProtocolConfiguration");
            }

            this.serialProtocolConfiguration = serialProtocolConfiguration;

            // The catches only log, so a bad entry leaves the defaults in place; because the ID is
            // read first, a FormatException from it also means the passphrase is never read.
            try
            {
                if (data.ContainsKey(Name + connectionIdTag))
                {
                    // Going through ToString accepts a string or any boxed number, e.g. "7" or 7
                    // both give 7; non-numeric text throws FormatException, and out-of-range text
                    // raises OverflowException, which propagates to the caller.
                    connectionId = int.Parse(data[Name + connectionIdTag].ToString(), CultureInfo.InvariantCulture);
                }

                if (data.ContainsKey(Name + passphraseTag))
                {
                    passphrase = data[Name + passphraseTag].ToString();
                }
            }
            catch (InvalidCastException ice)
            {
                log.Error("Invalid SerialOverIP configuration cast : ", ice);
            }
            catch (ArgumentException aex)
            {
                log.Error("Invalid SerialOverIP configuration argument : ", aex);
            }
            catch (FormatException fex)
            {
                log.Error("Invalid SerialOverIP configuration format : ", fex);
            }
        }

        /// <summary>
        /// The constructor is called when deserializing saved objects.
        /// </summary>
        /// <param name="info">Serialization Info.</param>
        /// <param name="context">Serialization context.</param>
        protected SerialOverIPConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Reads the bare tags written by GetObjectData, not the Name-prefixed dictionary keys,
            // so the names used here and there must keep matching.
            connectionId = info.GetInt32(connectionIdTag);
            passphrase = info.GetString(passphraseTag);

            // Asks the formatter for the entry as TSerialProtocolConfiguration and then casts it;
            // the cast throws InvalidCastException if the stored object does not implement
            // IConfiguration.
            serialProtocolConfiguration = (IConfiguration)info.GetValue(serialProtocolConfigurationTag, typeof(TSerialProtocolConfiguration));
        }

        /// <summary>
        /// Connection Id.
        /// </summary>
		public int ConnectionId
        {
            get
            {
                return connectionId;
            }
            set
            {
                connectionId = value;
            }
        }

		/// <summary>
		/// Passphrase.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly")]
		public string Passphrase
        {
            get
            {
                return passphrase;
            }
            set
            {
                passphrase = value;
            }
        }

		/// <summary>
		/// SerialProtocolConfiguration.
		/// </summary>
		public TSerialProtocolConfiguration SerialProtocolConfiguration
		{
			get
			{
				// Direct cast, so a stored configuration of another type throws
				// InvalidCastException here.
				return (TSerialProtocolConfiguration)serialProtocolConfiguration;
			}
			set
			{
				// The setter likewise throws if the value does not implement IConfiguration.
				serialProtocolConfiguration = (IConfiguration)value;
			}
		}

		/// <summary>
		/// Used for serialization. This member is called by the GetObjectData method when serializing this object.
		/// </summary>
		/// <param name="info">Serialization Info.</param>
		/// <param name="context">Serialization context.</param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			// The passphrase is written exactly as held, so a value in BasicEncrypt form stays in
			// that form.
			info.AddValue(connectionIdTag, connectionId);
			info.AddValue(passphraseTag, passphrase);

			info.AddValue(serialProtocolConfigurationTag, serialProtocolConfiguration);
		}

        /// <summary>
        /// Name.
        /// </summary>
        public string Name
        {
            get
            {
                // Constant prefix joined to the tags to form the dictionary keys read by the
                // constructor.
                return "SerialOverIP";
            }
        }
    }
}
