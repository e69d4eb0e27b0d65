#region Using directives

using System;
using System.Security.Cryptography;

#endregion
	
namespace Solrovia.Cryptography
{
   /// <summary>
   /// Summary description for Fips113.
   /// </summary>
   public class Fips113 : KeyedHashAlgorithm
   {
      private readonly int blockSize;
      private readonly SymmetricAlgorithm encryptionAlgorithm;
      private byte[] outputBuffer;

      /// <summary>
      /// The parameterless constructor uses DES, whose 64-bit block gives an 8-byte MAC.
      /// </summary>
      protected Fips113() : this(CryptoConfiguration.CreateSymmetricAlgorithm(CryptoConfiguration.SymmetricDES)) {}

      protected Fips113(SymmetricAlgorithm encryptionAlgorithm)
      {
         this.encryptionAlgorithm = encryptionAlgorithm;
         this.blockSize = this.encryptionAlgorithm.BlockSize / 8;
         // outputBuffer holds the running chaining value between HashCore calls and starts as
         // zeros.
         this.outputBuffer = new byte[blockSize];
      }

      /// <summary>
      /// Creates an instance of the Fips113 class using the default symmetric algorithm.
      /// </summary>
      /// <returns>An instance of the Fips113 as KeyedHashAlgorithm.</returns>
      public static Fips113 Create()
      {
         return new Fips113();
      }

      /// <summary>
      /// Creates and instance of the Fips113 class using the specified symmetric algorithm.
      /// </summary>
      /// <param name="encryptionAlgorithm">SymmetricAlgorithm to use for the encryption component.</param>
      /// <returns>An instance of the Fips113 as KeyedHashAlgorithm.</returns>
      public static Fips113 Create(SymmetricAlgorithm encryptionAlgorithm)
      {
         return new Fips113(encryptionAlgorithm);
      }

      public override int OutputBlockSize
      {
         get { return blockSize * 8; }
      }

      public override int InputBlockSize
      {
         // Input is consumed in blocks of the cipher's size, reported in bits.
         get { return blockSize * 8; }
      }

      public override byte[] Key
      {
         get { return base.Key; }
         set { base.Key = value; }
      }

      public override void Initialize()
      {
         // Resets the chaining value to zeros so a new MAC starts from scratch.
         outputBuffer = new byte[blockSize];
      }

      protected override void HashCore(byte[] array, int ibStart, int cbSize)
      {
         // Works on a copy so outputBuffer only changes once the whole chunk has been chained.
         byte[] buffer = (byte[])outputBuffer.Clone();
         int i = ibStart;
         int j;
         int inputLength = cbSize;
         byte[] encryptionIV = new byte[blockSize];
         using (ICryptoTransform transform = encryptionAlgorithm.CreateEncryptor(this.Key, encryptionIV))
         {
            // Each round XORs up to blockSize input bytes into the chaining value and then
            // encrypts it. A short last block leaves the missing bytes unchanged, which equals
            // zero padding. For example, 10 bytes with an 8-byte block take two rounds, and the
            // second mixes in 2 bytes. This padding applies at the end of every HashCore call, so
            // the result depends on how the input is split across calls.
            while (inputLength > 0)
            {
               j = 0;
               int bufferBlockSize = blockSize;
               while (bufferBlockSize > 0)
               {
                  if (inputLength > 0)
                  {
                     buffer[j++] ^= array[i++];
                     inputLength--;
                  }
                  else
                  {
                     buffer[j++] ^= 0;
                  }
                  bufferBlockSize--;
               }
               // Each block is encrypted from the zero IV (the chaining is done above). Mono keeps the
               // CBC state after TransformFinalBlock, so every block gets a new transform.
               byte[] result;
               using (ICryptoTransform blockTransform = encryptionAlgorithm.CreateEncryptor(this.Key, encryptionIV))
                  result = blockTransform.TransformFinalBlock(buffer, 0, blockSize);
               // The encrypted block becomes the chaining value for the next round.
               Buffer.BlockCopy(result, 0, buffer, 0, blockSize);
            }
         }
         Buffer.BlockCopy(buffer, 0, outputBuffer, 0, blockSize);
      }

      protected override byte[] HashFinal()
      {
         // The MAC is the last chaining value, blockSize bytes long, returned as the internal
         // array.
         return outputBuffer;
      }
   }
}
