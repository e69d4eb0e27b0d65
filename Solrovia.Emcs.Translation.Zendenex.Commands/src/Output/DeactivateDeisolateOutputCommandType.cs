/*
 * Counterpart choice for an output: deactivate (0) or deisolate (1) it.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Commands.Output {
	public enum DeactivateDeisolateOutputCommandType {
		Deactivate = 0,
		Deisolate = 1,
	}
}
