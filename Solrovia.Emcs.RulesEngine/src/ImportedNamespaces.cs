// ActiveConsumerRule and ActivePublisherRule import these messaging namespaces but use none of their
// types; declaring them here lets those using directives resolve.
namespace Solrovia.Emcs.Messaging { }
namespace Solrovia.Messaging.Constants { }
namespace Solrovia.Messaging.Services { }
namespace Solrovia.Messaging.Services.Caching { }
namespace Solrovia.Messaging.ProtocolService.Contracts.Download { }
