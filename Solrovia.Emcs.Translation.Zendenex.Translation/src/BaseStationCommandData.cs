/*
 * Holds an RTU number, a long sequence number and a string identifier together in one mutable
 * value type, which C# copies whole on every assignment.
 */
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.Configuration;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    internal struct BaseStationCommandData
    {
        public int RtuNumber { get; set; }
        public long SequenceNumber { get; set; }
        public string UniqueId { get; set; }
    }
}
