/*
 * Uses the base StringConverter encoding and decoding with the Flemish character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class FlemishStringConverter : StringConverter
	{
		public FlemishStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Flemish;
			}
		}
	}
}
