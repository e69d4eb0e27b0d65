using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    /// <summary>
    /// Link settings for one TCP/IP physical layer. Any field not supplied by the chosen
    /// constructor stays null for addresses and zero for ports.
    /// </summary>
    [Serializable]
    public class TcpIPConfiguration : IConfiguration, ISerializable, IPhysicalConfigurationDescription
    {
        /// <summary>
        /// One logger is shared by all instances, named after this type.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);
        private string address;
        private int portNumber;
        private string listeningAddress;
        private int listeningPortNumber;
        private string externalConnectionIPAddress;
        private int externalConnectionIPPort;

        /// <summary>
        /// Address Tag
        /// </summary>
        public const string AddressTag = "Address";

        /// <summary>
        /// Port Number Tag
        /// </summary>
        public const string PortNumberTag = "PortNumber";

        /// <summary>
        /// Listening Address Tag
        /// </summary>
        public const string ListeningAddressTag = "ListeningAddress";

        /// <summary>
        /// Listening Port Number Tag
        /// </summary>
        public const string ListeningPortNumberTag = "ListeningPortNumber";

        /// <summary>
        /// External connection IP
        /// </summary>
        public const string ExternalConnectionIPAddressTag = "ExternalConnectionIPAddress";

        /// <summary>
        /// External connection IP
        /// </summary>
        public const string ExternalConnectionIPPortTag = "ExternalConnectionIPPort";

        /// <summary>
        /// Datamodem TCP/IP constructor
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Streaming context</param>
        protected TcpIPConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            #region DO NOT MOVE OR CHANGE THIS CODE
            // These tag names must match the ones written in GetObjectData. Each Get call throws
            // SerializationException when its name is absent, so renaming a tag stops data saved
            // earlier from being restored.
            this.address = info.GetString(AddressTag);
            this.portNumber = info.GetInt32(PortNumberTag);
            this.listeningAddress = info.GetString(ListeningAddressTag);
            this.listeningPortNumber = info.GetInt32(ListeningPortNumberTag);
            this.externalConnectionIPAddress = info.GetString(ExternalConnectionIPAddressTag);
            this.externalConnectionIPPort = info.GetInt32(ExternalConnectionIPPortTag);
            #endregion
        }

        /// <summary>
        /// Standard Tcp/IP interface
        /// </summary>
        /// <param name="data">data</param>
        public TcpIPConfiguration(Dictionary<string, object> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            // Cast, argument and format errors are logged and swallowed here. Fields read before
            // the failing entry keep their values and later ones keep their defaults. A port
            // outside the Int32 range raises OverflowException, which is not caught here.
            try
            {
                // Address
                if (data.ContainsKey(this.Name + TcpIPConfiguration.AddressTag))
                {
                    this.address = data[this.Name + TcpIPConfiguration.AddressTag].ToString();
                }

                // PortNumber
                if (data.ContainsKey(this.Name + TcpIPConfiguration.PortNumberTag))
                {
                    // The value goes through ToString before parsing, so a boxed int and a numeric
                    // string such as "5000" are both accepted. The invariant culture keeps parsing
                    // independent of the machine's regional settings.
                    this.portNumber = int.Parse(data[this.Name + TcpIPConfiguration.PortNumberTag].ToString(), CultureInfo.InvariantCulture);
                }

                // Listening address
                if (data.ContainsKey(this.Name + TcpIPConfiguration.ListeningAddressTag))
                {
                    this.listeningAddress = data[this.Name + TcpIPConfiguration.ListeningAddressTag].ToString();
                }

                if (data.ContainsKey(this.Name + TcpIPConfiguration.ListeningPortNumberTag))
                {
                    this.listeningPortNumber = int.Parse(data[this.Name + TcpIPConfiguration.ListeningPortNumberTag].ToString(), CultureInfo.InvariantCulture);
                }

                // Unlike the entries above, the external connection entries are looked up by their
                // bare tag, without the Name prefix. The table key is
                // "ExternalConnectionIPAddress", not "TcpIPExternalConnectionIPAddress".
                if (data.ContainsKey(TcpIPConfiguration.ExternalConnectionIPAddressTag))
                {
                    this.externalConnectionIPAddress = data[TcpIPConfiguration.ExternalConnectionIPAddressTag].ToString();
                }

                if (data.ContainsKey(TcpIPConfiguration.ExternalConnectionIPPortTag))
                {
                    this.externalConnectionIPPort = int.Parse(data[TcpIPConfiguration.ExternalConnectionIPPortTag].ToString(), CultureInfo.InvariantCulture);
                }
            }
            catch (InvalidCastException exception)
            {
                TcpIPConfiguration.log.Error("Invalid TCP/IP configuration cast : ", exception);
            }
            catch (ArgumentException exception)
            {
                TcpIPConfiguration.log.Error("Invalid TCP/IP configuration argument : ", exception);
            }
            catch (FormatException exception)
            {
                TcpIPConfiguration.log.Error("Invalid TCP/IP configuration format : ", exception);
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="portNumber">Port number</param>
        public TcpIPConfiguration(int portNumber)
        {
            // Only the port is set; all addresses stay null and the other ports stay zero.
            this.portNumber = portNumber;
        }

        /// <name>
        /// Address
        /// </name>
        /// <summary>
        /// <para>
        ///	Address
        ///	[Get or set the source endpoint address to be used to communicate with ACS]
        /// </para>
        /// </summary>
        public string Address
        {
            get
            {
                return this.address;
            }

            set
            {
                this.address = value;
            }
        }

        /// <name>
        /// PortNumber
        /// </name>
        /// <summary>
        /// <para>
        ///	Port Number
        ///	[Get or set the port number]
        /// </para>
        /// </summary>
        public int PortNumber
        {
            get
            {
                return this.portNumber;
            }

            set
            {
                this.portNumber = value;
            }
        }

        /// <name>
        /// ListeningAddress
        /// </name>
        /// <summary>
        /// <para>
        /// Get or set the listener address
        /// </para>
        /// </summary>
        public string ListeningAddress
        {
            get
            {
                return this.listeningAddress;
            }

            set
            {
                this.listeningAddress = value;
            }
        }

        /// <name>
        /// Get or set the listener port number
        /// </name>
        /// <summary>
        /// <para>
        ///	Listening Port Number
        ///	[Get or set the destination endpoint port number to be used to communicate with ACS]
        /// </para>
        /// </summary>
        public int ListeningPortNumber
        {
            get
            {
                return this.listeningPortNumber;
            }

            set
            {
                this.listeningPortNumber = value;
            }
        }

        /// <name>
        /// ExternalConnectionIPAddress
        /// </name>
        /// <summary>
        /// <para>
        /// Get or set the endpoint IP to be used for external connections
        /// </para>
        /// </summary>
        public string ExternalConnectionIPAddress
        {
            get
            {
                return this.externalConnectionIPAddress;
            }

            set
            {
                this.externalConnectionIPAddress = value;
            }
        }

        /// <name>
        /// ExternalConnectionIPPort
        /// </name>
        /// <summary>
        /// <para>
        /// Get or set the endpoint IP port to be used for external connections
        /// </para>
        /// </summary>
        public int ExternalConnectionIPPort
        {
            get
            {
                return this.externalConnectionIPPort;
            }

            set
            {
                this.externalConnectionIPPort = value;
            }
        }

        /// <summary>
        /// Configuration name
        /// </summary>
        public string Name
        {
            get
            {
                // This value is the key prefix used when reading the settings table, so changing
                // it changes which entries are found.
                return "TcpIP";
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get
            {
                // Only the port is shown. For example, port 5000 gives "5000", and an unset port
                // gives "0".
                return this.PortNumber.ToString();
            }
        }

        /// <summary>
        /// Populates a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
        /// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
        /// <exception cref="System.Security.Permissions.SecurityPermission">
        /// Requires SerializationFormatter permission.
        /// </exception>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException(nameof(info));
            }

            // The names written here are the ones the serialization constructor reads back. Keep
            // both lists in step when adding or renaming a field.
            info.AddValue(TcpIPConfiguration.AddressTag, this.address);
            info.AddValue(TcpIPConfiguration.PortNumberTag, this.portNumber);
            info.AddValue(TcpIPConfiguration.ListeningAddressTag, this.listeningAddress);
            info.AddValue(TcpIPConfiguration.ListeningPortNumberTag, this.listeningPortNumber);
            info.AddValue(TcpIPConfiguration.ExternalConnectionIPAddressTag, this.externalConnectionIPAddress);
            info.AddValue(TcpIPConfiguration.ExternalConnectionIPPortTag, this.externalConnectionIPPort);
        }
    }
}
