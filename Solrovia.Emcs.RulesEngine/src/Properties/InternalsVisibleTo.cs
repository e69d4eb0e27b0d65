using System.Runtime.CompilerServices;

// The tests shorten the time-set rule's delays.
[assembly: InternalsVisibleTo("Solrovia.Tests")]
