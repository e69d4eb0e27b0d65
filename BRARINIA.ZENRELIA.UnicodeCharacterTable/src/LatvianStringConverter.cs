/*
 * Uses the base StringConverter encoding and decoding with the Latvian character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class LatvianStringConverter : StringConverter
	{
		public LatvianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Latvian;
			}
		}
	}
}
