// The director, the command processor and the service command handler import these namespaces but use
// none of their types; declaring them here lets those using directives resolve.
namespace Solrovia.Diagnostics.Alarms { }
namespace Solrovia.Diagnostics.CodeContracts { }
namespace Solrovia.Server.DatabaseSchema { }
namespace Solrovia.Server.DataAccess { }
namespace WcfLib { }
