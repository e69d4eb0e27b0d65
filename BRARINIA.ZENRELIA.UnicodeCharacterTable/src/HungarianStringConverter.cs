/*
 * Uses the base StringConverter encoding and decoding with the Hungarian character table.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class HungarianStringConverter : StringConverter
	{
		public HungarianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Hungarian;
			}
		}
	}
}
