using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

using Solrovia.Cryptography;

namespace Solrovia.Security
{
   /// -----------------------------------------------------------------------------
   /// <summary>
   /// A class that provides mechanisms for encrypting and Decrypting 
   /// Passwords/UserNames using SHA256 for the key and AES for Encryption and Decryption.
   /// They are specifically tailored towards the needs of GMS, and therefore special attention
   /// should be paid to compatibility with previous versions of this class.
   /// </summary>
   /// -----------------------------------------------------------------------------
   public static class GmsSecurity
   {
      /// <summary>
      /// Key length in bytes, matching the 256-bit KeySize set below.
      /// </summary>
      private const int keySize = 32;

      /// <summary>
      /// ASCII turns every non-ASCII character into '?', so user ids and passwords only round-trip
      /// for ASCII text.
      /// </summary>
      private static Encoding stringEncoding = Encoding.ASCII;

      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Needs to match GMS functionality.")]
      private static SymmetricAlgorithm createRijndaelAlgorithm(string user)
      {
         // Every step of this derivation shapes stored ciphertexts. Changing any of them leaves
         // existing encrypted passwords undecryptable.
         HashAlgorithm sha256 = CryptoConfiguration.CreateHashAlgorithm("SHA256");

         var us = user.ToLowerInvariant();
         var userBytes = stringEncoding.GetBytes(us);

         var hash = sha256.ComputeHash(userBytes);

         // The key is the first 32 ASCII characters of the lowercase hex digest, not the digest
         // bytes. A digest starting 0xAB, 0x01 gives "ab01" and key bytes 0x61, 0x62, 0x30, 0x31.
         var hashString = BitConverter.ToString(hash, 0).Replace("-", "").ToLowerInvariant();
         var hashStringBytes = stringEncoding.GetBytes(hashString);

         var key = new Byte[keySize];
         Buffer.BlockCopy(hashStringBytes, 0, key, 0, keySize);

         SymmetricAlgorithm aes = CryptoConfiguration.CreateSymmetricAlgorithm("AES");
         aes.BlockSize = 128; //GMS Interacts with a 128 bit Block Size... so we hard code this is make sure it will always be a 128 bit Block Size.
         aes.Mode = CipherMode.ECB;
         // Zero padding fills the last 16-byte block with zero bytes. DecryptPassword trims them,
         // so trailing '\0' characters in a password do not survive.
         aes.Padding = PaddingMode.Zeros;
         aes.KeySize = 256;
         aes.Key = key;

         int blockSizeBytes = aes.BlockSize / 8;
         aes.IV = new byte[blockSizeBytes];

         return aes;
      }

      /// <summary>
      /// Encrypts a Password/UserName Returns the Encrypted Password/UserName as a byte[]
      /// </summary>
      /// <param name="plaintextPassword">Password/UserName to be encrypted</param>
      /// <param name="user">The Discriminator for Encryption, 
      /// this will be the id of the User which the password belongs to</param>
      /// <returns>Returns the Encrypted Password/UserName as a byte[]</returns>
      public static byte[] EncryptPassword(int user, string plaintextPassword)
      {
         byte[] encryptedBytes = null;

         using (SymmetricAlgorithm algo = createRijndaelAlgorithm(user.ToString(CultureInfo.InvariantCulture)))
         {
            using (ICryptoTransform ct = algo.CreateEncryptor())
            {
               var bytes = stringEncoding.GetBytes(plaintextPassword);

               encryptedBytes = ct.TransformFinalBlock(bytes, 0, bytes.Length);

               // A single-block result of 16 bytes is stored as 25 bytes with 9 trailing zeros.
               // Results of 32 bytes or more keep their length.
               if (encryptedBytes.Length < 25)
               {
                  var paddedBytes = new Byte[25];
                  Buffer.BlockCopy(encryptedBytes, 0, paddedBytes, 0, encryptedBytes.Length);
                  encryptedBytes = paddedBytes;
               }
            }
         }

         return encryptedBytes;
      }

      /// <summary>
      /// Decrypts a Encrypted Password/UserName (as a byte[]) with a Discriminator 
      /// of the User id to return the Original Password/UserName as a string
      /// </summary>
      /// <param name="encryptedPassword">Encrypted Password/UserName</param>
      /// <param name="user">The Discriminator for Encryption, 
      /// this will be the id of the User which the password belongs to</param>
      /// <returns>Returns the Decrypted Password/UserName as a string</returns>
      public static string DecryptPassword(int user, byte[] encryptedPassword)
      {
         string plaintextPassword = null;

         using (SymmetricAlgorithm algo = createRijndaelAlgorithm(user.ToString(CultureInfo.InvariantCulture)))
         {
            using (ICryptoTransform ct = algo.CreateDecryptor())
            {
               // encrypted password may be padded... so remove the padding first
               int blockSizeBytes = algo.BlockSize / 8;
               // Rounds down to whole blocks to drop that padding: 25 becomes 16, and 32 stays 32.
               int cipherLength = encryptedPassword.Length / blockSizeBytes * blockSizeBytes;
               var toDecrypt = new Byte[cipherLength];
               Buffer.BlockCopy(encryptedPassword, 0, toDecrypt, 0, cipherLength);

               var decryptedBytes = ct.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
               plaintextPassword = stringEncoding.GetString(decryptedBytes).TrimEnd(new char[] { '\0' });
            }
         }

         return plaintextPassword;
      }

      /// <summary>
      /// Validate that the EncryptedPassword, decryt to the provided PlainText password.
      /// </summary>
      /// <returns>Returns true if passwords match, returns false if they do not match.</returns>
      public static bool VerifyPassword(Byte[] encryptedPassword, int user, string plaintextPassword)
      {
         // This code path should never occur, if it does that means that our db
         // contains a password to a user that does not exist.
         if (plaintextPassword == null && encryptedPassword != null)
         {
            return false;
         }
         else if (encryptedPassword == null && plaintextPassword != null)
         {
            return false;
         }

         var plain = DecryptPassword(user, encryptedPassword);

         // if no password is available, then the password has changed, or the key has changed or something catastrophic has occurred.
         if (plain == null)
         {
            return false;
         }

         // Ordinal comparison requires an exact, case-sensitive character match.
         var isEqual = plain.Equals(plaintextPassword, StringComparison.Ordinal);

         return isEqual;
      }

   }

}
