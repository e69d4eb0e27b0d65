/*
 * Holds a byte-encoded word and how often it occurs, with scores that weight frequency by length,
 * and orders records by those scores. A static StringConverter shared by all instances decodes the
 * bytes for WordString, CompareTo and Debug, so it must be set before any of those is used.
 */
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System;
using System.Text;

namespace BRARINIA.ZENRELIA.SSDWriter.DU
{
  public class WordRecord : IComparable
  {
    public static StringConverter SC { get; set; }

    public byte[] Word { get; set; }

    public int Frequency { get; set; }

    public int Length
    {
        get { return this.Word.Length; }
    }

    public int Score
    {
        // A 5-byte word seen 3 times scores 3 * 5 = 15.
        get { return this.Frequency*this.Length; }
    }

    public string WordString
    {
        get { return WordRecord.SC.FromControlUnitString(this.Word); }
    }

    public int Win512Length
    {
        get { return this.Word.Length - 1; }
    }

    public int Win512Score
    {
        // This score counts one byte less per word, so the same 5-byte word seen 3 times scores 3
        // * 4 = 12.
        get { return this.Frequency*this.Win512Length; }
    }

    /// <summary>
    /// Orders by descending Score, then longer words first, then ascending decoded text. For
    /// example, two records scoring 12 with lengths 4 and 6 put the 6-byte word first. An argument
    /// that is not a WordRecord, including null, compares as equal (0).
    /// </summary>
    public int CompareTo(object obj)
    {
      WordRecord wordRecord = obj as WordRecord;
      if (wordRecord != null)
      {
        if (wordRecord.Score == this.Score)
        {
          if (wordRecord.Length == this.Length)
          {
            string str = WordRecord.SC.FromControlUnitString(wordRecord.Word);
            return WordRecord.SC.FromControlUnitString(this.Word).CompareTo(str);
          }
            return wordRecord.Length.CompareTo(Length);
        }
        return wordRecord.Score.CompareTo(this.Score);
      }
      return 0;
    }

    public string GetWordString(StringConverter sc)
    {
      return sc.FromControlUnitString(this.Word);
    }

    /// <summary>
    /// The opening bracket and the word are padded with spaces to 41 characters. Len reports the
    /// decoded string's length rather than the byte count, and Score reports Win512Score.
    /// </summary>
    public string Debug()
    {
      StringBuilder stringBuilder = new StringBuilder();
      stringBuilder.Append("[");
      stringBuilder.Append(this.GetWordString(WordRecord.SC));
      while (stringBuilder.Length < 41)
        stringBuilder.Append(" ");
      stringBuilder.Append("]: ");
      stringBuilder.Append(string.Format("Freq={0}, Len={1}, Score={2}", (object)this.Frequency, (object)this.GetWordString(WordRecord.SC).Length, (object)this.Win512Score));
      return stringBuilder.ToString();
    }
  }
}
