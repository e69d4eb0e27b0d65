using System.Runtime.CompilerServices;

// The protocol stack tests play the controller's side of the OpenSolrovia session with the layer's own message classes.
[assembly: InternalsVisibleTo("Solrovia.Tests")]
