/*
 * Lists RTU connection commands as codes 0 to 5; CcuUpdateMasterCode shares value 5 with
 * UpdateMasterCodeFromRtu as an alias.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation {
	public enum RtuConnectionCommandType {
		EqualizeRtuConnections = 0,
		DisableRtuConnectionCheck = 1,
		ForceAllRtusToLine1 = 2,
		ForceAllRtusToLine2 = 3,
		ForceAllRtusToDuplicateLineCard = 4,
		UpdateMasterCodeFromRtu = 5,

		// Names the Zendenex translators (077) use.
		CcuUpdateMasterCode = UpdateMasterCodeFromRtu,
	}
}
