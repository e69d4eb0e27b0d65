// The status translators import IMessageTranslator<T> under the namespace of an older version; the interface is
// 057's Solrovia.Emcs.ProtocolService.Contracts.IMessageTranslator<T>.
global using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.Translation.Contracts { }
