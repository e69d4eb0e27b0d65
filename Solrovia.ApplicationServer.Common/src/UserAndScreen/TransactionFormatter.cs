/*
 * Holds the display settings for a transaction list: font, visible columns, date and local-time
 * flags, per-message description formats, and three colour maps keyed by object type, message
 * category and a message-type string. GetMessageColor uses ColorBase to choose one map, falling
 * back to black when the map is null or has no entry for the key. BuildDefaultFormatter fills all
 * three maps with a fixed palette and selects object-type colouring. IsInitRequired stays true
 * while any map is null or empty, so a new instance reports it until defaults are built or colours
 * are set. Clone builds an independent copy, cloning each description format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
namespace Solrovia.ApplicationServer.Common.UserAndScreen
{
	[Serializable()]
	public class TransactionFormatter : ICloneable
	{
		/// <summary>
		/// Fixed default column set, exposed through ColumnListDefault and kept apart from
		/// columnList, which starts empty.
		/// </summary>
		private TransactionParameter[] columnListDefault = new TransactionParameter[]{ TransactionParameter.MessageDateTimeUtc, TransactionParameter.NodeId, TransactionParameter.NodeType, TransactionParameter.Area, TransactionParameter.MessageDesc};
		/// <summary>
		/// Holds the default ColoringBase value until ColorBase is set; BuildDefaultFormatter sets
		/// it to ObjectType.
		/// </summary>
		private ColoringBase coloringBase;
		private Dictionary<OpenAlveVikType, Color> objectTypeColors;
		private Dictionary<String, Color> messageCategoryColors;
		/// <summary>
		/// Keys are an enum type name, an underscore and a member name, such as "PortEventType_Up".
		/// </summary>
		private Dictionary<String, Color> messageTypeColors;
		private String currentFontName;
		private float currentFontSize;
		
		private TransactionParameter[] columnList;
		private Boolean showRtuLocalTime;
		private Boolean showDate;
		private Dictionary<String, DescriptionFormat> messageDescriptionFormats;
		
		/// <summary>
		/// All three colour maps start empty, so IsInitRequired is true for a newly constructed
		/// instance.
		/// </summary>
		public TransactionFormatter()
		{
			currentFontName = "Courier New";
			currentFontSize = 12.0f;
			objectTypeColors = new Dictionary<OpenAlveVikType, Color>();
			messageCategoryColors = new Dictionary<String, Color>();
			messageTypeColors = new Dictionary<String, Color>();
			// A zero-length array, not null, so Clone can read its Length and the ColumnList
			// getter never returns null here.
			columnList = (TransactionParameter[])Array.CreateInstance(typeof(TransactionParameter), 0);
			messageDescriptionFormats = new Dictionary<String, DescriptionFormat>();
		}
		
		/// <summary>
		/// Returns black when the map is null or has no entry; a null messageType makes TryGetValue
		/// throw ArgumentNullException.
		/// </summary>
		public Color GetMessageTypeColor(String messageType)
		{
			Color c = Color.Black;
			
			if (messageTypeColors != null && messageTypeColors.TryGetValue(messageType, out c))
				return c;
			else
				return Color.Black;
		}
		
		/// <summary>
		/// Removing an existing entry before Add turns a repeated key into an overwrite instead of
		/// an ArgumentException.
		/// </summary>
		public void SetMessageTypeColor(String messageType, Color color)
		{
			if (messageTypeColors == null)
				messageTypeColors = new Dictionary<String, Color>();
			
			if (messageTypeColors.ContainsKey(messageType))
				messageTypeColors.Remove(messageType);
			
			messageTypeColors.Add(messageType, color);
		}
		
		/// <summary>
		/// Overloaded by argument type: this version reads the object-type map, and the string
		/// version below reads the message-category map.
		/// </summary>
		public Color GetColorRtfIndex(OpenAlveVikType objectType)
		{
			Color c = Color.Black;
			
			if (objectTypeColors != null && objectTypeColors.TryGetValue(objectType, out c))
				return c;
			else
				return Color.Black;
		}
		
		public void SetObjectTypeColor(OpenAlveVikType objectType, Color color)
		{
			if (objectTypeColors == null)
				objectTypeColors = new Dictionary<OpenAlveVikType, Color>();
			
			if (objectTypeColors.ContainsKey(objectType))
				objectTypeColors.Remove(objectType);
			
			objectTypeColors.Add(objectType, color);
		}
		
		/// <summary>
		/// Reads only the category map; message-type colours are found through GetMessageTypeColor.
		/// </summary>
		public Color GetColorRtfIndex(String messageCategory)
		{
			Color c = Color.Black;
			
			if (messageCategoryColors != null && messageCategoryColors.TryGetValue(messageCategory, out c))
				return c;
			else
				return Color.Black;
		}
		
		public void SetMessageCategoryColor(String messageCategory, Color color)
		{
			if (messageCategoryColors == null)
				messageCategoryColors = new Dictionary<String, Color>();
			
			if (messageCategoryColors.ContainsKey(messageCategory))
				messageCategoryColors.Remove(messageCategory);
			
			messageCategoryColors.Add(messageCategory, color);
		}
		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
		public void BuildDefaultFormatter()
		{
			//Build the default color set
			ColorBase = ColoringBase.ObjectType;
			
			Color color;
			
			Type t = typeof(OpenAlveVikType);
			// Enum.GetValues yields every member, so each object type gets an entry, black unless
			// named below; Reader and Port both get Cyan.
			foreach (OpenAlveVikType objectType in Enum.GetValues(t))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				
				if (objectType == OpenAlveVikType.Banksman)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (objectType == OpenAlveVikType.Controller)
					color = Color.FromKnownColor(KnownColor.Red);
				else if (objectType == OpenAlveVikType.Door)
					color = Color.FromKnownColor(KnownColor.Blue);
				else if (objectType == OpenAlveVikType.IntrusionDetectionPoint)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				else if (objectType == OpenAlveVikType.Output)
					color = Color.FromKnownColor(KnownColor.Maroon);
				else if (objectType == OpenAlveVikType.PTU)
					color = Color.FromKnownColor(KnownColor.LightBlue);
				else if (objectType == OpenAlveVikType.Reader)
					color = Color.FromKnownColor(KnownColor.Cyan);
				else if (objectType == OpenAlveVikType.Port)
					color = Color.FromKnownColor(KnownColor.Cyan);
				else if (objectType == OpenAlveVikType.RTU)
					color = Color.FromKnownColor(KnownColor.LightSkyBlue);
				else if (objectType == OpenAlveVikType.Server)
					color = Color.FromKnownColor(KnownColor.Magenta);
				else if (objectType == OpenAlveVikType.TimeZone)
					color = Color.FromKnownColor(KnownColor.Navy);
				else if (objectType == OpenAlveVikType.Watchdog)
					color = Color.FromKnownColor(KnownColor.SteelBlue);
				
				SetObjectTypeColor(objectType, color);
			}
			
			// Only these three category keys get defaults, and Clone copies only these three.
			color = Color.FromKnownColor(KnownColor.Green);
			SetMessageCategoryColor("Command", color);
			
			color = Color.FromKnownColor(KnownColor.Red);
			SetMessageCategoryColor("Response", color);
			
			color = Color.FromKnownColor(KnownColor.Blue);
			SetMessageCategoryColor("Event", color);
			
			Type type;
			
			// Each member is stored as type name plus member name; for example,
			// ControllerEventType.AccessDenied becomes "ControllerEventType_AccessDenied" and is
			// coloured red.
			type = typeof(ControllerEventType);
			foreach (ControllerEventType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				
				if (type_ == ControllerEventType.RequestToExitAlarm)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (type_ == ControllerEventType.RequestToExitCancelled)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				else if (type_ == ControllerEventType.TamperAlarmDetected)
					color = Color.FromKnownColor(KnownColor.Blue);
				else if (type_ == ControllerEventType.ForcedDoorDuringArmed)
					color = Color.FromKnownColor(KnownColor.Maroon);
				else if (type_ == ControllerEventType.ForcedDoorDuringDisarmed)
					color = Color.FromKnownColor(KnownColor.LightBlue);
				else if (type_ == ControllerEventType.AccessDenied)
					color = Color.FromKnownColor(KnownColor.Red);
				else if (type_ == ControllerEventType.EnunciatorInputPointRestored)
					color = Color.FromKnownColor(KnownColor.Gray);
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			type = typeof(InputEventType);
			foreach (InputEventType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				
				if (type_ == InputEventType.StateRestored)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				else if (type_ == InputEventType.CircuitShort)
					color = Color.FromKnownColor(KnownColor.Blue);
				else if (type_ == InputEventType.CircuitOpen)
					color = Color.FromKnownColor(KnownColor.Maroon);
				else if (type_ == InputEventType.AlarmActivation)
					color = Color.FromKnownColor(KnownColor.LightBlue);
				else if (type_ == InputEventType.CircuitFault)
					color = Color.FromKnownColor(KnownColor.Red);
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			type = typeof(OutputEventType);
			foreach (OutputEventType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				
				if (type_ == OutputEventType.AreaActivationRestored)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (type_ == OutputEventType.OffConfirmed)
					color = Color.FromKnownColor(KnownColor.Blue);
				else if (type_ == OutputEventType.OnConfirmed)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			// DoorControllerEventType and DoorEventType both have DoorRexActivation, but the
			// type-name prefix keeps their keys separate.
			type = typeof(DoorControllerEventType);
			foreach (DoorControllerEventType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				
				if (type_ == DoorControllerEventType.DoorRexActivation)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (type_ == DoorControllerEventType.DoorRexDeactivation)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			type = typeof(DoorEventType);
			foreach (DoorEventType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				
				if (type_ == DoorEventType.DoorRexActivation)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (type_ == DoorEventType.DoorRexDeactivation)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				else if (type_ == DoorEventType.DoorRestored)
					color = Color.FromKnownColor(KnownColor.Blue);
				else if (type_ == DoorEventType.DoorUnlocked)
					color = Color.FromKnownColor(KnownColor.LightBlue);
				else if (type_ == DoorEventType.DoorLockRestored)
					color = Color.FromKnownColor(KnownColor.LightSkyBlue);
				else if (type_ == DoorEventType.DoorLatched)
					color = Color.FromKnownColor(KnownColor.Gray);
				else if (type_ == DoorEventType.DoorUnlatched)
					color = Color.FromKnownColor(KnownColor.LightGray);
				else if (type_ == DoorEventType.DoorForced)
					color = Color.FromKnownColor(KnownColor.Red);
				else if (type_ == DoorEventType.EnterStatus)
					color = Color.FromKnownColor(KnownColor.LightPink);
				else if (type_ == DoorEventType.ExitStatus)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (type_ == DoorEventType.RtuStatus)
					color = Color.FromKnownColor(KnownColor.LightGreen);
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			// Every reader event is registered, even though all are black, so each one has an
			// explicit entry.
			type = typeof(ReaderEventType);
			foreach (ReaderEventType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			type = typeof(PortEventType);
			foreach (PortEventType type_ in Enum.GetValues(type))
			{
				// Members other than Up and Down fall to the default branch and are coloured
				// black.
				switch (type_) 
				{
					case PortEventType.Up:
						color = Color.FromKnownColor(KnownColor.Green);
						break;
					case PortEventType.Down:
						color = Color.FromKnownColor(KnownColor.Red);
						break;
					default:
						color = Color.FromKnownColor(KnownColor.Black);
						break;
				}
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			type = typeof(ServerEventType);
			foreach (ServerEventType type_ in Enum.GetValues(type))
			{
				switch (type_) 
				{
					case ServerEventType.CannotRemoveModelObject:
						color = Color.FromKnownColor(KnownColor.Red);
						break;
					case ServerEventType.ModelModified:
						color = Color.FromKnownColor(KnownColor.Green);
						break;
					case ServerEventType.ModelObjectCreated:
						color = Color.FromKnownColor(KnownColor.Green);
						break;
					default:
						color = Color.FromKnownColor(KnownColor.Black);
						break;
				}
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			type = typeof(UntranslatedEventType);
			foreach (UntranslatedEventType type_ in Enum.GetValues(type))
			{
				switch (type_) 
				{
					case UntranslatedEventType.UncategorisedEvent:
						color = Color.FromKnownColor(KnownColor.Orange);
						break;
					default:
						color = Color.FromKnownColor(KnownColor.Black);
						break;
				}
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			// Base station and the next enum's events are all registered in black.
			type = typeof(BaseStationEventType);
			foreach (BaseStationEventType type_ in Enum.GetValues(type))
			{
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), Color.FromKnownColor(KnownColor.Black));
			}
			
			type = typeof(GmsEventType);
			foreach (GmsEventType type_ in Enum.GetValues(type))
			{
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), Color.FromKnownColor(KnownColor.Black));
			}
			
			type = typeof(OpenSolroviaCommandType);
			foreach (OpenSolroviaCommandType type_ in Enum.GetValues(type))
			{
				color = Color.FromKnownColor(KnownColor.Black);
				if (type_ == OpenSolroviaCommandType.Arm)
					color = Color.FromKnownColor(KnownColor.Green);
				else if (type_ == OpenSolroviaCommandType.Disarm)
					color = Color.FromKnownColor(KnownColor.Blue);
				else if (type_ == OpenSolroviaCommandType.SecureDoor)
					color = Color.FromKnownColor(KnownColor.Red);
				else if (type_ == OpenSolroviaCommandType.ReleaseDoor)
					color = Color.FromKnownColor(KnownColor.Maroon);
				
				SetMessageTypeColor(type.Name+"_"+type_.ToString(), color);
			}
			
			// Both display flags are switched on as part of the defaults.
			showDate = true;
			showRtuLocalTime = true;
		}
		
		/// <summary>
		/// The coloring base decides which arguments are used; the others are ignored. With
		/// MessageType, messageTypeClass "PortEventType" and messageType "Down" form
		/// "PortEventType_Down", which is red after the defaults are built.
		/// </summary>
		public Color GetMessageColor(OpenAlveVikType objectType, String messageCategory, String messageTypeClass, String messageType)
		{
			Color c = Color.Black;
			
			// A ColoringBase value other than the three tested leaves the result black.
			if (coloringBase == ColoringBase.ObjectType)
				c = GetColorRtfIndex(objectType);
			else if (coloringBase == ColoringBase.MessageCategory)
				c = GetColorRtfIndex(messageCategory);
			else if (coloringBase == ColoringBase.MessageType)
				c = GetMessageTypeColor(messageTypeClass+"_"+messageType);
			
			return c;
		}
		
		#region Public Methods
		public ColoringBase ColorBase
		{
			get { return coloringBase; }
			set { coloringBase = value; }
		}
		
		public String CurrentFontName
		{
			get { return currentFontName; }
			set { currentFontName = value; }
		}
		
		public float CurrentFontSize
		{
			get { return currentFontSize; }
			set { currentFontSize = value; }
		}
		
		/// <summary>
		/// A null assignment is ignored and the previous array is kept; the getter hands out the
		/// stored array itself, so element edits through it change this formatter.
		/// </summary>
		public 	TransactionParameter[] ColumnList
		{
			get { return columnList; }
			set
			{
				if (value != null)
					columnList = value;
			}
		}
		
		/// <summary>
		/// Returns this instance's own default array, so element changes made through it persist in
		/// this formatter.
		/// </summary>
		public TransactionParameter[] ColumnListDefault
		{
			get { return columnListDefault; }
		}
		
		public Boolean ShowRtuLocalTime
		{
			get { return showRtuLocalTime; }
			set { showRtuLocalTime = value; }
		}
		
		public Boolean ShowDate
		{
			get { return showDate; }
			set { showDate = value; }
		}
		
		/// <summary>
		/// The setter replaces the dictionary reference and does no copying.
		/// </summary>
		public Dictionary<String, DescriptionFormat> MessageDescriptionFormats
		{
			get { return messageDescriptionFormats; }
			set { messageDescriptionFormats = value; }
		}
		#endregion
		
		/// <summary>
		/// True when any of the three colour maps is null or empty; the column list, fonts and
		/// description formats are not checked.
		/// </summary>
		public Boolean IsInitRequired
		{
			get 
			{
				if (objectTypeColors == null || objectTypeColors.Count == 0 ||
				    messageCategoryColors == null || messageCategoryColors.Count == 0 ||
				    messageTypeColors == null || messageTypeColors.Count == 0)
					return true;
				else
					return false;
			}
		}
		
		#region ICloneable
		/// <summary>
		/// Copies settings into a fresh instance through the public setters and getters, so the
		/// copy's maps and arrays are separate objects from this formatter's.
		/// </summary>
		public object Clone()
		{
			TransactionFormatter tvFormatter = new TransactionFormatter();
			tvFormatter.CurrentFontName = this.currentFontName;
			tvFormatter.CurrentFontSize = this.currentFontSize;
			tvFormatter.ColorBase = this.coloringBase;
			
			// Every object type is copied through the getter, so a key missing here becomes an
			// explicit black entry in the copy.
			foreach (OpenAlveVikType type in Enum.GetValues(typeof(OpenAlveVikType)))
			{
				tvFormatter.SetObjectTypeColor(type, this.GetColorRtfIndex(type));
			}
			
			// Only these three categories are carried over; any other category key in this
			// formatter is dropped.
			tvFormatter.SetMessageCategoryColor("Command", this.GetColorRtfIndex("Command"));
			tvFormatter.SetMessageCategoryColor("Response", this.GetColorRtfIndex("Response"));
			tvFormatter.SetMessageCategoryColor("Event", this.GetColorRtfIndex("Event"));
			
			if (this.messageTypeColors != null)
			{
				// Message-type entries are copied key by key, including keys not produced by
				// BuildDefaultFormatter.
				foreach (KeyValuePair<String, Color> kvp in this.messageTypeColors)
				{
					tvFormatter.SetMessageTypeColor(kvp.Key, kvp.Value);
				}
			}
						
			if (this.columnList != null)
			{
				int i = 0;
				
				// The new instance starts with a zero-length array, so a source with five columns
				// gives 0 < 5, and a five-element array is created before filling; an empty source
				// leaves the copy's empty array in place.
				if (tvFormatter.columnList.Length < this.columnList.GetLength(0))
					tvFormatter.columnList = (TransactionParameter[])Array.CreateInstance(typeof(TransactionParameter), this.columnList.GetLength(0));
				
				foreach (TransactionParameter p in this.columnList)
				{
					// Elements are copied in order into the copy's own array, so later edits to
					// either list do not affect the other.
					tvFormatter.columnList.SetValue(p, i);
					i += 1;
				}
			}
			
			// ColumnListDefault is not copied; the copy gets its own default array from the field
			// initializer.
			tvFormatter.ShowRtuLocalTime = this.showRtuLocalTime;
			tvFormatter.ShowDate = this.showDate;
			
			// The copy's dictionary is already empty from its constructor; Clear ensures that only
			// the entries copied below are present.
			tvFormatter.MessageDescriptionFormats.Clear();
			foreach (KeyValuePair<String, DescriptionFormat> kvp in this.MessageDescriptionFormats)
			{
				// Each DescriptionFormat is cloned rather than shared, so changes to a format in
				// the copy leave this formatter's format unchanged.
				tvFormatter.MessageDescriptionFormats.Add(kvp.Key, (DescriptionFormat)kvp.Value.Clone());
			}
			
			return tvFormatter;
		}
		#endregion
	}
}
