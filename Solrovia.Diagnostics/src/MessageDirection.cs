/*
 * Tags a logged message with the side that sent it. Outgoing, Incoming and In are aliases that
 * share the values 0 and 1.
 */
namespace Solrovia.Diagnostics
{
    public enum MessageDirection
    {
        FromProtocolService_ToDevice = 0,

        FromDevice_ToProtocolService = 1,

        FromApplication_ToProtocolService = 2,

        FromProtocolService_ToApplication = 3,

        Unknown = 4,

        Outgoing = FromProtocolService_ToDevice,

        Incoming = FromDevice_ToProtocolService,

        In = FromDevice_ToProtocolService,
    }
}
