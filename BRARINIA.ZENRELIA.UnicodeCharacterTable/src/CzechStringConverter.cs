/*
 * Uses the base StringConverter encoding and decoding with the Czech character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class CzechStringConverter : StringConverter
	{
		public CzechStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Czech;
			}
		}
	}
}
