/*
 * Bit flags for activity and line-card states. Each member is a distinct single bit, so values
 * combine with bitwise OR and are tested with AND.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;

    [Flags]
    public enum ActiveStates
    {
        WantToSendDataToSlaveMask = 1,
        ExtensionDialInTimeAllowedMask = 2,
        WantToSendDataToBackupSiteMask = 4,
        WantToSendRtuOnlineMask = 8,
        ActivePortBLineCardMask = 16,
        ActivePortALineCardMask = 32,
        ActivatedPortBLineCardMask = 64,
        ActivatedPortALineCardMask = 128
    }
}
