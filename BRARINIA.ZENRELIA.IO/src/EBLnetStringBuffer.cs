using System.Text;

namespace BRARINIA.ZENRELIA.IO
{
	/// <summary>
	/// Collects what a port receives and cuts it into EBLnet strings, the CR LF ended lines that
	/// ProtocolV3 takes one by one through ILowLevelPort.GetNextEBLnetString.
	/// </summary>
	internal class EBLnetStringBuffer
	{
		private const string MSG_DELIMITER = "\r\n";
		private readonly StringBuilder _Received = new StringBuilder();

		/// <summary>
		/// Reads the available bytes from the port, then returns the next whole line without its
		/// CR LF, or null when no whole line has come yet.
		/// </summary>
		public string Next(ILowLevelPort port, uint available)
		{
			if (available > 0)
			{
				byte[] data = new byte[available];
				uint read = port.ReadBuffer(data, available);
				_Received.Append(Encoding.ASCII.GetString(data, 0, (int)read));
			}
			string received = _Received.ToString();
			int end = received.IndexOf(MSG_DELIMITER);
			if (end < 0)
			{
				return null;
			}
			_Received.Remove(0, end + MSG_DELIMITER.Length);
			return received.Substring(0, end);
		}
	}
}
