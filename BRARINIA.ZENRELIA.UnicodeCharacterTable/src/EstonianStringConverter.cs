/*
 * Uses the base StringConverter encoding and decoding with the Estonian character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class EstonianStringConverter : StringConverter
	{
		public EstonianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Estonian;
			}
		}
	}
}
