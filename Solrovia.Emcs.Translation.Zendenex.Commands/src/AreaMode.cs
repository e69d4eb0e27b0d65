/*
 * Names area modes by integer code; the first codes have gaps (0–2, 8–11, 14, 20–22, 27, 32–34),
 * and the later names run on sequentially from 35 to 49, so every name keeps its own value.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	public enum AreaMode {
		LogOnOnly = 0,
		DayMode = 1,
		TestMode = 2,
		EngineeringMode = 8,
		RestrictedMode = 9,
		MaintenanceMode = 10,
		CleanerMode = 11,
		AtmMode = 14,
		DuressMode = 20,
		ManagementMode = 21,
		NightMode = 22,
		CourierMode = 27,
		GuardMode = 32,
		Aux1Mode = 33,
		Aux2Mode = 34,

		// Names the Zendenex translators (077) use.
		Day = 35,
		Exit = 36,
		Holiday = 37,
		Night = 38,
		NightArmed = 39,
		Normal = 40,
		Part = 41,
		Perimeter = 42,
		Sleep = 43,
		Speed = 44,
		Stay = 45,
		StayArmed = 46,
		Take = 47,
		UnlockedSensitiveSet = 48,
		VacationDay = 49,
	}
}
