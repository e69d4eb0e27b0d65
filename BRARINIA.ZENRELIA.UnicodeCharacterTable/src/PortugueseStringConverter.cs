/*
 * Uses the base StringConverter encoding and decoding with the Portuguese character lookup table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class PortugueseStringConverter : StringConverter
	{
		public PortugueseStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Portuguese;
			}
		}
	}
}
