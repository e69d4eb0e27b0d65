/*
 * Holds data for a fire alarm system and for a versioned file tied to one system, with the system
 * reporting its first gateway's MAC address as a single value.
 */
using BRARINIA.ZENRELIA.Collections;
using System;

namespace BRARINIA.ZENRELIA.EBLCloud.Wrappers
{
    public class FireAlarmSystem
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string Zip_code { get; set; }
        public string Country { get; set; }
        public string Description { get; set; }
        public Guid? OrganizationId { get; set; }

        public string Gateway { 
            get
            {
                // Computed on each read: with gateways [A, B] it returns A's Mac_address, and with
                // an empty list the placeholder text.
                if (Gateways.Count > 0)
                    return Gateways[0].Mac_address;

                return "<no gateway>";
            }
        }

        /// <summary>
        /// Starts as an empty list, so Gateway can read Count without a null check.
        /// </summary>
        public PropertySortedBindingList<Gateway> Gateways { get; set; } = new PropertySortedBindingList<Gateway>();
    }

    public class SSDFileVersion
    {
        public Guid? Id { get; set; }
        public FireAlarmSystem System { get; set; }
        public string Description { get; set; }
        public Uri File { get; set; }
        public int? Version { get; set; }
        public DateTimeOffset? Timestamp { get; set; }
    }

}
