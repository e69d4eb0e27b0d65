/*
 * Keeps eight fixed-width password slots in one flat byte buffer, each slot 16 bytes long at
 * offset (id - 1) * 16. SetPassword encodes the text (big-endian UTF-16 by default, or UTF-8),
 * zero-pads it to the slot width and writes the whole slot. GetPassword decodes the full slot and
 * trims trailing NUL characters. Both reject ids outside 1 to 8, and buildEncoding throws for any
 * other encoding choice.
 */
using System;
using System.Text;
using Solrovia.Emcs.Translation.Zendenex.Configuration.Enums;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    using Encoding = System.Text.Encoding;
    public sealed class Passwords : ObjectBase
    {
        public const int MaxPasswords = 8;
        public const int PasswordCharSize = 8;
        /// <summary>
        /// Sixteen bytes hold eight UTF-16 characters, or up to sixteen one-byte UTF-8 characters.
        /// </summary>
        public const int PasswordByteSize = PasswordCharSize * 2;

        public Passwords()
            : this(new byte[PasswordByteSize * MaxPasswords])
        {
        }

        public Passwords(byte[] configurationData)
            : base(ConfigurationType.Passwords, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException(nameof(configurationData));

            // Exactly 128 bytes are required so that every slot offset falls inside the buffer.
            if (configurationData.Length != PasswordByteSize * MaxPasswords)
                throw new ArgumentOutOfRangeException(nameof(configurationData), $"{PasswordByteSize * MaxPasswords} bytes are expected");
        } // Passwords

        private static Encoding buildEncoding(PasswordEncoding encoding)
        {
            switch (encoding)
            {
                case PasswordEncoding.Utf8:
                    return Encoding.UTF8;

                case PasswordEncoding.Utf16:
                    return Encoding.BigEndianUnicode;

                default:
                    throw new NotSupportedException("Hexadecimal encoding is not supported.");
            }
        }

        private static int calculateOffset(int id)
        {
            // Ids are 1-based; for example, id 3 gives (3 - 1) * 16 = 32.
            return (id - 1) * PasswordByteSize;
        }

        public void SetPassword(int id, string password, PasswordEncoding encoding = PasswordEncoding.Utf16)
        {
            if (id < 1 || id > MaxPasswords)
                throw new ArgumentOutOfRangeException(nameof(id), $"{id} is not a valid value.");

            Encoding passwordEncoding = buildEncoding(encoding);
            byte[] passwordBytes = passwordEncoding.GetBytes(password);

            if (passwordBytes.Length > PasswordByteSize)
                throw new ArgumentException("Password is too large");

            // A new zeroed slot pads short passwords with zero bytes and clears any longer
            // password stored there before.
            byte[] bufferBytes = new byte[PasswordByteSize];

            Buffer.BlockCopy(passwordBytes, 0, bufferBytes, 0, passwordBytes.Length);
            SetMessageBytes(calculateOffset(id), bufferBytes, bufferBytes.Length);
        }

        public string GetPassword(int id, PasswordEncoding encoding = PasswordEncoding.Utf16)
        {
            if (id < 1 || id > MaxPasswords)
                throw new ArgumentOutOfRangeException(nameof(id), $"{id} is not a valid value.");

            Encoding passwordEncoding = buildEncoding(encoding);

            // The zero padding decodes to '\0' characters, which are trimmed. Reading with a
            // different encoding than the one used to write gives different text.
            return passwordEncoding.GetString(GetBinaryData(), calculateOffset(id), PasswordByteSize).TrimEnd('\0');
        }
    }
}
