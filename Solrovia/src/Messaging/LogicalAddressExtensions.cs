/*
 * Converts logical addresses between controller-relative and absolute node numbers, and turns a
 * consumer address into a tagged string and back. The offset methods build new addresses that
 * differ only in NodeId. The string form is the tag, a comma, then the address text, and parsing
 * expects exactly that layout.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.Messaging
{
    [CLSCompliant(false)]
    public static class LogicalAddressExtensions
    {
        private const string CONSUMER_PROCESSOR_SUBSCRIBER_UID = "ConsumerProcessor";

        public static LogicalAddress AddControllerOffset(this LogicalAddress logicalAddress, int controllerOffset, out bool rc)
        {
            // rc only reports whether ValidateSiteNumber accepts the sum; the address is built and
            // returned either way, so NodeId 3 with offset 10 gives node 13 whatever rc says.
            int i = (int)logicalAddress.NodeId + controllerOffset;
            rc = Emcs.MessageBus.SolroviaGlobals.ValidateSiteNumber(i);
            return new LogicalAddress(logicalAddress.SystemId, logicalAddress.NodeType, (uint)i, logicalAddress.ObjectType, logicalAddress.ObjectId);
        }

        public static LogicalAddress RemoveControllerOffset(this LogicalAddress logicalAddress, int controllerOffset)
        {
            int i = (int)logicalAddress.NodeId - controllerOffset;
            return new LogicalAddress(logicalAddress.SystemId, logicalAddress.NodeType, (uint)i, logicalAddress.ObjectType, logicalAddress.ObjectId);
        }

        public static string ConsumerAddressToString(this LogicalAddress consumerAddress)
        {
            // A null address yields just the tag and a trailing comma.
            return CONSUMER_PROCESSOR_SUBSCRIBER_UID + "," + consumerAddress?.ToString();
        }

        public static LogicalAddress ParseConsumerAddress(string consumerAddressString)
        {
            LogicalAddress consumerAddress = null;

            string[] arrayAddr = consumerAddressString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // At least two non-empty parts are needed, so a bare tag is rejected; Substring then
            // skips the tag and its comma, passing the whole remainder, commas included, to
            // LogicalAddress.Parse.
            if (arrayAddr.Length >= 2 && arrayAddr[0] == CONSUMER_PROCESSOR_SUBSCRIBER_UID)
            {
                try
                {
                    // Any parse exception leaves the result null, so null covers both a wrong tag
                    // and an unreadable address.
                    consumerAddress = LogicalAddress.Parse(consumerAddressString.Substring(CONSUMER_PROCESSOR_SUBSCRIBER_UID.Length + 1));
                }
                catch (Exception)
                {
                    // Invalid address...
                }
            }

            return consumerAddress;
        }
    }
}
