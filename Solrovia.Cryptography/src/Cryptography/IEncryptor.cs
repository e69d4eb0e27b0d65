#region Using directives

using System;

#endregion
	
namespace Solrovia.Cryptography
{
   /// <summary>
   /// Defines the operations for doing encrypting and decrypting.
   /// </summary>
   public interface IEncryptor
   {
      /// <summary>
      /// Encrypts a byte array with an AES algorithm.
      /// </summary>
      /// <param name="inputData">Bytes to encrypt.</param>
      /// <returns>Encrypted byte array.</returns>
      byte[] Encrypt(byte[] inputData);

      /// <summary>
      /// Decrypts a byte array with an AES algorithm.
      /// </summary>
      /// <param name="inputData">Bytes to decrypt.</param>
      /// <returns>Decrypted byte array.</returns>
      byte[] Decrypt(byte[] inputData);

      /// <summary>
      /// Encrypts a string with an AES algorithm.
      /// </summary>
      /// <param name="input">String to encrypt.</param>
      /// <returns>Hex Encoded Bytes of the encrypted data string.</returns>
      string Encrypt(string input);

      /// <summary>
      /// Decrypts a hex encoded string with an AES algorithm.
      /// </summary>
      /// <param name="input">String to decrypt.</param>
      /// <returns>Decrypted string.</returns>
      string Decrypt(string input);
   }
}
