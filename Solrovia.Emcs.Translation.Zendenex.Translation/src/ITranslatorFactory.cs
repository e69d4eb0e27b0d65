/*
 * Two-way translation contract: one Zendenex message becomes a collection of Solrovia messages,
 * and one Solrovia message becomes a single Zendenex message.
 */
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.Translation.Zendenex.Translation
{
    interface ITranslatorFactory
    {
        ICollection<Message> ToOpenSolrovia(ZendenexMessage message, LogicalAddress sourceAddress, int sequenceId, bool sequenceIdReset);

        ZendenexMessage ToZendenex(Solrovia.Messaging.Message message);
    }
}
