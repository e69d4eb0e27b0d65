using Briberio.Clients.Gateway.SDK.Recorder.Profile;
using Briberio.Clients.Gateway.SDK.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Briberio.Clients.Gateway.SDK.Actions
{
    /// <summary>
    /// SAX handler for a profile: a Profile element holding Site elements, which hold further
    /// sites and the devices (Camera, PtzCamera, DigitalInput, DigitalOutput). Every node has
    /// "name"; devices have "pid", "state" and "permissions" (comma separated); sites may have
    /// "icon"; digital outputs may have "pulse" and "default".
    /// </summary>
    class ProfileSaxHandler
    {
        private readonly Dictionary<string, DeviceNode> _deviceCache = new Dictionary<string, DeviceNode>();

        /// <summary>
        /// The profile as a site named after it
        /// </summary>
        public SiteNode ProfileRoot { get; private set; }

        /// <summary>
        /// The devices of the profile keyed by profile id
        /// </summary>
        public Dictionary<string, DeviceNode> DeviceCache
        {
            get { return _deviceCache; }
        }

        public void Parse(byte[] aData, int aOffset, int aLength)
        {
            Stack<SiteNode> sites = new Stack<SiteNode>();
            using (XmlReader reader = XmlReader.Create(new MemoryStream(aData, aOffset, aLength)))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.EndElement && reader.LocalName == "Site")
                    {
                        sites.Pop();
                        continue;
                    }
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        continue;
                    }
                    switch (reader.LocalName)
                    {
                        case "Profile":
                            ProfileRoot = new SiteNode();
                            ReadNode(ProfileRoot, reader);
                            sites.Push(ProfileRoot);
                            break;
                        case "Site":
                            SiteNode site = new SiteNode();
                            ReadNode(site, reader);
                            site.IconName = reader.GetAttribute("icon") ?? site.IconName;
                            sites.Peek().AddChild(site);
                            if (!reader.IsEmptyElement)
                            {
                                sites.Push(site);
                            }
                            break;
                        case "Camera":
                            AddDevice(new CameraNode(), reader, sites);
                            break;
                        case "PtzCamera":
                            AddDevice(new PtzCameraNode(), reader, sites);
                            break;
                        case "DigitalInput":
                            AddDevice(new DigitalInputNode(), reader, sites);
                            break;
                        case "DigitalOutput":
                            DigitalOutputNode output = new DigitalOutputNode();
                            AddDevice(output, reader, sites);
                            int pulse;
                            if (int.TryParse(reader.GetAttribute("pulse"), out pulse))
                            {
                                output.PulseDuration = pulse;
                            }
                            output.DefaultAction = reader.GetAttribute("default").ToEnum<DigitalOutputAction>();
                            break;
                    }
                }
            }
            if (ProfileRoot == null)
            {
                throw new XmlException("The profile has no Profile element");
            }
        }

        private static void ReadNode(ProfileNode aNode, XmlReader aReader)
        {
            aNode.Name = aReader.GetAttribute("name");
            aNode.Description = aNode.Name;
            aNode.ProfileId = aReader.GetAttribute("pid");
            string permissions = aReader.GetAttribute("permissions");
            if (!String.IsNullOrEmpty(permissions))
            {
                foreach (string permission in permissions.Split(','))
                {
                    aNode.AddPermission(permission.Trim());
                }
            }
        }

        private void AddDevice(DeviceNode aDevice, XmlReader aReader, Stack<SiteNode> aSites)
        {
            ReadNode(aDevice, aReader);
            string state = aReader.GetAttribute("state");
            if (state != null)
            {
                aDevice.State = state.ToEnum<DeviceStatus>();
            }
            aSites.Peek().AddChild(aDevice);
            if (aDevice.ProfileId != null)
            {
                _deviceCache[aDevice.ProfileId] = aDevice;
            }
        }
    }
}
