/*
 * Uses the base StringConverter encoding and decoding with the French character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class FrenchStringConverter : StringConverter
	{
		public FrenchStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.French;
			}
		}
	}
}
