/*
 * Edits the settings of a symmetric crypto operation through combos, text boxes and a checkbox.
 * SetPluginConfig copies an operation's IV, key, modes, diversification name and MAC type into the
 * controls, and GetPluginConfig writes them back, turning the hex text into byte arrays. The
 * CryptoActionChanged handler and cbMAC_SelectedIndexChanged together enable or lock the cipher,
 * padding and MAC combos depending on whether the selected action is Sign. The loadingConfig flag,
 * set only around base.SetPluginConfig, keeps the action handler from forcing CBC or PKCS7 over
 * the modes just loaded.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using System.Security.Cryptography;
using System.Linq;

namespace DataWriter.Crypto
{
    public class SymmetricEncryptionCryptoOperationControl : CryptoOperationControl
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblIV;
        private DevExpress.XtraEditors.LabelControl lblKey;
        private DevExpress.XtraEditors.LabelControl lblCipherMode;
        private DevExpress.XtraEditors.LabelControl lblPaddingMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbCipherMode;
        private DevExpress.XtraEditors.ComboBoxEdit cbPaddingMode;
        private DevExpress.XtraEditors.TextEdit tbxIV;
        private DevExpress.XtraEditors.TextEdit tbxKey;
        private DevExpress.XtraEditors.ComboBoxEdit cbKeyDiversification;
        private DevExpress.XtraEditors.LabelControl lblKeyDiversification;
        private DevExpress.XtraEditors.ComboBoxEdit cbMAC;
        private DevExpress.XtraEditors.LabelControl lblMAC;
        private DevExpress.XtraEditors.CheckEdit chkUseUniqueIDAsIV;
        /// <summary>
        /// True only while base.SetPluginConfig runs; the action-change handler checks it to pick
        /// the reduced path that changes no selection.
        /// </summary>
        private bool loadingConfig;

        public SymmetricEncryptionCryptoOperationControl()
        {
            InitializeComponent();

            InitCombos();

            // Whenever CryptoActionChanged is raised, the handler below recomputes which MAC and
            // mode controls are usable.
            CryptoActionChanged += SymmetricEncryptionCryptoOperationControl_CryptoActionChanged;
        }

        private void SymmetricEncryptionCryptoOperationControl_CryptoActionChanged(object sender, EventArgs e)
        {
            lblMAC.Enabled = cbMAC.Enabled = GetSelectedCryptoAction() == CryptoAction.Sign; //si l'opération est une signature il faut pouvoir choisir l'algorithme de MAC
            // A loaded operation keeps its stored cipher and padding modes; only the cipher combo's lock follows the action.
            if (!loadingConfig)
                cbMAC_SelectedIndexChanged(cbMAC, EventArgs.Empty);
            else
                lblCipherMode.Enabled = cbCipherMode.Enabled = GetSelectedCryptoAction() != CryptoAction.Sign;
        }

        /// <summary>
        /// Casts the combo's selected item back to MACType; InitCombos selects index 0, so a value
        /// is present from construction on.
        /// </summary>
        public MACType GetSelectedMACType() { return (MACType)cbMAC.SelectedItem; }

        private void InitCombos()
        {
            // Items are the boxed enum values themselves, so the casts in GetPluginConfig and the
            // SelectedItem assignments in SetPluginConfig match by value.
            cbCipherMode.Properties.Items.AddRange(Enum.GetValues(typeof(CipherMode)));
            cbCipherMode.SelectedIndex = 0;
            cbPaddingMode.Properties.Items.AddRange(Enum.GetValues(typeof(PaddingMode)));
            cbPaddingMode.SelectedItem = PaddingMode.Zeros;

            // Diversification items are plain name strings, so GetPluginConfig stores
            // SelectedItem.ToString() and SetPluginConfig selects by the stored string; nothing is
            // preselected, so a new control starts with no diversification.
            cbKeyDiversification.Properties.Items.AddRange(CryptoKeyDiversification.GetAll().Select(c => c.Name).ToArray());

            cbMAC.Properties.Items.AddRange(Enum.GetValues(typeof(MACType))); //on inscrit les valeurs de l'enum dans le combo
            cbMAC.SelectedIndex = 0;
        }

        public override void GetPluginConfig(CryptoOperation operation)
        {
            // Only a SymmetricEncryptionCryptoOperation receives the field values; any other
            // operation goes straight to the base class.
            SymmetricEncryptionCryptoOperation symOp = operation as SymmetricEncryptionCryptoOperation;
            if (symOp != null)
            {
                // An empty IV box or a checked Unique ID box stores a null IV; hex text with the
                // box checked is ignored, and UseUniqueIDAsIV carries the choice instead.
                symOp.InitializationVector = !string.IsNullOrEmpty(tbxIV.Text) && !chkUseUniqueIDAsIV.Checked ? CommonLib.ByteArrayToString.HexStringToByteArray(tbxIV.Text) : null;
                symOp.UseUniqueIDAsIV = chkUseUniqueIDAsIV.Checked;
                symOp.Key = !string.IsNullOrEmpty(tbxKey.Text) ? CommonLib.ByteArrayToString.HexStringToByteArray(tbxKey.Text) : null;
                symOp.CipherMode = (CipherMode)cbCipherMode.SelectedItem;
                symOp.PaddingMode = (PaddingMode)cbPaddingMode.SelectedItem;
                // A combo cleared with its Delete button stores a null algorithm name.
                symOp.DiversificationAlgorithm = cbKeyDiversification.SelectedItem != null ? cbKeyDiversification.SelectedItem.ToString() : null;
                symOp.MACType = GetSelectedMACType();
            }

            base.GetPluginConfig(operation);
        }

        public override void SetPluginConfig(CryptoOperation operation)
        {
            SymmetricEncryptionCryptoOperation symOp = operation as SymmetricEncryptionCryptoOperation;
            if (symOp != null)
            {
                // Null arrays show as empty text, the inverse of the rule in GetPluginConfig, so a
                // null IV or key survives a load-then-save round trip as null.
                tbxIV.Text = symOp.InitializationVector != null ? CommonLib.ByteArrayToString.ByteArrayToHexString(symOp.InitializationVector) : string.Empty;
                // Changing Checked fires chkUseUniqueIDAsIV_CheckedChanged, so the IV box's
                // enabled state follows the loaded value.
                chkUseUniqueIDAsIV.Checked = symOp.UseUniqueIDAsIV;
                tbxKey.Text = symOp.Key != null ? CommonLib.ByteArrayToString.ByteArrayToHexString(symOp.Key) : string.Empty;
                cbCipherMode.SelectedItem = symOp.CipherMode;
                cbPaddingMode.SelectedItem = symOp.PaddingMode;
                cbKeyDiversification.SelectedItem = symOp.DiversificationAlgorithm;
                // A changed MAC selection fires cbMAC_SelectedIndexChanged here, before
                // loadingConfig is set.
                cbMAC.SelectedItem = symOp.MACType;
            }

            // The flag brackets only the base call, during which CryptoActionChanged may be
            // raised, and is cleared right after so later action changes run the full lock logic.
            loadingConfig = true;
            base.SetPluginConfig(operation);
            loadingConfig = false;
        }

        private void cbKeyDiversification_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Clearing the selection makes GetPluginConfig write a null diversification algorithm.
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                cbKeyDiversification.SelectedItem = null;
            }
        }

        /// <summary>
        /// This runs when the MAC selection or the action changes, so the cipher and padding locks
        /// below are reapplied in both cases.
        /// </summary>
        private void cbMAC_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool isSigning = GetSelectedCryptoAction() == CryptoAction.Sign;

            EnableHashTypeSelection(isSigning);

            lblCipherMode.Enabled = cbCipherMode.Enabled = !isSigning; //cipher mode enabled uniquement si chiffrement ou déchiffrement
            // Padding is re-enabled first and only the CMAC branch disables it again; e.g.
            // switching from CMAC to CBC_MAC while signing re-enables padding but keeps the PKCS7
            // value it was forced to.
            lblPaddingMode.Enabled = cbPaddingMode.Enabled = true;

            if (isSigning)
            {
                // Signing always forces CBC, so the cipher combo is locked.
                cbCipherMode.SelectedItem = CipherMode.CBC;
                if (GetSelectedMACType() == MACType.CMAC) //le paramètre de padding est non utilisé si le MAC choisi est un Cipher MAC, car il est forcé à PKCS7 donc ce param n'est pas pris en compte
                {
                    lblPaddingMode.Enabled = cbPaddingMode.Enabled = false;
                    cbPaddingMode.SelectedItem = PaddingMode.PKCS7;
                }
            }
        }

        private void chkUseUniqueIDAsIV_CheckedChanged(object sender, EventArgs e)
        {
            // The typed IV text stays in the box while disabled, but GetPluginConfig ignores it as
            // long as the box is checked.
            tbxIV.Enabled = !chkUseUniqueIDAsIV.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the child controls; the MAC combo and label start disabled, and three
        /// handlers are wired here: the diversification Delete button, the MAC selection and the
        /// Unique ID checkbox.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIV = new DevExpress.XtraEditors.LabelControl();
            this.lblKey = new DevExpress.XtraEditors.LabelControl();
            this.lblCipherMode = new DevExpress.XtraEditors.LabelControl();
            this.lblPaddingMode = new DevExpress.XtraEditors.LabelControl();
            this.cbCipherMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbPaddingMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tbxIV = new DevExpress.XtraEditors.TextEdit();
            this.tbxKey = new DevExpress.XtraEditors.TextEdit();
            this.cbKeyDiversification = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblKeyDiversification = new DevExpress.XtraEditors.LabelControl();
            this.cbMAC = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblMAC = new DevExpress.XtraEditors.LabelControl();
            this.chkUseUniqueIDAsIV = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCipherMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaddingMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeyDiversification.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMAC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseUniqueIDAsIV.Properties)).BeginInit();
            this.SuspendLayout();

            this.lblIV.Location = new System.Drawing.Point(30, 140);
            this.lblIV.Name = "lblIV";
            this.lblIV.Size = new System.Drawing.Size(95, 13);
            this.lblIV.TabIndex = 1;
            this.lblIV.Text = "Initialization Vector:";

            this.lblKey.Location = new System.Drawing.Point(103, 166);
            this.lblKey.Name = "lblKey";
            this.lblKey.Size = new System.Drawing.Size(22, 13);
            this.lblKey.TabIndex = 2;
            this.lblKey.Text = "Key:";

            this.lblCipherMode.Location = new System.Drawing.Point(61, 192);
            this.lblCipherMode.Name = "lblCipherMode";
            this.lblCipherMode.Size = new System.Drawing.Size(64, 13);
            this.lblCipherMode.TabIndex = 3;
            this.lblCipherMode.Text = "Cipher Mode:";

            this.lblPaddingMode.Location = new System.Drawing.Point(54, 218);
            this.lblPaddingMode.Name = "lblPaddingMode";
            this.lblPaddingMode.Size = new System.Drawing.Size(71, 13);
            this.lblPaddingMode.TabIndex = 4;
            this.lblPaddingMode.Text = "Padding Mode:";

            this.cbCipherMode.Location = new System.Drawing.Point(131, 189);
            this.cbCipherMode.Name = "cbCipherMode";
            this.cbCipherMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbCipherMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbCipherMode.Size = new System.Drawing.Size(67, 20);
            this.cbCipherMode.TabIndex = 7;

            this.cbPaddingMode.Location = new System.Drawing.Point(131, 215);
            this.cbPaddingMode.Name = "cbPaddingMode";
            this.cbPaddingMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbPaddingMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPaddingMode.Size = new System.Drawing.Size(119, 20);
            this.cbPaddingMode.TabIndex = 8;

            this.tbxIV.Location = new System.Drawing.Point(131, 137);
            this.tbxIV.Name = "tbxIV";
            this.tbxIV.Size = new System.Drawing.Size(202, 20);
            this.tbxIV.TabIndex = 10;

            this.tbxKey.Location = new System.Drawing.Point(131, 163);
            this.tbxKey.Name = "tbxKey";
            this.tbxKey.Size = new System.Drawing.Size(276, 20);
            this.tbxKey.TabIndex = 11;

            this.cbKeyDiversification.Location = new System.Drawing.Point(131, 239);
            this.cbKeyDiversification.Name = "cbKeyDiversification";
            this.cbKeyDiversification.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cbKeyDiversification.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbKeyDiversification.Size = new System.Drawing.Size(119, 20);
            this.cbKeyDiversification.TabIndex = 13;
            this.cbKeyDiversification.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.cbKeyDiversification_ButtonPressed);

            this.lblKeyDiversification.Location = new System.Drawing.Point(33, 242);
            this.lblKeyDiversification.Name = "lblKeyDiversification";
            this.lblKeyDiversification.Size = new System.Drawing.Size(92, 13);
            this.lblKeyDiversification.TabIndex = 12;
            this.lblKeyDiversification.Text = "Key Diversification:";

            this.cbMAC.Enabled = false;
            this.cbMAC.Location = new System.Drawing.Point(131, 111);
            this.cbMAC.Name = "cbMAC";
            this.cbMAC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbMAC.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbMAC.Size = new System.Drawing.Size(67, 20);
            this.cbMAC.TabIndex = 15;
            this.cbMAC.SelectedIndexChanged += new System.EventHandler(this.cbMAC_SelectedIndexChanged);

            this.lblMAC.Enabled = false;
            this.lblMAC.Location = new System.Drawing.Point(75, 114);
            this.lblMAC.Name = "lblMAC";
            this.lblMAC.Size = new System.Drawing.Size(50, 13);
            this.lblMAC.TabIndex = 14;
            this.lblMAC.Text = "MAC Algo:";

            this.chkUseUniqueIDAsIV.Location = new System.Drawing.Point(339, 138);
            this.chkUseUniqueIDAsIV.Name = "chkUseUniqueIDAsIV";
            this.chkUseUniqueIDAsIV.Properties.Caption = "Unique ID";
            this.chkUseUniqueIDAsIV.Size = new System.Drawing.Size(71, 19);
            this.chkUseUniqueIDAsIV.TabIndex = 16;
            this.chkUseUniqueIDAsIV.CheckedChanged += new System.EventHandler(this.chkUseUniqueIDAsIV_CheckedChanged);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUseUniqueIDAsIV);
            this.Controls.Add(this.cbMAC);
            this.Controls.Add(this.lblMAC);
            this.Controls.Add(this.cbKeyDiversification);
            this.Controls.Add(this.lblKeyDiversification);
            this.Controls.Add(this.tbxKey);
            this.Controls.Add(this.tbxIV);
            this.Controls.Add(this.cbPaddingMode);
            this.Controls.Add(this.cbCipherMode);
            this.Controls.Add(this.lblPaddingMode);
            this.Controls.Add(this.lblCipherMode);
            this.Controls.Add(this.lblKey);
            this.Controls.Add(this.lblIV);
            this.Name = "SymmetricEncryptionCryptoOperationControl";
            this.Size = new System.Drawing.Size(413, 262);
            this.Controls.SetChildIndex(this.lblIV, 0);
            this.Controls.SetChildIndex(this.lblKey, 0);
            this.Controls.SetChildIndex(this.lblCipherMode, 0);
            this.Controls.SetChildIndex(this.lblPaddingMode, 0);
            this.Controls.SetChildIndex(this.cbCipherMode, 0);
            this.Controls.SetChildIndex(this.cbPaddingMode, 0);
            this.Controls.SetChildIndex(this.tbxIV, 0);
            this.Controls.SetChildIndex(this.tbxKey, 0);
            this.Controls.SetChildIndex(this.lblKeyDiversification, 0);
            this.Controls.SetChildIndex(this.cbKeyDiversification, 0);
            this.Controls.SetChildIndex(this.lblMAC, 0);
            this.Controls.SetChildIndex(this.cbMAC, 0);
            this.Controls.SetChildIndex(this.chkUseUniqueIDAsIV, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cbCipherMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPaddingMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxIV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbKeyDiversification.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbMAC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUseUniqueIDAsIV.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
