/*
 * Lets a user run a configured crypto operation by hand. The button handler reads the input and
 * unique-id boxes as hex and passes both byte arrays to the operation's Compute. It shows the
 * result as hex, or clears the result box when Compute returns null.
 */
using System;
using System.Windows.Forms;
using CommonLib;
using DataWriter.Crypto;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Basic form for testing cryptographic operations.
    /// </summary>
    public partial class CryptoTestForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once by the constructor and used on every Calculate click.
        /// </summary>
        private readonly CryptoOperation operation;

        /// <summary>
        /// Default ctor.
        /// </summary>
        public CryptoTestForm(CryptoOperation operation)
        {
            InitializeComponent();

            this.operation = operation;
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            byte[] input = ByteArrayToString.HexStringToByteArray(this.tbxInputData.Text);
            byte[] uniqueId = ByteArrayToString.HexStringToByteArray(this.tbxUniqueId.Text);
            byte[] result = this.operation.Compute(input, uniqueId);

            if (result != null)
                this.tbxResult.Text = ByteArrayToString.ByteArrayToHexString(result);
            else
                this.tbxResult.Text = string.Empty;
        }
    }
}
