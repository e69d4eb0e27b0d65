/*
 * Single-bit flags that permit incoming calls, outgoing calls, or incoming alarm calls only;
 * combine them with OR.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;

    [Flags]
    public enum PstnLineControlMasks
    {
        AllowIncomingCalls = 1, 
        AllowOutgoingCalls = 2,
        AllowIncomingAlarmCallsOnly = 4
    }
}
