/*
 * Event data carrying one EBLObject that was removed and one that was added.
 */
using System;

namespace BRARINIA.ZENRELIA.Data
{
    public class FanPhaseInputEventArgs : EventArgs
    {
        public BRARINIA.ZENRELIA.Data.Units.EBLObject Removed { get; set; }

        public BRARINIA.ZENRELIA.Data.Units.EBLObject Added { get; set; }
    }
}
