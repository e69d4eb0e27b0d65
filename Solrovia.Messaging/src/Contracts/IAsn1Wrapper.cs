namespace Solrovia.Messaging.Contracts
{
    /// <summary>
    /// Interface to implement Asn1 conversions
    /// </summary>
    public interface IAsn1Wrapper
    {
        /// <summary>
        /// Converts the pre conversion.
        /// </summary>
        void PreAsn1();

        /// <summary>
        /// Converts the post conversion.
        /// </summary>
        void PostAsn1();
    }
}
