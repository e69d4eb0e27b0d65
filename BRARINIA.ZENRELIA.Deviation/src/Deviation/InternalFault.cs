using System;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.Deviation
{
    /// <summary>
    /// A fault the client itself puts in the fault list, with no control unit message behind it;
    /// acknowledging it only removes it from the list.
    /// </summary>
    [Serializable]
    public class InternalFault : Fault
    {
        private readonly string _Text;

        public InternalFault(int origin, DateTime timestamp, string text)
            : base(origin, FaultState.Set, timestamp)
        {
            _Text = text;
        }

        public override string ToString()
        {
            return _Text;
        }
    }
}
