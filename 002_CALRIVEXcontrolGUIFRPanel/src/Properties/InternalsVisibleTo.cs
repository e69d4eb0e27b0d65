using System.Runtime.CompilerServices;

// The CX5 tests drive the panel client (EBLNetClient, internal) as FireBaseWindow does.
[assembly: InternalsVisibleTo("CALRIVEX.Tests")]
