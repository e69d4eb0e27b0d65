/*
 * Uses the base StringConverter conversion with the Russian table, and reports its data as not
 * packed for display units.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class RussianStringConverter : StringConverter
	{
		public RussianStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Russian;
			}
		}

		public override bool IsPackedForDisplayUnits
		{
			get
			{
				return ( false );
			}
		}
	}
}
