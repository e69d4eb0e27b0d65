/*
 * Gathers one list per Solrovia record type (access grids, door groups, and offline, online,
 * update and wireless readers) into a single container. The constructor creates no lists, so every
 * property is null until a caller assigns one. Each getter returns the stored list itself rather
 * than a copy, so adding to it changes this object's contents. Each setter replaces the reference
 * outright.
 */
using System.Collections.Generic;
namespace renrara.evoloAlliance.Solrovia
{
    public class RenraraStagedObject
    {
        private List<AccessGrid> _accessGrids;
        private List<DoorGroup> _doorGroups;
        private List<OfflineReader> _offlineReaders;
        private List<OnlineReader> _onlineReaders;
        private List<UpdateReader> _updateReaders;
        private List<WirelessReader> _wirelessReaders;
        /// <summary>
        /// Callers must assign each list before adding to it; for example, AccessGrids.Add(x) on a
        /// fresh instance throws NullReferenceException.
        /// </summary>
        public RenraraStagedObject() { }

        /// <summary>
        /// Access Grids
        /// </summary>
        public List<AccessGrid> AccessGrids
        {
            get
            {
                return _accessGrids;
            }
            // Assigning null is accepted and puts the property back to its starting state.
            set
            {
                _accessGrids = value;
            }
        }

        /// <summary>
        /// Door Groups
        /// </summary>
        public List<DoorGroup> DoorGroups
        {
            get
            {
                return _doorGroups;
            }
            set
            {
                _doorGroups = value;
            }
        }

        /// <summary>
        /// Offline Readers
        /// </summary>

        public List<OfflineReader> OfflineReaders
        {
            get
            {
                return _offlineReaders;
            }
            set
            {
                _offlineReaders = value;
            }
        }

        /// <summary>
        /// Online Readers
        /// </summary>
        public List<OnlineReader> OnlineReaders
        {
            get
            {
                return _onlineReaders;
            }
            set
            {
                _onlineReaders = value;
            }
        }

        /// <summary>
        /// Update Readers
        /// Update and Configuration Units
        /// </summary>
        public List<UpdateReader> UpdateReaders
        {
            get
            {
                return _updateReaders;
            }
            set
            {
                _updateReaders = value;
            }
        }

        /// <summary>
        /// Wireless Readers
        /// </summary>
        public List<WirelessReader> WirelessReaders
        {
            get
            {
                return _wirelessReaders;
            }
            set
            {
                _wirelessReaders = value;
            }
        }
    }

}
