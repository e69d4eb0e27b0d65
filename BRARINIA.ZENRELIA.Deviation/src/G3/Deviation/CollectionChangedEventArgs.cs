/*
 * Event data naming the deviation whose change raised the event and whether the change cleared it;
 * both are set once by the constructor.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	public class CollectionChangedEventArgs : EventArgs
	{
        public bool Cleared { get; private set; }

        public CollectionChangedEventArgs(IDeviation changed, bool fCleared)
		{
            this.Deviation = changed;
            Cleared = fCleared;
		}

        public IDeviation Deviation
		{
            get; private set;
		}
	}
} // BRARINIA.ZENRELIA.G3.Deviation
