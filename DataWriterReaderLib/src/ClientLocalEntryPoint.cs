using System;

namespace DataWriterReaderLib {
    [Serializable]
    public class ClientLocalEntryPoint {
        public ClientLocalEntryPoint() {
            UseLocalReaderWS = false;
            LocalReaderWSAddress = "127.0.0.1";
            LocalReaderWSPort = 8092;
        }

        public bool UseLocalReaderWS { get; set; }
        public string LocalReaderWSAddress { get; set; }
        public int LocalReaderWSPort { get; set; }
    }
}
