/*
 * Names the user categories as integer codes from 0 to 15, with Unused at 0 and NormalCard last at
 * 15.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.Access {
	public enum UserType {
		Unused = 0,
		StaffType1 = 1,
		StaffType2 = 2,
		StaffType3 = 3,
		StaffType4 = 4,
		GuardType = 5,
		Engineer = 6,
		Service = 7,
		Atm = 8,
		Cleaner = 9,
		CleanerType2 = 10,
		Auxiliary1 = 11,
		Auxiliary2 = 12,
		DuressType = 13,
		GuardTourType = 14,
		NormalCard = 15,
	}
}
