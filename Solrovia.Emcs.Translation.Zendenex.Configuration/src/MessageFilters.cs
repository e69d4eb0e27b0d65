/*
 * Exposes a fixed 17-byte message filter configuration block as named boolean switches plus a
 * numeric account. The byte array is handed to ObjectBase, and every property reads or writes it
 * through four private helpers. These helpers turn a FieldIndicies value into a byte index and a
 * FieldMasks value into a bit mask within that byte, then call the base class's GetField,
 * SetField, GetBooleanField or SetBooleanField. Bytes 1 to 13 hold up to eight flags each, and
 * bytes 14 and 15 hold the lower sixteen bits of Account. Byte 16 is shared between four flags in
 * its low bits and the top part of Account in its upper nibble, so Account's setter reads that
 * byte before writing it back.
 */
using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration {

/// <summary>
/// Represents the Message Filter configuration object
/// </summary>
public sealed class MessageFilters : ObjectBase {
	#region Constructors

	/// <summary>
	/// Builds a new zero-filled array of exactly 17 bytes, so the length check in the other
	/// constructor always passes for this path.
	/// </summary>
	public MessageFilters() : this(new byte[17]) {}

	/// <summary>
	/// Wraps an existing block, passing it to ObjectBase together with
	/// ConfigurationType.MessageFilters and 0. A constructor initializer runs before the
	/// constructor body, so the base constructor receives the array before the null and length
	/// checks below are made.
	/// </summary>
	public MessageFilters(byte[] configurationData) : 
	base(ConfigurationType.MessageFilters, 0, configurationData) {
		// A null array is rejected with ArgumentNullException naming the configurationData
		// parameter.
		if (configurationData == null)			
			throw new ArgumentNullException("configurationData");
		// Any length other than exactly 17 is rejected, so a 16-byte or an 18-byte array fails
		// with the message "17 bytes are expected". The highest index any property below touches
		// is 0x10, which is 16, the last byte of a 17-byte array.
		if (configurationData.Length != 17)
			throw new ArgumentOutOfRangeException("configurationData", 
				System.Convert.ToString(17) + " bytes are expected");
	}
	#endregion
	#region Helper Functions

	/// <summary>
	/// Maps each setting to the byte that holds it. C# lets several names share one value, so each
	/// run of names with the same number marks one byte: 0x01 through 0x0d carry flags, 0x0e starts
	/// the two Account bytes, and 0x10 holds the last four flags. Members with equal values compare
	/// equal, so any name in a run selects the same byte, and the properties below use only the
	/// first name of each run as the index.
	/// </summary>
	private enum FieldIndicies {
		/// <summary>
		/// Byte 1 holds these eight flags; their bit positions are the FieldMasks entries of the
		/// same names, 0x01 up to 0x80 in listed order.
		/// </summary>
		ReportExternalPointIsolates		    = 0x01,
		ReportTampers					    = 0x01,
		ReportTamperIsolates			    = 0x01,
		ReportOffLines					    = 0x01,
		ReportOfflineIsolates			    = 0x01,
		ReportGeneralFailure			    = 0x01,
		ReportACFailure					    = 0x01,
		ReportBatteryLows				    = 0x01,
		/// <summary>
		/// Byte 2 starts here; again eight names share one index and differ only by mask.
		/// </summary>
		ReportCameraFilmAlarms			    = 0x02,
		ReportOutputAlarms				    = 0x02,
		ReportOutputIsolates			    = 0x02,
		ReportReminderAlarms			    = 0x02,
		ReportControllerRestarts		    = 0x02,
		ReportControllerAlarmBufferOverflow	= 0x02,
		ReportControllerDialupTestPassed	= 0x02,
		ReportControllerDialupTestFailed	= 0x02,
        /// <summary>
        /// Byte 3 starts here, with eight names on index 0x03.
        /// </summary>
        ReportControllerDayTestPassed		= 0x03,
        ReportControllerDayTestFailed		= 0x03,
        ReportControllerNightTestPassed 	= 0x03,
        ReportControllerNightTestFailed		= 0x03,
        ReportInvalidIdOrPin				= 0x03,
        ReportAccessOutsideHours			= 0x03,
        ReportPirArmed						= 0x03,
        ReportPirIsolated					= 0x03,
		/// <summary>
		/// Byte 4 starts here; from this point each later run of eight names moves the index up by
		/// one.
		/// </summary>
		ReportFinalSetToNightNotReceived	= 0x04,
		ReportFilmReplaced					= 0x04,
		ReportEepromError					= 0x04,
		ReportGeneralStatusReport			= 0x04,
		ReportCannotChangeMode				= 0x04,
		ReportInvalidDateTime				= 0x04,
		ReportSecondAlert					= 0x04,
		ReportPerimeterBAutoSetTime			= 0x04,
		ReportPerimeterBAutoUnsetTime		= 0x05,
		ReportDetectorsInTest				= 0x05,
		ReportVaultVibrationInTest			= 0x05,
		ReportServiceVibrationInTest		= 0x05,
		ReportExitBypassAlarm				= 0x05,
		ReportPersonalAttackAlarmDuringFailure	= 0x05,
		ReportOtherAlarmDuringFailure			= 0x05,
		ReportSystemNotReset					= 0x05,
		ReportAlarmPanelRestart             	= 0x06,
		ReportOpenByUser                    	= 0x06,
		ReportCloseByUser                   	= 0x06,
		ReportDuressOpenByUser              	= 0x06,
		ReportDuressCloseByUser             	= 0x06,
		ReportAreaOpenByUser                	= 0x06,
		ReportAreaCloseByUser               	= 0x06,
		ReportLateWorkingOnPremises         	= 0x06,
		ReportLateWorkingInVault					= 0x07,
		ReportLateToOpen							= 0x07,
		ReportLateToClose							= 0x07,
		ReportGeneralLogOn							= 0x07,
		ReportTestMode								= 0x07,
		ReportProgramIdMode							= 0x07,
		ReportProgramClosingTimeMode				= 0x07,
		ReportSystemResetAlarmCancel				= 0x07,
		ReportEngineeringMode						= 0x08,
		ReportRestrictedAccessMode					= 0x08,
		ReportMaintenanceMode						= 0x08,
		ReportCleanerMode							= 0x08,
		ReportInternalCleanerMode					= 0x08,
		ReportExternalCleanerMode					= 0x08,
		ReportAtmMode								= 0x08,
		ReportInternalAtmMode						= 0x08,
		ReportExternalAtmMode						= 0x09,
		ReportSonalertMute							= 0x09,
		ReportResetFilmFrames						= 0x09,
		ReportPartialSystemReset					= 0x09,
		ReportDuressMode							= 0x09,
		ReportManagementMode						= 0x09,
		ReportReturnedToDayMode						= 0x09,
		ReportAuxiliaryAtmMode						= 0x09,
		/// <summary>
		/// Byte 10 starts here; the value 0x0a is hexadecimal for 10.
		/// </summary>
		ReportForcedZoneWindowMode					= 0x0a,
		ReportArmingStationMenuMode					= 0x0a,
		ReportCourierMode							= 0x0a,
		ReportConfigChanged							= 0x0a,
		ReportFinalSetAtNight						= 0x0a,
		ReportOpeningProcedureAmbush				= 0x0a,
		ReportEepromUpdated							= 0x0a,
		ReportInternalAlarmIsolatedAtModeChange		= 0x0a,
		ReportTestModeTimeoutWarning				= 0x0b,
		ReportExtendedLateWork						= 0x0b,
		ReportOutOfHoursAccess						= 0x0b,
		ReportGuardMode								= 0x0b,
		ReportAuxiliaryAccessMode1					= 0x0b,
		ReportAuxiliaryAccessMode2					= 0x0b,
		ReportEngineeringLockoutMode				= 0x0b,
		ReportViewLogMode							= 0x0b,
		ReportFireTestMode							= 0x0c,
		ReportDoorAjarAlarms						= 0x0c,
		ReportDoorForcedAlarms						= 0x0c,
		ReportDoorTroubleAlarms						= 0x0c,
		ReportDoorStrikeAlarms						= 0x0c,
		ReportDoorActivateAlarms					= 0x0c,
		ReportCardValid								= 0x0c,
		ReportCardExpired							= 0x0c,
		/// <summary>
		/// Byte 13 starts here and has seven names, so its run is one shorter than the runs above.
		/// </summary>
		ReportCardBlocked							= 0x0d,
		ReportCardNotProgrammed						= 0x0d,
		ReportCardInvalidDateTime					= 0x0d,
		ReportCardPassback							= 0x0d,
		ReportOtherCardMessages						= 0x0d,
		ReportFilterAlarms							= 0x0d,
		ReportFilterResets							= 0x0d,
		/// <summary>
		/// Only the first Account byte is named. The Account property reaches the byte after it,
		/// 0x0f, by adding 1 to this value, which is why no name here uses 0x0f.
		/// </summary>
		Account										= 0x0e,
		/// <summary>
		/// Byte 0x10 is shared: these four flags use its low bits, while its upper nibble belongs
		/// to Account.
		/// </summary>
		AreaNumberStartFrom1						= 0x10,
		ReportAsSupervisory							= 0x10,
		EnableTranSenderOperation					= 0x10,
		SiaFormat									= 0x10
	}

	/// <summary>
	/// Gives the bit within its byte for each setting, repeating the eight single-bit values 0x01
	/// to 0x80 for every byte and ending with only four low bits for byte 0x10. The properties use
	/// the eight names of the first byte as generic bit names for every byte, so
	/// FieldMasks.ReportTampers simply means bit 0x02 wherever it appears.
	/// </summary>
	private enum FieldMasks {
		ReportExternalPointIsolates		    = 0x01,
		ReportTampers					    = 0x02,
		ReportTamperIsolates			    = 0x04,
		ReportOffLines					    = 0x08,
		ReportOfflineIsolates			    = 0x10,
		ReportGeneralFailure			    = 0x20,
		ReportACFailure					    = 0x40,
		ReportBatteryLows				    = 0x80,
		/// <summary>
		/// Byte 2's masks restart at 0x01, so FieldMasks.ReportCameraFilmAlarms equals
		/// FieldMasks.ReportExternalPointIsolates and the two names can stand for each other.
		/// </summary>
		ReportCameraFilmAlarms			    = 0x01,
		ReportOutputAlarms				    = 0x02,
		ReportOutputIsolates			    = 0x04,
		ReportReminderAlarms			    = 0x08,
		ReportControllerRestarts		    = 0x10,
		ReportControllerAlarmBufferOverflow	= 0x20,
		ReportControllerDialupTestPassed	= 0x40,
		ReportControllerDialupTestFailed	= 0x80,
        ReportControllerDayTestPassed		= 0x01,
        ReportControllerDayTestFailed		= 0x02,
        ReportControllerNightTestPassed 	= 0x04,
        ReportControllerNightTestFailed		= 0x08,
        ReportInvalidIdOrPin				= 0x10,
        ReportAccessOutsideHours			= 0x20,
        ReportPirArmed						= 0x40,
        ReportPirIsolated					= 0x80,
		ReportFinalSetToNightNotReceived	= 0x01,
		ReportFilmReplaced					= 0x02,
		ReportEepromError					= 0x04,
		ReportGeneralStatusReport			= 0x08,
		ReportCannotChangeMode				= 0x10,
		ReportInvalidDateTime				= 0x20,
		ReportSecondAlert					= 0x40,
		ReportPerimeterBAutoSetTime			= 0x80,
		ReportPerimeterBAutoUnsetTime		= 0x01,
		ReportDetectorsInTest				= 0x02,
		ReportVaultVibrationInTest			= 0x04,
		ReportServiceVibrationInTest		= 0x08,
		ReportExitBypassAlarm				= 0x10,
		ReportPersonalAttackAlarmDuringFailure	= 0x20,
		ReportOtherAlarmDuringFailure			= 0x40,
		ReportSystemNotReset					= 0x80,
		ReportAlarmPanelRestart             = 0x01,
		ReportOpenByUser                    = 0x02,
		ReportCloseByUser                   = 0x04,
		ReportDuressOpenByUser              = 0x08,
		ReportDuressCloseByUser             = 0x10,
		ReportAreaOpenByUser                = 0x20,
		ReportAreaCloseByUser               = 0x40,
		ReportLateWorkingOnPremises         = 0x80,
		ReportLateWorkingInVault					= 0x01,
		ReportLateToOpen							= 0x02,
		ReportLateToClose							= 0x04,
		ReportGeneralLogOn							= 0x08,
		ReportTestMode								= 0x10,
		ReportProgramIdMode							= 0x20,
		ReportProgramClosingTimeMode				= 0x40,
		ReportSystemResetAlarmCancel				= 0x80,
		ReportEngineeringMode						= 0x01,
		ReportRestrictedAccessMode					= 0x02,
		ReportMaintenanceMode						= 0x04,
		ReportCleanerMode							= 0x08,
		ReportInternalCleanerMode					= 0x10,
		ReportExternalCleanerMode					= 0x20,
		ReportAtmMode								= 0x40,
		ReportInternalAtmMode						= 0x80,
		ReportExternalAtmMode						= 0x01,
		ReportSonalertMute							= 0x02,
		ReportResetFilmFrames						= 0x04,
		ReportPartialSystemReset					= 0x08,
		ReportDuressMode							= 0x10,
		ReportManagementMode						= 0x20,
		ReportReturnedToDayMode						= 0x40,
		ReportAuxiliaryAtmMode						= 0x80,
		ReportForcedZoneWindowMode					= 0x01,
		ReportArmingStationMenuMode					= 0x02,
		ReportCourierMode							= 0x04,
		ReportConfigChanged							= 0x08,
		ReportFinalSetAtNight						= 0x10,
		ReportOpeningProcedureAmbush				= 0x20,
		ReportEepromUpdated							= 0x40,
		ReportInternalAlarmIsolatedAtModeChange		= 0x80,
		ReportTestModeTimeoutWarning				= 0x01,
		ReportExtendedLateWork						= 0x02,
		ReportOutOfHoursAccess						= 0x04,
		ReportGuardMode								= 0x08,
		ReportAuxiliaryAccessMode1					= 0x10,
		ReportAuxiliaryAccessMode2					= 0x20,
		ReportEngineeringLockoutMode				= 0x40,
		ReportViewLogMode							= 0x80,
		ReportFireTestMode							= 0x01,
		ReportDoorAjarAlarms						= 0x02,
		ReportDoorForcedAlarms						= 0x04,
		ReportDoorTroubleAlarms						= 0x08,
		ReportDoorStrikeAlarms						= 0x10,
		ReportDoorActivateAlarms					= 0x20,
		ReportCardValid								= 0x40,
		ReportCardExpired							= 0x80,
		ReportCardBlocked							= 0x01,
		ReportCardNotProgrammed						= 0x02,
		ReportCardInvalidDateTime					= 0x04,
		ReportCardPassback							= 0x08,
		ReportOtherCardMessages						= 0x10,
		ReportFilterAlarms							= 0x20,
		ReportFilterResets							= 0x40,
		/// <summary>
		/// These four masks stay within 0x0F, below the upper nibble of byte 0x10 that Account
		/// uses.
		/// </summary>
		AreaNumberStartFrom1						= 0x01,
		ReportAsSupervisory							= 0x02,
		EnableTranSenderOperation					= 0x04,
		SiaFormat									= 0x08
	}

	/// <summary>
	/// Casts the index to int and the mask to byte and forwards both to ObjectBase.GetBooleanField.
	/// Only the numeric values reach the base class, so the enum names chosen by a caller make no
	/// difference as long as their values match.
	/// </summary>
	private bool getBoolField(FieldIndicies index, FieldMasks mask) {
		return GetBooleanField((int) index, (byte) mask);
	}

	/// <summary>
	/// Reads a whole byte at the given index; only Account uses it, to join several bytes into one
	/// number.
	/// </summary>
	private byte getField(FieldIndicies index) {
		return GetField((int) index);
	}
	
	/// <summary>
	/// Writes a whole byte at the given index; Account calls it for bytes 0x0e, 0x0f and 0x10.
	/// </summary>
	private void setField(FieldIndicies index, byte value) {
		SetField((int) index, value);
	}

	/// <summary>
	/// Forwards to ObjectBase.SetBooleanField with the same int and byte casts as getBoolField; the
	/// value argument sits between index and mask here, while the getter takes only index and mask.
	/// </summary>
	private void setBoolField(FieldIndicies index, bool value, FieldMasks mask) {
		SetBooleanField((int) index, value, (byte) mask);
	}
	#endregion	

	#region Public Properties 

	/// <summary>
	/// Byte 1, bit 0x01. Every flag property below follows this pattern: its getter and setter pass
	/// the same index and the same mask, so a value written is read back from the same bit.
	/// </summary>
	public bool ReportExternalPointIsolates {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates, 
			            FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, 
			           value, FieldMasks.ReportExternalPointIsolates);	}
	}

	/// <summary>
	/// Byte 1, bit 0x02; the index is named after the first flag of the byte, which has the same
	/// value as FieldIndicies.ReportTampers.
	/// </summary>
	public bool ReportTampers {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 1, bit 0x04.
	/// </summary>
	public bool ReportTamperIsolates {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates,
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 1, bit 0x08.
	/// </summary>
	public bool ReportOffLines {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates,
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 1, bit 0x10.
	/// </summary>
	public bool ReportOfflineIsolates {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 1, bit 0x20.
	/// </summary>
	public bool ReportGeneralFailure {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 1, bit 0x40.
	/// </summary>
	public bool ReportACFailure {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 1, bit 0x80, the highest bit; the eight properties from ReportExternalPointIsolates to
	/// here cover every bit of byte 1.
	/// </summary>
	public bool ReportBatteryLows {
		get { return getBoolField(FieldIndicies.ReportExternalPointIsolates, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportExternalPointIsolates, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 2, bit 0x01. The mask named ReportExternalPointIsolates is 0x01, the same value as
	/// FieldMasks.ReportCameraFilmAlarms, so this reads and writes bit 0x01 of byte 2, not of byte
	/// 1.
	/// </summary>
	public bool ReportCameraFilmAlarms {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 2, bit 0x02, matching FieldMasks.ReportOutputAlarms.
	/// </summary>
	public bool ReportOutputAlarms {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 2, bit 0x04.
	/// </summary>
	public bool ReportOutputIsolates {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms,
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 2, bit 0x08.
	/// </summary>
	public bool ReportReminderAlarms {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms,
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 2, bit 0x10.
	/// </summary>
	public bool ReportControllerRestarts {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms,
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 2, bit 0x20.
	/// </summary>
	public bool ReportControllerAlarmBufferOverflow {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 2, bit 0x40.
	/// </summary>
	public bool ReportControllerDialupTestPassed {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms,
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 2, bit 0x80, the last flag of byte 2.
	/// </summary>
	public bool ReportControllerDialupTestFailed {
		get { return getBoolField(FieldIndicies.ReportCameraFilmAlarms,
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportCameraFilmAlarms, value,
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 3, bit 0x01; FieldIndicies.ReportControllerDayTestPassed is 0x03 and is the index for
	/// all eight flags of this byte.
	/// </summary>
	public bool ReportControllerDayTestPassed {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 3, bit 0x02.
	/// </summary>
	public bool ReportControllerDayTestFailed {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 3, bit 0x04.
	/// </summary>
	public bool ReportControllerNightTestPassed {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 3, bit 0x08.
	/// </summary>
	public bool ReportControllerNightTestFailed {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed,
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value,
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 3, bit 0x10, the same value as FieldMasks.ReportInvalidIdOrPin.
	/// </summary>
	public bool ReportInvalidIdOrPin {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 3, bit 0x20.
	/// </summary>
	public bool ReportAccessOutsideHours {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 3, bit 0x40.
	/// </summary>
	public bool ReportPirArmed {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 3, bit 0x80, the last flag of byte 3.
	/// </summary>
	public bool ReportPirIsolated {
		get { return getBoolField(FieldIndicies.ReportControllerDayTestPassed, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportControllerDayTestPassed, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 4, bit 0x01; this property and the next seven share index 0x04 and step through masks
	/// 0x01 to 0x80 in turn.
	/// </summary>
	public bool ReportFinalSetToNightNotReceived {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 4, bit 0x02.
	/// </summary>
	public bool ReportFilmReplaced {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 4, bit 0x04.
	/// </summary>
	public bool ReportEepromError {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 4, bit 0x08.
	/// </summary>
	public bool ReportGeneralStatusReport {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value,
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 4, bit 0x10.
	/// </summary>
	public bool ReportCannotChangeMode {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value,
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 4, bit 0x20.
	/// </summary>
	public bool ReportInvalidDateTime {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value,
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 4, bit 0x40.
	/// </summary>
	public bool ReportSecondAlert {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived,
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 4, bit 0x80; the next property moves on to byte 5.
	/// </summary>
	public bool ReportPerimeterBAutoSetTime {
		get { return getBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportFinalSetToNightNotReceived, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 5, bit 0x01; FieldIndicies.ReportPerimeterBAutoUnsetTime is 0x05 and serves as the
	/// index for this byte's eight flags.
	/// </summary>
	public bool ReportPerimeterBAutoUnsetTime {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value,
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 5, bit 0x02.
	/// </summary>
	public bool ReportDetectorsInTest {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 5, bit 0x04.
	/// </summary>
	public bool ReportVaultVibrationInTest {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime,
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 5, bit 0x08.
	/// </summary>
	public bool ReportServiceVibrationInTest {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 5, bit 0x10.
	/// </summary>
	public bool ReportExitBypassAlarm {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value,
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 5, bit 0x20, the same value as FieldMasks.ReportPersonalAttackAlarmDuringFailure.
	/// </summary>
	public bool ReportPersonalAttackAlarmDuringFailure {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime,
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 5, bit 0x40.
	/// </summary>
	public bool ReportOtherAlarmDuringFailure {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 5, bit 0x80, the last flag of byte 5.
	/// </summary>
	public bool ReportSystemNotReset {
		get { return getBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportPerimeterBAutoUnsetTime, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 6, bit 0x01; FieldIndicies.ReportAlarmPanelRestart is 0x06 and indexes this byte's
	/// eight flags.
	/// </summary>
	public bool ReportAlarmPanelRestart {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 6, bit 0x02.
	/// </summary>
	public bool ReportOpenByUser {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 6, bit 0x04.
	/// </summary>
	public bool ReportCloseByUser {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 6, bit 0x08.
	/// </summary>
	public bool ReportDuressOpenByUser {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 6, bit 0x10.
	/// </summary>
	public bool ReportDuressCloseByUser {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 6, bit 0x20.
	/// </summary>
	public bool ReportAreaOpenByUser {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 6, bit 0x40.
	/// </summary>
	public bool ReportAreaCloseByUser {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 6, bit 0x80, the last flag of byte 6.
	/// </summary>
	public bool ReportLateWorkingOnPremises {
		get { return getBoolField(FieldIndicies.ReportAlarmPanelRestart, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportAlarmPanelRestart, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 7, bit 0x01; FieldIndicies.ReportLateWorkingInVault is 0x07 and indexes this byte's
	/// eight flags.
	/// </summary>
	public bool ReportLateWorkingInVault {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 7, bit 0x02.
	/// </summary>
	public bool ReportLateToOpen {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 7, bit 0x04.
	/// </summary>
	public bool ReportLateToClose {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 7, bit 0x08.
	/// </summary>
	public bool ReportGeneralLogOn {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 7, bit 0x10, the same value as FieldMasks.ReportTestMode.
	/// </summary>
	public bool ReportTestMode {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 7, bit 0x20.
	/// </summary>
	public bool ReportProgramIdMode {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 7, bit 0x40.
	/// </summary>
	public bool ReportProgramClosingTimeMode {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 7, bit 0x80, the last flag of byte 7.
	/// </summary>
	public bool ReportSystemResetAlarmCancel {
		get { return getBoolField(FieldIndicies.ReportLateWorkingInVault, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportLateWorkingInVault, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 8, bit 0x01; FieldIndicies.ReportEngineeringMode is 0x08 and indexes this byte's eight
	/// flags.
	/// </summary>
	public bool ReportEngineeringMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 8, bit 0x02.
	/// </summary>
	public bool ReportRestrictedAccessMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 8, bit 0x04.
	/// </summary>
	public bool ReportMaintenanceMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 8, bit 0x08.
	/// </summary>
	public bool ReportCleanerMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 8, bit 0x10.
	/// </summary>
	public bool ReportInternalCleanerMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 8, bit 0x20.
	/// </summary>
	public bool ReportExternalCleanerMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 8, bit 0x40.
	/// </summary>
	public bool ReportAtmMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 8, bit 0x80, the last flag of byte 8.
	/// </summary>
	public bool ReportInternalAtmMode {
		get { return getBoolField(FieldIndicies.ReportEngineeringMode, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportEngineeringMode, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 9, bit 0x01; FieldIndicies.ReportExternalAtmMode is 0x09 and indexes this byte's eight
	/// flags.
	/// </summary>
	public bool ReportExternalAtmMode {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 9, bit 0x02.
	/// </summary>
	public bool ReportSonalertMute {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 9, bit 0x04.
	/// </summary>
	public bool ReportResetFilmFrames {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 9, bit 0x08.
	/// </summary>
	public bool ReportPartialSystemReset {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 9, bit 0x10.
	/// </summary>
	public bool ReportDuressMode {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 9, bit 0x20.
	/// </summary>
	public bool ReportManagementMode {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 9, bit 0x40.
	/// </summary>
	public bool ReportReturnedToDayMode {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value,
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 9, bit 0x80, the last flag of byte 9.
	/// </summary>
	public bool ReportAuxiliaryAtmMode {
		get { return getBoolField(FieldIndicies.ReportExternalAtmMode, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportExternalAtmMode, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 10, bit 0x01; FieldIndicies.ReportForcedZoneWindowMode is 0x0a and indexes this byte's
	/// eight flags.
	/// </summary>
	public bool ReportForcedZoneWindowMode {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 10, bit 0x02.
	/// </summary>
	public bool ReportArmingStationMenuMode {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 10, bit 0x04.
	/// </summary>
	public bool ReportCourierMode {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 10, bit 0x08, the same value as FieldMasks.ReportConfigChanged.
	/// </summary>
	public bool ReportConfigChanged {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 10, bit 0x10.
	/// </summary>
	public bool ReportFinalSetAtNight {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 10, bit 0x20.
	/// </summary>
	public bool ReportOpeningProcedureAmbush {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 10, bit 0x40.
	/// </summary>
	public bool ReportEepromUpdated {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 10, bit 0x80, the last flag of byte 10.
	/// </summary>
	public bool ReportInternalAlarmIsolatedAtModeChange {
		get { return getBoolField(FieldIndicies.ReportForcedZoneWindowMode, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportForcedZoneWindowMode, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 11, bit 0x01; FieldIndicies.ReportTestModeTimeoutWarning is 0x0b and indexes this
	/// byte's eight flags.
	/// </summary>
	public bool ReportTestModeTimeoutWarning {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning,
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 11, bit 0x02.
	/// </summary>
	public bool ReportExtendedLateWork {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 11, bit 0x04.
	/// </summary>
	public bool ReportOutOfHoursAccess {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 11, bit 0x08.
	/// </summary>
	public bool ReportGuardMode {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 11, bit 0x10.
	/// </summary>
	public bool ReportAuxiliaryAccessMode1 {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning,
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 11, bit 0x20.
	/// </summary>
	public bool ReportAuxiliaryAccessMode2 {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 11, bit 0x40.
	/// </summary>
	public bool ReportEngineeringLockoutMode {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning,
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 11, bit 0x80, the last flag of byte 11.
	/// </summary>
	public bool ReportViewLogMode {
		get { return getBoolField(FieldIndicies.ReportTestModeTimeoutWarning, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportTestModeTimeoutWarning, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 12, bit 0x01; FieldIndicies.ReportFireTestMode is 0x0c and indexes this byte's eight
	/// flags.
	/// </summary>
	public bool ReportFireTestMode {
		get { return getBoolField(FieldIndicies.ReportFireTestMode,
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 12, bit 0x02.
	/// </summary>
	public bool ReportDoorAjarAlarms {
		get { return getBoolField(FieldIndicies.ReportFireTestMode, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 12, bit 0x04. Traced through: index FieldIndicies.ReportFireTestMode is 0x0c, and mask
	/// FieldMasks.ReportTamperIsolates is 0x04, the same value FieldMasks.ReportDoorForcedAlarms
	/// lists, so getBoolField passes (12, 0x04) to the base class.
	/// </summary>
	public bool ReportDoorForcedAlarms {
		get { return getBoolField(FieldIndicies.ReportFireTestMode, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 12, bit 0x08.
	/// </summary>
	public bool ReportDoorTroubleAlarms {
		get { return getBoolField(FieldIndicies.ReportFireTestMode, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value,
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 12, bit 0x10.
	/// </summary>
	public bool ReportDoorStrikeAlarms {
		get { return getBoolField(FieldIndicies.ReportFireTestMode,
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 12, bit 0x20.
	/// </summary>
	public bool ReportDoorActivateAlarms {
		get { return getBoolField(FieldIndicies.ReportFireTestMode, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 12, bit 0x40.
	/// </summary>
	public bool ReportCardValid {
		get { return getBoolField(FieldIndicies.ReportFireTestMode, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Byte 12, bit 0x80, the last flag of byte 12.
	/// </summary>
	public bool ReportCardExpired {
		get { return getBoolField(FieldIndicies.ReportFireTestMode, 
			FieldMasks.ReportBatteryLows); }
		set { setBoolField(FieldIndicies.ReportFireTestMode, value, 
			FieldMasks.ReportBatteryLows); }
	}

	/// <summary>
	/// Byte 13, bit 0x01; FieldIndicies.ReportCardBlocked is 0x0d and indexes this byte's flags.
	/// </summary>
	public bool ReportCardBlocked {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value, 
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 13, bit 0x02.
	/// </summary>
	public bool ReportCardNotProgrammed {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 13, bit 0x04.
	/// </summary>
	public bool ReportCardInvalidDateTime {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 13, bit 0x08.
	/// </summary>
	public bool ReportCardPassback {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value, 
			FieldMasks.ReportOffLines); }
	}

	/// <summary>
	/// Byte 13, bit 0x10.
	/// </summary>
	public bool ReportOtherCardMessages {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportOfflineIsolates); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value, 
			FieldMasks.ReportOfflineIsolates); }
	}

	/// <summary>
	/// Byte 13, bit 0x20.
	/// </summary>
	public bool ReportFilterAlarms {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportGeneralFailure); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value,
			FieldMasks.ReportGeneralFailure); }
	}

	/// <summary>
	/// Byte 13, bit 0x40, the last flag before the Account bytes.
	/// </summary>
	public bool ReportFilterResets {
		get { return getBoolField(FieldIndicies.ReportCardBlocked, 
			FieldMasks.ReportACFailure); }
		set { setBoolField(FieldIndicies.ReportCardBlocked, value, 
			FieldMasks.ReportACFailure); }
	}

	/// <summary>
	/// Joins three stored pieces into one number: byte 0x0e is bits 8 to 15, byte 0x0f is bits 0 to
	/// 7, and the upper nibble of byte 0x10 is bits 16 to 19. For example, bytes 0x23 and 0x45 with
	/// a nibble of 0x1 give 0x12345, and setting 0x12345 stores those same three pieces.
	/// </summary>
	public long Account {
		get { 
			long account = 0;
			// The low byte comes from index 0x0f, reached as Account+1 because no enum name has
			// that value.
			account  = getField(FieldIndicies.Account+1);
			// The high byte comes from index 0x0e; the byte is promoted to int before the shift,
			// so 0x23 becomes 0x2300 instead of losing its bits, and is added to the low byte.
			account += getField(FieldIndicies.Account) << 8;
			// Byte 0x10 also holds the four flags below; only its upper nibble is part of the
			// account.
			byte value = getField(FieldIndicies.AreaNumberStartFrom1);
			// The nibble becomes bits 16 and up, so a nibble of 0x1 adds 0x10000 to the sixteen
			// bits read above.
			account += BytePacker.GetUpperNibble(value) << 16;
			return account; 
		}
		set{
			// Bits 8 to 15 go to byte 0x0e, and the mask keeps just that one byte, so 0x12345
			// stores 0x23 here.
			setField(FieldIndicies.Account, (byte)((value >> 8) & 0xFF));
			// Bits 0 to 7 go to byte 0x0f, so 0x12345 stores 0x45 here.
			setField(FieldIndicies.Account + 1, (byte)(value & 0xFF));
			// Byte 0x10 is read first so that its current flag bits are handed to SetUpperNibble
			// along with the new nibble.
			byte field = getField(FieldIndicies.AreaNumberStartFrom1);
			// The value is shifted down by sixteen and cast to a byte, 0x01 for 0x12345, and
			// placed in the upper nibble of the byte just read.
			field = BytePacker.SetUpperNibble(field, (byte)(value >> 16));
			// Writes the combined byte back; this has to follow the read above, because writing
			// only a new nibble would replace the AreaNumberStartFrom1, ReportAsSupervisory,
			// EnableTranSenderOperation and SiaFormat bits.
			setField(FieldIndicies.AreaNumberStartFrom1, field);
		}
	}

	/// <summary>
	/// Byte 0x10, bit 0x01, in the low nibble of the byte whose upper nibble holds the top of
	/// Account; the mask has the same value as FieldMasks.AreaNumberStartFrom1.
	/// </summary>
	public bool AreaNumberStartFrom1 {
		get { return getBoolField(FieldIndicies.AreaNumberStartFrom1, 
			FieldMasks.ReportExternalPointIsolates); }
		set { setBoolField(FieldIndicies.AreaNumberStartFrom1, value,
			FieldMasks.ReportExternalPointIsolates); }
	}

	/// <summary>
	/// Byte 0x10, bit 0x02, the same value as FieldMasks.ReportAsSupervisory.
	/// </summary>
	public bool ReportAsSupervisory {
		get { return getBoolField(FieldIndicies.AreaNumberStartFrom1,
			FieldMasks.ReportTampers); }
		set { setBoolField(FieldIndicies.AreaNumberStartFrom1, value, 
			FieldMasks.ReportTampers); }
	}

	/// <summary>
	/// Byte 0x10, bit 0x04, the same value as FieldMasks.EnableTranSenderOperation.
	/// </summary>
	public bool EnableTranSenderOperation {
		get { return getBoolField(FieldIndicies.AreaNumberStartFrom1, 
			FieldMasks.ReportTamperIsolates); }
		set { setBoolField(FieldIndicies.AreaNumberStartFrom1, value, 
			FieldMasks.ReportTamperIsolates); }
	}

	/// <summary>
	/// Byte 0x10, bit 0x08, the highest flag bit in this byte; bit 0x10 and above belong to the
	/// Account nibble, so the four flags and Account never share a bit.
	/// </summary>
	public bool SiaFormat {
		get { return getBoolField(FieldIndicies.AreaNumberStartFrom1, 
			FieldMasks.ReportOffLines); }
		set { setBoolField(FieldIndicies.AreaNumberStartFrom1, value, 
			FieldMasks.ReportOffLines); }
	}
	#endregion
}
}
