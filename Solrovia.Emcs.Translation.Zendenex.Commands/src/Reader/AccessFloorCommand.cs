using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
	/// <summary>
	/// Defines elevators with reader floor access functions.
	/// </summary>
	[Serializable]
	public sealed class AccessFloorCommand : AccessControlCommand
	{
		/// <summary>
		/// Indicates that a reader has access to all elevators.
		/// </summary>
		public const byte AllElevators = 0xFF;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="AccessFloorCommand"/> class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object containing all information about this object.</param>
		/// <param name="context">The streaming context.</param>
		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes",
			Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
		private AccessFloorCommand(SerializationInfo info, StreamingContext context) : this(info.GetByte("reader"),
			info.GetByte("time"), (byte[])info.GetValue("AccessFloorCommandFloors", typeof(byte[])))
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="AccessFloorCommand"/> class.
		/// </summary>
		/// <param name="readerId">The reader number.</param>
		/// <param name="time">The number of seconds to unlock the Door Lock Relay output, cause the REX LED to
		/// flash, and accept the REX input.</param>
		/// <param name="elevatorMask">
		/// <para> This is a byte array of elevators and enables the reader to have access to it or deny it, depending on the elevator mask.
		/// If a single 0 is passed as the mask, access will be granted at all times to every elevator. If a single
		/// 1 is passed as the elevator mask, the reader will have access to all elevators upon
		/// presentation of a card.
		/// </para>
		/// <para>
		/// The array is arranged as follows: a 32 bit integer (4 bytes), representing bits 0-31, and an optional
		/// second 32 bit integer, representing bits 32-63.
		/// </para>
		/// <para>
		/// If the reader is in elevator control mode and number 0 is present, the reader will provide access to the lowest
		/// floor in the group of four floors. Each successive floor, in order, is represented by the next bit. For example, 
		/// the 4th byte, if provided, contains bits 24-31. Bit 31 would grant access to the highest floor in the group of four
		/// floors.
		/// </para>
		/// <para>
		/// As an example, if the reader controls elevators 20-23 and elevators 16-19, one client would send a mask
		/// of two bytes, 4th and 3rd, where bit 7 of the 4th byte would say that you have access to floor 23, and
		/// bit 6 would be access to floor 22, bit 5 would be access to floor 21, bit 4 would be access to floor 20,
		/// and then bit 3 of the 3rd byte would be access to floor 19, bit 2 would be access to floor 18, bit 1 would
		/// be access to floor 17 and bit 0 would be access to floor 16 .
		/// </para>
		/// </param>
		public AccessFloorCommand(int readerId, ushort time, byte[] elevatorMask) :
			base(AccessControlCommandType.AccessFloorCommand, readerId, (byte)time, 0, elevatorMask)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="AccessFloorCommand"/> class.
		/// </summary>
		/// <param name="data">The data bytes.</param>
		public AccessFloorCommand(byte[] data) :
			base(data)
		{
		}
		#endregion Constructors		

		/// <summary>
		/// Gets the bytes of the elevator privilege mask.
		/// </summary>
		public byte[] FloorAccess
		{
			get
			{
				List<byte> accessBytes = new List<byte>();
				// The mask starts at index 5, after the command number, command type, reader, time
				// and unused bytes listed in tags. A message of 5 bytes or fewer gives an empty
				// array.
				for (int i = 5; i < this.DataLength; ++i)
				{
					accessBytes.Add(this.GetMessageByte(i));
				}
				return accessBytes.ToArray();
			}
		}

		#region ISerializable Members
		/// <summary>
		/// Gets the tags, in order, of the fields of the command.
		/// </summary>
		/// <value>The tags, in order, of the fields of the command.</value>
		protected override ReadOnlyCollection<string> FieldTags
		{
			get
			{
				return new ReadOnlyCollection<string>(tags);
			}
		}

		/// <summary>
		/// Represents the names of the fields of the command.
		/// </summary>
		private static readonly string[] tags = {
			"commandNumber",
			"commandType",
			"reader",
			"time",
			"unused",
			"AccessFloorCommandFloors"
		};

		/// <summary>
		/// Use the data from the info parameter to fill in the data of the given message object.
		/// </summary>
		/// <param name="info">The serialization information object populated with the data for this object.</param>
		/// <param name="context">The context where the serialization is being done.</param>
		[SuppressMessage("Microsoft.Usage", "CA2236:CallBaseClassMethodsOnISerializableTypes",
			Justification = "The only other way that I can see of setting the internal byte data is by exposing the internal message contents.")]
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException(nameof(info));
			ReadOnlyCollection<string> tags = this.FieldTags;
			// Only the single-byte header fields are written in this loop. The last tag holds the
			// floor mask, which is stored as a whole byte array after the loop.
			for (int i = 0; i < tags.Count - 1; ++i)
			{
				// If this tag hasn't been included in the message.
				if (i >= this.DataLength)
					// Then don't try to include it in the output object.
					break;
				// Each header byte is stored under its tag. The serialization constructor reads
				// back only "reader" and "time", and rebuilds the command type through its own
				// constructor.
				info.AddValue(tags[i], this.GetMessageByte(i));
			}
			// The mask is written even when the message is short. The serialization constructor
			// reads it back under this same tag name, so the two must stay in step.
			info.AddValue(tags[tags.Count - 1], this.FloorAccess);
		}
		#endregion ISerializable Members
	}
}
