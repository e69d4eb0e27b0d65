/*
 * Lists the modem types a port can use, numbered 0 to 24 without gaps and then 252 to 255.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.Enums
{
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Defines the ModemTypeOption enum.
	/// </summary>
	public enum ModemTypeOption
	{
		NoModem = 0,
		SmartModem = 1,
		AutoModem = 2,
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Falcom")]
		FalcomGsmModem = 3,
		GsmData = 4,
		Quincraft = 5,
		DataplexV23Modem = 6,
		DataplexV34Modem = 7,
		NetcommE7FandM7F = 8,
		AsciiModem = 9,
		Dynalink = 10,
		GenericModem = 11,
		AusVodaModem = 12,
		AusOptusModem = 13,
		AusTelstraModem = 14,
		AusVirginModem = 15,
		MultitechGprs = 16,
		Modem1075 = 17,
		WavecomGprsTelstra = 18,
		SolroviaGprsTelstra = 19,
		SolroviaGprsOptus = 20,
		SolroviaGprsVodafonePrepaid = 21,
		SolroviaGprsVodafone = 22,
		SolroviaGprs850 = 23,
		AlwonG40 = 24,
		/// <summary>
		/// The last four members jump to 252 through 255, leaving 25 to 251 unassigned; every value
		/// still fits within a byte's range.
		/// </summary>
		CidSiaOverSerialPort = 252,
		VirtualAccessIsdn = 253,
		VcsIsdnVideoInterface = 254,
		Tdk222V22ModemChipEia = 255
	}
}
