using System.Runtime.CompilerServices;

// The server host hands the director the database storer, which the protocol service keeps internal.
[assembly: InternalsVisibleTo("Solrovia.Server.Host")]
[assembly: InternalsVisibleTo("Solrovia.Tests")]
