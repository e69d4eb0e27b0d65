/*
 * Picks whether an output command activates (0) or isolates (1) the output.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output {
	public enum ActivateIsolateOutputCommandType {
		Activate = 0,
		Isolate = 1,
	}
}
