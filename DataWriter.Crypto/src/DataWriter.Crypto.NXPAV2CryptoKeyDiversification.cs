using LibLogicalAccess;

namespace DataWriter.Crypto
{
    /// <summary>
    /// NXP AV2 diversification.
    /// </summary>
    public class NXPAV2CryptoKeyDiversification : LibLogicalAccessCryptoKeyDiversification
    {
        /// <summary>
        /// Gets the name of this key diversification algorithm.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            // This name distinguishes the algorithm from the AV1 variant.
            get { return "NXP AV2"; }
        }

        /// <summary>
        /// Gets the lib logical access key diversification.
        /// </summary>
        /// <returns>
        /// LibLogicalAccess key diversification.
        /// </returns>
        protected override IKeyDiversification GetLibLogicalAccessKeyDiversification()
        {
            // The base class also sets divInput on this instance before initializing it.
            return new NXPAV2KeyDiversificationClass();
        }
    }
}
