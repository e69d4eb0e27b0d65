/*
 * Single-bit PSTN line status flags, valued 1 to 8, that may be set together.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    using System;

    [Flags]
    public enum PstnLineStatusMasks
    {
        LineBusy = 1, 
        LineFaulty = 2, 
        ModemOk = 4, 
        LineNotUsed = 8
    }
}
