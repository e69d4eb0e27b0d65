/*
 * Card parity check setting: none, odd or even.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum CardParity
    {
        None = 0,

        Odd = 1,

        Even = 2
    }
}
