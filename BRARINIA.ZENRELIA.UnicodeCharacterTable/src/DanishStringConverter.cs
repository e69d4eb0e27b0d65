/*
 * Uses the base StringConverter encoding and decoding with the Danish character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class DanishStringConverter : StringConverter
	{
		public DanishStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Danish;
			}
		}
	}
}
