namespace Solrovia.Emcs.ProtocolService.Configuration
{
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.ConfigurationContracts;
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Emcs.MessageBus.Interfaces;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// A simple class that deals with gathering the device set ups from either the database or the message bus.
    /// </summary>
    public sealed class DeviceConfigurationListMessageBus : ConfigurationMessageBus, IDeviceConfigurationList
    {
        // logging instance
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        // device configuration list
        private readonly DeviceConfigurationListMonitor configurationList;

        /// <summary>
        /// Kept alongside the monitor so each reload of the device table passes the current setting
        /// on, not the one given at construction.
        /// </summary>
        private bool allowUnknownDeviceConnection;
        
        /// <summary>
        /// Constructor, creates an instance of the Monitor class.
        /// </summary>
        /// <param name="allowUnknownDeviceConnection">True to allow unknown devices to connect</param>
        /// <param name="configurationManager">The configuration manager to use.</param>
        public DeviceConfigurationListMessageBus(bool allowUnknownDeviceConnection, IConfigurationManager configurationManager)
            : base(configurationManager, MethodName.GetKnownDevices, EmcsConfigurationChangeTypes.KnownDevices)
        {
            // Stored before the monitor is built; the base constructor only receives the manager,
            // method and change type.
            this.allowUnknownDeviceConnection = allowUnknownDeviceConnection;
            this.configurationList = new DeviceConfigurationListMonitor();
        }

        /// <summary>
        /// Updates the device configuration list from the incoming data.
        /// </summary>
        protected override void UpdateDataFromTable(DataTable incomingData)
        {
            // Each incoming table is handed on with the current flag, so a value set through the
            // property survives later reloads.
            DeviceConfigurationListDatabase.UpdateData(incomingData, this.allowUnknownDeviceConnection, this.configurationList);
        }

        /// <summary>
        /// Checks if a specific device is known by this system.
        /// </summary>
        /// <param name="deviceAddress">The address of the device.</param>
        /// <param name="serialNumber">The serial number of the device.</param>
        /// <returns>True if the device is known in the system.</returns>
        public bool IsDeviceKnown(LogicalAddress deviceAddress, string serialNumber)
        {
            return this.configurationList.IsDeviceKnown(deviceAddress, serialNumber);
        }

        /// <summary>
        /// Gets the type of device as indicated by the address.
        /// </summary>
        /// <param name="deviceAddress">The address of the device we want to check about.</param>
        /// <returns>The controller type as configured in the system.</returns>
        public ControllerType GetControllerType(LogicalAddress deviceAddress)
        {
            return this.configurationList.GetControllerType(deviceAddress);
        }

        /// <summary>
        /// Gets and sets a flag which is used to tell the system whether it should allow unknown 
        /// device connections. The flag determines what happens when a FCP connects and the device
        /// serial number and/or address cannot be found in the device set up table.
        /// </summary>
        /// <value>True to allow connections from unknown devices. False otherwise.</value>
        public bool AllowUnknownDeviceConnection
        {
            get
            {
                // Read from the monitor, which holds the flag in force; the field only carries it
                // into the next table update.
                return this.configurationList.AllowUnknownDeviceConnection;
            }

            set
            {
                // Both copies are set together; setting only the monitor would let the next table
                // update restore the old value.
                this.allowUnknownDeviceConnection = value;
                this.configurationList.AllowUnknownDeviceConnection = value;
            }
        }

        /// <summary>
        ///     This event will be raised when a 'Delete' transaction arrives firstly so that the remote device
        ///     can be informed and perform any house-keeping tasks it deems to be necessary.
        /// </summary>
        public event EventHandler<ConfigurationListChangeArgs> OnDelete
        {
            add
            {
                // Subscribers are attached to the monitor directly, so this class raises no delete
                // event of its own.
                this.configurationList.OnDelete += value;
            }

            remove
            {
                this.configurationList.OnDelete -= value;
            }
        }

        /// <summary>
        /// Disposes the class.
        /// </summary>
        /// <param name="disposing">True to Dispose managed resources (as well as unmanaged ones).</param>
        protected override void Dispose(bool disposing)
        {
            // The outer finally makes sure the base class is disposed even if disposing the
            // monitor throws.
            try
            {
                try
                {
                    if (disposing)
                    {
                        this.configurationList.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the monitor are logged and swallowed so that disposal still
                    // reaches the base class.
                    log.Error("SiteTimeZoneDatabase Dispose exception : ", ex);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Destructor.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~DeviceConfigurationListMessageBus()
        {
            // Called with false from the finalizer, so the monitor, a managed object, is not
            // touched here.
            this.Dispose(false);
            DebuggingAsserter<DeviceConfigurationListMessageBus>.DisplayAlertIfDebuggee(this);
        }
    }
}
