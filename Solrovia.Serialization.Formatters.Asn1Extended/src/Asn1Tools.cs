/*
 * Extension helpers that send objects through an Asn1DerFormatter using in-memory streams:
 * ToByteArray encodes an instance to bytes, and FromByteArray decodes bytes back into an object.
 */
using System.IO;

namespace Solrovia.Serialization.Formatters.Asn1
{
	public static class Asn1Tools
	{

		public static byte[] ToByteArray<T>(this Asn1DerFormatter asn1Formatter, T instance) where T : class
		{
			using (MemoryStream strm = new MemoryStream())
			{
				asn1Formatter.Serialize(strm, instance);
				return strm.ToArray();
			}
		}


		public static T FromByteArray<T>(this Asn1DerFormatter asn1Formatter, byte[] bytes) where T : class
		{
			using (MemoryStream strm = new MemoryStream(bytes))
			{
				object obj = asn1Formatter.Deserialize(strm);
				// The as cast returns null instead of throwing when the decoded object is not a T.
				return obj as T;
			}
		}

		public static object FromByteArray(this Asn1DerFormatter asn1Formatter, byte[] bytes)
		{
			return FromByteArray<object>(asn1Formatter, bytes);
		}

	}
}
