/*
 * Uses the base StringConverter encoding and decoding with the Belgian character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class BelgianStringConverter : StringConverter
	{
		public BelgianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Belgian;
			}
		}
	}
}
