/*
 * Uses the base StringConverter encoding and decoding with the Swedish character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class SwedishStringConverter : StringConverter
	{
		public SwedishStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Swedish;
			}
		}
	}
}
