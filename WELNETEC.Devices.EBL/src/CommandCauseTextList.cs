/*
 * Keeps short-lived cause texts in a two-level dictionary keyed by node and event ID, so a text
 * can be looked up once for that pair. Add stores a text and replaces any earlier one for the same
 * pair, and each item starts its own stopwatch when it is created. Every lookup first purges items
 * older than 15 seconds. Reading normally consumes the entry. Remove drops a node's inner
 * dictionary once its last event is gone, so no empty node is left behind.
 */
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using WELNETEC.DataAccessLayer;

namespace WELNETEC.Devices.EBL
{
    /// <summary>
    /// Item Additional description cause text, that is given for an EBL command executed by some other entity
    /// (Eg. User command)
    /// </summary>
    class CommandCauseTextItem
    {
        /// <summary>
        /// Started in the constructor, so Timeout measures the age since creation, not since the
        /// last read.
        /// </summary>
        private Stopwatch _stopWatch;
        private string _causeText;
        public CommandCauseTextItem(string causeText)
        {
            _causeText = causeText;
            _stopWatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// True once more than 15000 ms (15 s) have passed; at exactly 15000 ms the item still
        /// counts as live.
        /// </summary>
        public bool Timeout()
        {
            return _stopWatch.ElapsedMilliseconds > 15000L;
        }

        internal string CauseText()
        {
            return _causeText;
        }
    }

    /// <summary>
    /// Entries leave the dictionary by replacement in Add, by expiry in RemoveTimeouts, by a read
    /// with removal, or by Clear.
    /// </summary>
    class CommandCauseTextList
    {
        /// <summary>
        /// List of cause texts for commands
        /// Outer key is Node
        /// Inner key is EventID
        /// </summary>
        Dictionary<int, Dictionary<int, CommandCauseTextItem>> _nodeCommandCauseText;

        public CommandCauseTextList()
        {
            _nodeCommandCauseText = new Dictionary<int, Dictionary<int, CommandCauseTextItem>>();
        }

        /// <summary>
        /// Add cause text to list
        /// </summary>
        internal void Add(int nodePk, int eventID, string causeText)
        {
            // make sure to replace any old entries that were not removed for some reason
            Remove(nodePk, eventID);

            // The inner dictionary is created lazily, and the Remove call above ensures eventID is
            // absent, so the Add below cannot throw for a duplicate key.
            if (!_nodeCommandCauseText.ContainsKey(nodePk))
            {
                _nodeCommandCauseText.Add(nodePk, new Dictionary<int, CommandCauseTextItem>());
            }
            _nodeCommandCauseText[nodePk].Add(eventID, new CommandCauseTextItem(causeText));
        }
        /// <summary>
        /// Remove cause text for node and eventID
        /// </summary>
        private void Remove(int nodePk, int eventId = -1)
        {
            // An unknown node has nothing to remove.
            if (!_nodeCommandCauseText.ContainsKey(nodePk))
            {
                return;
            }

            // Any eventId of -1 or lower drops the node with all its events; a non-negative
            // eventId drops just that one event.
            if (eventId > -1)
            {
                if (_nodeCommandCauseText[nodePk].ContainsKey(eventId))
                {
                    _nodeCommandCauseText[nodePk].Remove(eventId);
                }

                // Remove node if there are no eventIDS left
                if (_nodeCommandCauseText[nodePk].Count == 0)
                {
                    _nodeCommandCauseText.Remove(nodePk);
                }
            }
            else
            {
                _nodeCommandCauseText.Remove(nodePk);
            }
        }

        /// <summary>
        /// A missing node or event makes the indexer throw, the empty catch turns that into an
        /// empty result, and the Remove after it still runs. With eventId -1 the text comes from
        /// the first node the outer dictionary enumerates, while the whole nodePk entry is removed.
        /// </summary>
        private string GetCauseTextForNode(int nodePk, int eventId = -1)
        {
            string returnString = string.Empty;

            try
            {
                RemoveTimeouts();

                if (eventId == -1)
                {
                    foreach (KeyValuePair<int, Dictionary<int, CommandCauseTextItem>> cause in _nodeCommandCauseText)
                    {
                        returnString = _nodeCommandCauseText[cause.Key].First().Value.CauseText();
                        break;
                    }
                }
                else
                {
                    returnString = _nodeCommandCauseText[nodePk][eventId].CauseText();
                }
            }
            catch
            {
            }

            // Remove the pair
            Remove(nodePk, eventId);

            return returnString;
        }

        private void RemoveTimeouts()
        {
            // Keys are gathered first and removed in a second loop, because removing from a
            // Dictionary while enumerating it throws InvalidOperationException.
            List<KeyValuePair<int, int>> removeList = new List<KeyValuePair<int, int>>();

            foreach (KeyValuePair<int, Dictionary<int, CommandCauseTextItem>> node in _nodeCommandCauseText)
            {
                foreach (KeyValuePair<int, CommandCauseTextItem> eventID in _nodeCommandCauseText[node.Key])
                {
                    if (eventID.Value.Timeout())
                    {
                        removeList.Add(new KeyValuePair<int, int>(node.Key, eventID.Key));
                    }
                }
            }

            foreach (KeyValuePair<int, int> remove in removeList)
            {
                // Remove also drops a node whose last event has expired.
                Remove(remove.Key, remove.Value);
            }
        }

        internal void Clear()
        {
            // Drops every entry at once, without any expiry check.
            _nodeCommandCauseText.Clear();
        }

        /// <summary>
        /// Get the cause text for a command and event ID
        /// </summary>
        internal string GetCauseText(int nodePk, int eventId, bool bRemove = true)
        {
            // Expired items are purged before the lookup, so a text older than 15 s yields an
            // empty string even if it was never read.
            RemoveTimeouts();

            string sCauseText = string.Empty;

            if (_nodeCommandCauseText.ContainsKey(nodePk))
            {
                if (_nodeCommandCauseText[nodePk].ContainsKey(eventId))
                {
                    sCauseText = _nodeCommandCauseText[nodePk][eventId].CauseText();
                }

                // With bRemove false the entry stays readable by later calls until it expires; a
                // missing event here leaves the node's other events untouched.
                if (bRemove)
                {
                    Remove(nodePk, eventId);
                }
            }

            return sCauseText;
        }

        internal string GetCauseText(Node pNode, Event pEvent, bool bRemove = true)
        {
            // Delegates with the node's primary key and the event's ID.
            return GetCauseText(pNode.GetPk(), pEvent.EventID, bRemove);
        }
    }
}
