/*
 * Binds the generic Schedule to Reader8003ScheduleLevel, adding no members, and tags the type as
 * an ASN.1 sequence.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using Solrovia.Core.Contracts;
   using Solrovia.Serialization.Formatters.Asn1;

   [Asn1ClassAttribute(UniversalType.Sequence, 135311707L)]
   public sealed class Reader8003Schedule : Schedule<Reader8003ScheduleLevel>
   {
   }
}
