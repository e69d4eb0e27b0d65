#region Using directives

using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading;

#endregion

namespace Solrovia.Cryptography
{
   /// <summary>
   /// The CryptoConfiguration class supplies useful cryptographic algorithm
   /// providers. It provides the ability to store and retrieve cryptographic 
   /// service providers similar to the System.Security.Cryptography.CryptoConfig
   /// class found in the .NET base class libraries.
   /// </summary>
   /// <remarks>
   /// The CryptoConfiguration class current delegates and sources the 
   /// cryptography service providers (CSP's) from the CryptoConfig class found
   /// in the System.Security.Cryptography namespace. This is done to ensure cross
   /// platform support on the .NET Compact Framework where many of the cryptography
   /// algorithms have been moved into a seperate assembly. Ideally, the gac should
   /// be updated with a "CryptoConfiguration" service to allow per application usage
   /// of a specific Cryptoprovider.
   /// </remarks>
   public class CryptoConfiguration
   {
      /// <summary>Hash Configuration Name for the MD5 hashing algorithm.</summary>
      public const string HashMD5 = "MD5";
      /// <summary>Hash Configuration Name for the SHA1 hashing algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SHA", Justification = "Keeping consistent with Microsoft names.")]
      public const string HashSHA1 = "SHA1";
      /// <summary>Hash Configuration Name for the SHA256 hashing algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SHA", Justification = "Keeping consistent with Microsoft names.")]
      public const string HashSHA256 = "SHA256";
      /// <summary>Hash Configuration Name for the SHA512 hashing algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "SHA", Justification = "Keeping consistent with Microsoft names.")]
      public const string HashSHA512 = "SHA512";

      /// <summary>Symmetric Configuration Name for the AES encryption symmetric algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "AES", Justification = "Keeping consistent with Microsoft names.")]
      public const string SymmetricAES = "AES";
      /// <summary>Symmetric Configuration Name for the DES encryption symmetric algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DES", Justification = "Keeping consistent with Microsoft names.")]
      public const string SymmetricDES = "DES";
      /// <summary>Symmetric Configuration Name for the 3DES encryption symmetric algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DES", Justification = "Keeping consistent with Microsoft names.")]
      public const string Symmetric3DES = "3DES";

      /// <summary>Symmetric Configuration Name for the HMAC MD5 keyed hashing algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HMACMD", Justification = "Keeping consistent with Microsoft names.")]
      public const string KeyedSymmetricHMACMD5 = "HMACMD5";
      /// <summary>Symmetric Configuration Name for the HMAC SHA1 keyed hashing algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HMACSHA", Justification = "Keeping consistent with Microsoft names.")]
      public const string KeyedSymmetricHMACSHA1 = "HMACSHA1";
      /// <summary>Symmetric Configuration Name for the HMAC SHA256 keyed hashing algorithm.</summary>
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "HMACSHA", Justification = "Keeping consistent with Microsoft names.")]
      public const string KeyedSymmetricHMACSHA256 = "HMACSHA256";

      /// <summary>
      /// Guards creation of the single shared instance, so the private constructor runs at most
      /// once.
      /// </summary>
      private static object singletonLock = new object();
      private static CryptoConfiguration instance;

      /// <summary>
      /// Fills the three name-to-factory tables once. Dictionary.Add throws on a duplicate key, so
      /// each name may appear only once per branch. Both branches register the same names and
      /// differ only in the concrete SHA-256 and SHA-512 types.
      /// </summary>
      private CryptoConfiguration()
      {
         dictionaryLock.AcquireWriterLock(Timeout.Infinite);
         try
         {
            // Major version 6 or later selects the branch whose SHA-256 and SHA-512 factories
            // build the CryptoServiceProvider classes instead of calling SHA256.Create and
            // SHA512.Create.
            if (Environment.OSVersion.Version.Major >= 6)
            {
               // Windows Vista and later have FIPS settings in the registry that influence the creation of some of the crypto primatives
               symmetricAlgorithms.Add(SymmetricAES, () => Aes.Create());
               symmetricAlgorithms.Add(SymmetricDES, () => DES.Create());
               symmetricAlgorithms.Add(Symmetric3DES, () => TripleDES.Create());

               hashAlgorithms.Add(HashMD5, () => MD5.Create());
               hashAlgorithms.Add(HashSHA1, () => SHA1.Create());
               hashAlgorithms.Add(HashSHA256, () => createSha256()); // We want FIPS enabled SHA256
               hashAlgorithms.Add(HashSHA512, () => createSha512()); // We want FIPS enabled sha512

               keyedHashAlgorithms.Add(KeyedSymmetricHMACMD5, () => createHMACMD5());
               keyedHashAlgorithms.Add(KeyedSymmetricHMACSHA1, () => createHMACSHA1());
               keyedHashAlgorithms.Add(KeyedSymmetricHMACSHA256, () => createHMACSHA256());
            }
            else
            {
               symmetricAlgorithms.Add(SymmetricAES, () => Aes.Create());
               symmetricAlgorithms.Add(SymmetricDES, () => DES.Create());
               symmetricAlgorithms.Add(Symmetric3DES, () => TripleDES.Create());

               hashAlgorithms.Add(HashMD5, () => MD5.Create());
               hashAlgorithms.Add(HashSHA1, () => SHA1.Create());
               hashAlgorithms.Add(HashSHA256, () => SHA256.Create());
               hashAlgorithms.Add(HashSHA512, () => SHA512.Create());

               keyedHashAlgorithms.Add(KeyedSymmetricHMACMD5, () => createHMACMD5());
               keyedHashAlgorithms.Add(KeyedSymmetricHMACSHA1, () => createHMACSHA1());
               keyedHashAlgorithms.Add(KeyedSymmetricHMACSHA256, () => createHMACSHA256());
            }
         }
         finally
         {
            dictionaryLock.ReleaseWriterLock();
         }
      }

      /// <summary>
      /// Every public Create method reads this property several times. After the first access it
      /// always returns the same object without building anything.
      /// </summary>
      private static CryptoConfiguration Instance
      {
         get
         {
            lock (singletonLock)
            {
               if (instance == null)
               {
                  instance = new CryptoConfiguration();
               }
            }

            return instance;
         }
      }

      /// <summary>
      /// Returns a new object per call, and the caller owns and disposes it.
      /// </summary>
      private HashAlgorithm createSha256()
      {
         return new SHA256CryptoServiceProvider();
      }

      private HashAlgorithm createSha512()
      {
         return new SHA512CryptoServiceProvider();
      }

      /// <summary>
      /// The tables hold factories rather than instances. Every lookup therefore yields a new
      /// algorithm object, and no two callers share key or hash state.
      /// </summary>
      private delegate HashAlgorithm HashAlgorithmCreate();
      private delegate KeyedHashAlgorithm KeyedHashAlgorithmCreate();
      private delegate SymmetricAlgorithm SymmetricAlgorithmCreate();

      /// <summary>
      /// These resolve the name through the platform's registry at call time. The concrete HMAC
      /// type is whatever that registry maps the name to.
      /// </summary>
      private KeyedHashAlgorithm createHMACMD5()
      {
         return HMAC.Create(KeyedSymmetricHMACMD5);
      }

      private KeyedHashAlgorithm createHMACSHA1()
      {
         return HMAC.Create(KeyedSymmetricHMACSHA1);
      }

      private KeyedHashAlgorithm createHMACSHA256()
      {
         return HMAC.Create(KeyedSymmetricHMACSHA256);
      }

      /// <summary>
      /// Keys are the public name constants above. The default comparer is ordinal and
      /// case-sensitive, so "sha256" misses this table and takes the fallback path in the Create
      /// methods.
      /// </summary>
      private readonly Dictionary<string, SymmetricAlgorithmCreate> symmetricAlgorithms = 
         new Dictionary<string, SymmetricAlgorithmCreate>();
      private readonly Dictionary<string, HashAlgorithmCreate> hashAlgorithms = 
         new Dictionary<string, HashAlgorithmCreate>();
      private readonly Dictionary<string, KeyedHashAlgorithmCreate> keyedHashAlgorithms = 
         new Dictionary<string, KeyedHashAlgorithmCreate>();
      /// <summary>
      /// Lets many lookups run at once. The only writer is the constructor.
      /// </summary>
      private readonly ReaderWriterLock dictionaryLock = new ReaderWriterLock();

      /// <summary>
      /// Creates an instance of the symmetric algorithm supplied.
      /// </summary>
      /// <param name="name">Can be either the name of the CSP, the fully qualified type name or the localized CryptoConfiguration name.</param>
      /// <returns>Concrete implementation of the SymmetricAlgorithm class, null if the CSP does not exist.</returns>
      public static SymmetricAlgorithm CreateSymmetricAlgorithm(string name)
      {
         SymmetricAlgorithmCreate create = null;
         // The lock covers only the lookup. The factory runs after release, so building an
         // algorithm never blocks other callers. A null name makes TryGetValue throw
         // ArgumentNullException, and the finally block still releases the lock.
         Instance.dictionaryLock.AcquireReaderLock(Timeout.Infinite);
         try
         {
            Instance.symmetricAlgorithms.TryGetValue(name, out create);
         }
         finally
         {
            Instance.dictionaryLock.ReleaseReaderLock();
         }

         // Names not in the table fall back to the platform's own lookup, which can return null
         // for unknown names.
         if (create != null)
            return create();
         else
            return SymmetricAlgorithm.Create(name);
      }

      /// <summary>
      /// Creates a default instance of a <see cref="System.Security.Cryptography.SymmetricAlgorithm"/>.
      /// </summary>
      /// <returns>Concrete implementation of the SymmetricAlgorithm class, null if the CSP does not exist.</returns>
      public static SymmetricAlgorithm CreateDefaultSymmetricAlgorithm()
      {
         // Changing this name changes the cipher that every caller of the default receives.
         return CreateSymmetricAlgorithm(SymmetricAES);
      }

      /// <summary>
      /// Creates an instance of the hash algorithm supplied.
      /// </summary>
      /// <param name="name">Can be either the name of the CSP, the fully qualified type name or the localized CryptoConfiguration name.</param>
      /// <returns>Concrete implementation of the HashAlgorithm class, null if the CSP does not exist.</returns>
      public static HashAlgorithm CreateHashAlgorithm(string name)
      {
         HashAlgorithmCreate create = null;
         Instance.dictionaryLock.AcquireReaderLock(Timeout.Infinite);
         try
         {
            Instance.hashAlgorithms.TryGetValue(name, out create);
         }
         finally
         {
            Instance.dictionaryLock.ReleaseReaderLock();
         }

         if (create != null)
            return create();
         else
            return HashAlgorithm.Create(name);
      }

      /// <summary>
      /// Creates a default instance of a <see cref="System.Security.Cryptography.HashAlgorithm"/>.
      /// </summary>
      /// <returns>Concrete implementation of the HashAlgorithm class, null if the CSP does not exist.</returns>
      public static HashAlgorithm CreateDefaultHashAlgorithm()
      {
         // Stored digests made through the default only match while this stays SHA-256.
         return CreateHashAlgorithm(HashSHA256);
      }

      /// <summary>
      /// Creates an instance of the keyed hash algorithm supplied.
      /// </summary>
      /// <param name="name">Can be either the name of the CSP, the fully qualified type name or the localized CryptoConfiguration name.</param>
      /// <returns>Concrete implementation of the KeyedHashAlgorithm class, null if the CSP does not exist.</returns>
      public static KeyedHashAlgorithm CreateKeyedHashAlgorithm(string name)
      {
         KeyedHashAlgorithmCreate create = null;
         Instance.dictionaryLock.AcquireReaderLock(Timeout.Infinite);
         try
         {
            Instance.keyedHashAlgorithms.TryGetValue(name, out create);
         }
         finally
         {
            Instance.dictionaryLock.ReleaseReaderLock();
         }

         if (create != null)
            return create();
         else
            return KeyedHashAlgorithm.Create(name);
      }

      /// <summary>
      /// Creates a default instance of a <see cref="System.Security.Cryptography.KeyedHashAlgorithm"/>.
      /// </summary>
      /// <returns>Concrete implementation of the KeyedHashAlgorithm class, null if the CSP does not exist.</returns>
      public static KeyedHashAlgorithm CreateDefaultKeyedHashAlgorithm()
      {
         // Switching this name changes every MAC produced through the default.
         return CreateKeyedHashAlgorithm(KeyedSymmetricHMACSHA256);
      }

      /// <summary>
      /// Creates the default encryptor.
      /// </summary>
      /// <returns>A default IEncryptor.</returns>
      public static IEncryptor CreateDefaultEncryptor()
      {
         return new BasicEncrypt();
      }

      /// <summary>
      /// Creates an instance of a <see cref="System.Security.Cryptography.RandomNumberGenerator"/> suitable 
      /// for cryptographic purposes.
      /// </summary>
      /// <returns>A concrete implementation of the RandomNumberGenerator class, null if the CSP does not exist.</returns>
      public static RandomNumberGenerator CreateRandomNumberGenerator()
      {
         // Creates a new generator per call, and the caller disposes it.
         return new RNGCryptoServiceProvider();
      }
   }
}
