/*
 * Name and id base of imported objects. NameBase copies the name, id, IdName and EBL address from
 * the source object, and leaves all of them unset for a null source. If reading IdName or
 * EBLAddress throws, the error is ignored and that field stays null. IdNameBase adds an ID
 * parameter that overwrites Id.
 */
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;

namespace WELNETEC.Devices.EBL.G3Import
{
	public class NameBase : EBLG3Import
	{
		public string Name { get; set; }
		public int Id { get; set; } 

		List<string> pUniqueNames;
		public string strEBLAddress;
		public string NameId;
		public string ValidDescription;

		public NameBase(EBLObject pEBLObj) : base(pEBLObj)
		{
			pUniqueNames = new List<string>();
			if (pEBLObj == null) return;
			
			Name = pEBLObj.Name;
			Id = (int)pEBLObj.Id;
			try { NameId = pEBLObj.IdName; } catch { }
			try { strEBLAddress = pEBLObj.EBLAddress; } catch { }
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class IdNameBase : NameBase
	{
		public IdNameBase(EBLObject pEBLObj) : base(pEBLObj) { }

		protected override void SetParam(string strParam, string strValue)
		{
			if (strParam == "ID") { Id = int.Parse(strValue); return; }
			base.SetParam(strParam, strValue);
		}
	}
}
