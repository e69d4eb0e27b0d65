/*
 * Packs display-unit free texts into a FreeTexts block and replaces frequent words with one-byte
 * codes. AddText encodes and queues each text, and GetData then builds a vocabulary from the
 * queued texts. GetData writes, in Data order, one 6-byte zone/address record per text, a 2-byte
 * address per vocabulary word, the 0xFF-terminated words and then the 0xFF-terminated packed
 * texts. Stored addresses are Data positions plus 10, so every write and read subtracts 10. The
 * region starts depend on the text and word counts, so every AddText call must come before
 * GetData.
 */
namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
    using Data;
    using SSD.DisplayUnit;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnicodeCharacterTable;

    public class DUSSDPackedFreeTextWriter : IDUSSDFreeTextWriter
    {
        StringConverter _SC;

        List<TextRecord> Texts { get; set; } = new List<TextRecord>();

        public List<WordRecord> Words { get; set; } = new List<WordRecord>();

        /// <summary>
        /// Address where packed text data begins. BuildVocabulary sets it and PackTexts reads it,
        /// so it only holds a meaningful value once the vocabulary has been written.
        /// </summary>
        int StartTextData;
        /// <summary>
        /// Address of the first 6-byte text record; it matches the 10 that is subtracted from every
        /// stored address to get a Data position.
        /// </summary>
        int StartZoneAddressTextSSD => 10;
        /// <summary>
        /// Example: with 2 texts and 3 words, word addresses start at 10 + 12 = 22 and word bytes
        /// start at 22 + 6 = 28.
        /// </summary>
        int StartVocabularyIndexes => StartZoneAddressTextSSD + 6 * Texts.Count;
        int StartVocabularyData => StartVocabularyIndexes + 2 * Words.Count;

        /// <summary>
        /// Word counts keyed by the decoded string, kept alongside Words; only the dictionary-based
        /// trimming reads it.
        /// </summary>
        public Dictionary<string, int> _DicWords = new Dictionary<string, int>();

        public DUSSDPackedFreeTextWriter(StringConverter sc)
        {
            _SC = sc;
            // WordRecord.SC is static, so every WordRecord uses the converter of the most recently
            // constructed writer.
            WordRecord.SC = sc;
        }

        public void AddText(string text, int zone, int address)
        {
            var tr = new TextRecord();
            // The casts truncate, so a zone above 65535 or an address above 255 wraps without
            // error.
            tr.SSD.Zone = (ushort)zone;
            tr.SSD.Address = (byte)address;
            tr.SSD.IsAlarmText = true;
            tr.SSD.IsInterlockingText = false;
            tr.SSD.IsExternalFaultText = false;
            // The text is stored already converted to control-unit bytes, which is the form that
            // ExtractWords and PackText split on spaces.
            tr.Text = _SC.ToControlUnitString(text);
            Texts.Add(tr);
        }

        public void AddText(string text, int zone)
        {
            // Zone-only texts get address 0.
            AddText(text, zone, 0);
        }

        public byte[] GetData()
        {
            // BuildVocabulary must run first, because it fixes the word list that PackText looks
            // up and sets StartTextData, where PackTexts begins writing.
            var t = new FreeTexts(0);
            t.Type = 0;
            BuildVocabulary(ref t);
            PackTexts(ref t);
            return t.ToBytes();
        }

        /// <summary>
        /// Reads one vocabulary word from Data position pos up to its 0xFF terminator and leaves
        /// pos just past that terminator, so repeated calls walk consecutive words.
        /// </summary>
        static string GetWordFromVocabulary(StringConverter sc, FreeTexts t, ref int pos)
        {
            List<byte> l = new List<byte>();
            while (t.Data[pos] != 0xFF)
            {
                l.Add(t.Data[pos]);
                pos++;
            }
            pos++;
            var bb = new byte[l.Count];
            l.CopyTo(bb);
            return sc.FromControlUnitString(bb);
        }

        /// <summary>
        /// Bytes below 160 are copied unchanged, and a byte of 160 or more selects vocabulary word
        /// (byte - 160), whose bytes are copied up to their 0xFF. Output stops at MaxTextLength, is
        /// padded with spaces to that length and ends with 0x00.
        /// </summary>
        static string GetText(StringConverter sc, FreeTexts t, ZoneAddressTextSSD ssd)
        {
            byte[] text = new byte[t.MaxTextLength + 1];
            int p1 = 0;
            int p2 = ssd.IndexToTextData - 10;
            while (t.Data[p2] != 0xFF && p1 < t.MaxTextLength)
            {
                if (t.Data[p2] < 160)
                {
                    text[p1++] = t.Data[p2];
                }
                else
                {
                    int w = t.Data[p2] - 160;
                    // The word's address comes from the index table after the text records.
                    // Example: with 2 texts, code 0xA1 is word 1, whose address is read from
                    // Data[12 + 2].
                    int rp = BitConverter.ToUInt16(t.Data, ((int)t.NumberOfTexts * 6) + 2 * w);
                    rp -= 10;
                    while (t.Data[rp] != 0xFF && p1 < t.MaxTextLength)
                    {
                        text[p1++] = t.Data[rp++];
                    }
                }
                p2++;
            }
            while (p1 < t.MaxTextLength)
            {
                text[p1++] = 0x20;
            }
            text[p1] = 0x00;
            return sc.FromControlUnitString(text);
        }

        /// <summary>
        /// Vocabulary words start at Data position NumberOfTexts*6 + 2*NumberOfVocabularies and are
        /// read one after another. Each text record at i*6 is then decoded with a fixed Swedish
        /// converter.
        /// </summary>
        public static void Debug(FreeTexts t)
        {
            t.Debug();
            int pos;
            var sc = new SwedishStringConverter("Swedish");
            pos = (int)t.NumberOfTexts * 6 + 2 * t.NumberOfVocabularies;
            for (int i = 0; i < t.NumberOfVocabularies; i++)
            {
                var w = GetWordFromVocabulary(sc, t, ref pos);
                BRARINIA.ZENRELIA.Debug.WriteLine("[" + w + "]", "Vocabulary");
            }
            BRARINIA.ZENRELIA.Debug.NewLine();
            for (int i = 0; i < t.NumberOfTexts; i++)
            {
                var ssd = SSD.DisplayUnit.ZoneAddressTextSSD.FromBytes(t.Data, i * 6);
                var text = GetText(sc, t, ssd);
                BRARINIA.ZENRELIA.Debug.WriteLine("Text:                [" + text + "]", "ZoneAddressTextSSD");
                BRARINIA.ZENRELIA.Debug.WriteLine(string.Format("Text length:         {0}", text.Length), "ZoneAddressTextSSD");
                ssd.Debug();
            }
        }

        /// <summary>
        /// Splits the text into runs of spaces and non-spaces. A run found in the vocabulary
        /// becomes the single byte 160 + index, and any other run is copied as it is. Returns the
        /// position just after the 0xFF terminator. Example: with word 0 = FIRE, FIRE followed by
        /// two spaces and ALARM becomes 0xA0, 0x20, 0x20, the ALARM bytes, 0xFF.
        /// </summary>
        int PackText(SSD.DisplayUnit.FreeTexts freetexts, byte[] text, int indexToTextData)
        {
            int pos = 0;
            while (pos < text.Length)
            {
                var word = NextWord(text, pos);
                pos += word.Length;
                byte vi = FindVocabularyNumber(word);
                if (vi != 0xFF)
                {
                    freetexts.Data[indexToTextData] = (byte)(160 + vi);
                    indexToTextData++;
                }
                else
                {
                    word.CopyTo(freetexts.Data, indexToTextData);
                    indexToTextData += word.Length;
                }
            }
            freetexts.Data[indexToTextData] = 0xFF; // EndOfText.
            return indexToTextData + 1;
        }

        /// <summary>
        /// Texts are packed back to back in AddText order. Each record's IndexToTextData is set
        /// before its 6 bytes are copied into slot i, so the record points at its own packed text.
        /// </summary>
        void PackTexts(ref SSD.DisplayUnit.FreeTexts freetexts)
        {
            freetexts.NumberOfTexts = (ushort)Texts.Count;
            int nextTextData = StartTextData - 10;
            for (int i = 0; i < Texts.Count; i++)
            {
                Texts[i].SSD.IndexToTextData = (ushort)(nextTextData + 10);
                nextTextData = PackText(freetexts, Texts[i].Text, nextTextData);
                Texts[i].SSD.ToBytes().CopyTo(freetexts.Data, 6 * i);
            }
        }
        /// <summary>
        /// Picks the word with the highest Win512Score. On a tie, the current pick is replaced only
        /// when Win512Length is also equal and the word string sorts earlier; otherwise the first
        /// word met is kept. The pick is removed from Words, and an empty list yields null.
        /// </summary>
        WordRecord GetAndRemoveMostSpaceSavingWord()
        {
            WordRecord mostSS = null;
            foreach (var w in Words)
            {
                if (mostSS == null)
                {
                    mostSS = w;
                }
                else if (w.Win512Score > mostSS.Win512Score || (w.Win512Score == mostSS.Win512Score && w.Win512Length == mostSS.Win512Length && w.WordString.CompareTo(mostSS.WordString) < 0))
                {
                    mostSS = w;
                }
            }
            Words.Remove(mostSS);
            return mostSS;
        }
        /// <summary>
        /// Counts words from every queued text and keeps at most 94. For each kept word, it writes
        /// the word's address into the index table and the word's bytes plus 0xFF into the word
        /// area. Example: with StartVocabularyData 28, a 4-byte first word sits at address 28 (Data
        /// 18..21, with 0xFF at 22) and the next word starts at 33.
        /// </summary>
        void BuildVocabulary(ref SSD.DisplayUnit.FreeTexts texts)
        {
            foreach (var t in Texts)
            {
                ExtractWords(t.Text);
            }
            OptimizeAndTrimVocabulary();
            // The region starts depend on Words.Count, so trimming must finish before any address
            // is computed.
            ushort indx = 0;
            for (int i = 0; i < Words.Count; i++)
            {
                // BitConverter uses the machine byte order, which matches the ToUInt16 read in
                // GetText.
                BitConverter.GetBytes((ushort)(StartVocabularyData + indx)).CopyTo(texts.Data, StartVocabularyIndexes - 10 + 2 * i);
                Words[i].Word.CopyTo(texts.Data, StartVocabularyData + indx - 10);
                texts.Data[StartVocabularyData + indx - 10 + Words[i].Word.Length] = 0xFF; // End Of Word
                indx += (ushort)(Words[i].Word.Length + 1);
            }
            StartTextData = StartVocabularyData + indx;
            texts.NumberOfVocabularies = (ushort)Words.Count;
            texts.StartOfTextData = (ushort)StartTextData;
        }
        /// <summary>
        /// Orders Words by WordRecord's own comparison and keeps the first 94, so word codes run
        /// from 160 to 253 and never reach the 0xFF terminator.
        /// </summary>
        void OptimizeAndTrimVocabulary()
        {
            Words.Sort();
            while (Words.Count > 94)
            {
                Words.RemoveAt(94);
            }
        }
        /// <summary>
        /// Alternative selector that moves up to 94 words from Words into a new list, highest
        /// Win512Score first, and logs each pick.
        /// </summary>
        void Win512OptimizeAndTrimVocabulary()
        {
            List<WordRecord> ll = new List<WordRecord>();
            while (Words.Count > 0 && ll.Count < 94)
            {
                var wr = GetAndRemoveMostSpaceSavingWord();
                BRARINIA.ZENRELIA.Debug.WriteLine(wr.Debug(), "Vocabulary");
                ll.Add(wr);
            }
            Words = ll;
        }
        /// <summary>
        /// Rebuilds Words from up to 94 _DicWords entries, highest score first, and re-encodes each
        /// word to control-unit bytes.
        /// </summary>
        void DictionaryOptimizeAndTrimVocabulary()
        {
            List<WordRecord> ll = new List<WordRecord>();
            while (_DicWords.Count > 0 && ll.Count < 94)
            {
                var wr = GetAndRemoveMostSpaceSavingWordFromDictionary();
                BRARINIA.ZENRELIA.Debug.WriteLine(wr.Debug(), "Vocabulary");
                ll.Add(wr);
            }
            Words = ll;
        }
        /// <summary>
        /// The score is frequency times (length in characters - 1), the saving when each occurrence
        /// shrinks to one code byte; only a strictly higher score replaces the pick. Example: a
        /// 5-character word seen 3 times scores 12.
        /// </summary>
        WordRecord GetAndRemoveMostSpaceSavingWordFromDictionary()
        {
            int Score(string s, int freq)
            {
                return freq * (s.Length - 1);
            }
            int ScoreKV(KeyValuePair<string, int> it)
            {
                return Score(it.Key, it.Value);
            }
            string w = null;
            int f = 0;
            foreach (var it in _DicWords)
            {
                if (w == null)
                {
                    w = it.Key;
                    f = it.Value;
                }
                else
                {
                    if (ScoreKV(it) > Score(w, f))
                    {
                        w = it.Key;
                        f = it.Value;
                    }
                }
            }
            _DicWords.Remove(w);
            return new WordRecord() { Word = _SC.ToControlUnitString(w), Frequency = f };
        }
        /// <summary>
        /// Linear search by byte content. It returns 0xFF for no match, which cannot clash with a
        /// real index once the list is trimmed to 94.
        /// </summary>
        byte FindVocabularyNumber(byte[] word)
        {
            for (byte i = 0; i < Words.Count; i++)
            {
                if (Words[i].Word.SequenceEqual(word))
                {
                    return i;
                }
            }
            return 0xFF;
        }

        /// <summary>
        /// Only the ASCII space byte counts as a space; any other whitespace stays part of a word.
        /// </summary>
        bool IsWhiteSpace(byte b)
        {
            return (b == ' ');
        }
        /// <summary>
        /// Returns the run of bytes from i that are all spaces or all non-spaces. chars[i] is read
        /// before the bounds check, so i must be below the length, and the run then has at least
        /// one byte.
        /// </summary>
        public byte[] NextWord(byte[] chars, int i)
        {
            var isWS = IsWhiteSpace(chars[i]);
            List<byte> next = new List<byte>();
            while (i < chars.Length && isWS == IsWhiteSpace(chars[i]))
            {
                next.Add(chars[i]);
                i++;
            }
            if (next.Count > 0)
            {
                return next.ToArray();
            }
            return null;
        }

        void ExtractWords(byte[] text)
        {
            int pos = 0;
            while (pos < text.Length)
            {
                var word = NextWord(text, pos);
                AddWord(word);
                pos += word.Length;
            }
        }
        /// <summary>
        /// Counts a run twice: in _DicWords by decoded string and in Words by exact bytes. Existing
        /// entries are incremented, and new entries are made only for runs longer than one byte,
        /// since a one-byte run gains nothing from a one-byte code.
        /// </summary>
        void AddWord(byte[] current)
        {
            var w = _SC.FromControlUnitString(current);
            if (!_DicWords.ContainsKey(w))
            {
                if (current.Length > 1)
                {
                    _DicWords[w] = 1;
                }
            }
            else
            {
                _DicWords[w]++;
            }
            WordRecord wr = null;
            foreach (var W in Words)
            {
                if (W.Word.SequenceEqual(current))
                {
                    wr = W;
                    break;
                }
            }
            if (wr != null)
            {
                wr.Frequency++;
            }
            else
            {
                // Get rid of single space words.
                if (current.Length > 1)
                {
                    Words.Add(new WordRecord() { Word = current, Frequency = 1 });
                }
            }
        }
    }
}
