/*
 * Defines two int-backed enums: GmsMode with four modes coded 0 to 3, and CpuCardMode with Primary
 * as 0 and Backup as 2.
 */
namespace Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol
{
	using System.Diagnostics.CodeAnalysis;

	public enum GmsMode : int
	{
		Active = 0x00,

		Backup = 0x01,

		Remote = 0x02,

		RemoteBackup = 0x03,
	}

	/// <summary>
	/// CPU card mode.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Enum is not meant to be flags.")]
	public enum CpuCardMode : int
	{
		Primary = 0x00,

		Backup = 0x02,
	}
}
