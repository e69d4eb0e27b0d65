namespace DataWriterReaderLib
{
    /// <summary>
    /// Plugin encoding context.
    /// </summary>
    public abstract class EncodingContext : System.IDisposable
    {
        /// <summary>
        /// Get chip identifier associated to encoding context.
        /// </summary>
        public abstract string ChipIdentifier
        {
            get;
        }

        /// <summary>
        /// Get card type.
        /// </summary>
        public abstract string CardType
        {
            get;
        }

        /// <summary>
        /// Check if the card type is valid for the encoding context.
        /// </summary>
        /// <param name="cardType">Card type</param>
        /// <returns></returns>
        public abstract bool IsValidCardType(string cardType);

        /// <summary>
        /// Send a raw cmd.
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        public abstract byte[] SendRawCmd(byte[] command);

        /// <summary>
        /// Get Root location node.
        /// </summary>
        /// <returns></returns>
        public abstract DeviceLocationNode GetRootLocationNode();

        /// <summary>
        /// Constructor using encoding device.
        /// </summary>
        /// <param name="device"></param>
        public EncodingContext(IEncodingDevice device)
        {
            // Stores the device as passed, null included, since nothing here checks it. Dispose
            // below releases nothing, so a subclass that holds a connection or other resource must
            // override it.
            this.EncodingDevice = device;
        }

        /// <summary>
        /// Get Encoding device.
        /// </summary>
        public IEncodingDevice EncodingDevice
        { 
            // Public setter, so callers may replace the device after construction.
            get; set; 
        }

        /// <summary>
        /// Close encoding context.
        /// </summary>
         public virtual void Dispose()
        {

        }
    }
}
