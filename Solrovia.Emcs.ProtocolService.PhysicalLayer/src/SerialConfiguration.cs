/*
 * Holds serial port settings with defaults of COM1, 38400 baud, no parity, 8 data bits, one stop
 * bit and tracing off, which the constructors overwrite from one of two sources. The dictionary
 * constructor reads optional entries whose keys are the Name value followed by a tag, and it logs
 * most bad values rather than throwing. The serialization constructor and GetObjectData use the
 * bare tags as keys and store Parity and StopBits as unsigned integers. Properties allow any value
 * to be changed afterwards without checks.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using System;
    using System.Reflection;
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using Solrovia.Diagnostics;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO.Ports;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Serial communications configuration
    /// </summary>
    [Serializable]
    public class SerialConfiguration : IConfiguration, ISerializable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region Keys that are found in configuration data

        /// <summary>
        /// Used bare as keys in serialized data and, prefixed with Name, as keys in the
        /// configuration dictionary.
        /// </summary>
        public const string PortNameTag = "PortName";
        public const string PortBaudRateTag = "PortBaudRate";
        public const string PortParityTag = "PortParity";
        public const string PortDataBitsTag = "PortDataBits";
        public const string PortStopBitsTag = "PortStopBits";
        public const string UseTraceTag = "UseTrace";

        #endregion Keys that are found in configuration data

        #region Members
        /// <summary>
        /// Defaults that stay in place when a source leaves a setting out, as with the default
        /// constructor or a dictionary with no matching keys.
        /// </summary>
        private string portName = "COM1";
        private int portBaudRate = 38400;
        private Parity portParity = Parity.None;
        private int portDataBits = 8;
        private StopBits portStopBits = StopBits.One;
        private bool useTrace = false;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Rebuilds an instance from data written by GetObjectData; every tag must be present,
        /// since SerializationInfo throws SerializationException for a missing entry.
        /// </summary>
        protected SerialConfiguration(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            this.portName      = info.GetString(PortNameTag);
            this.portBaudRate  = info.GetInt32(PortBaudRateTag);
            // GetObjectData stores Parity and StopBits as uint, so they are read back as uint and
            // cast to the enum.
            this.portParity    = (Parity)info.GetUInt32(PortParityTag);
            this.portDataBits  = info.GetInt32(PortDataBitsTag);
            this.portStopBits  = (StopBits)info.GetUInt32(PortStopBitsTag);
            this.useTrace      = info.GetBoolean(UseTraceTag);
        }

        /// <summary>
        /// Create settings from dictionary of values
        /// </summary>
        /// <param name="data">The dictionary with configuration data</param>
        public SerialConfiguration(Dictionary<string, object> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            // pull data out of dictionary and cast it to correct data type
            try
            {
                // Each key is Name plus a tag, so the port name is looked up as "SerialPortName".
                // An absent key keeps the default, and values are converted through their string
                // form, so both "9600" and the int 9600 give a baud rate of 9600.
                if (data.ContainsKey(this.Name + PortNameTag)) this.portName      = data[this.Name + PortNameTag].ToString();
                if (data.ContainsKey(this.Name + PortBaudRateTag)) this.portBaudRate  = Int32.Parse(data[this.Name + PortBaudRateTag].ToString(),CultureInfo.InvariantCulture);
                // Enum.Parse here matches member names case-sensitively, so "Odd" gives Parity.Odd
                // and "odd" is rejected; a numeric string is accepted as the underlying value even
                // when it names no member.
                if (data.ContainsKey(this.Name + PortParityTag)) this.portParity    = (Parity)Enum.Parse(typeof(Parity), data[this.Name + PortParityTag].ToString());
                if (data.ContainsKey(this.Name + PortDataBitsTag)) this.portDataBits  = Int32.Parse(data[this.Name + PortDataBitsTag].ToString(),CultureInfo.InvariantCulture);
                if (data.ContainsKey(this.Name + PortStopBitsTag)) this.portStopBits  = (StopBits)Enum.Parse(typeof(StopBits), data[this.Name + PortStopBitsTag].ToString());
                if (data.ContainsKey(this.Name + UseTraceTag)) this.useTrace = bool.Parse(data[this.Name + UseTraceTag].ToString());
            }
            catch (InvalidCastException ice)
            {
                // Conversion stops at the first bad value: settings read before it keep their new
                // values, the rest keep their defaults, and the constructor still returns
                // normally.
                log.Error("Invalid serial configuration cast : ", ice);
            }
            catch (ArgumentException ae)
            {
                // This also catches the failure from Enum.Parse. OverflowException is not caught
                // and escapes the constructor.
                log.Error("Invalid serial configuration argument : ", ae);
            }
            catch (FormatException fe)
            {
                log.Error("Invalid serial configuration format : ", fe);
            }
        }

        /// <summary>
        /// Default constructor for .net design support
        /// </summary>
        public SerialConfiguration()
        {
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// None of the setters validates, so any port name or baud rate is stored as given.
        /// </summary>
        public string PortName
        {
            get { return this.portName; }
            set { this.portName = value; }
        }

        public int PortBaudRate 
        {
            get { return this.portBaudRate; }
            set { this.portBaudRate = value; }
        }

        public Parity PortParity
        {
            get { return this.portParity; }
            set { this.portParity = value; }
        }

        public int PortDataBits
        {
            get { return this.portDataBits; }
            set { this.portDataBits = value; }
        }

        public StopBits PortStopBits
        {
            get { return this.portStopBits; }
            set { this.portStopBits = value; }
        }

        public bool UseTrace
        {
            get { return this.useTrace; }
            set { this.useTrace = value; }
        }

        /// <summary>
        /// Get serialization
        /// </summary>
        [SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }
            // Keys are the bare tags, without the Name prefix used by the dictionary constructor,
            // and they must match what the serialization constructor reads.
            info.AddValue(SerialConfiguration.PortNameTag, this.portName);
            info.AddValue(SerialConfiguration.PortBaudRateTag, this.portBaudRate);
            info.AddValue(SerialConfiguration.PortParityTag,(uint)this.portParity);
            info.AddValue(SerialConfiguration.PortDataBitsTag, this.portDataBits);
            info.AddValue(SerialConfiguration.PortStopBitsTag, (uint)this.portStopBits);
            info.AddValue(SerialConfiguration.UseTraceTag, this.useTrace);
        }

        #endregion Public Methods

        #region IConfiguration Members

        /// <summary>
        /// Constant, and used by the dictionary constructor as the key prefix, so changing it
        /// changes every key that constructor looks for.
        /// </summary>
        public string Name
        {
            get { return "Serial"; }
        }

        #endregion IConfiguration Members
    }
}
