using LibLogicalAccess;

namespace DataWriter.Crypto
{
    /// <summary>
    /// NXP AV1 key diversification.
    /// </summary>
    public class NXPAV1CryptoKeyDiversification : LibLogicalAccessCryptoKeyDiversification
    {
        /// <summary>
        /// Gets the name of this key diversification algorithm.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            // This name distinguishes the algorithm from the AV2 variant.
            get { return "NXP AV1"; }
        }

        /// <summary>
        /// Gets the lib logical access key diversification.
        /// </summary>
        /// <returns>LibLogicalAccess key diversification.</returns>
        protected override IKeyDiversification GetLibLogicalAccessKeyDiversification()
        {
            // A new instance per call means no diversification state carries over between
            // Diversify calls.
            return new NXPAV1KeyDiversificationClass();
        }
    }
}
