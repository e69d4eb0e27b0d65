/*
 * Names the fields of a transaction record. Members have no explicit values, so they number 0 to
 * 13 in order, and reordering them changes those numbers.
 */
using System;


namespace Solrovia.ApplicationServer.Common
{
    [Serializable]
    public enum TransactionParameter
    {
        MessageDateTimeUtc,
        MessageDateTimeRtu,
        ReceivedDateTimeUtc,
        NodeId,
        NodeType,
        Area,
        MessageDesc,
        ObjectType,
        ObjectName,
        ObjectId,
        MessageCategory,
        MessageClass,
        MessageType,
        FilterList,
    }
}
