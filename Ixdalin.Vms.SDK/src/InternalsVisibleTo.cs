using System.Runtime.CompilerServices;

// The VMS server stand-in (stubs/IxdalinVmsServer) hosts the SDK's own internal service contracts.
[assembly: InternalsVisibleTo("IxdalinVmsServer")]
