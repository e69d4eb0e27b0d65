/*
 * Point status specialised to PowerSupplyEventType that adds no members of its own beyond the
 * generic PointStatus base.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
    [Serializable]
    public class PowerSupplyShortStatus : PointStatus<PowerSupplyEventType>
    {
        public PowerSupplyShortStatus()
            : base()
        {
        }
    }
}
