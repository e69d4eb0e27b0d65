/*
 * Defines a flag for the new request format and, separately, the kind of communication parameters
 * requested, numbered 0 to 3.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Commands {
	[Flags]
	public enum RequestCommunicationParametersOptions {
		NewFormatRequest = 1,
	}

	public enum RequestCommunicationParametersType {
		CurrentParameters = 0,
		DefaultPortParameters = 1,
		DefaultProtocolParameters = 2,

		// Names the Zendenex translators (077) use.
		ParameterBlock = 3,
	}
}
