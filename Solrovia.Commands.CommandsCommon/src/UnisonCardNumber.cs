/*
 * Wraps a card number of exactly eight bytes; the constructor throws NotSupportedException for any
 * other length.
 */
using System;

namespace Solrovia.Commands.CommandsCommon
{
	public class UnisonCardNumber
	{
		public UnisonCardNumber(byte[] unisonCardBytes)
		{
			if (unisonCardBytes.Length != 8)
				throw new NotSupportedException("Unison card number is 8 bytes.");
			CardNumber = unisonCardBytes;
		}

		public byte[] CardNumber { get; set; }
	}
}
