using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Protocol;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Configuration settings for the Application Interface protocol
    /// connection manager
    /// </summary>
    [Serializable]
    public sealed class ApplicationInterfaceConfiguration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// The internal size of the queue used to hold messages sent to the
        /// interface by external systems.
        /// </summary>
        private readonly int maxQueueSize = 1000;

        /// <summary>
        /// Address of the service running the application interface
        /// </summary>
        private readonly String serviceAddress;

        /// <summary>
        /// Path to the top end DLL's (abstract interface and implementation)
        /// for the web service application interface
        /// </summary>
        private readonly String assemblyLocation;

        /// <summary>
        /// Setting to determine whether the .wsdl should be 
        /// exposed through an HTTPGET response
        /// </summary>
        private readonly bool exposeMetadata;

        /// <summary>
        /// Max queue size Tag
        /// </summary>
        private const string MaxQueueSizeTag = "MaxQueueSize";

        /// <summary>
        /// Tag for the service address
        /// </summary>
        private const string ServiceAddressTag = "ServiceAddress";

        /// <summary>
        /// Tag for the assembly location
        /// </summary>
        private const string AssemblyLocationTag = "AssemblyLocation";

        /// <summary>
        /// Tag for the Expose metadata value
        /// </summary>
        private const string ExposeMetadataTag = "ExposeMetadata";

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info">Serialization info containing the deserialization data</param>
        /// <param name="context">Streaming context</param>
        private ApplicationInterfaceConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Each tag is read without the Name prefix the dictionary constructor uses, so values
            // written by GetObjectData come back under the same bare keys. A missing tag makes the
            // SerializationInfo getters throw.
            this.maxQueueSize = info.GetInt32(ApplicationInterfaceConfiguration.MaxQueueSizeTag);
            this.serviceAddress = info.GetString(ApplicationInterfaceConfiguration.ServiceAddressTag);
            this.assemblyLocation = info.GetString(ApplicationInterfaceConfiguration.AssemblyLocationTag);
            this.exposeMetadata = info.GetBoolean(ApplicationInterfaceConfiguration.ExposeMetadataTag);
        }

        /// <summary>
        /// Constructor accepting a dictionary of string/value pairs.
        /// The key should match one of the defined tags.
        /// </summary>
        /// <param name="data">Dictionary containing the value/data pairs</param>
        public ApplicationInterfaceConfiguration(IDictionary<string, Object> data)
        {            
            if (data == null)
                throw new ArgumentNullException("data");

            if (ApplicationInterfaceConfiguration.log == null)
                throw new ArgumentNullException("log");

            // A bad value is logged and not rethrown, so construction still succeeds. Settings
            // read before the failing key keep their parsed values and later ones keep their
            // defaults.
            try
            {
                // Keys are looked up as Name plus tag, for example
                // "ApplicationInterfaceMaxQueueSize". A missing key leaves the field at its
                // default: 1000 for the queue size, null for the strings and false for
                // ExposeMetadata.
                if (data.ContainsKey(this.Name + ApplicationInterfaceConfiguration.MaxQueueSizeTag))
                    this.maxQueueSize = Convert.ToInt32(data[this.Name + ApplicationInterfaceConfiguration.MaxQueueSizeTag],
                        System.Globalization.CultureInfo.InvariantCulture);

                // ToString is used here and no cast, so any non-null value is accepted. A null
                // value throws NullReferenceException, which none of the catch blocks below
                // handles.
                if (data.ContainsKey(this.Name + ApplicationInterfaceConfiguration.ServiceAddressTag))
                    this.serviceAddress = data[this.Name + ApplicationInterfaceConfiguration.ServiceAddressTag].ToString();

                if (data.ContainsKey(this.Name + ApplicationInterfaceConfiguration.AssemblyLocationTag))
                    this.assemblyLocation = data[this.Name + ApplicationInterfaceConfiguration.AssemblyLocationTag].ToString();

                // Convert.ToBoolean with a string accepts only "True" or "False", ignoring case.
                // Any other text throws FormatException, which is not caught here.
                if (data.ContainsKey(this.Name + ApplicationInterfaceConfiguration.ExposeMetadataTag))
                    this.exposeMetadata = Convert.ToBoolean(data[this.Name + ApplicationInterfaceConfiguration.ExposeMetadataTag],
                        System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException ice)
            {
                ApplicationInterfaceConfiguration.log.Error(
                    "Invalid ApplicationInterface configuration cast : ", ice);
            }
            catch (ArgumentException arge)
            {
                ApplicationInterfaceConfiguration.log.Error(
                    "Invalid ApplicationInterface configuration argument : ", arge);
            }
            catch (InvalidOperationException ioe)
            {
                ApplicationInterfaceConfiguration.log.Error("Error during de-serialization : ", ioe);
            }
        }

        /// <summary>
        /// Size of the application interface queue
        /// </summary>
        public Int32 MaxQueueSize
        {
            get { return this.maxQueueSize; }
        }

        /// <summary>
        /// Address of the service running the application interface
        /// </summary>
        public String ServiceAddress
        {
            get { return this.serviceAddress; }
        }

        /// <summary>
        /// Path to the top end DLL's (abstract interface and implementation)
        /// for the web service application interface
        /// </summary>
        public String AssemblyLocation
        {
            get { return this.assemblyLocation; }
        }

        /// <summary>
        /// Setting to determine whether the .wsdl should be 
        /// exposed through an HTTPGET response
        /// </summary>
        public bool ExposeMetadata
        {
            get { return this.exposeMetadata; }
        }

        #region ISerializable Members

        #region IConfiguration Members

        /// <summary>
        /// Name of configuration
        /// </summary>
        public string Name
        {
            // This name prefixes every key in the dictionary constructor, so changing it changes
            // which configuration entries are read.
            get { return "ApplicationInterface"; }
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
            if (info == null)
                throw new ArgumentNullException("info");

            // These tag names must match the ones read in the deserialization constructor, or
            // round-tripping throws.
            info.AddValue(ApplicationInterfaceConfiguration.MaxQueueSizeTag, this.maxQueueSize);
            info.AddValue(ApplicationInterfaceConfiguration.ServiceAddressTag, this.serviceAddress);
            info.AddValue(ApplicationInterfaceConfiguration.AssemblyLocationTag, this.assemblyLocation);
            info.AddValue(ApplicationInterfaceConfiguration.ExposeMetadataTag, this.exposeMetadata);
        }

        #endregion

        #endregion
    }
}
