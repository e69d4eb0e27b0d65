/*
 * Windows Forms control that edits an RSA crypto operation, offering key sizes of 2048, 4096 or
 * 8192 bits and carrying the operation's XML string through unchanged. SetPluginConfig stores the
 * string and GetPluginConfig writes it back, while the base class handles the shared asymmetric
 * settings.
 */
using DataWriterReaderLib;
using System.Windows.Forms;

namespace DataWriter.Crypto
{
    public class RSACryptoOperationControl : AsymmetricEncryptionCryptoOperationControl
    {
        private string xmlString;
        private System.ComponentModel.IContainer components;

        public RSACryptoOperationControl()
        {
            InitializeComponent();
        }

        public override int[] GetAllowedKeySizes()
        {
            return new int[]{2048, 4096, 8192};
        }

        public override void SetPluginConfig(CryptoOperation operation)
        {
            // A null operation becomes a new RSACryptoOperation, so the base still receives a
            // configuration and the stored string is taken from that new instance.
            if (operation == null)
                operation = new RSACryptoOperation();

            base.SetPluginConfig(operation);
            // Any other operation type leaves the previously stored string as it was.
            if (operation is RSACryptoOperation)
            {
                RSACryptoOperation pconfig = operation as RSACryptoOperation;
                this.xmlString = pconfig.XmlString;
            }
        }

        public override CryptoOperation GetPluginConfig()
        {
            RSACryptoOperation pconfig = new RSACryptoOperation();
            // Fills the new instance through the overload below.
            GetPluginConfig(pconfig);
            return pconfig;
        }

        public override void GetPluginConfig(CryptoOperation operation)
        {
            base.GetPluginConfig(operation);
            if (operation is RSACryptoOperation)
                (operation as RSACryptoOperation).XmlString = this.xmlString;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RSACryptoOperationControl";
            this.Size = new System.Drawing.Size(360, 316);
            this.ResumeLayout(false);
        }
    }
}
