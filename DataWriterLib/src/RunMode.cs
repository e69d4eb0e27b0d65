using System;

namespace DataWriterLib
{
    /// <summary>
    /// This enums are used to describe the run mode of the current application
    /// </summary>
    [Flags]
    public enum RunMode
    {
        /// <summary>
        /// The application runs locally
        /// </summary>
        Standalone = 1,

        /// <summary>
        /// The application runs in server mode (server)
        /// </summary>
        Server = 2,

        /// <summary>
        /// The application runs in client mode (local)
        /// </summary>
        Client = 4,

        /// <summary>
        /// The application uses SDK
        /// </summary>
        SDK = 8,

        Encoding = 16,

        CommunicationLayerOnly = 32,

        nonAdmin = 64,

        // Names the callers use for the modes above.
        EncodingStation = Client,

        Station = Client,
    }
}
