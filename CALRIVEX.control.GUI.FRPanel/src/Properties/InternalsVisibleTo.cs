using System.Runtime.CompilerServices;

// The CALRIVEX tests drive the panel client (EBLNetClient, internal) as FireBaseWindow does.
[assembly: InternalsVisibleTo("CALRIVEX.Tests")]
