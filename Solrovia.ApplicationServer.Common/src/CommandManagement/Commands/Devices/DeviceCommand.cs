/*
 * Defines the device command base and three concrete device commands. DeviceCommand fixes the
 * window type and help page and holds the selection state that the isolation editor reads;
 * DeviceIsolateCommand and DeviceDeisolateCommand inherit the isolation editing of
 * DeviceBaseIsolateCommand, while DeviceRestoreCommand derives straight from DeviceCommand and has
 * no isolation type.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Core.Contracts;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Devices
{
    /// <summary>
    /// DeviceCommand base class
    /// </summary>
    [Serializable]
    public class DeviceCommand : AbstractCommand
    {
        /// <summary>
        /// NonSerialized, so after deserialization this is null; the isolation editor's call
        /// through it then throws inside its try and the error is shown through the display
        /// provider.
        /// </summary>
        [NonSerialized]
        private IDisplayCheckedListBox selectionListForDropDown;

        #region Resource Management

        [LocDisplayName("CommandManagement_Device_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Device_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        #endregion

        /// <summary>
        /// Selects checked-list versus single-list editing in the isolation editor, and for
        /// DeviceDeisolateCommand decides whether the whole allowed mask becomes EventType.
        /// </summary>
        [Browsable(false)]
        public bool MultipleSelection { get; set; }

        [Browsable(false)]
        public IDisplayCheckedListBox SelectionListForDropDown 
        {
            get { return selectionListForDropDown; }
            set { selectionListForDropDown = value; }
        }

        /// <summary>
        /// Virtual so DeviceBaseIsolateCommand can override it and update EventType whenever the
        /// mask is set; here it is a plain auto-property.
        /// </summary>
        [Browsable(false)]
        public virtual EventSourceLatchOrIsolateType AllowedIsolations { get; set; }

        [Browsable(false)]
        public bool IsController { get; set; }

        [System.ComponentModel.Browsable(false)]
        public override CommandWindowType WndType
        {
            get { return CommandWindowType.Device; }
        }

        [System.ComponentModel.Browsable(false)]
        public override string HelpString
        {
            get { return "DeviceCommands.htm"; }
        }

    }

    /// <summary>
    /// Device Isolate Command
    /// </summary>
    [Serializable]
    [Command(false)]
    public class DeviceIsolateCommand : DeviceBaseIsolateCommand
	{
        /// <summary>
        /// The Code strings of the isolate and de-isolate commands carry an IO prefix that the
        /// class names lack.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "IODeviceIsolateCommand"; }
		}
	}

    /// <summary>
    /// Device Deisolate Command
    /// </summary>
    [Serializable]
    [Command(false)]
    public class DeviceDeisolateCommand : DeviceBaseIsolateCommand
	{
        /// <summary>
        /// This exact type is what the AllowedIsolations setter in DeviceBaseIsolateCommand tests
        /// for.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "IODeviceDeisolateCommand"; }
		}
	}

    /// <summary>
    /// Device Restore command
    /// Purpose: Restore Device
    /// </summary>
    [Serializable]
    [Command(false)]
    public class DeviceRestoreCommand : DeviceCommand
	{
        [System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "DeviceRestoreCommand"; }
		}
    }
}
