/*
 * Number base choices: Decimal is 0, then Hexadecimal, then Octal.
 */
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum RedcareRadix
    {
        Decimal = 0,
        Hexadecimal,
        Octal,
    }
}
