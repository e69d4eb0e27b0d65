/*
 * Uses the base StringConverter conversion with the Ukraine table, and reports its data as not
 * packed for display units.
 */
namespace BRARINIA.ZENRELIA.UnicodeCharacterTable
{
	public class UkraineStringConverter : StringConverter
	{
		public UkraineStringConverter(string Name) : base(Name)
		{
		}

		public override CharacterRecord[] Table
		{
			get
			{
				return CharacterRecordTables.Ukraine;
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
