/*
 * Binds the generic Schedule to Reader8001ScheduleLevel and adds no members.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
   using Solrovia.Core.Attributes;
   using Solrovia.Core.Contracts;

   public sealed class Reader8001Schedule : Schedule<Reader8001ScheduleLevel>
   {
   }
}
