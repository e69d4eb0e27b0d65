using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DataWriter.Crypto;
using DataWriterReaderLib;

namespace DataWriter.Crypto
{
    /// <summary>
    /// Control class for setting up cryptographic operations.
    /// </summary>
    public partial class CryptoOperationControl : PluginControl<CryptoOperation>
    {
        /// <summary>
        /// Default Ctor.
        /// </summary>
        public CryptoOperationControl()
        {
            // InitCombos calls the virtual GetAllowedKeySizes from the base constructor. Overrides
            // therefore run before the derived constructor body and must not rely on state it
            // sets.
            InitializeComponent();

            this.InitCombos();
        }

        private void InitCombos()
        {
            this.cbCryptoAction.Properties.Items.AddRange(Enum.GetValues(typeof(CryptoAction)));
            this.cbCryptoAction.SelectedIndex = 0;

            this.cbHash.Properties.Items.AddRange(Enum.GetValues(typeof(HashType)));
            this.cbHash.SelectedIndex = 0;

            // GetAllowedKeySizes returns key sizes in bits. An empty array means the operation has
            // no selectable key size.
            this.cbKeySize.Properties.Items.AddRange(this.GetAllowedKeySizes());
            if (this.cbKeySize.Properties.Items.Count > 0)
                this.cbKeySize.SelectedIndex = 0;
            else
            {
                // With no key sizes there is nothing to generate a key for, so the size combo and
                // the Generate button are both turned off.
                this.cbKeySize.Enabled = false;
                this.btnGenerate.Enabled = false;
            }
        }

        /// <summary>
        /// Gets the supported key sizes.
        /// </summary>
        /// <returns>Array of all key sizes.</returns>
        public virtual int[] GetAllowedKeySizes()
        {
            return new int[] {};
        }

        /// <summary>
        /// Sets enablement of keysize selection controls.
        /// </summary>
        /// <param name="enable">new enablement</param>
        protected void EnableKeySizeSelection(bool enable)
        {
            this.lblKeySize.Enabled = this.cbKeySize.Enabled = enable;
        }

        /// <summary>
        /// Sets enablement of hash selection controls.
        /// </summary>
        /// <param name="enable">new enablement</param>
        protected void EnableHashTypeSelection(bool enable)
        {
            // The hash is reset to none before the combo is disabled, so a locked combo does not
            // keep a stale algorithm that GetPluginConfig would copy.
            if (!enable)
                this.cbHash.SelectedItem = HashType.none;

            this.lblHash.Enabled = this.cbHash.Enabled = enable;
        }

        /// <summary>
        /// Gets the selected crypto action.
        /// </summary>
        /// <returns>Selected crypto action.</returns>
        public CryptoAction GetSelectedCryptoAction()
        {
            return (CryptoAction)cbCryptoAction.SelectedItem;
        }

        /// <summary>
        /// Gets the selected hash type.
        /// </summary>
        /// <returns>Selected hash type.</returns>
        public HashType GetSelectedHashType()
        {
            return (HashType)cbHash.SelectedItem;
        }

        /// <summary>
        /// Takes specified plugin and sets common cryptographic configuration.
        /// </summary>
        /// <param name="operation">A cryptographic operation.</param>
        public override void GetPluginConfig(CryptoOperation operation)
        {
            if (operation != null)
            {
                operation.Name = this.tbxName.Text;
                operation.Action = this.GetSelectedCryptoAction();
                operation.Hash = this.GetSelectedHashType();

                // SelectedIndex is -1 only when no key sizes were offered. The operation then
                // keeps its own KeySize, for example 256 for HMAC.
                if (cbKeySize.SelectedIndex > -1)
                    operation.KeySize = (int)cbKeySize.SelectedItem;
            }
        }

        /// <summary>
        /// Takes specified plugin and sets common cryptographic configuration.
        /// </summary>
        /// <param name="operation">A cryptographic operation.</param>
        public override void SetPluginConfig(CryptoOperation operation)
        {
            if (operation != null)
            {
                this.tbxName.Text = operation.Name;
                cbCryptoAction.SelectedItem = operation.Action;
                cbHash.SelectedItem = operation.Hash;
                cbKeySize.SelectedItem = operation.KeySize;
            }
        }

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // This builds a fresh operation from the current controls, so the key is generated
            // with the size shown. SetPluginConfig then writes the new key back into the controls.
            CryptoOperation operation = this.GetPluginConfig();
            if (operation != null)
            {
                this.Cursor = Cursors.WaitCursor;
                operation.Generate();
                this.SetPluginConfig(operation);
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// event fires when property CryptoAction changed
        /// </summary>
        public event EventHandler CryptoActionChanged;

        /// <summary>
        /// Fires the CryptoActionChanged event.
        /// </summary>
        protected void OnCryptoActionChanged()
        {
            if (CryptoActionChanged != null)
                CryptoActionChanged(this, new EventArgs());
        }

        private void cbCryptoAction_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only enable the hash selection if we perform a sign operation
            this.lblHash.Enabled = this.cbHash.Enabled = (CryptoAction)cbCryptoAction.SelectedItem == CryptoAction.Sign;

            // The event fires after the hash controls have been enabled or disabled, so handlers
            // see the updated state.
            this.OnCryptoActionChanged();
        }

        /// <summary>
        /// event fires when property HashType changed
        /// </summary>
        public event EventHandler HashTypeChanged;

        /// <summary>
        /// Fires the HashTypeChanged event.
        /// </summary>
        protected void OnHashTypeChanged()
        {
            if (HashTypeChanged != null)
                HashTypeChanged(this, new EventArgs());
        }

        private void cbHash_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnHashTypeChanged();
        }

        /// <summary>
        /// Limits the operation to a specific kind of action.
        /// </summary>
        /// <param name="action">a crypto action</param>
        protected void LimitToAction(CryptoAction action)
        {
            // The action is selected before the combo is locked. Its SelectedIndexChanged handler
            // still runs and enables the hash controls for Sign.
            this.cbCryptoAction.SelectedItem = action;
            this.lblCryptoAction.Enabled = this.cbCryptoAction.Enabled = false;
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            // The test dialog gets a new operation built from the controls, so unsaved edits are
            // tested. The dialog is modal.
            CryptoTestForm form = new CryptoTestForm(this.GetPluginConfig());
            form.ShowDialog();
        }
    }
}
