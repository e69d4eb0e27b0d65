using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    ///     UserId property interface
    /// </summary>
    public interface IEventContainsUser : IEventMessage, IMessageBase
    {
        /// <summary>
        ///     The identifyer of a system User
        /// </summary>
        int UserId { get; set; }

        /// <summary>
        /// Tells apart the kinds of origin behind UserId.
        /// </summary>
        OriginatingUserType OriginUserType { get; set; }
    }
}
