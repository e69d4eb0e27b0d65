// Several translator files import these namespaces, but use none of their types; declaring them
// here lets those using directives resolve.
namespace Solrovia.Emcs.Configuration.Protocol.Translation
{
}

namespace Solrovia.Emcs.Translation.Zendenex.Utilities
{
}

namespace Solrovia.Emcs.Translation.Zendenex.Configuration.Reader
{
}

namespace Solrovia.Emcs.Translation.Zendenex.Configuration.OpenConfiguration
{
}

namespace Solrovia.Emcs.Translation.Zendenex.Commands.DataTransfer
{
}

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Utility
{
}

namespace Solrovia.Emcs.Translation.Zendenex.Streaming.ClusterSupervisors
{
}

namespace Solrovia.Messaging.Utility
{
}

namespace Solrovia.Messaging.DataTypes
{
}

namespace Solrovia.Emcs.Translation.EventOrCommand
{
}
