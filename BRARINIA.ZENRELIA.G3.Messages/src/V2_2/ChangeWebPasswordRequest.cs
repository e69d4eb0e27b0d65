/*
 * Carries a user number and a fixed 22-byte new password under message id 1815, built either from
 * values or by parsing a reader after the base header. The reader path takes one user byte, then
 * exactly 22 password bytes, in that order. It produces a localized event text but no event log
 * record.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_2
{
	#region ChangeWebPasswordRequest
	/// <summary>
	/// Represents a Change Web Password Request Message.
	/// </summary>
	public class ChangeWebPasswordRequest : Message
	{
		private byte _User;
		private byte[] _NewPassword;
		
		private const int _PasswordLength = 22;
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public ChangeWebPasswordRequest() : base()
		{
			_User = 0;
			_NewPassword = new byte[ChangeWebPasswordRequest._PasswordLength];
		}// ChangeWebPasswordRequest

		public ChangeWebPasswordRequest(byte origin, DateTime dt, bool isSyncMessage, byte user, byte[] newpassword)
            : base(origin, 1815, dt, isSyncMessage)
		{
			_User = user;
			_NewPassword = new byte[ChangeWebPasswordRequest._PasswordLength];
			// A shorter password leaves the remaining bytes zero; CopyTo throws if newpassword
			// holds more than 22 bytes, for example 23.
			newpassword.CopyTo(_NewPassword, 0);
		}// Constructor
		
		/// <summary>
		/// Constructor from a ByteArrayReader.
		/// </summary>
		/// <param name="D">The ByteArrayReader to reade from.</param>
		public ChangeWebPasswordRequest(ByteArrayReader D) : base(D)
		{
			{
				_User = D.NextByte();
			}
			{
				_NewPassword = new byte[ChangeWebPasswordRequest._PasswordLength];
				for (int i = 0; i < ChangeWebPasswordRequest._PasswordLength; ++i)
				{
					_NewPassword[i] = D.NextByte();
				}
			}
		}// ChangeWebPasswordRequest

		public override string EventDescription { get { return String.Format(ControlUnitTexts.Latest.Texts.PasswordChangedEventPattern, _User); } }
		/// <summary>
		/// Returning null means this message yields no log record, so callers must check for null.
		/// </summary>
		public override EventLogRecord GetEventLogRecord() { return null; }

	}// ChangeWebPasswordRequest
	#endregion ChangeWebPasswordRequest
}
