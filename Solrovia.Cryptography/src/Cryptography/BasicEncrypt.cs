#region Using directives

using System;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace Solrovia.Cryptography
{
   /// <summary>
   /// The default encryptor (<see cref="CryptoConfiguration.CreateDefaultEncryptor"/>): AES with the
   /// built-in key, PKCS7 padding; strings are UTF-8 and the encrypted form is hex encoded.
   /// </summary>
   public sealed class BasicEncrypt : EncryptorBase, IEncryptor
   {
      const int blockSize = 16;

      readonly AesEncrypt aes = new AesEncrypt(generateKey(), PaddingMode.PKCS7, CipherMode.ECB);

      /// <summary>Encrypts a byte array.</summary>
      public byte[] Encrypt(byte[] inputData)
      {
         return aes.Encrypt(inputData);
      }

      /// <summary>Decrypts a byte array.</summary>
      public byte[] Decrypt(byte[] inputData)
      {
         return aes.Decrypt(inputData);
      }

      /// <summary>Encrypts a string to its hex encoded form.</summary>
      public string Encrypt(string input)
      {
         return ToHexString(Encrypt(Encoding.UTF8.GetBytes(input ?? string.Empty)));
      }

      /// <summary>Decrypts a hex encoded string; an empty string stays empty.</summary>
      public string Decrypt(string input)
      {
         if (string.IsNullOrEmpty(input))
            return string.Empty;
         return Encoding.UTF8.GetString(Decrypt(ToByteArray(input)));
      }

      /// <summary>
      /// True when the text has the form <see cref="Encrypt(string)"/> gives: hex digits, whole AES blocks.
      /// </summary>
      public static bool IsEncryptedString(string value)
      {
         if (string.IsNullOrEmpty(value) || value.Length % (blockSize * 2) != 0)
            return false;
         foreach (char c in value)
         {
            if (!Uri.IsHexDigit(c))
               return false;
         }
         return true;
      }

      static byte[] generateKey()
      {
         byte[] bytes = new byte[blockSize];
         for (int i = 0; i < blockSize; i++)
         {
            bytes[i] = (byte)((i * 19 + 7) ^ (i + 91));
         }
         return bytes;
      }
   }
}
