using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.Serialization;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    /// <summary>
    /// Handles the configuration data for the Solrovia 1000 translation
    /// </summary>
    [Serializable]
    public sealed class ZendenexConfiguration : IConfiguration, ISerializable
    {
        /// <summary>
        /// Key prefix; settings are looked up as Name plus tag, for example
        /// "ZendenexControllerOffset".
        /// </summary>
        private const string ZendenexString = "Zendenex";
        private const string ControllerOffsetTag = "ControllerOffset";
        private const string LineCardOffsetTag = "LineCardOffset";
        private readonly int controllerOffset;
        private readonly int lineCardOffset;
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Deserialization restores only the two offsets; ProtocolServiceId is not serialized and
        /// comes back as 0.
        /// </summary>
        private ZendenexConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            controllerOffset = info.GetInt32(ControllerOffsetTag);
            lineCardOffset = info.GetInt32(LineCardOffsetTag);
        }

        /// <summary>
        /// Create a new ZendenexConfiguration from the passed data.
        /// </summary>
        public ZendenexConfiguration( IDictionary<string, object> data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // Guards against a logger that failed to initialize when the type loaded.
            if(log == null)
                throw new ArgumentNullException("log");

            try
            {
                // A missing key leaves the offset at 0. Values are converted with the invariant
                // culture, so a string such as "5" parses the same on every locale.
                if (data.ContainsKey( Name + ControllerOffsetTag))
                    controllerOffset = Convert.ToInt32(data[Name + ControllerOffsetTag], System.Globalization.CultureInfo.InvariantCulture);

                if (data.ContainsKey( Name + LineCardOffsetTag))
                    lineCardOffset = Convert.ToInt32(data[Name + LineCardOffsetTag], System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException e)
            {
                // Bad values are logged, not thrown, so the object is still built with the offsets
                // read before the failure (0 otherwise). A value too large for Int32 raises
                // OverflowException, which is not caught here.
                log.Error( "Invalid Solrovia 1000 configuration cast : ", e);
            }
            catch (ArgumentException e)
            {
                log.Error("Invalid Solrovia 1000 configuration argument : ", e);
            }
            catch (InvalidOperationException e)
            {
                log.Error("Error during de-serialization : ", e);
            }
            
        }

        /// <summary>
        /// The offset added to the controller id to return the value sent to the central.
        /// Only set from the configuration service.
        /// </summary>
        public int ControllerOffset
        {
            get { return controllerOffset; }
        }

        /// <summary>
        /// The offset added to the line card id to return the value sent to the central.
        /// Only set from the configuration service.
        /// </summary>
        public int LineCardOffset
        {
            get { return lineCardOffset; }
        }

        /// <summary>
        /// WARNING : THIS IS SET AUTOMATICALLY FROM THE PROTOCOL SERVICE - DO NOT SET THEREFROM THE CONFIGURATION SERVICE
        /// </summary>
        public int ProtocolServiceId { get; set; }

        /// <summary>
        /// The name of the configuration. 
        /// </summary>
        public string Name
        {
            get { return ZendenexString; }
        }

        #region ISerializable Members
        /// <summary>
        /// Used for serializing/packing the data.
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // The tags written here must match those read in the deserialization constructor.
            info.AddValue(ControllerOffsetTag, controllerOffset);
            info.AddValue(LineCardOffsetTag, lineCardOffset);
        }
        #endregion
    }
}
