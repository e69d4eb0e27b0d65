using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Briberio.Clients.Gateway.SDK.Utils
{
    public static class Helper
    {
        #region Public Methods

        /// <summary>
        /// Get time as milliseconds from epoch.
        /// </summary>
        /// <returns>Time in milliseconds from epoch</returns>
        public static Int64 CurrentTimeMillis()
        {
            return ToEpochTimeMillis(DateTime.UtcNow);
        }

        /// <summary>
        /// Converts .Net DateTime structure to milliseconds from epoch.
        /// </summary>
		/// <param name="aDate">A date.</param>
        /// <returns>Milliseconds from epoch</returns>
		public static Int64 ToEpochTimeMillis (DateTime aDate)
        {
            // Consider default date as zero
			if (aDate == default(DateTime))
			{
				// The default date maps to 0, the same value as the epoch itself, so the two
				// cannot be told apart afterwards.
				return 0;
			}

			// If date is in Localtime, then convert it to UTC, because TimeSpan calculation is not done properly
			if (aDate.Kind != DateTimeKind.Utc)
			{
				// ToUniversalTime treats Unspecified as local time, so an Unspecified value is
				// shifted by the local offset.
				aDate = aDate.ToUniversalTime ();
			}

			// Integer division drops sub-millisecond ticks: 1970-01-01 00:00:01.0005 UTC gives
			// 1000.
			return (aDate - Epoch).Ticks / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>
        /// Convert milliseconds from epoch to local date time
        /// </summary>
        /// <param name="utcTimeFromEpoch">Milliseconds from epoch in UTC</param>
        /// <returns>Local date time</returns>
        public static DateTime ToLocalDateTime(Int64 utcTimeFromEpoch)
        {
            // Add milliseconds to epoch date and make it universal date time
            DateTime utcDateTime = Epoch.AddMilliseconds(utcTimeFromEpoch);
            utcDateTime = new DateTime(utcDateTime.Ticks, DateTimeKind.Utc);

            // Convert date time to local time
            return utcDateTime.ToLocalTime();
        }

        /// <summary>
        /// Converts string value to Enumerate value.
        /// </summary>
        /// <typeparam name="T">An enumerated structure.</typeparam>
        /// <param name="aValue">A string value.</param>
        /// <returns>Enumerated value or default enumerate value of T structure.</returns>
        public static T ToEnum<T>(this string aValue) where T : struct, IConvertible
        {
            // Only enumerates are accepted
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            // Parse value, return default value for enum type
            try
            {
                // Matching ignores case and also accepts numeric strings. Null or unknown input
                // returns default(T), the zero value, rather than throwing.
                return (T)Enum.Parse(typeof(T), aValue, true);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Converts integer value to Enumerate value.
        /// </summary>
        /// <typeparam name="T">An enumerated structure.</typeparam>
        /// <param name="aValue">An integer value.</param>
        /// <returns>Enumerated value or default enumerate value of T structure.</returns>
        public static T ToEnum<T>(this int aValue) where T : struct, IConvertible
        {
            // Only enumerates are accepted
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            // Parse value, return default value for enum type
            try
            {
                // Enum.ToObject does not check that the value is defined, so any int yields a
                // value of T.
                return (T)Enum.ToObject(typeof(T), aValue);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Get enumerate values as an enumerable
        /// </summary>
        /// <typeparam name="T">An enumerated structure.</typeparam>
        /// <returns>Enumerate values</returns>
        public static IEnumerable<T> GetEnumValues<T>()
        {
            Type type = typeof(T);
            if (!type.IsEnum)
            {
                throw new ArgumentException("Type '" + type.Name + "' is not an enum");
            }

            return Enum.GetValues(type).Cast<T>();
        }

        /// <summary>
        /// Convert byte array to hexadecimal formatted string
        /// </summary>
        /// <param name="aValue">Byte array</param>
        /// <returns>Hexadecimalized string</returns>
        public static string ToHex(byte[] aValue)
        {
            if (aValue == null)
            {
                return string.Empty;
            }
            else 
            {
                StringBuilder result = new StringBuilder();
				foreach (byte b in aValue)
				{
					// "{0,2:x}" pads to width 2 with a space, and Replace turns that pad into a
					// leading zero: 0x0A becomes "0a". The output is lowercase, two characters per
					// byte. A null array gives an empty string, and so does an empty array.
					result.Append (string.Format ("{0,2:x}", b).Replace (" ", "0"));
				}

                return result.ToString();
            }
        }

        /// <summary>
        /// Convert hexadecimal formatted string to byte array
        /// </summary>
        /// <param name="aValue">Hexadecimalized string</param>
        /// <returns>Byte array</returns>
        public static byte[] FromHex(string aValue)
        {
            if (aValue == null)
            {
                throw new ArgumentNullException("aValue");
            }

            // Two characters per byte: "0aFF" gives { 0x0A, 0xFF }.
            byte[] result = new byte[aValue.Length / 2];

            int h1 = 0;
            int h0 = 0;
            for (int i = 0, j = 0; i < aValue.Length; i += 2, j++)
            {
                // After upper-casing, subtracting '0' maps '0'..'9' to 0..9 and 'A'..'F' to
                // 17..22, which are indexes into HexValues.
                h1 = char.ToUpper(aValue[i], CultureInfo.InvariantCulture) - '0';
                h0 = char.ToUpper(aValue[i + 1], CultureInfo.InvariantCulture) - '0';

                if (h1 >= 0 && h1 < HexValues.Length && h0 >= 0 && h0 < HexValues.Length)
                {
                    result[j] = (byte)((HexValues[h1] << 4) | HexValues[h0]);
                }
                else
                {
                    // A character outside the table's range makes the whole result null instead of
                    // throwing.
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// RSA encrypt given text.
        /// </summary>
        /// <param name="aText">Text to encrypt</param>
		/// <param name="aPublicKey">Public key</param>
        /// <returns>Encrypted text</returns>
        public static string EncryptRSA(string aText, RSAParameters aPublicKey)
        {
            if (aText == null)
                throw new ArgumentNullException("aText");

            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
				// Only the public parameters are needed for encryption.
				rsa.ImportParameters(aPublicKey);
			
				byte[] bytes = System.Text.Encoding.UTF8.GetBytes(aText);
				// false selects PKCS#1 v1.5 padding. With a 2048-bit key, the output is 256 bytes,
				// or 512 hex characters, and the UTF-8 input must be at most 245 bytes.
				return ToHex(rsa.Encrypt(bytes, false));
            }
        }

        /// <summary>
        /// SHA-1 over the UTF-16LE bytes of text followed by salt, returned as 40 lowercase hex
        /// characters. Because the strings are joined before hashing, ("ab","c") and ("a","bc")
        /// hash the same.
        /// </summary>
        public static string Hash(string aText, string aSalt)
        {
            if (aText == null)
                throw new ArgumentNullException("aText");

            if (aSalt == null)
                throw new ArgumentNullException("aSalt");

            UnicodeEncoding encoding = new UnicodeEncoding();
            byte[] source = encoding.GetBytes(aText + aSalt);

            using (SHA1Managed hasher = new SHA1Managed())
            {
                return ToHex(hasher.ComputeHash(source));
            }
        }

        /// <summary>
        /// AES encrypt given string.
        /// </summary>
        /// <param name="aText">Text to encrypt.</param>
        /// <param name="aKey">Key for encryption. If the key is empty, the salt is used.</param>
        /// <param name="aSalt">Salt for encryption.</param>
        /// <returns>     
        /// The AESCipher class with IV and encrypted text.
        /// </returns>
        public static AESCipher EncryptAES(string aText, string aKey, string aSalt)
        {
            if (aText == null)
                throw new ArgumentNullException("aText");

            if (aKey == null)
                throw new ArgumentNullException("aKey");

            if (aSalt == null)
                throw new ArgumentNullException("aSalt");

            // Convert given texts to byte arrays
            byte[] data = Encoding.UTF8.GetBytes(aText);
            // The salt bytes always come from aSalt, even when aSalt also stands in for the key.
            // Rfc2898DeriveBytes throws if the salt is shorter than 8 bytes.
            byte[] salt = Encoding.UTF8.GetBytes(aSalt);

            // If the key is not given, the salt is used.
            if (String.IsNullOrEmpty(aKey))
            {
                // Only an empty key falls back to the salt, because a null key was already
                // rejected above.
                aKey = aSalt;
            }

            // Each AesManaged instance gets a fresh random IV and defaults to CBC mode with PKCS7
            // padding. The IV is returned so the receiver can decrypt.
            using (Aes aes = new AesManaged())
            {
                // Derive bytes from key and use first 16 bytes (128) as key bytes
                using (Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(aKey, salt, 1024))
                {
                    // PBKDF2 with 1024 iterations, taking 16 bytes for AES-128. Changing the
                    // iteration count, length or salt changes the key, and existing ciphertext no
                    // longer decrypts.
                    aes.Key = rfc.GetBytes(16);
                }

                using (MemoryStream ms = new MemoryStream())
                {
                    // Crypt text
                    CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);

                    cs.Write(data, 0, data.Length);
                    // Writes the padded final block. The ciphertext length is a multiple of 16, so
                    // 5 bytes of text become 16 bytes, or 32 hex characters.
                    cs.FlushFinalBlock();

                    return new AESCipher(Helper.ToHex(ms.ToArray()), Helper.ToHex(aes.IV));
                }
            }
        }

        #endregion

        #region Private


        /// <summary>
        /// Hex values as they are in the ASCII table
        /// </summary>
        private static readonly byte[] HexValues = new byte[]
        {
        	0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
        	0, 0, 0, 0, 0, 0, 0, 
        	10, 11, 12, 13, 14, 15
        };

        #endregion

        #region Variables

        /// <summary>
        /// The Utc kind makes subtraction from UTC dates exact.
        /// </summary>
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #endregion        
    }
}
