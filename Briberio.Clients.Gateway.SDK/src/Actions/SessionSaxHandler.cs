using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// SAX handler for the session parameters of a logon response:
    /// &lt;Session maxrealtime="16" maxplayback="4" language="en"&gt;&lt;Profile name="..."/&gt;...&lt;/Session&gt;
    /// </summary>
    class SessionSaxHandler
    {
        private readonly List<string> _profileNames = new List<string>();

        public int MaxRealtimeStreams { get; private set; }

        public int MaxPlaybackStreams { get; private set; }

        public string Language { get; private set; }

        public IList<string> ProfileNames
        {
            get { return _profileNames; }
        }

        /// <summary>
        /// Parses the given data; a missing or non-numeric limit reads as 0.
        /// </summary>
        public void Parse(byte[] aData, int aOffset, int aLength)
        {
            using (XmlReader reader = XmlReader.Create(new MemoryStream(aData, aOffset, aLength)))
            {
                while (reader.Read())
                {
                    if (reader.IsStartElement("Session"))
                    {
                        int value;
                        MaxRealtimeStreams = int.TryParse(reader.GetAttribute("maxrealtime"), out value) ? value : 0;
                        MaxPlaybackStreams = int.TryParse(reader.GetAttribute("maxplayback"), out value) ? value : 0;
                        Language = reader.GetAttribute("language");
                    }
                    else if (reader.IsStartElement("Profile"))
                    {
                        _profileNames.Add(reader.GetAttribute("name"));
                    }
                }
            }
        }
    }
}
