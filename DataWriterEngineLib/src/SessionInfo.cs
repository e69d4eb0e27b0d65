/*
 * Serializable pair of a session id and a user name; arrays of it travel as "SessionInfo[]"
 * parameters in websocket messages.
 */
using System;

namespace DataWriterEngineLib
{
	[Serializable]
	public class SessionInfo
	{
		private string sessionId;
		public string SessionId
		{
			get { return this.sessionId; }
			set { this.sessionId = value; }
		}

		private string username;
		public string Username
		{
			get { return this.username; }
			set { this.username = value; }
		}
	}
}
