// Some files import these namespaces of the messaging library, but use none of their types;
// declaring them here lets those using directives resolve.
namespace Solrovia.Messaging.Templates
{
}

namespace Solrovia.Messaging.DigitalReceiver.Data.Events
{
}
