/*
 * Uses the base StringConverter encoding and decoding with the Lithuanian character lookup table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class LithuanianStringConverter : StringConverter
	{
		public LithuanianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Lithuanian;
			}
		}
	}
}
