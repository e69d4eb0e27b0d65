using System;
using System.Linq;
using System.Windows.Forms;
using DataWriter.Crypto.KeyStore;
using DataWriterLib;
using DataWriterLib.KeyStore;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    /// <summary>The keys of a key store (an encoding template): add, edit and remove entries.</summary>
    public class KeyStoreForm : DialogFormBase
    {
        private readonly IKeyStore keyStore;
        private readonly ListBoxControl lbKeys;

        public KeyStoreForm(IKeyStore keyStore)
        {
            this.keyStore = keyStore;
            Text = "Key store";
            ClientSize = new System.Drawing.Size(420, 360);
            btnCancel.Visible = false;
            lbKeys = AddRow(null, new ListBoxControl());
            var buttons = AddRow(null, new FlowLayoutPanel { Height = 32 });
            var btnAdd = new SimpleButton { Text = "Add" };
            var btnEdit = new SimpleButton { Text = "Edit" };
            var btnRemove = new SimpleButton { Text = "Remove" };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnEdit, btnRemove });
            btnAdd.Click += btnAdd_Click;
            btnEdit.Click += (s, e) => EditKey(lbKeys.SelectedItem as KeyEntry);
            lbKeys.DoubleClick += (s, e) => EditKey(lbKeys.SelectedItem as KeyEntry);
            btnRemove.Click += btnRemove_Click;
            lbKeys.Items.AddRange(keyStore.KeyEntries.ToArray());
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            KeyEntry entry = keyStore.CreateKeyEntry();
            if (entry != null)
            {
                entry.SetKeyStore(keyStore);
                if (EditKey(entry))
                {
                    keyStore.KeyEntries.Add(entry);
                    lbKeys.Items.Add(entry);
                }
            }
        }

        private bool EditKey(KeyEntry entry)
        {
            if (entry == null)
            {
                return false;
            }

            using (var form = new KeyEntryForm())
            {
                form.SetKeyEntry(entry);
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    form.GetKeyEntry(entry);
                    lbKeys.Refresh();
                    return true;
                }
            }
            return false;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            var entry = lbKeys.SelectedItem as KeyEntry;
            if (entry != null && XtraMessageBox.Show(this, Properties.Resources.ConfirmRemoveItem, Properties.Resources.Confirmation, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                keyStore.KeyEntries.Remove(entry);
                lbKeys.Items.Remove(entry);
            }
        }
    }

    /// <summary>The key that unlocks the reader's SAM for an encoding template: key slot, version and a key of its store.</summary>
    public class SAMUnlockForm : DialogFormBase
    {
        private readonly CheckEdit chkUseSAM;
        private readonly SpinEdit nupKeySlot;
        private readonly SpinEdit nupKeyVersion;
        private readonly ComboBoxEdit cbKey;

        public SAMUnlockForm()
        {
            Text = "SAM unlock";
            chkUseSAM = AddRow(null, new CheckEdit { Text = "Unlock the SAM" });
            nupKeySlot = AddRow("Key slot", new SpinEdit());
            nupKeyVersion = AddRow("Key version", new SpinEdit());
            cbKey = AddRow("Key", new ComboBoxEdit());
            cbKey.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (SpinEdit spin in new[] { nupKeySlot, nupKeyVersion })
            {
                spin.Properties.IsFloatValue = false;
                spin.Properties.MaxValue = 255;
            }
            chkUseSAM.CheckedChanged += (s, e) => nupKeySlot.Enabled = nupKeyVersion.Enabled = cbKey.Enabled = chkUseSAM.Checked;
        }

        public void SetKeyStore(IKeyStore keyStore)
        {
            cbKey.Properties.Items.Clear();
            cbKey.Properties.Items.AddRange(keyStore.KeyEntries.ToArray());
            SAMUnlock sam = (keyStore as EncodingTemplate)?.SAM;
            chkUseSAM.Checked = sam != null;
            nupKeySlot.Enabled = nupKeyVersion.Enabled = cbKey.Enabled = sam != null;
            if (sam != null)
            {
                nupKeySlot.Value = sam.KeySlot;
                nupKeyVersion.Value = sam.KeyVersion;
                cbKey.SelectedItem = keyStore.KeyEntries.FirstOrDefault(k => sam.Key != null && k.Name == sam.Key.Name);
            }
        }

        /// <summary>Writes the SAM unlock settings to the template; none when unlocking is off.</summary>
        public void UpdateKeyStore(IKeyStore keyStore)
        {
            var template = keyStore as EncodingTemplate;
            if (template != null)
            {
                var key = cbKey.SelectedItem as KeyEntry;
                template.SAM = !chkUseSAM.Checked ? null : new SAMUnlock
                {
                    KeySlot = (int)nupKeySlot.Value,
                    KeyVersion = (int)nupKeyVersion.Value,
                    Key = key != null ? key.Clone() as KeyEntry : null
                };
            }
        }
    }
}
