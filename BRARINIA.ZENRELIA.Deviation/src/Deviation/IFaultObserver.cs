/*
 * Contract for receivers told when single faults are added, removed or updated, or when all are
 * cleared.
 */
using BRARINIA.ZENRELIA.Deviation;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.Deviation
{
    public interface IFaultObserver
	{
		void AddFault(IFault theFault);

		void RemoveFault(IFault theFault);

		void UpdateFault(IFault theFault);

		void ClearAll();
	}
}
