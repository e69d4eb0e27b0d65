/*
 * Members of an event that holds a credential: a user id, raw credential bytes and a card bit
 * length.
 */
namespace Solrovia.Events.EventsCommon
{
    public interface ICredentialEvent
    {
        int UserId { get; set; }

        byte[] CredentialData { get; set; }

        int CardBitLength { get; set; }
    }
}
