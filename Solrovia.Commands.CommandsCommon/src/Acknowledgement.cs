/*
 * Declares a sealed response message that adds no members to ResponseMessageBase.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
	public sealed class Acknowledgement : ResponseMessageBase { }
}
