/*
 * Holds the configuration of each local port, keyed by port number, and of each remote service's
 * ports, keyed by server id and then port number; topography changes reload it. The lookups and
 * the derived counts and id lists treat a null map as empty and return null for an unknown port.
 * BuildChangedPortsList compares the held local map with a newly loaded one and yields the port
 * numbers that were added, removed or altered. Clone copies both levels and clones each
 * ConfigurationDictionary.
 */
namespace Solrovia.Emcs.ConfigurationContracts
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Serialization;

    /// <summary>
    /// Contains the list of ports configured in EMCS and their assicoiated configuration hash table.
    /// </summary>
    public class PortConfigurationList : ConfigurationData
    {
        /// <summary>
        /// The _log
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Local port settings by port number. The setter may replace this with null, which the
        /// readers below guard against.
        /// </summary>
        private SerializableDictionary<int, ConfigurationDictionary> configurationList;

        /// <summary>
        /// Remote port settings: server id maps to a per-port map of settings.
        /// </summary>
        private SerializableDictionary<long, SerializableDictionary<int, ConfigurationDictionary>>
            remoteConfigurationList;

        /// <summary>
        /// Initializes a new instance of the <see cref="PortConfigurationList"/> class.
        /// </summary>
        public PortConfigurationList()
            : base(EmcsConfigurationChangeTypes.TopographyChanged)
        {
            this.configurationList = new SerializableDictionary<int, ConfigurationDictionary>();
            this.remoteConfigurationList = new SerializableDictionary<long, SerializableDictionary<int, ConfigurationDictionary>>();
        }

        /// <summary>
        /// Gets or sets list of port configuration for different ports.
        /// </summary>
        /// Port id is the port number of the configured port. 
        public SerializableDictionary<int, ConfigurationDictionary> ConfigurationList
        {
            get
            {
                return this.configurationList;
            }

            set
            {
                this.configurationList = value;
            }
        }

        public SerializableDictionary<long, SerializableDictionary<int, ConfigurationDictionary>> RemoteConfigurationList
        {
            get
            {
                return this.remoteConfigurationList;
            }

            set
            {
                this.remoteConfigurationList = value;
            }
        }

        /// <summary>
        /// Gets the configuration of a specified port.
        /// </summary>
        public ConfigurationDictionary GetPortConfiguration(int portId)
        {
            ConfigurationDictionary config = null;

            if (this.configurationList != null)
            {
                this.configurationList.TryGetValue(portId, out config);
            }

            return config;
        }

        public ConfigurationDictionary GetRemotePortConfiguration(long serverId, int portId)
        {
            ConfigurationDictionary config = null;

            // Returns null when there is no remote map, when the server id is unknown, or when
            // that server has no entry for the port.
            if (this.remoteConfigurationList != null && this.remoteConfigurationList.ContainsKey(serverId))
            {
                this.remoteConfigurationList[serverId].TryGetValue(portId, out config);
            }

            return config;
        }

        /// <summary>
        /// Returns each port number whose configuration differs between the held map and the new
        /// one. The result holds each number at most once, in the order it was found.
        /// </summary>
        public ICollection<int> BuildChangedPortsList(IDictionary<int, ConfigurationDictionary> newConfigurationList)
        {
            var old = this.configurationList;
            List<int> changedPorts = new List<int>();
            if (newConfigurationList != null)
            {
                if (old != null)
                {
                    foreach (var oldconfig in old)
                    {
                        var key = oldconfig.Key;
                        // Example: old ports {1, 2} and new ports {2, 3}. Port 1 is missing from
                        // the new map and is added to the result at the else branch below. Port 2
                        // is compared entry by entry. Port 3 is added by the second loop. The
                        // result is [1, 3], or [1, 2, 3] if port 2 differs.
                        if (newConfigurationList.ContainsKey(key))
                        {
                            var oldDict = oldconfig.Value;
                            var newDict = newConfigurationList[key];

                            // Add the missing new configuration values from the specification.
                            PersistentPortConfiguration.AddToHashtableIfMissing(newDict);

                            // The counts are compared after the call above, so they count newDict
                            // as that call leaves it. Any difference in size marks the port as
                            // changed without comparing entries.
                            if (oldDict.Count == newDict.Count)
                            {
                                foreach (var oldDictItem in oldDict)
                                {
                                    // these values don't determine equality
                                    if (PersistentPortConfiguration.ContainsKey(oldDictItem.Key))
                                    {
                                        continue;
                                    }

                                    if (!newDict.ContainsKey(oldDictItem.Key))
                                    {
                                        if (!changedPorts.Contains(key))
                                            changedPorts.Add(key);
                                        break;
                                    }

                                    // Values are compared only by their hash codes, so two values
                                    // with equal hash codes count as unchanged. The first
                                    // difference marks the port and stops the scan of that port.
                                    if (oldDictItem.Value.GetHashCode() != newDict[oldDictItem.Key].GetHashCode())
                                    {
                                        if (!changedPorts.Contains(key))
                                            changedPorts.Add(key);
                                        break;
                                    }

                                }
                            }
                            else
                            {
                                if (!changedPorts.Contains(key))
                                    changedPorts.Add(key);
                            }
                        }
                        else
                        {
                            if (!changedPorts.Contains(key))
                                changedPorts.Add(key);
                        }
                    }
                }

                // Picks up ports that exist only in the new map. When there is no old map, every
                // new port is reported.
                foreach (var newconfig in newConfigurationList)
                {
                    var key = newconfig.Key;

                    if (old == null || !old.ContainsKey(key))
                    {
                        if (!changedPorts.Contains(key))
                            changedPorts.Add(key);
                    }
                }
            }
            else
            {
                // With no new map, every port in the held map is reported, as if all of them were
                // removed.
                log.Warn("Empty port configuration loaded.");
                if (old != null)
                {
                    foreach (var key in old.Keys)
                    {
                        if (!changedPorts.Contains(key))
                            changedPorts.Add(key);
                    }
                }
            }

            return changedPorts;
        }

        /// <summary>
        /// The clone starts with empty maps from the constructor, and each ConfigurationDictionary
        /// is cloned rather than shared. When the remote map is null, the clone keeps an empty
        /// remote map.
        /// </summary>
        public PortConfigurationList Clone()
        {
            var clone = new PortConfigurationList();

            foreach (var entry in this.ConfigurationList)
            {
                clone.ConfigurationList.Add(entry.Key, entry.Value.Clone());
            }

            if (this.remoteConfigurationList != null)
            {
                foreach (var remoteEntry in this.remoteConfigurationList)
                {
                    // The inner map is created before the loop, so a server with no ports is still
                    // copied as an empty entry.
                    clone.RemoteConfigurationList.Add(remoteEntry.Key, new SerializableDictionary<int, ConfigurationDictionary>());

                    foreach (var entry in remoteEntry.Value)
                    {
                        clone.RemoteConfigurationList[remoteEntry.Key].Add(entry.Key, entry.Value.Clone());
                    }
                }
            }

            return clone;
        }

        /// <summary>
        /// Gets the number ports configured in EMCS.
        /// </summary>
        public int NumberOfPorts
        {
            get
            {
                return this.ConfigurationList == null ? 0 : this.ConfigurationList.Count;
            }
        }

        /// <summary>
        /// Gets the port number list of all ports.
        /// </summary>
        public ICollection<int> PortIdList
        {
            get
            {
                // Returns the map's own Keys collection, or a new empty list when the map is null.
                return this.ConfigurationList == null ? new List<int>() : this.ConfigurationList.Keys;
            }
        }

        /// <summary>
        /// Gets the port number list of all remote ports.
        /// </summary>
        public IDictionary<long, IList<int>> RemotePortIdList
        {
            get
            {
                // A new dictionary is built on each read. A server gets an entry only when it has
                // at least one port, so servers with empty maps are left out.
                var portIds = new Dictionary<long, IList<int>>();

                if (this.remoteConfigurationList != null)
                {
                    foreach (var entry in this.remoteConfigurationList)
                    {
                        foreach (var port in entry.Value.Keys)
                        {
                            if (!portIds.ContainsKey(entry.Key))
                                portIds.Add(entry.Key, new List<int>());

                            // Skips a port number that is already listed for the same server.
                            if (!portIds[entry.Key].Contains(port))
                                portIds[entry.Key].Add(port);
                        }
                    }
                }

                return portIds;
            }
        }

        /// <summary>
        /// The port settings of one remote protocol service, by port number.
        /// </summary>
        [Serializable]
        public class PortConfigurationRemoteService : SerializableDictionary<int, ConfigurationDictionary>
        {
            public PortConfigurationRemoteService()
            {
            }

            /// <summary>
            /// Called during deserialization to rebuild the entries from the serialization info.
            /// </summary>
            protected PortConfigurationRemoteService(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }
        }
    }
}
