/*
 * Holds the result of Helper.EncryptAES: the ciphertext and the IV, each as a lowercase hex
 * string, set once at construction.
 */
namespace Briberio.Clients.Gateway.SDK.Utils
{
    public class AESCipher
    {
        #region Properties

        public string Text { get; private set; }

        public string IV { get; private set; }

        #endregion

        #region Constructor

        public AESCipher(string aText, string aIV)
        {
            Text = aText;
            IV = aIV;
        }

        #endregion
    }
}
