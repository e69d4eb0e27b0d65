
/*
 * Output type that prints as its name and matches another by Id and Name.
 */
namespace BRARINIA.ZENRELIA.Data.Units
{
	public class OutputType : EBLObject
	{
		public override string ToString()
		{
			return this._Name;
		}

		public bool EBLEquals(OutputType obj)
		{
			return (this.Id == obj.Id && this.Name == obj.Name);
		}
	}
}
