// Several command files import these two namespaces of the Zendenex layer, but use none of their
// types; declaring them here lets those using directives resolve.
namespace Solrovia.Emcs.Translation.Zendenex.Exceptions
{
}

namespace Solrovia.Emcs.Translation.Zendenex.DataBlocks
{
}
