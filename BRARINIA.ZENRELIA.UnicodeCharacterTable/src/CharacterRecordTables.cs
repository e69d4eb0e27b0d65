using System;

using JetBrains.Annotations;

namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
    [PublicAPI]
    public class CharacterRecordTables
    {
        /// <summary>
        /// -1 can never be a valid index, so callers must test for it before indexing a table.
        /// </summary>
        public const int CHARACTER_NOT_FOUND = -1;

        /// <summary>
        /// These are two-byte codes, so the records must be looked up with the byte[] overload, not
        /// the single-byte one.
        /// </summary>
        public static readonly CharacterRecord[] GB2312 =
        {
            new CharacterRecord('¤', new byte[] { 0xA1, 0xE8 }),
            new CharacterRecord('￥', new byte[] { 0xA3, 0xA4 })
        };

        // Swedish Lookup Table
        public static readonly CharacterRecord[] Swedish = new CharacterRecord[]
        {
            new CharacterRecord('å', 0x01), new CharacterRecord('Å', 0x02),
            new CharacterRecord('ä', 0x03), new CharacterRecord('Ä', 0x04),
            new CharacterRecord('ö', 0x05), new CharacterRecord('Ö', 0x06)
        };
        // French Lookup Table
        public static readonly CharacterRecord[] French = new CharacterRecord[]
        {
            new CharacterRecord('è', 0x01), new CharacterRecord('é', 0x02),
            new CharacterRecord('ê', 0x03), new CharacterRecord('â', 0x04),
            new CharacterRecord('à', 0x05), new CharacterRecord('û', 0x06), new CharacterRecord('ï', 0x07), new CharacterRecord('ô', 0x08),
            new CharacterRecord('ç', 0x63)
        };
        // Hungarian Lookup Table
        public static readonly CharacterRecord[] Hungarian = new CharacterRecord[]
        {
            new CharacterRecord('ü', 0x01), new CharacterRecord('ö', 0x02),
            new CharacterRecord('á', 0x03), new CharacterRecord('é', 0x04),
            new CharacterRecord('ó', 0x05),
            new CharacterRecord('ű', 0x06), new CharacterRecord('ő', 0x07),
            new CharacterRecord('ú', 0x08)
        };
        // Belgian Lookup Table
        public static readonly CharacterRecord[] Belgian = new CharacterRecord[]
        {
            new CharacterRecord('è', 0x01), new CharacterRecord('é', 0x02),
            new CharacterRecord('ê', 0x03), new CharacterRecord('â', 0x04),
            new CharacterRecord('à', 0x05),
            new CharacterRecord('û', 0x06), new CharacterRecord('ï', 0x07),
            new CharacterRecord('ô', 0x08),
            new CharacterRecord('ç', 0x63)
        };
        // Flemish Lookup Table
        public static readonly CharacterRecord[] Flemish = new CharacterRecord[]
        {
            new CharacterRecord('è', 0x01), new CharacterRecord('é', 0x02), new CharacterRecord('ê', 0x03), new CharacterRecord('â', 0x04),
            new CharacterRecord('à', 0x05),
            new CharacterRecord('û', 0x06), new CharacterRecord('ï', 0x07), new CharacterRecord('ô', 0x08),
            new CharacterRecord('ç', 0x63)
        };
        // German Lookup Table
        public static readonly CharacterRecord[] German = new CharacterRecord[]
        {
            new CharacterRecord('å', 0x01), new CharacterRecord('Å', 0x02),
            new CharacterRecord('ä', 0x03), new CharacterRecord('Ä', 0x04),
            new CharacterRecord('ö', 0x05), new CharacterRecord('Ö', 0x06),
            new CharacterRecord('ü', 0x07), new CharacterRecord('Ü', 0x08)
        };
        // Finnish Lookup Table
        public static readonly CharacterRecord[] Finnish = Swedish;
        // Norwegian Lookup Table
        public static readonly CharacterRecord[] Norwegian = new CharacterRecord[]
        {
            new CharacterRecord('å', 0x01), new CharacterRecord('Å', 0x02),
            new CharacterRecord('æ', 0x03), new CharacterRecord('Æ', 0x04),
            new CharacterRecord('ø', 0x05), new CharacterRecord('Ø', 0x06)
        };
        // Danish Lookup Table
        public static readonly CharacterRecord[] Danish = Norwegian;
        // Portuguese Lookup Table
        public static readonly CharacterRecord[] Portuguese = new CharacterRecord[]
        {
            new CharacterRecord('õ', 0x01), new CharacterRecord('Õ', 0x02),
            new CharacterRecord('ç', 0x03), new CharacterRecord('Ç', 0x04),
            new CharacterRecord('ã', 0x05), new CharacterRecord('Ã', 0x06),
            new CharacterRecord('º', 0x07)
        };
        // Spanish Lookup Table
        public static readonly CharacterRecord[] Spanish = new CharacterRecord[]
        {
            new CharacterRecord('ó', 0x01), new CharacterRecord('¿', 0x02),
            new CharacterRecord('í', 0x03), new CharacterRecord('á', 0x04),
            new CharacterRecord('é', 0x05),
            new CharacterRecord('ñ', 0x06), new CharacterRecord('º', 0x07),
            new CharacterRecord('ú', 0x08)
        };
        // Turkish Lookup Table
        public static readonly CharacterRecord[] Turkish = new CharacterRecord[]
        {
            new CharacterRecord('ç', 0x01), new CharacterRecord('ı', 0x02),
            new CharacterRecord('ü', 0x03), new CharacterRecord('ğ', 0x04),
            new CharacterRecord('ö', 0x05),
            new CharacterRecord('ş', 0x06), new CharacterRecord('İ', 0x07),
            new CharacterRecord('Ü', 0x08)
        };

        // Russian Lookup Table
        public static readonly CharacterRecord[] Russian = new CharacterRecord[]
        {
            new CharacterRecord((char)160, 0x20),  // No-Break Space = white space
            new CharacterRecord('Ј', 0x4A),  // Cyrillic Capital Letter Je
            new CharacterRecord((char)167, 0xFD),  // Section Sign
            new CharacterRecord('Ё', 0xA2),  // Cyrillic Capital Letter Io
            new CharacterRecord('Є', 0x03),  // Cyrillic Capital Letter Ukrainian Ie
            new CharacterRecord((char)171, 0xC8),  // Left-Pointing Double Angle Quotation Mark
            new CharacterRecord((char)173, 0x2D),  // Soft Hyphen = hyphen
            new CharacterRecord('Ї', 0x01),  // Cyrillic Capital Letter Yi (Ukrainian)
            new CharacterRecord('І', 0x49),  // Cyrillic Capital Letter Byelorussian-Ukrainian I
            new CharacterRecord('і', 0x69),  // Cyrillic Small Letter Byelorussian-Ukrainian I
            new CharacterRecord('¶', 0xFE),  // Pilcrow Sign
            new CharacterRecord('·', 0xDF),  // Middle Dot
            new CharacterRecord('ё', 0xB5),  // Cyrillic Small Letter Io
            new CharacterRecord('№', 0xCC),  // Numero Sign
            new CharacterRecord('є', 0x04),  // Cyrillic Small Letter Ukrainian Ie
            new CharacterRecord('»', 0xC9),  // Right-Pointing Double Angle Quotation Mark
            new CharacterRecord('ј', 0x6A),  // Cyrillic Small Letter Je
            new CharacterRecord('Ѕ', 0x53),  // Cyrillic Capital Letter Dze
            new CharacterRecord('ѕ', 0x73),  // Cyrillic Small Letter Dze
            new CharacterRecord('ї', 0x02),  // Cyrillic Small Letter Yi (Ukrainian)
            new CharacterRecord('А', 0x41),  // Cyrillic Capital Letter A
            new CharacterRecord('Б', 0xA0),  // Cyrillic Capital Letter Be
            new CharacterRecord('В', 0x42),  // Cyrillic Capital Letter Ve
            new CharacterRecord('Г', 0xA1),  // Cyrillic Capital Letter Ghe
            new CharacterRecord('Д', 0xE0),  // Cyrillic Capital Letter De
            new CharacterRecord('Е', 0x45),  // Cyrillic Capital Letter Ie
            new CharacterRecord('Ж', 0xA3),  // Cyrillic Capital Letter Zhe
            new CharacterRecord('З', 0xA4),  // Cyrillic Capital Letter Ze
            new CharacterRecord('И', 0xA5),  // Cyrillic Capital Letter I
            new CharacterRecord('Й', 0xA6),  // Cyrillic Capital Letter Short I
            new CharacterRecord('К', 0x4B),  // Cyrillic Capital Letter Ka
            new CharacterRecord('Л', 0xA7),  // Cyrillic Capital Letter El
            new CharacterRecord('М', 0x4D),  // Cyrillic Capital Letter Em
            new CharacterRecord('Н', 0x48),  // Cyrillic Capital Letter En
            new CharacterRecord('О', 0x4F),  // Cyrillic Capital Letter O
            new CharacterRecord('П', 0xA8),  // Cyrillic Capital Letter Pe
            new CharacterRecord('Р', 0x50),  // Cyrillic Capital Letter Er
            new CharacterRecord('С', 0x43),  // Cyrillic Capital Letter Es
            new CharacterRecord('Т', 0x54),  // Cyrillic Capital Letter Te
            new CharacterRecord('У', 0xA9),  // Cyrillic Capital Letter U
            new CharacterRecord('Ф', 0xAA),  // Cyrillic Capital Letter Ef
            new CharacterRecord('Х', 0x58),  // Cyrillic Capital Letter Ha
            new CharacterRecord('Ц', 0xE1),  // Cyrillic Capital Letter Tse
            new CharacterRecord('Ч', 0xAB),  // Cyrillic Capital Letter Che
            new CharacterRecord('Ш', 0xAC),  // Cyrillic Capital Letter Sha
            new CharacterRecord('Щ', 0xE2),  // Cyrillic Capital Letter Shcha
            new CharacterRecord('Ъ', 0xAD),  // Cyrillic Capital Letter Hard Sign
            new CharacterRecord('Ы', 0xAE),  // Cyrillic Capital Letter Yeru
            new CharacterRecord('Ь', 0x62),  // Cyrillic Capital Letter Soft Sign
            new CharacterRecord('Э', 0xAF),  // Cyrillic Capital Letter E
            new CharacterRecord('Ю', 0xB0),  // Cyrillic Capital Letter Yu
            new CharacterRecord('Я', 0xB1),  // Cyrillic Capital Letter Ya
            new CharacterRecord('а', 0x61),  // Cyrillic Small Letter A
            new CharacterRecord('б', 0xB2),  // Cyrillic Small Letter Be
            new CharacterRecord('в', 0xB3),  // Cyrillic Small Letter Ve
            new CharacterRecord('г', 0xB4),  // Cyrillic Small Letter Ghe
            new CharacterRecord('д', 0xE3),  // Cyrillic Small Letter De
            new CharacterRecord('е', 0x65),  // Cyrillic Small Letter Ie
            new CharacterRecord('ж', 0xB6),  // Cyrillic Small Letter Zhe
            new CharacterRecord('з', 0xB7),  // Cyrillic Small Letter Ze
            new CharacterRecord('и', 0xB8),  // Cyrillic Small Letter I
            new CharacterRecord('й', 0xB9),  // Cyrillic Small Letter Short I
            new CharacterRecord('к', 0xBA),  // Cyrillic Small Letter Ka
            new CharacterRecord('л', 0xBB),  // Cyrillic Small Letter El
            new CharacterRecord('м', 0xBC),  // Cyrillic Small Letter Em
            new CharacterRecord('н', 0xBD),  // Cyrillic Small Letter En
            new CharacterRecord('о', 0x6F),  // Cyrillic Small Letter O
            new CharacterRecord('п', 0xBE),  // Cyrillic Small Letter Pe
            new CharacterRecord('р', 0x70),  // Cyrillic Small Letter Er
            new CharacterRecord('с', 0x63),  // Cyrillic Small Letter Es
            new CharacterRecord('т', 0xBF),  // Cyrillic Small Letter Te
            new CharacterRecord('у', 0x79),  // Cyrillic Small Letter U
            new CharacterRecord('ф', 0xE4),  // Cyrillic Small Letter Ef
            new CharacterRecord('х', 0x78),  // Cyrillic Small Letter Ha 
            new CharacterRecord('ц', 0xE5),  // Cyrillic Small Letter Tse
            new CharacterRecord('ч', 0xC0),  // Cyrillic Small Letter Che
            new CharacterRecord('ш', 0xC1),  // Cyrillic Small Letter Sha
            new CharacterRecord('щ', 0xE6),  // Cyrillic Small Letter Shcha
            new CharacterRecord('ъ', 0xC2),  // Cyrillic Small Letter Hard Sign
            new CharacterRecord('ы', 0xC3),  // Cyrillic Small Letter Yeru
            new CharacterRecord('ь', 0xC4),  // Cyrillic Small Letter Soft Sign
            new CharacterRecord('э', 0xC5),  // Cyrillic Small Letter E
            new CharacterRecord('ю', 0xC6),  // Cyrillic Small Letter Yu
            new CharacterRecord('я', 0xC7)   // Cyrillic Small Letter Ya
        };
        // Ukrainian Lookup Table
        public static readonly CharacterRecord[] Ukraine = Russian;
        /// <summary>
        /// Only lower-case letters are listed, so the upper-case forms are not found in this table.
        /// </summary>
        public static readonly CharacterRecord[] Latvian = new[]
        {
            new CharacterRecord('ā', 0x01), new CharacterRecord('č', 0x02),
            new CharacterRecord('ē', 0x03), new CharacterRecord('ī', 0x04),
            new CharacterRecord('ķ', 0x05),
            new CharacterRecord('ļ', 0x06), new CharacterRecord('ņ', 0x07),
            new CharacterRecord('š', 0x08)
        };
        /// <summary>
        /// Several capitals share a code with their small letters, so a lookup by code returns the
        /// capital, which is listed first.
        /// </summary>
        public static readonly CharacterRecord[] Estonian = new[]
        {
            new CharacterRecord('Ä', 0x01), new CharacterRecord('ä', 0x02),
            new CharacterRecord('Ü', 0x03), new CharacterRecord('ü', 0x04),
            new CharacterRecord('Õ', 0x05), new CharacterRecord('õ', 0x05),
            new CharacterRecord('Ž', 0x06), new CharacterRecord('ž', 0x06),
            new CharacterRecord('Š', 0x07), new CharacterRecord('š', 0x07)
        };
        /// <summary>
        /// Ā-style pairs share codes 0x01 to 0x08, but 'ū' and 'Ū' have distinct codes equal to
        /// ASCII 'u' and 'U'.
        /// </summary>
        public static readonly CharacterRecord[] Lithuanian = new[]
        {
            new CharacterRecord('Ą', 0x01), new CharacterRecord('ą', 0x01),
            new CharacterRecord('Ę', 0x02), new CharacterRecord('ę', 0x02),
            new CharacterRecord('Č', 0x03), new CharacterRecord('č', 0x03),
            new CharacterRecord('Š', 0x04), new CharacterRecord('š', 0x04),
            new CharacterRecord('Ž', 0x05), new CharacterRecord('ž', 0x05),
            new CharacterRecord('Ė', 0x06), new CharacterRecord('ė', 0x06),
            new CharacterRecord('Į', 0x07), new CharacterRecord('į', 0x07),
            new CharacterRecord('Ų', 0x08), new CharacterRecord('ų', 0x08),
            new CharacterRecord('ū', 0x75), new CharacterRecord('Ū', 0x55)
        };
        /// <summary>
        /// This table holds the same entries as Slovakian but is a separate array; editing one does
        /// not change the other.
        /// </summary>
        public static readonly CharacterRecord[] Czech = new[]
        {
            new CharacterRecord('á', 0x01), new CharacterRecord('í', 0x02),
            new CharacterRecord('ž', 0x03), new CharacterRecord('ó', 0x04),
            new CharacterRecord('č', 0x05), new CharacterRecord('é', 0x06),
            new CharacterRecord('ř', 0x07), new CharacterRecord('š', 0x08)
        };
        /// <summary>
        /// This is a separate array, unlike the aliased tables such as Finnish and Danish, which
        /// share their array with Swedish and Norwegian.
        /// </summary>
        public static readonly CharacterRecord[] Slovakian = new[]
        {
            new CharacterRecord('á', 0x01), new CharacterRecord('í', 0x02),
            new CharacterRecord('ž', 0x03), new CharacterRecord('ó', 0x04),
            new CharacterRecord('č', 0x05), new CharacterRecord('é', 0x06),
            new CharacterRecord('ř', 0x07), new CharacterRecord('š', 0x08)
        };

        /// <summary>
        /// Both arrays must be non-null, because Length is read without a check. Two empty arrays
        /// compare equal.
        /// </summary>
        private static bool ByteArraysEqual(byte[] b1, byte[] b2)
        {
            // Arrays of different lengths are rejected before the loop, so the loop can index b2
            // with b1's bounds.
            if (b1.Length != b2.Length)
            {
                return false;
            }
            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// This is a linear search that returns the first match, so a duplicated character resolves
        /// to its earliest entry. A null Table throws NullReferenceException.
        /// </summary>
        public static int FindCharacterRecord(char UnicodeCharacter, CharacterRecord[] Table)
        {
            for (int i = 0; i < Table.Length; i++)
            {
                if (Table[i].UnicodeCharacter == UnicodeCharacter)
                {
                    return i;
                }
            }
            return CHARACTER_NOT_FOUND;
        }

        /// <summary>
        /// This returns the first record whose single-byte code matches. Several tables reuse a
        /// code for two characters: in Estonian, 'Õ' and 'õ' are both 0x05, so decoding 0x05 always
        /// yields 'Õ'. That means case is lost on a round trip.
        /// </summary>
        public static int FindCharacterRecord(byte ControlUnitCharacter, CharacterRecord[] Table)
        {
            for (int i = 0; i < Table.Length; i++)
            {
                if (Table[i].ControlUnitCharacter == ControlUnitCharacter)
                {
                    return i;
                }
            }
            return CHARACTER_NOT_FOUND;
        }

        /// <summary>
        /// Matching is by exact length and content. A null argument, or a record with a null
        /// ControlUnitCharacters, throws in ByteArraysEqual.
        /// </summary>
        public static int FindCharacterRecord(byte[] ControlUnitCharacters, CharacterRecord[] Table)
        {
            for (int i = 0; i < Table.Length; i++)
            {
                if (ByteArraysEqual(ControlUnitCharacters, Table[i].ControlUnitCharacters))
                {
                    return i;
                }
            }
            return CHARACTER_NOT_FOUND;
        }

    }

    [PublicAPI]
    public class EBL512G3StringConverter : StringConverter
    {
        /// <summary>
        /// The name is passed to StringConverter unchanged; its handling of null or empty names
        /// belongs to the base class.
        /// </summary>
        public EBL512G3StringConverter([NotNull] string Name) : base(Name) { }

        [NotNull]
        public override byte[] ToControlUnitString([NotNull] string S)
        {
            // Encoding.Unicode is UTF-16 little-endian without a byte order mark, so every char
            // becomes exactly two bytes; "AБ" gives 41 00 11 04. A surrogate pair takes four
            // bytes, which ValidChar never admits on its own.
            return System.Text.Encoding.Unicode.GetBytes(S);
        }

        [NotNull]
        public override string FromControlUnitString([NotNull] byte[] B)
        {
            // An odd byte count leaves a trailing half character, which the decoder replaces with
            // U+FFFD rather than throwing.
            return System.Text.Encoding.Unicode.GetString(B);
        }

        /// <summary>
        /// Two bytes per character matches the UTF-16 encoding above, so a field of N characters
        /// needs 2 × N bytes.
        /// </summary>
        public override int ControlUnitCharacterLength => 2;

        /// <summary>
        /// Ranges are inclusive and tested on UTF-16 code units. 'ž' is U+017E, so U+017F (long s)
        /// is rejected even though it belongs to Latin Extended-A. Only the listed Cyrillic
        /// Supplement pairs above U+045F are accepted, each pair being a capital and its small
        /// letter.
        /// </summary>
        protected override bool ValidChar(char c) =>
                   (c >= ' ' && c <= 'ž')  // Basic Latin, Latin-1 Supplement, Latin Extended-A = 0x0020 - 0x017E
                || c == 'Ω'                // GREEK CAPITAL LETTER OMEGA		= 0x03A9
                || (c >= '\u0400' && c <= '\u045F')  // Cyrillic = 0x0400 - 0x045F
                || (c >= '\u0490' && c <= '\u0493')
                || (c >= '\u0496' && c <= '\u0497')
                || (c >= '\u049A' && c <= '\u049D')
                || (c >= '\u04A2' && c <= '\u04A3')
                || (c >= '\u04AE' && c <= '\u04B3')
                || (c >= '\u04B8' && c <= '\u04BB')
                || (c >= '\u04D8' && c <= '\u04D9')
                || (c >= '\u04E8' && c <= '\u04E9')
                || (c >= '“' && c <= '\u201F')  // Quotation Marks = 0x201C - 0x201F
                || (c >= '←' && c <= '↕')  // Arrows                           = 0x2190 - 0x2195
                || c == '≤' || c == '≥'    // Math Symbols		                = 0x2264, 0x2265
                || c == '\u23F0';          // Alarm Clock = 0x23F0

        /// <summary>
        /// A new empty array is built on every read, so callers may change it freely. This
        /// converter therefore maps nothing through CharacterRecordTables and relies only on the
        /// encoding.
        /// </summary>
        [NotNull]
        public override CharacterRecord[] Table => new CharacterRecord[0];
    }

    [PublicAPI]
    public class DisplayUnitStringConverter : StringConverter
    {
        public DisplayUnitStringConverter([NotNull] string name) : base(name) { }

        [NotNull]
        public override byte[] ToControlUnitString([NotNull] string S)
        {
            // UTF-8 gives one byte for U+0000 to U+007F, two for Latin, Greek and Cyrillic up to
            // U+07FF, and three for the CJK range; "Aж" gives 41 D0 B6.
            return System.Text.Encoding.UTF8.GetBytes(S);
        }

        [NotNull]
        public override string FromControlUnitString([NotNull] byte[] B)
        {
            // Invalid UTF-8 sequences decode to U+FFFD and do not throw.
            return System.Text.Encoding.UTF8.GetString(B);
        }

        /// <summary>
        /// This value is fixed at 2 even though UTF-8 output is one to three bytes per character;
        /// 'A' takes 1 byte and a CJK character takes 3.
        /// </summary>
        public override int ControlUnitCharacterLength => 2;

        /// <summary>
        /// The three inclusive ranges cover U+0020 to U+017E, U+0370 to U+04FF and U+3000 to
        /// U+9FFF. Anything outside them, including control characters and emoji, is rejected.
        /// </summary>
        protected override bool ValidChar(char c) =>
                  (c >= ' ' && c <= 'ž')    // Latin = U+0020 - U+017E
               || (c >= 'Ͱ' && c <= '\u04FF')    // Greek and Cyrillic = U+0370 - U+04FF
               || (c >= '　' && c <= '\u9FFF');  // CJK = U+3000 - U+9FFF

        /// <summary>
        /// A new empty array is built on every read; no per-character table lookup applies to this
        /// converter.
        /// </summary>
        [NotNull]
        public override CharacterRecord[] Table => new CharacterRecord[0];
    }
}
