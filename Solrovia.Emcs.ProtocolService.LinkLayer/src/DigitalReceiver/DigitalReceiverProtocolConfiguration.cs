/*
 * Holds the digital receiver link settings: retry count, response timeout, poll interval, and the
 * heartbeat and heartbeat response strings with their flags. Settings come from a key/value
 * dictionary whose keys carry the Name prefix, from binary deserialization, or from the setters.
 * Each heartbeat string goes through ConvertUnprintableCharacters, which turns bracketed
 * control-code names into the characters themselves, and its ASCII bytes are cached for the
 * connection to send and compare. GetObjectData writes the same tags that the deserialization
 * constructor reads back.
 */
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver
{
	[Serializable]
    public class DigitalReceiverProtocolConfiguration : IConfiguration, ISerializable
	#region Variables
	{
		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		private string heartbeatMessage;
		private string heartbeatResponseMessage;
		private byte[] heartbeatMessageBytes;
		private byte[] heartbeatResponseMessageBytes;
		//Serialisation tags
		private const string retriesTag = "Retries";
		private const string responseTimeoutTag = "ResponseTimeout";
		private const string pollFrequencyTag = "PollFrequency";
		private const string sendHeartbeatTag = "SendHeartbeat";
		private const string heartbeatMessageTag = "HeartbeatMessage";
		private const string heartbeatResponseMessageTag = "HeartbeatResponseMessage";
		private const string acknowledgeHeartbeatResponseTag = "AcknowledgeHeartbeatResponse";
		//Defaults
		private int retries = 3;
		private int responseTimeout = 3000;//three seconds
		private int pollFrequency = 30000; //Thirty seconds
		#endregion Variables

		#region Constructors
		/// <summary>
		/// Default Digital Receiver Configuration
		/// </summary>
		public DigitalReceiverProtocolConfiguration()
		{
		}
		/// <summary>
		/// Digital Receiver Configuration from the Diplomatic Connection Manager Protocol values
		/// </summary>
		/// <param name="data"></param>
		public DigitalReceiverProtocolConfiguration(Dictionary<string, object> data)
		{
			if (data == null)
				throw new ArgumentNullException("data");

			// A value that fails to parse stops the loading of any later keys, but the earlier
			// ones stay applied and the constructor does not throw.
			try
			{
				// Keys are Name plus a tag, e.g. "DigitalRxProtocolRetries"; values go through
				// ToString first, so a boxed int 5 and the string "5" both give 5.
				if (data.ContainsKey(Name + retriesTag))
					retries = int.Parse(data[Name + retriesTag].ToString(), CultureInfo.InvariantCulture);

				if (data.ContainsKey(Name + responseTimeoutTag))
					responseTimeout = int.Parse(data[Name + responseTimeoutTag].ToString(), CultureInfo.InvariantCulture);

				if (data.ContainsKey(Name + pollFrequencyTag))
					pollFrequency = int.Parse(data[Name + pollFrequencyTag].ToString(), CultureInfo.InvariantCulture);

				// bool.Parse accepts "True" or "false" in any case, but "1" throws
				// FormatException.
				if (data.ContainsKey(Name + sendHeartbeatTag))
					SendHeartbeat = bool.Parse(data[Name + sendHeartbeatTag].ToString());

				// A direct cast, so a non-string value throws InvalidCastException, and a null
				// value reaches the setter, where Encoding.ASCII.GetBytes throws
				// ArgumentNullException; both are caught below.
				if (data.ContainsKey(Name + heartbeatMessageTag))
					HeartbeatMessage = (string)data[Name + heartbeatMessageTag];
                                        
                if (data.ContainsKey(Name + heartbeatResponseMessageTag))
					HeartbeatResponseMessage = (string)data[Name + heartbeatResponseMessageTag];

				if (data.ContainsKey(Name + acknowledgeHeartbeatResponseTag))
                    AcknowledgeHeartbeatResponse = bool.Parse(data[Name + acknowledgeHeartbeatResponseTag].ToString());
            }
			catch (InvalidCastException e)
			{
				log.Error("Invalid digital receiver configuration cast : ", e);
			}
            catch (ArgumentException e)
			{
				log.Error("Invalid digital receiver configuration argument : ", e);
			}
			catch (FormatException e)
			{
				log.Error("Invalid digital receiver configuration format : ", e);
			}
		}
		/// <summary>
		/// De-serialization Configuration construction
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DigitalReceiverProtocolConfiguration(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			// Every tag must be present, since GetInt32 and GetBoolean throw
			// SerializationException for a missing entry.
			retries = info.GetInt32(retriesTag);
			responseTimeout = info.GetInt32(responseTimeoutTag);
			pollFrequency = info.GetInt32(pollFrequencyTag);
			SendHeartbeat = info.GetBoolean(sendHeartbeatTag);
            // A null string is stored when the message was never set; skipping the setter keeps
            // both the text and its bytes null instead of calling GetBytes on null.
            string message = info.GetString(heartbeatMessageTag);
            if (message != null)
                HeartbeatMessage = message;
            message = info.GetString(heartbeatResponseMessageTag);
            if (message != null)
                HeartbeatResponseMessage = message;
            AcknowledgeHeartbeatResponse = info.GetBoolean(acknowledgeHeartbeatResponseTag);
		}
		#endregion Constructors

		#region Public Members

        public int Retries
        {
            get { return retries; }
            set { retries = value; }
        }

        public int ResponseTimeout
        {
            get { return responseTimeout; }
            set { responseTimeout = value; }
        }

        /// <summary>
        /// Milliseconds; the connection uses it as the poll timer interval, doubled when
        /// SendHeartbeat is false.
        /// </summary>
        public int PollFrequency
        {
            get { return pollFrequency; }
            set { pollFrequency = value; }
        }

        /// <summary>
        /// The setter converts the text and refreshes the cached bytes together, e.g. "[ENQ]HB"
        /// stores a 3-character string with bytes 05 48 42.
        /// </summary>
        public string HeartbeatMessage
        {
            get { return heartbeatMessage; }
            set
            {
                heartbeatMessage = ConvertUnprintableCharacters(value);
                heartbeatMessageBytes = Encoding.ASCII.GetBytes(heartbeatMessage);
            }
        }

        /// <summary>
        /// Returns the cached array itself, not a copy; the connection compares it by reference to
        /// tell a poll from other sent messages.
        /// </summary>
        internal byte[] GetHeartbeatMessageBytes()
        {
            return heartbeatMessageBytes;
        }

        public string HeartbeatResponseMessage
        {
            get { return heartbeatResponseMessage; }
            set 
            {
                heartbeatResponseMessage = ConvertUnprintableCharacters(value);
                heartbeatResponseMessageBytes = Encoding.ASCII.GetBytes(heartbeatResponseMessage);
            }
        }

        internal byte[] GetHeartbeatResponseMessageBytes()
        {
            return heartbeatResponseMessageBytes;
        }

        /// <summary>
        /// When false the connection does not poll, only answers incoming heartbeats, and treats
        /// each poll timer expiry as a link failure.
        /// </summary>
        public bool SendHeartbeat { get; set; }

        /// <summary>
        /// When true, the heartbeat response is sent as tracked data awaiting an acknowledgement,
        /// and a received heartbeat response gets an acknowledgement back.
        /// </summary>
        public bool AcknowledgeHeartbeatResponse { get; set; }
        #endregion Public Members

        #region Public functions
        /// <summary>
        /// Maps the ASCII control-code names to their characters, codes 0 to 31 plus DEL; keys
        /// match case-sensitively, so "[cr]" stays as text.
        /// </summary>
        private static readonly Dictionary<string, string> asciiSpecialCharactersLookup =
            new Dictionary<string, string>
                {
                    {"NUL", "\0"},
                    {"SOH", "\x1"},
                    {"STX", "\x2"},
                    {"ETX", "\x3"},
                    {"EOT", "\x4"},
                    {"ENQ", "\x5"},
                    {"ACK", "\x6"},
                    {"BEL", "\x7"},
                    {"BS", "\x8"},
                    {"TAB", "\t"},
                    {"LF", "\n"},
                    {"VT", "\xB"},
                    {"FF", "\xC"},
                    {"CR", "\r"},
                    {"SO", "\xE"},
                    {"SI", "\xF"},
                    {"DLE", "\x10"},
                    {"DC1", "\x11"},
                    {"DC2", "\x12"},
                    {"DC3", "\x13"},
                    {"DC4", "\x14"},
                    {"NAK", "\x15"},
                    {"SYN", "\x16"},
                    {"ETB", "\x17"},
                    {"CAN", "\x18"},
                    {"EM", "\x19"},
                    {"SUB", "\x1A"},
                    {"ESC", "\x1B"},
                    {"FS", "\x1C"},
                    {"GS", "\x1D"},
                    {"RS", "\x1E"},
                    {"US", "\x1F"},
                    {"DEL", "\x7F"}
                };

        public static string ConvertUnprintableCharacters(string inputMessage)
        {
            if (string.IsNullOrEmpty(inputMessage))
                return inputMessage;
            string convertedString = inputMessage;
            int startOfSearch = 0;
            do
            {
                startOfSearch = convertedString.IndexOf('[', startOfSearch);
                if (startOfSearch < 0) 
                {
                    break;
                }
                // The first ']' after the '[' closes the name; a '[' with none after it ends the
                // scan, so "[CR" is left as is.
                int endOfSearch = convertedString.IndexOf(']', startOfSearch);
                if (endOfSearch < 0) 
                {
                    break;
                }
                // The text may itself hold a '[': "[[CR]" first tests "[CR", misses, moves one
                // place on, then matches "CR" to give "[\r".
                string searchString = convertedString.Substring(startOfSearch + 1, endOfSearch - startOfSearch - 1);
                string ascii;
                if (asciiSpecialCharactersLookup.TryGetValue(searchString, out ascii))
                {
                    // Replace swaps every occurrence at once, so "[CR]x[CR]" becomes "\rx\r";
                    // startOfSearch stays put, and because each name is longer than its
                    // one-character replacement the string shrinks, so the loop ends.
                    convertedString = convertedString.Replace("[" + searchString + "]", ascii);
                }
                else startOfSearch++;
            } while (startOfSearch >= 0);
            return convertedString;
        }
        #endregion Public functions

        #region ISerializable Members

		/// <summary>
		/// Serialization extention
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new System.ArgumentNullException("info");
			// Tags are written without the Name prefix, and heartbeat strings are stored already
			// converted; on load the setters convert them again.
			info.AddValue(retriesTag, retries);
			info.AddValue(responseTimeoutTag, responseTimeout);
			info.AddValue(pollFrequencyTag, pollFrequency);
		    info.AddValue(sendHeartbeatTag, SendHeartbeat);
            info.AddValue(heartbeatMessageTag, HeartbeatMessage);
            info.AddValue(heartbeatResponseMessageTag, HeartbeatResponseMessage);
            info.AddValue(acknowledgeHeartbeatResponseTag, AcknowledgeHeartbeatResponse);
		}
		#endregion ISerializable Members

        /// <summary>
        /// Fixed prefix for the dictionary keys read by the configuration constructor;
        /// serialization does not use it.
        /// </summary>
        public string Name
        {
            get { return "DigitalRxProtocol"; }
        }
    }
}
