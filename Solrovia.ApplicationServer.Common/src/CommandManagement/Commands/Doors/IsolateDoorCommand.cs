/*
 * Defines a serializable door command that carries an event type to isolate, offered in the grid
 * from five door event types, and an integer isolate time.
 */
using System;

using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.Messaging.Enums;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{
	/// <summary>
	/// SCR 24245 Isolate Door Command
	/// Purpose: Isolate door command that isolates given event source
	/// </summary>
	[Serializable]
    [Command(false)]
	public class IsolateDoorCommand : DoorCommand
	{
        /// <summary>
        /// DoorForced is the default and is one of the five allowed values.
        /// </summary>
        private DoorEventType eventType = DoorEventType.DoorForced;

        /// <summary>
        /// AllowedValues lists the members offered, with labels from DoorEventType_{0} keys; the
        /// setter itself accepts any DoorEventType, so code can assign values outside that list.
        /// </summary>
        [LocDisplayName("CommandManagement_IsolateDoorCommand_EventType_DisplayName")]
		[LocDescription("CommandManagement_IsolateDoorCommand_EventType_Description")]
		[LocCategory("CommandManagement_IsolateDoorCommand_EventType_Category")]
		[System.CLSCompliant(false)]
		[SolroviaResourceEnum("DoorEventType_{0}", AllowedValues = new Object[] {DoorEventType.DoorTimeObstructedOpenTooLong,
                                                              DoorEventType.DoorHeld,
                                                              DoorEventType.DoorOffNormal,
                                                              DoorEventType.DoorRexStuck,
                                                              DoorEventType.DoorForced})]
		[System.ComponentModel.TypeConverter(typeof(SolroviaResourceEnumConverter))]
		public DoorEventType EventType
		{
			get { return eventType; }
			set { eventType = value; }
		}

        
		/// <summary>
		/// Auto-property starting at 0 with no range check.
		/// </summary>
		[LocDisplayName("CommandManagement_IsolateDoorCommand_IsolateTime_DisplayName")]
		[LocDescription("CommandManagement_IsolateDoorCommand_IsolateTime_Description")]
		[LocCategory("CommandManagement_IsolateDoorCommand_EventType_Category")]
		public int IsolateTime { get; set; }

		[System.ComponentModel.Browsable(false)]
		public override string Code
		{
			get { return "IsolateDoorCommand"; }
		}

		/// <summary>
		/// Explicit parameterless constructor; both settings keep their field defaults.
		/// </summary>
		public IsolateDoorCommand()
		{
		}
	}
}
