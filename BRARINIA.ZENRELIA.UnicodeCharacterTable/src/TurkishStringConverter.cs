/*
 * Uses the base StringConverter encoding and decoding with the Turkish character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class TurkishStringConverter : StringConverter
	{
		public TurkishStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Turkish;
			}
		}
	}
}
