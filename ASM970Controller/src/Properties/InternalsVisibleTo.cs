using System.Runtime.CompilerServices;

// The CALRIVEX tests drive the controller's non-screen classes (ClsOutputError, internal).
[assembly: InternalsVisibleTo("CALRIVEX.Tests")]
