/*
 * Formats a message's origin id, date, time and a sync flag into one fixed-width header line.
 */
using System.Text;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class BuildStringHelperV2
	{
		private const string Delimiter = "\r\n";

		public static string InitString(Message M)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("O{0:00}{7}D{1:0000}-{2:00}-{3:00} T{4:00}:{5:00}:{6:00}", M.OriginId, M.Year, M.Month, M.Day, M.Hour, M.Minute, M.Second, (!M.IsSynchronised) ? ' ' : '+');
			// Pads with spaces to 129 characters. A longer formatted text is left as it is, so 129
			// is a minimum width.
			while (sb.Length < 129)
			{
				sb.Append(' ');
			}
			return sb.ToString();
		}
	}
}
