/*
 * Abstract base for messages about one input on an expansion board of a control unit. It adds a
 * board byte and an input byte after the ControlUnitMessage fields. Put writes them in that order,
 * and the byte-reading constructor reads them in the same order. The Get...Parameter overrides and
 * BuildString expose both values for formatting.
 */
using System;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public abstract class ExpansionBoardZoneLineMessage : ControlUnitMessage
	{
		private byte _Board;
		public byte Board
		{
			set { _Board = value; }
			get { return _Board; }
		}

		private byte _Input;
		public byte Input
		{
			set { _Input = value; }
			get { return _Input; }
		}

		public override int GetExpansionBoardParameter()
		{
			return _Board;
		}

		public override int GetInputParameter()
		{
			return _Input;
		}

		#region Constructors

		/// <summary>
		/// Board is read before input, matching the order in Put.
		/// </summary>
		public ExpansionBoardZoneLineMessage(ByteArrayReader theData)
			:base(theData)
		{
			_Board = theData.NextByte();
			_Input = theData.NextByte();
		}


		public ExpansionBoardZoneLineMessage(ushort MsgId, byte theControlUnit, byte theBoard, byte theInput)
			: base(MsgId, theControlUnit)
		{
			_Board = theBoard;
			_Input = theInput;
		}

		/// <summary>
		/// Note the base argument order here is origin, message id, time, sync flag, control unit.
		/// </summary>
		public ExpansionBoardZoneLineMessage(byte origin, ushort MsgId, DateTime dt, bool isSyncMessage, byte theControlUnit, byte theBoard, byte theInput)
			: base(origin, MsgId, dt, isSyncMessage, theControlUnit)
		{
			_Board = theBoard;
			_Input = theInput;
		}
		#endregion

		#region ToString stuff
		/// <summary>
		/// Board then input after the base data; derived classes inherit this layout.
		/// </summary>
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = _Board;
			B.NextByte = _Input;
		}

		protected override string BuildString()
		{
			string s = base.BuildString();
			BuildStringHelper.SetExpansionBoard(ref s, _Board);
			BuildStringHelper.SetInput(ref s, _Input);
			return s;
		}
		#endregion
	}
}
