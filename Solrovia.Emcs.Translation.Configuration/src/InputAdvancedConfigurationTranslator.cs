/*
 * Translates an input's advanced settings in both directions between a panel-side
 * AdvancedInputConfiguration and the Input object held in an IObjectCache. ToOpenSolrovia copies a
 * panel record onto an existing translated Input, and ToPelnoZo builds a new panel record from an
 * Input. On the way, debounce time is rescaled by 1000 and the area number is shifted in blocks of
 * 8. A single shared number, ContactIdSiaCode, holds either a CID or a SIA code; on the way in,
 * the controller's third-party reporting protocol decides which. Two private enums list those
 * panel numbers, and four static lookups map them to and from ContactId and Sia values, always
 * keyed by the input's main category. The class keeps no state between calls.
 */
namespace Solrovia.Emcs.Translation.Configuration.PelnoZo.Translation105X
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Globalization;

	using Solrovia.Emcs.Translation.Configuration;
	using Solrovia.Emcs.Translation.Encoding;

	using Solrovia.Emcs.Translation.Zendenex.Configuration;

	using Solrovia.Messaging;

	using Solrovia.ApplicationServer.SiteManagerCommon;
	using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;

	/// <summary>
	/// Has no fields, so one instance can serve any number of calls; all per-call data comes from
	/// the arguments and the object cache.
	/// </summary>
	public sealed class InputAdvancedConfigurationTranslator :
		IConfigurationTranslator<ObjectBase>
	{
		#region Public Methods and Operators

		/// <summary>
		/// Writes the panel's settings onto the cached Input with the same Id. The direct cast
		/// below throws InvalidCastException if configuration is not an AdvancedInputConfiguration.
		/// If no Input is cached under that Id, or it is not marked as translated, the method
		/// returns without changing anything.
		/// </summary>
		public void ToOpenSolrovia(ObjectBase configuration, IObjectCache objectCache)
		{
			var advancedConfiguration = (AdvancedInputConfiguration)configuration;

			// The controller is found through the cache's remote address, not through the input.
			// Its reporting protocol is read only when groups are off, to choose between the CID
			// and SIA branches.
			var controllerObjectId = objectCache.RemoteAddress.ObjectId;
			var controllerBase = objectCache.GetAlveVik(controllerObjectId, OpenAlveVikType.GlobalPhysicalAddress) as Controller;

			var input = objectCache.GetAlveVik(configuration.Id, OpenAlveVikType.Input) as Input;
			// The `as` cast gives null for a missing or wrong-typed object, so both conditions
			// guard every write below.
			if (input != null && input.IsTranslatedObject)
			{
				// The panel holds debounce time in units 1000 times smaller than
				// InputDebounceTime. Integer division truncates, so 3000 becomes 3 and 1500
				// becomes 1. ToPelnoZo multiplies by 1000 again, so only exact multiples of 1000
				// survive a round trip.
				input.DebounceTime = (InputDebounceTime)(advancedConfiguration.DebounceTime / 1000);
				input.EnableAbortWindow = advancedConfiguration.EnableAbortWindow;
				input.ReportDayLocal = advancedConfiguration.ReportDayLocal;
				input.ReportNightLocal = advancedConfiguration.ReportNightLocal;
				input.DelayBackupReporting = advancedConfiguration.DelayBackupReporting;
				input.ReportChangeWhileInactive = advancedConfiguration.ReportChangeWhileInactive;
				input.ReportAsSupervisory = advancedConfiguration.ReportAsSupervisory;
				input.ReportDuringTestMode = advancedConfiguration.ReportDuringTestMode;
				input.InversePolarity = advancedConfiguration.InversePolarity;
				input.EnableGroups = advancedConfiguration.EnableGroups;
				input.AntiMaskingRangeReductionDetection = advancedConfiguration.AntiMaskingAndRangeReduction;

				// Group numbers and event codes are alternatives. With groups on, the CID and SIA
				// fields of the Input are left as they were.
				if (advancedConfiguration.EnableGroups)
				{
					input.GroupNumber = advancedConfiguration.GroupNumber;
					input.SubgroupNumber = advancedConfiguration.SubgroupNumber;
				}
				else
				{
					// If the protocol is neither Cid nor Sia, no event code is written.
					if (controllerBase.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.Cid)
					{
						// Only check if UserDefinedCidCode is true
						if (advancedConfiguration.EnableUserDefinedCidCode)
						{
							input.ContactIdCode = ContactId.CIDUserDefined;
							input.ContactIdEventCode = advancedConfiguration.UserDefinedCidCode;
						}
						else if (advancedConfiguration.ContactIdSiaCode == 0xFF)
						{
							// In CID mode, a ContactIdSiaCode of 0xFF stands for an untyped zone.
							// ToPelnoZo writes 0xFF back for UntypedZone, so this pair survives a
							// round trip.
							input.ContactIdCode = ContactId.UntypedZone;
						}
						else
						{
							// The cast to ContactIdCode selects the overload that returns a
							// ContactId. For example, InputCategory Fire with code 0x38 matches
							// FireSmoke and gives ContactId.Smoke. The same 0x38 under category
							// Normal has no entry and gives ContactId.NotSet.
							input.ContactIdCode = getContactId(input.InputCategory, (ContactIdCode)advancedConfiguration.ContactIdSiaCode);
						}
					}
					else if (controllerBase.ThirdPartyReportingProtocol == ThirdPartyReportingProtocol.Sia)
					{
						// SIA
						if (advancedConfiguration.ContactIdSiaCode == 0xFF)
						{
							// In SIA mode, 0xFF maps to Sia.ActivityAlarm, and ToPelnoZo turns
							// ActivityAlarm back into 0xFF.
							input.SiaCode = Sia.ActivityAlarm;
						}
						else
						{
							// For example, category Fire with code 0x40 gives
							// Sia.FireSupervisoryAlarm. An unlisted pair gives default(Sia).
							input.SiaCode = getSia(input.InputCategory, (SiaCode)advancedConfiguration.ContactIdSiaCode);
						}
					}
				}

				// A multiplier of zero or less leaves Areas untouched.
				if (advancedConfiguration.AreaMultiplier > 0)
				{
					// Each multiplier step moves the area number by 8. With AreaMultiplier 2 and
					// Areas "3", the result is 16 + 3 = 19, stored as "19". int.Parse throws if
					// Areas is null or not an integer.
					var areaStartId = advancedConfiguration.AreaMultiplier * 8;
					areaStartId += int.Parse(input.Areas, CultureInfo.InvariantCulture);
					input.Areas = areaStartId.ToString(CultureInfo.InvariantCulture);
				}
			}
		}

		/// <summary>
		/// Returns null when the object is not an Input. Otherwise it returns a read-only
		/// collection that holds exactly one new AdvancedInputConfiguration. Fields not set below
		/// keep the defaults of that new object.
		/// </summary>
		public ICollection<ObjectBase> ToPelnoZo(AlveVik configuration)
		{
			var input = configuration as Input;
			if (input == null)
				return null;

			// The new record is keyed by the input's LogicalId, not by any id of the panel record
			// it came from.
			var advancedConfiguration = new AdvancedInputConfiguration(input.LogicalId);
			// This reverses the division in ToOpenSolrovia. For example, a debounce of 3 becomes
			// 3000.
			advancedConfiguration.DebounceTime = (int)input.DebounceTime * 1000;
			advancedConfiguration.EnableAbortWindow = input.EnableAbortWindow;
			advancedConfiguration.ReportDayLocal = input.ReportDayLocal;
			advancedConfiguration.ReportNightLocal = input.ReportNightLocal;
			advancedConfiguration.DelayBackupReporting = input.DelayBackupReporting;
			advancedConfiguration.ReportChangeWhileInactive = input.ReportChangeWhileInactive;
			advancedConfiguration.ReportAsSupervisory = input.ReportAsSupervisory;
			advancedConfiguration.ReportDuringTestMode = input.ReportDuringTestMode;
			advancedConfiguration.InversePolarity = input.InversePolarity;
			advancedConfiguration.AntiMaskingAndRangeReduction = input.AntiMaskingRangeReductionDetection;
			advancedConfiguration.EnableGroups = input.EnableGroups;

			// Mirrors ToOpenSolrovia: with groups on, the code fields are left unset; with groups
			// off, the group fields are left unset.
			if (advancedConfiguration.EnableGroups)
			{
				advancedConfiguration.GroupNumber = input.GroupNumber;
				advancedConfiguration.SubgroupNumber = input.SubgroupNumber;
			}
			else
			{
				// The casts compare underlying integers, so zero or less counts as unset. A set
				// ContactIdCode wins, and SiaCode is then ignored even if it is also set.
				if ((int)input.ContactIdCode > 0)
				{
					if (input.ContactIdCode == ContactId.CIDUserDefined)
					{
						advancedConfiguration.EnableUserDefinedCidCode = true;
						advancedConfiguration.UserDefinedCidCode = input.ContactIdEventCode;
					}
					else if (input.ContactIdCode == ContactId.UntypedZone)
					{
						// The untyped-zone marker is 0xFF, which matches the check in
						// ToOpenSolrovia.
						advancedConfiguration.ContactIdSiaCode = 0xFF;
					}
					else
					{
						// The int-returning overload is chosen because ContactIdCode here is a
						// ContactId. An unlisted category and code pair yields 0. For example,
						// ContactId.PirBurglaryAlarm becomes 0x13 under InteriorPir, 0x2A under
						// Vault and 0x2D under Vibration.
						advancedConfiguration.ContactIdSiaCode = getContactId(input.InputCategory, input.ContactIdCode);
					}
				}
				else if ((int)input.SiaCode > 0)
				{ 
					// SIA
					if (input.SiaCode == Sia.ActivityAlarm)
					{
						advancedConfiguration.ContactIdSiaCode = 0xFF;
					}
					else
					{
						// This resolves to the int-returning overload, which gives 0 for a pair
						// not in its table.
						advancedConfiguration.ContactIdSiaCode = getSia(input.InputCategory, input.SiaCode);
					}
				}
			}

			// Convert.ToInt32 returns 0 for a null string, which skips the multiplier. It throws
			// FormatException for text that is not an integer.
			var areaState = Convert.ToInt32(input.Areas, CultureInfo.InvariantCulture);
			// This reverses the block shift of ToOpenSolrovia: 19 gives (19 - 1) / 8 = 2, 8 gives
			// 0 and 9 gives 1, so areas 1 to 8 form block 0. Only the multiplier is derived here;
			// input.Areas itself is not changed.
			if (areaState > 0)
				advancedConfiguration.AreaMultiplier = (areaState - 1)/8;

			// The list is wrapped, so callers cannot add or remove items through the returned
			// collection.
			var result = new List<ObjectBase> { advancedConfiguration };
			return new ReadOnlyCollection<ObjectBase>(result);
		}

		/// <summary>
		/// These are the panel numbers that ContactIdSiaCode carries when the controller reports in
		/// CID. Each name joins a main category and an event. The hex literal 0x011 has the same
		/// value as 0x11. Several values also appear in SiaCode, so a bare number is read as CID or
		/// SIA only through the protocol check in ToOpenSolrovia.
		/// </summary>
		private enum ContactIdCode
		{
			NormalBurglar = 0x01,
			NormalGeneralAlarm = 0x02,
			NormalMedical = 0x03,
			NormalPanic = 0x04,
			NormalDuress = 0x05,
			NormalSilentBurglar = 0x06,
			Tamper = 0x011,
			PirInterior = 0x13,
			PirPerimeter = 0x15,
			Perimeter = 0x17,
			EnvironmentalTwentyFourHourNonBurglar = 0x19,
			EnvironmentalGasDetected	= 0x1A,
			EnvironmentalRefrigeration	= 0x1B,
			EnvironmentalLossOfHeat		= 0x1C,
			EnvironmentalWaterLeak		= 0x1D,
			EnvironmentalLowBottleGasLevel	= 0x1E,
			EnvironmentalHighTemperature	= 0x1F,
			EnvironmentalLowTemperature		= 0x20,
			EnvironmentalLossOfAirflow		= 0x21,
			EnvironmentalCarbonMonoxideDetected		= 0x22,
			EnvironmentalTankLevel		= 0x23,
			VaultBurglar				= 0x29,
			VaultInterior				= 0x2A,
			VibrationInterior			= 0x2D,
			ShuntInterior				= 0x31,
			LockSetUnsetKeySwitchOpenClosed			= 0x35,
			FireFireAlarm			= 0x37,
			FireSmoke				= 0x38,
			FireCombustion			= 0x39,
			FireWaterFlow			= 0x3A,
			FireHeat				= 0x3B,
			FirePullStation			= 0x3C,
			FireAirDuct				= 0x3D,
			FireFlame				= 0x3E,
			FireNearFire			= 0x3F,
			FireSupervisoryAlarm	= 0x40,
			FireLowWater			= 0x41,
			FireLowCarbonDioxide	= 0x42,
			FireGateValveSensor		= 0x43,
			FireLowWaterLevel		= 0x44,
			FirePumpActive			= 0x45,
			FirePumpFailure			= 0x46,
			FireFireLoopTrouble		= 0x47,
			RaidSilent				= 0x4D,
			DayPendingInterior		= 0x51,
		}

		/// <summary>
		/// These are the panel numbers that ContactIdSiaCode carries in SIA mode. There are fewer
		/// entries than in ContactIdCode. Several of them map to the same Sia.BurglaryAlarm and are
		/// told apart only by the input's category.
		/// </summary>
		private enum SiaCode
		{
			NormalBurglaryAlarm		= 0x01,
			NormalUntypedZoneAlarm	= 0x02,
			NormalMedicalAlarm		= 0x03,
			NormalPanicAlarm		= 0x04,
			NormalHoldupAlarm		= 0x05,
			TamperAlarm				= 0x11,
			PirBurglaryAlarm		= 0x13,
			PirPerimeterBurglaryAlarm	= 0x15,
			PerimeterBurglaryAlarm	= 0x17,
			VaultBurglaryAlarm		= 0x29,
			VibrationBurglaryAlarm	= 0x2D,
			ShuntBurglaryAlarm		= 0x31,
			EnvironmentalUntypedZoneAlarm = 0x19,
			LockSetUnsetOpenClosed	= 0x35,
			FireFireAlarm			= 0x37,
			FireSupervisoryAlarm	= 0x40,
			FireFireTrouble			= 0x47,
			RaidHoldupAlarm			= 0x4D,
			DayPendingUntypedZoneAlarm	= 0x51,
		}

		/// <summary>
		/// Maps a category and ContactId pair to a panel CID number by looking up the category
		/// first and then the event. Returns 0 when the category has no case here or the event is
		/// not listed for it. Only ToPelnoZo calls it, and it stores the result directly.
		/// </summary>
		private static int getContactId(MainCategory category, ContactId contactId)
		{
			var returnValue = 0;

			// Categories not listed, such as EntryExit, Auxiliary and Other, fall through and
			// return 0.
			switch (category)
			{
				case MainCategory.Normal:
					{
						switch (contactId)
						{
							case ContactId.BurglarAlarm:
								returnValue = (int)ContactIdCode.NormalBurglar;
								break;
							case ContactId.GeneralAlarm:
								returnValue = (int)ContactIdCode.NormalGeneralAlarm;
								break;
							case ContactId.MedicalAlarm:
								returnValue = (int)ContactIdCode.NormalMedical;
								break;
							case ContactId.PanicAlarm:
								returnValue = (int)ContactIdCode.NormalPanic;
								break;
							case ContactId.Duress:
								returnValue = (int)ContactIdCode.NormalDuress;
								break;
							case ContactId.SilentBurglarAlarm:
								returnValue = (int)ContactIdCode.NormalSilentBurglar;
								break;
						}
						break;
					}
				case MainCategory.Tamper:
					if (contactId == ContactId.TamperAlarm)
					{
						returnValue = (int)ContactIdCode.Tamper;
					}
					break;
				case MainCategory.PerimeterPir:
					if (contactId == ContactId.PirPerimeterBurglaryAlarm)
					{
						returnValue = (int)ContactIdCode.PirPerimeter;
					}
					break;
				case MainCategory.InteriorPir:
					if (contactId == ContactId.PirBurglaryAlarm)
					{
						returnValue = (int)ContactIdCode.PirInterior;
					}
					break;
				case MainCategory.Perimeter:
					if (contactId == ContactId.PirPerimeterBurglaryAlarm)
					{
						returnValue = (int)ContactIdCode.Perimeter;
					}
					break;
				case MainCategory.Environmental:
					{
						switch (contactId)
						{
							case ContactId.TwentyFourHourNonBurglar:
								returnValue = (int)ContactIdCode.EnvironmentalTwentyFourHourNonBurglar;
								break;
							case ContactId.GasDetected:
								returnValue = (int)ContactIdCode.EnvironmentalGasDetected;
								break;
							case ContactId.Refrigeration:
								returnValue = (int)ContactIdCode.EnvironmentalRefrigeration;
								break;
							case ContactId.LossOfHeat:
								returnValue = (int)ContactIdCode.EnvironmentalLossOfHeat;
								break;
							case ContactId.WaterLeak:
								returnValue = (int)ContactIdCode.EnvironmentalWaterLeak;
								break;
							case ContactId.LowBottleGasLevel:
								returnValue = (int)ContactIdCode.EnvironmentalLowBottleGasLevel;
								break;
							case ContactId.HighTemperature:
								returnValue = (int)ContactIdCode.EnvironmentalHighTemperature;
								break;
							case ContactId.LowTemperature:
								returnValue = (int)ContactIdCode.EnvironmentalLowTemperature;
								break;
							case ContactId.LossOfAirflow:
								returnValue = (int)ContactIdCode.EnvironmentalLossOfAirflow;
								break;
							case ContactId.CarbonMonoxideDetected:
								returnValue = (int)ContactIdCode.EnvironmentalCarbonMonoxideDetected;
								break;
							case ContactId.TankLevel:
								returnValue = (int)ContactIdCode.EnvironmentalTankLevel;
								break;
						}
						break;
					}
				// Under Vault, BurglarAlarm gives 0x29 and PirBurglaryAlarm gives 0x2A, whereas
				// under Normal the same BurglarAlarm gives 0x01.
				case MainCategory.Vault:
					{
						switch (contactId)
						{
							case ContactId.BurglarAlarm:
								returnValue = (int)ContactIdCode.VaultBurglar;
								break;
							case ContactId.PirBurglaryAlarm:
								returnValue = (int)ContactIdCode.VaultInterior;
								break;
						}
						break;
					}
				case MainCategory.Vibration:
					if (contactId == ContactId.PirBurglaryAlarm)
					{
						returnValue = (int)ContactIdCode.VibrationInterior;
					}
					break;
				case MainCategory.Shunt:
					if (contactId == ContactId.PirBurglaryAlarm)
					{
						returnValue = (int)ContactIdCode.ShuntInterior;
					}
					break;
				case MainCategory.LockKeyswitch:
					if (contactId == ContactId.CheckSetUnsetKeySwitchOpenClosed)
					{
						returnValue = (int)ContactIdCode.LockSetUnsetKeySwitchOpenClosed;
					}
					break;
				case MainCategory.Fire:
					{
						switch (contactId)
						{
							case ContactId.FireAlarm:
								returnValue = (int)ContactIdCode.FireFireAlarm;
								break;
							case ContactId.Smoke:
								returnValue = (int)ContactIdCode.FireSmoke;
								break;
							case ContactId.Combustion:
								returnValue = (int)ContactIdCode.FireCombustion;
								break;
							case ContactId.WaterFlow:
								returnValue = (int)ContactIdCode.FireWaterFlow;
								break;
							case ContactId.Heat:
								returnValue = (int)ContactIdCode.FireHeat;
								break;
							case ContactId.PullStation:
								returnValue = (int)ContactIdCode.FirePullStation;
								break;
							case ContactId.Duct:
								returnValue = (int)ContactIdCode.FireAirDuct;
								break;
							case ContactId.Flame:
								returnValue = (int)ContactIdCode.FireFlame;
								break;
							case ContactId.NearFire:
								returnValue = (int)ContactIdCode.FireNearFire;
								break;
							case ContactId.SupervisoryAlarm:
								returnValue = (int)ContactIdCode.FireSupervisoryAlarm;
								break;
							case ContactId.LowWater:
								returnValue = (int)ContactIdCode.FireLowWater;
								break;
							case ContactId.LowCarbonDioxide:
								returnValue = (int)ContactIdCode.FireLowCarbonDioxide;
								break;
							case ContactId.GateValveSensor:
								returnValue = (int)ContactIdCode.FireGateValveSensor;
								break;
							case ContactId.LowWaterLevel:
								returnValue = (int)ContactIdCode.FireLowWaterLevel;
								break;
							case ContactId.PumpActive:
								returnValue = (int)ContactIdCode.FirePumpActive;
								break;
							case ContactId.PumpFailure:
								returnValue = (int)ContactIdCode.FirePumpFailure;
								break;
							case ContactId.FireTrouble:
								returnValue = (int)ContactIdCode.FireFireLoopTrouble;
								break;
						}
						break;
					}
				case MainCategory.Raid:
					if (contactId == ContactId.Silent)
					{
						returnValue = (int)ContactIdCode.RaidSilent;
					}
					break;
				case MainCategory.DayPending:
					if (contactId == ContactId.PirBurglaryAlarm)
					{
						returnValue = (int)ContactIdCode.DayPendingInterior;
					}
					break;
			}

			// Zero is the "no match" result. ToPelnoZo writes it as the code, and a 0 read back
			// later finds no table entry except in the catch-all categories of the reverse
			// overload.
			return returnValue;
		}

		/// <summary>
		/// SIA counterpart of the int-returning getContactId: it looks up the category, then the
		/// Sia event, and returns the panel number, or 0 when the pair is not listed.
		/// Sia.BurglaryAlarm alone yields seven different numbers, depending on which of seven
		/// categories the input has.
		/// </summary>
		private static int getSia(MainCategory category, Sia sia)
		{
			var returnValue = 0;

			switch (category)
			{
				case MainCategory.Normal:
					{
						switch (sia)
						{
							case Sia.BurglaryAlarm:
								returnValue = (int)SiaCode.NormalBurglaryAlarm;
								break;
							case Sia.GenericZoneAlarm:
								returnValue = (int)SiaCode.NormalUntypedZoneAlarm;
								break;
							case Sia.EmergencyAlarm:
								returnValue = (int)SiaCode.NormalMedicalAlarm;
								break;
							case Sia.PanicAlarm:
								returnValue = (int)SiaCode.NormalPanicAlarm;
								break;
							case Sia.HoldupAlarm:
								returnValue = (int)SiaCode.NormalHoldupAlarm;
								break;
						}
						break;
					}
				// The only SIA event accepted for a tamper input is AccessDevicedTamperAlarm; any
				// other gives 0.
				case MainCategory.Tamper:
					if (sia == Sia.AccessDevicedTamperAlarm)
					{
						returnValue = (int)SiaCode.TamperAlarm;
					}
					break;
				case MainCategory.InteriorPir:
					if (sia == Sia.BurglaryAlarm)
					{
						returnValue = (int)SiaCode.PirBurglaryAlarm;
					}
					break;
				case MainCategory.PerimeterPir:
					if (sia == Sia.BurglaryAlarm)
					{
						returnValue = (int)SiaCode.PirPerimeterBurglaryAlarm;
					}
					break;
				case MainCategory.Perimeter:
					if (sia == Sia.BurglaryAlarm)
					{
						returnValue = (int)SiaCode.PerimeterBurglaryAlarm;
					}
					break;
				case MainCategory.Vault:
					if (sia == Sia.BurglaryAlarm)
					{
						returnValue = (int)SiaCode.VaultBurglaryAlarm;
					}
					break;
				case MainCategory.Vibration:
					if (sia == Sia.BurglaryAlarm)
					{
						returnValue = (int)SiaCode.VibrationBurglaryAlarm;
					}
					break;
				case MainCategory.Shunt:
					if (sia == Sia.BurglaryAlarm)
					{
						returnValue = (int)SiaCode.ShuntBurglaryAlarm;
					}
					break;
				case MainCategory.Environmental:
					if (sia == Sia.GenericZoneAlarm)
					{
						returnValue = (int)SiaCode.EnvironmentalUntypedZoneAlarm;
					}
					break;
				case MainCategory.LockKeyswitch:
					if (sia == Sia.OpenCloseAlarm)
					{
						returnValue = (int)SiaCode.LockSetUnsetOpenClosed;
					}
					break;
				case MainCategory.Fire:
					{
						switch (sia)
						{
							case Sia.FireAlarm:
								returnValue = (int)SiaCode.FireFireAlarm;
								break;
							case Sia.FireSupervisoryAlarm:
								returnValue = (int)SiaCode.FireSupervisoryAlarm;
								break;
							case Sia.FireTroubleAlarm:
								returnValue = (int)SiaCode.FireFireTrouble;
								break;
						}
						break;
					}
				case MainCategory.Raid:
					if (sia == Sia.HoldupAlarm)
					{
						returnValue = (int)SiaCode.RaidHoldupAlarm;
					}
					break;
				case MainCategory.DayPending:
					if (sia == Sia.GenericZoneAlarm)
					{
						returnValue = (int)SiaCode.DayPendingUntypedZoneAlarm;
					}
					break;
			}

			// As with the CID table, categories without a case here, such as EntryExit, Auxiliary
			// and Other, return 0.
			return returnValue;
		}

		/// <summary>
		/// Reverse of the int-returning getContactId, chosen by overload when the second argument
		/// is a ContactIdCode. A pair not in the table gives ContactId.NotSet. For every listed
		/// category except the catch-all group at the end, the pairs are the same ones the forward
		/// table uses.
		/// </summary>
		private static ContactId getContactId(MainCategory category, ContactIdCode contactId)
		{
			// NotSet is what ToOpenSolrovia stores on the Input when the panel number does not fit
			// the input's category.
			var returnValue = ContactId.NotSet;

			switch (category)
			{
				case MainCategory.Normal:
					{
						switch (contactId)
						{
							case ContactIdCode.NormalBurglar:
								returnValue = ContactId.BurglarAlarm;
								break;
							case ContactIdCode.NormalGeneralAlarm:
								returnValue = ContactId.GeneralAlarm;
								break;
							case ContactIdCode.NormalMedical:
								returnValue = ContactId.MedicalAlarm;
								break;
							case ContactIdCode.NormalPanic:
								returnValue = ContactId.PanicAlarm;
								break;
							case ContactIdCode.NormalDuress:
								returnValue = ContactId.Duress;
								break;
							case ContactIdCode.NormalSilentBurglar:
								returnValue = ContactId.SilentBurglarAlarm;
								break;
						}
						break;
					}
				case MainCategory.Tamper:
					if (contactId == ContactIdCode.Tamper)
					{
						returnValue = ContactId.TamperAlarm;
					}
					break;
				case MainCategory.PerimeterPir:
					if (contactId == ContactIdCode.PirPerimeter)
					{
						returnValue = ContactId.PirPerimeterBurglaryAlarm;
					}
					break;
				case MainCategory.InteriorPir:
					if (contactId == ContactIdCode.PirInterior)
					{
						returnValue = ContactId.PirBurglaryAlarm;
					}
					break;
				case MainCategory.Perimeter:
					if (contactId == ContactIdCode.Perimeter)
					{
						returnValue = ContactId.PirPerimeterBurglaryAlarm;
					}
					break;
				case MainCategory.Environmental:
					{
						switch (contactId)
						{
							case ContactIdCode.EnvironmentalTwentyFourHourNonBurglar:
								returnValue = ContactId.TwentyFourHourNonBurglar;
								break;
							case ContactIdCode.EnvironmentalGasDetected:
								returnValue = ContactId.GasDetected;
								break;
							case ContactIdCode.EnvironmentalRefrigeration:
								returnValue = ContactId.Refrigeration;
								break;
							case ContactIdCode.EnvironmentalLossOfHeat:
								returnValue = ContactId.LossOfHeat;
								break;
							case ContactIdCode.EnvironmentalWaterLeak:
								returnValue = ContactId.WaterLeak;
								break;
							case ContactIdCode.EnvironmentalLowBottleGasLevel:
								returnValue = ContactId.LowBottleGasLevel;
								break;
							case ContactIdCode.EnvironmentalHighTemperature:
								returnValue = ContactId.HighTemperature;
								break;
							case ContactIdCode.EnvironmentalLowTemperature:
								returnValue = ContactId.LowTemperature;
								break;
							case ContactIdCode.EnvironmentalLossOfAirflow:
								returnValue = ContactId.LossOfAirflow;
								break;
							case ContactIdCode.EnvironmentalCarbonMonoxideDetected:
								returnValue = ContactId.CarbonMonoxideDetected;
								break;
							case ContactIdCode.EnvironmentalTankLevel:
								returnValue = ContactId.TankLevel;
								break;
						}
						break;
					}
				case MainCategory.Vault:
					{
						switch (contactId)
						{
							case ContactIdCode.VaultBurglar:
								returnValue = ContactId.BurglarAlarm;
								break;
							case ContactIdCode.VaultInterior:
								returnValue = ContactId.PirBurglaryAlarm;
								break;
						}
						break;
					}
				case MainCategory.Vibration:
					if (contactId == ContactIdCode.VibrationInterior)
					{
						returnValue = ContactId.PirBurglaryAlarm;
					}
					break;
				case MainCategory.Shunt:
					if (contactId == ContactIdCode.ShuntInterior)
					{
						returnValue = ContactId.PirBurglaryAlarm;
					}
					break;
				case MainCategory.LockKeyswitch:
					if (contactId == ContactIdCode.LockSetUnsetKeySwitchOpenClosed)
					{
						returnValue = ContactId.CheckSetUnsetKeySwitchOpenClosed;
					}
					break;
				case MainCategory.Fire:
					{
						switch (contactId)
						{
							case ContactIdCode.FireFireAlarm:
								returnValue = ContactId.FireAlarm;
								break;
							case ContactIdCode.FireSmoke:
								returnValue = ContactId.Smoke;
								break;
							case ContactIdCode.FireCombustion:
								returnValue = ContactId.Combustion;
								break;
							case ContactIdCode.FireWaterFlow:
								returnValue = ContactId.WaterFlow;
								break;
							case ContactIdCode.FireHeat:
								returnValue = ContactId.Heat;
								break;
							case ContactIdCode.FirePullStation:
								returnValue = ContactId.PullStation;
								break;
							case ContactIdCode.FireAirDuct:
								returnValue = ContactId.Duct;
								break;
							case ContactIdCode.FireFlame:
								returnValue = ContactId.Flame;
								break;
							case ContactIdCode.FireNearFire:
								returnValue = ContactId.NearFire;
								break;
							case ContactIdCode.FireSupervisoryAlarm:
								returnValue = ContactId.SupervisoryAlarm;
								break;
							case ContactIdCode.FireLowWater:
								returnValue = ContactId.LowWater;
								break;
							case ContactIdCode.FireLowCarbonDioxide:
								returnValue = ContactId.LowCarbonDioxide;
								break;
							case ContactIdCode.FireGateValveSensor:
								returnValue = ContactId.GateValveSensor;
								break;
							case ContactIdCode.FireLowWaterLevel:
								returnValue = ContactId.LowWaterLevel;
								break;
							case ContactIdCode.FirePumpActive:
								returnValue = ContactId.PumpActive;
								break;
							case ContactIdCode.FirePumpFailure:
								returnValue = ContactId.PumpFailure;
								break;
							case ContactIdCode.FireFireLoopTrouble:
								returnValue = ContactId.FireTrouble;
								break;
						}
						break;
					}
				case MainCategory.Raid:
					if (contactId == ContactIdCode.RaidSilent)
					{
						returnValue = ContactId.Silent;
					}
					break;
				case MainCategory.DayPending:
					if (contactId == ContactIdCode.DayPendingInterior)
					{
						returnValue = ContactId.PirBurglaryAlarm;
					}
					break;
				// These three categories give GenericAlarm whatever the number is. The forward
				// table has no case for them and yields 0. So an input in one of them goes out as
				// 0 and comes back as GenericAlarm, even if its ContactId was something else
				// before.
				case MainCategory.EntryExit:
				case MainCategory.Auxiliary:
				case MainCategory.Other:
					returnValue = ContactId.GenericAlarm;
					break;
			}

			// The result is either a table entry, GenericAlarm for the catch-all categories, or
			// NotSet.
			return returnValue;
		}

		/// <summary>
		/// Reverse of the int-returning getSia, chosen by overload when the second argument is a
		/// SiaCode. It returns default(Sia), the zero value of the enum, when the category and code
		/// pair is not listed.
		/// </summary>
		private static Sia getSia(MainCategory category, SiaCode sia)
		{
			// Because default(Sia) is zero, an unmatched pair later reads as unset in ToPelnoZo,
			// whose SIA branch runs only when SiaCode is above 0.
			var returnValue = default(Sia);

			switch (category)
			{
				case MainCategory.Normal:
					{
						switch (sia)
						{
							case SiaCode.NormalBurglaryAlarm:
								returnValue = Sia.BurglaryAlarm;
								break;
							case SiaCode.NormalUntypedZoneAlarm:
								returnValue = Sia.GenericZoneAlarm;
								break;
							case SiaCode.NormalMedicalAlarm:
								returnValue = Sia.EmergencyAlarm;
								break;
							case SiaCode.NormalPanicAlarm:
								returnValue = Sia.PanicAlarm;
								break;
							case SiaCode.NormalHoldupAlarm:
								returnValue = Sia.HoldupAlarm;
								break;
						}
						break;
					}
				case MainCategory.Tamper:
					if (sia == SiaCode.TamperAlarm)
					{
						returnValue = Sia.AccessDevicedTamperAlarm;
					}
					break;
				case MainCategory.InteriorPir:
					if (sia == SiaCode.PirBurglaryAlarm)
					{
						returnValue = Sia.BurglaryAlarm;
					}
					break;
				case MainCategory.PerimeterPir:
					if (sia == SiaCode.PirPerimeterBurglaryAlarm)
					{
						returnValue = Sia.BurglaryAlarm;
					}
					break;
				case MainCategory.Perimeter:
					if (sia == SiaCode.PerimeterBurglaryAlarm)
					{
						returnValue = Sia.BurglaryAlarm;
					}
					break;
				case MainCategory.Vault:
					if (sia == SiaCode.VaultBurglaryAlarm)
					{
						returnValue = Sia.BurglaryAlarm;
					}
					break;
				case MainCategory.Vibration:
					if (sia == SiaCode.VibrationBurglaryAlarm)
					{
						returnValue = Sia.BurglaryAlarm;
					}
					break;
				case MainCategory.Shunt:
					if (sia == SiaCode.ShuntBurglaryAlarm)
					{
						returnValue = Sia.BurglaryAlarm;
					}
					break;
				case MainCategory.Environmental:
					if (sia == SiaCode.EnvironmentalUntypedZoneAlarm)
					{
						returnValue = Sia.GenericZoneAlarm;
					}
					break;
				case MainCategory.LockKeyswitch:
					if (sia == SiaCode.LockSetUnsetOpenClosed)
					{
						returnValue = Sia.OpenCloseAlarm;
					}
					break;
				case MainCategory.Fire:
					{
						switch (sia)
						{
							case SiaCode.FireFireAlarm:
								returnValue = Sia.FireAlarm;
								break;
							case SiaCode.FireSupervisoryAlarm:
								returnValue = Sia.FireSupervisoryAlarm;
								break;
							case SiaCode.FireFireTrouble:
								returnValue = Sia.FireTroubleAlarm;
								break;
						}
						break;
					}
				case MainCategory.Raid:
					if (sia == SiaCode.RaidHoldupAlarm)
					{
						returnValue = Sia.HoldupAlarm;
					}
					break;
				case MainCategory.DayPending:
					if (sia == SiaCode.DayPendingUntypedZoneAlarm)
					{
						returnValue = Sia.GenericZoneAlarm;
					}
					break;
				// As in the CID reverse table, these categories give GenericAlarm for any code,
				// including the 0 that the forward getSia produces for them.
				case MainCategory.EntryExit:
				case MainCategory.Auxiliary:
				case MainCategory.Other:
					returnValue = Sia.GenericAlarm;
					break;
			}

			// The result is a listed Sia value, GenericAlarm for the catch-all categories, or the
			// zero default when nothing matched.
			return returnValue;

		}
		#endregion
	}
}
