/*
 * Signature for handlers of a collection-change event, which receive the sender and the change
 * details.
 */
using BRARINIA.ZENRELIA.Deviation;

using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Messages;

namespace BRARINIA.ZENRELIA.G3.Deviation
{
	public delegate void CollectionChangedEventHandler(object sender, CollectionChangedEventArgs e);
}
