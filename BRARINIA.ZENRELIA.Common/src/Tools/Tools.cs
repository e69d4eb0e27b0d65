using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace BRARINIA.ZENRELIA.Common.Tools
{
    /// <summary>
    /// Helpers shared by the messages, the SSD writers and the document serializers.
    /// </summary>
    public static class Tools
    {
        #region Checksum
        /// <summary>
        /// CRC-16 (CCITT polynomial 0x1021, start value 0xFFFF) over Length bytes of Data from Start.
        /// </summary>
        public static ushort CRC16(byte[] Data, int Start, int Length)
        {
            ushort crc = 0xFFFF;
            for (int i = Start; i < Start + Length; i++)
            {
                crc ^= (ushort)(Data[i] << 8);
                for (int b = 0; b < 8; b++)
                {
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
                }
            }
            return crc;
        }
        #endregion

        #region Hex and number strings
        public static string ToHexString(byte[] Data)
        {
            return ToHexString(Data, 0, Data.Length, true);
        }

        public static string ToHexString(byte[] Data, int Length, bool Spaced)
        {
            return ToHexString(Data, 0, Length, Spaced);
        }

        /// <summary>
        /// Two hex digits per byte from Start up to (not including) End, separated by a space when
        /// Spaced is set.
        /// </summary>
        public static string ToHexString(byte[] Data, int Start, int End, bool Spaced)
        {
            var S = new StringBuilder();
            for (int i = Start; i < End; i++)
            {
                if (Spaced && S.Length > 0)
                {
                    S.Append(' ');
                }
                S.Append(Data[i].ToString("X2"));
            }
            return S.ToString();
        }

        public static int HexStringToInt(string S)
        {
            return Convert.ToInt32(S.Trim(), 16);
        }

        /// <summary>
        /// The numbers of a list such as "1,2,5" or "1 2 5", in their order.
        /// </summary>
        public static List<int> GetIntsFromString(string S)
        {
            var L = new List<int>();
            foreach (string part in S.Split(new[] { ',', ';', ' ', '\t', '-' }, StringSplitOptions.RemoveEmptyEntries))
            {
                L.Add(int.Parse(part));
            }
            return L;
        }

        /// <summary>
        /// True when both lists hold the same numbers, in any order.
        /// </summary>
        public static bool Equals(List<int> A, List<int> B)
        {
            if (A.Count != B.Count)
            {
                return false;
            }
            var a = new List<int>(A);
            var b = new List<int>(B);
            a.Sort();
            b.Sort();
            for (int i = 0; i < a.Count; i++)
            {
                if (a[i] != b[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// "Main.Sub.SubSub", with ".Special" added when the special version is not 0.
        /// </summary>
        public static string BRARINIAVersionString(int Main, int Sub, int SubSub, int Special)
        {
            string S = string.Format("{0}.{1}.{2}", Main, Sub, SubSub);
            return Special != 0 ? S + "." + Special : S;
        }

        /// <summary>
        /// Takes the first part of an EBL address ("L2U15" gives 'L', 2 and leaves "U15").
        /// </summary>
        public static void NextFromEBLAddress(ref string Address, out char C, out int Index)
        {
            C = Address[0];
            int i = 1;
            while (i < Address.Length && char.IsDigit(Address[i]))
            {
                i++;
            }
            Index = int.Parse(Address.Substring(1, i - 1));
            Address = Address.Substring(i);
        }

        private static readonly Random _Random = new Random();

        public static string RandomString(int Length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            var S = new StringBuilder(Length);
            lock (_Random)
            {
                for (int i = 0; i < Length; i++)
                {
                    S.Append(chars[_Random.Next(chars.Length)]);
                }
            }
            return S.ToString();
        }
        #endregion

        #region Encryption of stored passwords
        /// <summary>
        /// Encrypts Text with a key made from Key (AES, key = SHA-256 of the key text, the IV in
        /// front of the cipher text), as Base64. The IV comes from the key and the text, so a
        /// document saved twice is the same file (VerifySSD compares images that hold the document).
        /// </summary>
        public static string EncryptString(string Text, string Key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(Key);
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(KeyBytes(Key + "\n" + Text), iv, iv.Length);
                aes.IV = iv;
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] b = Encoding.UTF8.GetBytes(Text);
                        cs.Write(b, 0, b.Length);
                    }
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public static string DecryptString(string Cipher, string Key)
        {
            byte[] all = Convert.FromBase64String(Cipher);
            using (var aes = Aes.Create())
            {
                aes.Key = KeyBytes(Key);
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, iv, iv.Length);
                aes.IV = iv;
                using (var ms = new MemoryStream())
                {
                    using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(all, iv.Length, all.Length - iv.Length);
                    }
                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        /// <summary>
        /// A numeric password as a string of hex pairs, each digit's character code mixed with its
        /// position; DecryptIntString reverses it and refuses anything but digits.
        /// </summary>
        public static string EncryptIntString(string Digits)
        {
            var S = new StringBuilder();
            for (int i = 0; i < Digits.Length; i++)
            {
                if (!char.IsDigit(Digits[i]))
                {
                    throw new FormatException("Not a number: " + Digits);
                }
                S.Append(((byte)(Digits[i] ^ (0x5A + i))).ToString("X2"));
            }
            return S.ToString();
        }

        public static string DecryptIntString(string Cipher)
        {
            var S = new StringBuilder();
            for (int i = 0; i < Cipher.Length / 2; i++)
            {
                char c = (char)(Convert.ToByte(Cipher.Substring(2 * i, 2), 16) ^ (0x5A + i));
                if (!char.IsDigit(c) || Cipher.Length % 2 != 0)
                {
                    throw new FormatException("Not an encrypted number: " + Cipher);
                }
                S.Append(c);
            }
            return S.ToString();
        }

        private static byte[] KeyBytes(string Key)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes(Key));
            }
        }
        #endregion

        #region Processes, logging and files
        public static Process LaunchProcess(string FileName, string Arguments)
        {
            return Process.Start(FileName, Arguments);
        }

        /// <summary>
        /// Writes the exception to the Windows event log under Source, when that source is registered.
        /// </summary>
        public static void LogExceptionIfSourceExist(string Source, Exception X)
        {
            try
            {
                if (EventLog.SourceExists(Source))
                {
                    EventLog.WriteEntry(Source, X.ToString(), EventLogEntryType.Error);
                }
            }
            catch (Exception e) when (e is System.Security.SecurityException || e is InvalidOperationException || e is NotImplementedException)
            {
                // No event log here (or no right to read it): nothing is logged.
            }
        }

        /// <summary>The file chosen in the last BrowseForFileSave.</summary>
        public static string BrowsedFile { get; private set; }

        public static DialogResult BrowseForFileSave(IWin32Window Parent, string Filter, string FileName, string InitialDirectory)
        {
            using (var D = new SaveFileDialog { Filter = Filter, FileName = FileName, InitialDirectory = InitialDirectory })
            {
                DialogResult R = D.ShowDialog(Parent);
                if (R == DialogResult.OK)
                {
                    BrowsedFile = D.FileName;
                }
                return R;
            }
        }
        #endregion
    }
}
