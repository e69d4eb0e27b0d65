#region Using directives

using System;
using System.Globalization;
using System.Text;

#endregion

namespace Solrovia.Cryptography
{
   /// <summary>
   /// Summary description for Encryptor.
   /// </summary>
   public abstract class EncryptorBase
   {
      /// <summary>Convert a byte array to characters.</summary>
      /// <returns>Converts a byte array to hexcharacters.</returns>
      /// <param name="value">Bytes to convert.</param>
      protected static string ToHexString(byte[] value)
      {
         // BitConverter yields dash-separated uppercase pairs. Removing the dashes turns {0x0A,
         // 0xFF} into "0AFF".
         string str = BitConverter.ToString(value, 0);
         return str.Replace("-", "");
      }

      /// <summary>Convert a byte array to string.</summary>
      /// <returns>String.</returns>
      /// <param name="value">Bytes to convert.</param>
      protected static string ToString(byte[] value)
      {
         if (value == null)
         {
            throw new ArgumentNullException("value");
         }
         if (value.Length == 0)
         {
            throw new ArgumentException("The length of the bytes is zero");
         }

         var s = new StringBuilder(string.Empty);

         try
         {
            // Each byte maps to the character with the same code point, so values 0 to 255 give
            // U+0000 to U+00FF. For example, {72, 105} gives "Hi".
            for (int index = 0; index < value.Length; ++index)
            {
               if (value[index].Equals(0))
               {
                  break;
               }
               s.Append(char.ConvertFromUtf32(int.Parse(value[index].ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture)));
            }
         }
         finally
         {
         }
         return s.ToString();
      }

      /// <summary>Convert a hex string to a byte array.</summary>
      /// <returns>Byte array.</returns>
      /// <param name="hexCharacters">Characters to convert.</param>
      protected static byte[] ToByteArray(string hexCharacters)
      {
         // Takes two hex digits per byte, in either case: "0aFF" gives {0x0A, 0xFF}. An odd length
         // makes the last Substring run past the end and throw.
         int length = hexCharacters.Length;
         byte[] bytes = new byte[length / 2];
         for (int i = 0; i < length; i += 2)
         {
            bytes[i / 2] = Convert.ToByte(hexCharacters.Substring(i, 2), 16);
         }
         return bytes;
      }
   }
}
