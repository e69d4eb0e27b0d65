/*
 * Signature for handlers of a collection-cleared event; only the sender is passed.
 */
using BRARINIA.ZENRELIA.Deviation;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	public delegate void CollectionClearedEventHandler(object sender);
}
