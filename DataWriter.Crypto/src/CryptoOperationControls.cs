using DataWriterReaderLib;
using DevExpress.XtraEditors;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Settings of an AES operation.
    /// </summary>
    public class AESCryptoOperationControl : SymmetricEncryptionCryptoOperationControl
    {
        public override int[] GetAllowedKeySizes()
        {
            return new int[] { 128, 192, 256 };
        }

        public override CryptoOperation GetPluginConfig()
        {
            AESCryptoOperation operation = new AESCryptoOperation();
            GetPluginConfig(operation);
            return operation;
        }
    }

    /// <summary>
    /// Settings of a Triple DES operation.
    /// </summary>
    public class TripleDESCryptoOperationControl : SymmetricEncryptionCryptoOperationControl
    {
        public override int[] GetAllowedKeySizes()
        {
            return new int[] { 128, 192 };
        }

        public override CryptoOperation GetPluginConfig()
        {
            TripleDESCryptoOperation operation = new TripleDESCryptoOperation();
            GetPluginConfig(operation);
            return operation;
        }
    }

    /// <summary>
    /// Settings of an asymmetric operation: the certificate that holds the keys and whether encryption uses the
    /// private key.
    /// </summary>
    public class AsymmetricEncryptionCryptoOperationControl : CryptoOperationControl
    {
        private readonly CertificateConfigControl certificateControl;
        private readonly CheckEdit chkPrivateEncrypt;

        public AsymmetricEncryptionCryptoOperationControl()
        {
            chkPrivateEncrypt = new CheckEdit();
            chkPrivateEncrypt.Name = "chkPrivateEncrypt";
            chkPrivateEncrypt.Properties.Caption = "Encrypt with the private key";
            chkPrivateEncrypt.Location = new System.Drawing.Point(3, 110);
            chkPrivateEncrypt.Size = new System.Drawing.Size(250, 19);
            certificateControl = new CertificateConfigControl();
            certificateControl.Location = new System.Drawing.Point(3, 135);
            Controls.Add(chkPrivateEncrypt);
            Controls.Add(certificateControl);
        }

        public override void GetPluginConfig(CryptoOperation operation)
        {
            AsymmetricEncryptionCryptoOperation asymOp = operation as AsymmetricEncryptionCryptoOperation;
            if (asymOp != null)
            {
                asymOp.PrivateEncrypt = chkPrivateEncrypt.Checked;
                certificateControl.GetConfig(asymOp.Certificate);
            }
            base.GetPluginConfig(operation);
        }

        public override void SetPluginConfig(CryptoOperation operation)
        {
            AsymmetricEncryptionCryptoOperation asymOp = operation as AsymmetricEncryptionCryptoOperation;
            if (asymOp != null)
            {
                chkPrivateEncrypt.Checked = asymOp.PrivateEncrypt;
                certificateControl.SetConfig(asymOp.Certificate);
            }
            base.SetPluginConfig(operation);
        }
    }
}
