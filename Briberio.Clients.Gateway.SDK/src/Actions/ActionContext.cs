using Briberio.Clients.Gateway.SDK.Utils;
using System.Collections.Generic;
using System;
namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// Wraps one parsed message: a header map and a body buffer. Header lookups never throw for a
    /// missing key or a missing map.
    /// </summary>
    class ActionContext
    {
        /// <summary>
        /// Private map of header values
        /// </summary>
        private Dictionary<string, string> Headers { get; set; }

        /// <summary>
        /// Get header value
        /// </summary>
        /// <param name="aKey">The value key</param>
        /// <returns>The value for the key, or empty string default (null if the key is null)</returns>
        public String GetHeader(String aKey)
        {
            // A null key returns null rather than empty, so callers comparing against null can
            // tell a null key apart from an absent header.
            if(aKey==null)
            {
                return null;
            }
            // An absent header and a null map both read as an empty string, so the command and
            // status properties are never null for a non-null key.
            return Headers == null || !Headers.ContainsKey(aKey) ? String.Empty : Headers[aKey];
        }

        /// <summary>
        /// Body data
        /// </summary>
        public MemoryBuffer Body { get; private set; }

        /// <summary>
        /// The command which this action context should be handled in an action
        /// </summary>
        public String ResponseCommand
        {
            get { return GetHeader("Response"); }
        }

        /// <summary>
        /// The command which should be executed at the server
        /// </summary>
        public String RequestCommand
        {
            get { return GetHeader("Request"); }
        }

        /// <summary>
        /// The result of the response (only for response messages)
        /// </summary>
        public String StatusCode
        {
            get { return GetHeader("Status"); }
        }

        /// <summary>
        /// Creates an action context
        /// </summary>
        /// <param name="aHeaders">Map of header key-value pairs</param>
        /// <param name="aBody">The buffer containing the body data</param>
        public ActionContext(Dictionary<string, string> aHeaders, MemoryBuffer aBody)
        {
            Headers = aHeaders;            
            Body = aBody;
        }

        /// <summary>
        /// Parses integer header value
        /// </summary>
        /// <param name="aHeaderKey">The key of the header</param>
        /// <param name="aDefaultValue">The default value which is returned if the parsing fails</param>
        /// <returns>The value of the header or default value if not found</returns>
        public int ParseIntHeader(string aHeaderKey, int aDefaultValue)
        {
            // An absent header yields an empty string, which int.Parse rejects, so a missing
            // header returns the default just as malformed or overflowing text does.
            try
            {
                return int.Parse(GetHeader(aHeaderKey));
            } catch
            {
                return aDefaultValue;
            }
        }

        /// <summary>
        /// Parses long header value
        /// </summary>
        /// <param name="aHeaderKey">The key of the header</param>
        /// <param name="aDefaultValue">The default value which is returned if the parsing fails</param>
        /// <returns>The value of the header or default value if not found</returns>
        public long ParseLongHeader(string aHeaderKey, long aDefaultValue)
        {
            // The same fallback applies here: "" or a value beyond the long range returns
            // aDefaultValue instead of throwing.
            try
            {
                return long.Parse(GetHeader(aHeaderKey));
            } catch
            {
                return aDefaultValue;
            }
        }
    }
}
