using System.Runtime.CompilerServices;

// The CX4 tests drive the controller's non-screen classes (ClsOutputError, internal).
[assembly: InternalsVisibleTo("CALRIVEX.Tests")]
