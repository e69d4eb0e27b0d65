using System;

namespace DataWriterEngineLib
{
	/// <summary>
	/// A record field value as it travels over the WebSocket: the name of its EncodingFieldType and its text.
	/// </summary>
	[Serializable]
	public class WSValue
	{
		public string Type { get; set; }
		public string Value { get; set; }
	}
}
