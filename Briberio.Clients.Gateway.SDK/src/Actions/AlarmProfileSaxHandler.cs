using Briberio.Clients.Gateway.SDK.Recorder.Alarm;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// SAX handler for parsing alarm profile xml data.
    /// </summary>
    class AlarmProfileSaxHandler
    {
        /// <summary>
        /// The end result map of alarm profiles
        /// </summary>
        private Dictionary<string, AlarmNode> _alarmProfiles = new Dictionary<string, AlarmNode>();

        /// <summary>
        /// The current alarm profile (in dirty state during parsing).
        /// </summary>
        private AlarmNode _alarmProfile;

        /// <summary>
        /// The name of the current profile.
        /// </summary>
        private string _profileName;

        /// <summary>
        /// Parses the given data.
        /// </summary>
        /// <param name="aData">The XML data buffer.</param>
        /// <param name="aOffset">The starting offset in the buffer.</param>
        /// <param name="aLength">The length of the data in the buffer.</param>
        public void Parse(byte[] aData, int aOffset, int aLength)
        {
            MemoryStream stream = new MemoryStream(aData, aOffset, aLength);
            try
            {
                Parse(stream);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Parses the given user memory stream.
        /// </summary>
        /// <param name="aStream">Memory stream of XML data.</param>
        private void Parse(MemoryStream aStream)
        {
            // The profile name comes from the first Profile element. If there is none,
            // ReadToFollowing leaves the reader at end of document and the name stays null.
            XmlReader reader = XmlReader.Create(aStream);
            try
            {
                reader.ReadToFollowing("Profile");
                _profileName = reader.GetAttribute("name");
                while (reader.Read())
                {
                    // Info text is attached to the most recently started Alarm, so an Info before
                    // any Alarm has no node to write into.
                    if (reader.IsStartElement("Info") && !reader.IsEmptyElement)
                    {
                        reader.Read();
                        _alarmProfile.Description = reader.ReadContentAsString();
                    }
                    else if (reader.IsStartElement("Alarm"))
                    {
                        _alarmProfile = new AlarmNode();
                        ParseAlarmProfile(_alarmProfile, reader);
                    }
                }
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Parses alarm profile attributes
        /// </summary>
        /// <param name="aAlarmProfile">The alarm profile node</param>
        /// <param name="aReader">The XML reader</param>
        private void ParseAlarmProfile(AlarmNode aAlarmProfile, XmlReader aReader)
        {
            aAlarmProfile.Name = aReader.GetAttribute("name");
            aAlarmProfile.ProfileId = aReader.GetAttribute("pid");
            string permissions = aReader.GetAttribute("permissions");
            // Example: permissions "view,ack" yields two permissions. A missing attribute makes
            // Split throw on null.
            string[] permissionsArray = permissions.Split(new [] { ',' });
            foreach (string permission in permissionsArray)
            {
                aAlarmProfile.AddPermission(permission);
            }

            // Profiles are keyed by pid, so a duplicate pid replaces the earlier entry.
            _alarmProfiles[aAlarmProfile.ProfileId] = aAlarmProfile;
        }

        public Dictionary<string, AlarmNode> AlarmProfiles
        {
            get { return _alarmProfiles; }
        }

        public string ProfileName
        {
            get { return _profileName; }
        }
    }
}
