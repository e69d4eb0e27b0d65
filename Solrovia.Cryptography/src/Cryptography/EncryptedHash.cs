#region Using directives

using System;
using System.Security.Cryptography;

#endregion

namespace Solrovia.Cryptography
{
   /// <summary>
   /// Keyed hash built from two parts. The inner hash digests all input, then HashFinal encrypts
   /// that digest with the symmetric algorithm under Key and an IV of zero bytes.
   /// </summary>
   public class EncryptedHash : KeyedHashAlgorithm
   {
      private readonly int blockSize;
      private readonly int hashSize;
      private readonly SymmetricAlgorithm encryptionAlgorithm;
      private readonly HashAlgorithm hashAlgorithm;
      private readonly byte[] outputBuffer;

      protected EncryptedHash(HashAlgorithm hashAlgorithm, SymmetricAlgorithm encryptionAlgorithm)
      {
         this.hashAlgorithm = hashAlgorithm;
         this.encryptionAlgorithm = encryptionAlgorithm;
         // Sizes are kept in bytes. AES (128-bit block) with SHA-256 (256-bit digest) gives 16 and
         // 32.
         this.blockSize = this.encryptionAlgorithm.BlockSize / 8;
         this.hashSize = hashAlgorithm.HashSize / 8;
         // The buffer takes the larger of the two so the encrypted digest fits, e.g. 32 bytes for
         // AES with SHA-256.
         int bufferSize = blockSize;
         if (hashSize > blockSize)
            bufferSize = hashSize;
         this.outputBuffer = new byte[bufferSize];
      }

      /// <summary>
      /// Creates an instance of the EncryptedHash class using SHA256 as the HashAlgorithm and AES as the encryptor.
      /// </summary>
      /// <returns>An instance of EncryptedHash as KeyedHashAlgorithm.</returns>
      public static EncryptedHash Create()
      {
         var hashAlgorithm = CryptoConfiguration.CreateHashAlgorithm(CryptoConfiguration.HashSHA256);
         var encryptionAlgorithm = CryptoConfiguration.CreateSymmetricAlgorithm(CryptoConfiguration.SymmetricAES);
         return new EncryptedHash(hashAlgorithm, encryptionAlgorithm);
      }

      /// <summary>
      /// Creates an instance of the EncryptedHash class using the specified HashAlgorithm and encryptor.
      /// </summary>
      /// <param name="hashAlgorithm">HashAlgorithm to use for the hashing component.</param>
      /// <param name="encryptionAlgorithm">SymmetricAlgorithm to use for the encryption component.</param>
      /// <returns>An instance of the EncryptedHash as KeyedHashAlgorithm.</returns>
      public static EncryptedHash Create(HashAlgorithm hashAlgorithm, SymmetricAlgorithm encryptionAlgorithm)
      {
         return new EncryptedHash(hashAlgorithm, encryptionAlgorithm);
      }

      public override int OutputBlockSize
      {
         // Reported in bits, so AES gives 16 * 8 = 128.
         get { return blockSize * 8; }
      }

      public override int InputBlockSize
      {
         get { return hashAlgorithm.InputBlockSize; }
      }

      public override byte[] Key
      {
         get { return base.Key; }
         set { base.Key = value; }
      }

      public override void Initialize()
      {
         outputBuffer.Initialize();
         hashAlgorithm.Initialize();
      }

      protected override void HashCore(byte[] array, int ibStart, int cbSize)
      {
         // A null output buffer means the inner hash only absorbs the bytes and nothing is copied
         // out.
         hashAlgorithm.TransformBlock(array, ibStart, cbSize, null, 0);
      }

      protected override Byte[] HashFinal()
      {
         var encryptionIV = new Byte[this.blockSize];
         // The empty final block completes the inner hash so its Hash property can be read.
         hashAlgorithm.TransformFinalBlock(new byte[0], 0, 0);
         byte[] hashbuffer = hashAlgorithm.Hash;
         using (ICryptoTransform transform = encryptionAlgorithm.CreateEncryptor(this.Key, encryptionIV))
         {
            // The encrypted digest is written into outputBuffer, and that same array is what
            // HashFinal returns.
            transform.TransformBlock(hashbuffer, 0, hashbuffer.Length, this.outputBuffer, 0);
         }
         return outputBuffer;
      }
   }
}
