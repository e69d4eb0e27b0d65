using System;

namespace DataWriterLib
{
    /// <summary>
    /// Who encodes: the signed-in user and the client program and machine, with the API version the client speaks
    /// and whether it wants verbose messages.
    /// </summary>
    public class EncodingSession
    {
        public User AuthenticatedUser { get; set; }
        public string ClientApplication { get; set; }
        public string ClientName { get; set; }
        public string APIVersion { get; set; }
        public bool Verbose { get; set; }
    }
}
