/*
 * Holds the single setting for these connections, a port number that defaults to 8. The value can
 * be loaded from a settings dictionary or restored through .NET serialization. The two paths use
 * different keys: the dictionary key carries the Name prefix, while the serialized value is stored
 * under the bare tag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.SessionLayer
{
    //
    //  Configuration settings for Solrovia 1000 connections
    //
    [Serializable]
    public class ZendenexConfiguration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, null);

        public const string PortNumberTag = "PortNumber";

        private byte portNumber = 8;

        protected ZendenexConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Restores the value that GetObjectData wrote under the unprefixed tag; GetByte throws
            // a SerializationException if it is missing.
            portNumber = info.GetByte(PortNumberTag);
        }

        public ZendenexConfiguration(Dictionary<string, object> data)
        {
            if (data == null)
                throw new ArgumentNullException("data");

            // A missing key keeps the default of 8, and logged cast and argument errors also leave
            // it unchanged. Text that is not a number raises a FormatException, which neither
            // catch handles, so it reaches the caller.
            try
            {
                // Keys carry the Name prefix, so the dictionary entry is "ZendenexPortNumber".
                if (data.ContainsKey(Name + PortNumberTag))
                    portNumber = (byte)int.Parse(data[Name + PortNumberTag].ToString(), CultureInfo.InvariantCulture);
            }
            catch (InvalidCastException ex)
            {
                log.Error("Invalid Solrovia 1000 configuration cast : ", ex);
            }
            catch (ArgumentException ex)
            {
                log.Error("Invalid Solrovia 1000 configuration argument : ", ex);
            }
        }

        public ZendenexConfiguration()
        {
        }

        public byte PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");

            // Written under the bare tag rather than the Name-prefixed dictionary key, matching
            // what the serialization constructor reads.
            info.AddValue(PortNumberTag, portNumber);
        }

        public string Name
        {
            // Fixed prefix used to build the keys looked up in the configuration dictionary.
            get { return "Zendenex"; }
        }
    }
}
