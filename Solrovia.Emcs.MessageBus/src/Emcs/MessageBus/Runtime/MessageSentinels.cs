/*
 * Tracks, for one server, the last processed message id of each subscriber in a dictionary, with
 * every access guarded by one lock. SetDataTable loads the map from that server's row, where
 * entries are written as id^number and joined by '~'. ToString writes the same format back, so the
 * two round-trip. Between loads, callers read or move single positions, reset them to the newest
 * message id, or compute each subscriber's backlog against it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;

namespace Solrovia.Emcs.MessageBus.Runtime
{
    public class MessageSentinels
    {
        readonly object lockObject = new object();
        readonly string serverUId;

        /// <summary>
        /// Index 0 separates a subscriber id from its value, and index 1 ends each entry.
        /// </summary>
        readonly char[] separators = new[] { '^', '~' };
        internal IDictionary<string, long> sentinels;

        public MessageSentinels(string serverUId)
        {
            this.serverUId = serverUId;
            sentinels = new Dictionary<string, long>();
        }

        public void SetDataTable(DataTable dataTable)
        {
            lock (lockObject)
            {
                // The map is replaced before the lookup, so earlier positions are discarded even
                // when no row matches or the consistency check below throws.
                sentinels = new Dictionary<string, long>();

                // Doubling single quotes keeps the id a literal inside the DataTable filter
                // expression; a null serverUId is matched as an empty string.
                DataRow[] rows = dataTable.Select(String.Format("ServerUId='{0}'", (serverUId ?? String.Empty).Replace("'", "''")));
                if (rows.Length > 1) throw new InvalidDataException("Database consistency error");
                if (rows.Length == 1)
                {
                    string toBeParsed = rows[0]["ProcessedMessages"].ToString();
                    // For example, "A^10~B^7~" splits into "A^10" and "B^7" and gives A=10, B=7;
                    // the trailing '~' yields no entry because empty entries are removed.
                    var segments = toBeParsed.Split(new[] { separators[1] }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (var segment in segments)
                    {
                        var tokens = segment.Split(new[] { separators[0] }, StringSplitOptions.RemoveEmptyEntries);
                        // A segment that does not split into exactly two parts, or whose value is
                        // not a valid long, is skipped without error; if an id appears twice, the
                        // later value wins.
                        if (tokens.Length == 2)
                        {
                            long value = -1;
                            if (long.TryParse(tokens[1], out value))
                            {
                                sentinels[tokens[0]] = value;
                            }
                        }
                    }
                }
            }
        }

        public long this[string subscriberUId]
        {
            get
            {
                lock (lockObject)
                {
                    long value;
                    // An unknown subscriber reads as -1 instead of throwing.
                    if (!sentinels.TryGetValue(subscriberUId, out value)) value = -1;
                    return value;
                }
            }
            set
            {
                lock (lockObject)
                {
                    sentinels[subscriberUId] = value;
                }
            }
        }

        public KeyValuePair<string, int>[] GetSubscribersBacklog(long lastMessageId)
        {
            lock (lockObject)
            {
                // For example, with lastMessageId 100, A at 90 and B at 100, the result is only
                // (A, 10). Subscribers missing from the map are not listed, a position above
                // lastMessageId gives a negative count, and the difference is narrowed to int.
                return sentinels.Where(s => lastMessageId-s.Value != 0).Select(s => new KeyValuePair<string, int>(s.Key, (int)(lastMessageId-s.Value))).ToArray();
            }
        }

		public void ResetAllSubscribers(long lastMessageId)
		{
			lock (lockObject)
			{
			    // The keys are copied first so the dictionary is not being enumerated while its
			    // values are written; only subscribers already in the map are reset.
			    foreach (var key in sentinels.Keys.ToArray()) sentinels[key] = lastMessageId;
			}
		}

        public void ResetSubscriber(string subscriberUId, long lastMessageId)
        {
            lock (lockObject)
            {
                // Unlike ResetAllSubscribers, this adds the subscriber if it is absent.
                sentinels[subscriberUId] = lastMessageId;
            }
        }

        public void RemoveSubscriber(string subscriberUId)
        {
            lock (lockObject)
            {
                sentinels.Remove(subscriberUId);
            }
        }

        public override string ToString()
        {
            lock (lockObject)
            {
                StringBuilder sb = new StringBuilder();
                // Entries come out in dictionary enumeration order, and every entry, including the
                // last, ends with '~', which SetDataTable's parsing tolerates.
                foreach (var keyValuePair in sentinels)
                {
                    sb.Append(keyValuePair.Key);
                    sb.Append(separators[0]);
                    sb.Append(keyValuePair.Value);
                    sb.Append(separators[1]);
                }
                return sb.ToString();
            }
        }
    }
}
