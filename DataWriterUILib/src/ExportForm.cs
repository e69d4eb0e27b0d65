/*
 * Runs a wizard that exports a chosen encoding template to an XML file. The user picks a template,
 * then can add its data templates and selected crypto operations, and can flag serialized values
 * against custom fields. Leaving the options page builds the `sample` object, and every later step
 * works on that one instance: the flag page serializes it to list its leaf values, and the flag
 * and field handlers change its `Fields` and `Reconfigures`. Finish serializes `sample` again with
 * the same serializer and writes it to the chosen path. Going back through the options page
 * rebuilds `sample` and empties both flag-page lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DataWriterLib;
using DataWriterLib.Database;
using DataWriterUILib.Properties;
using System.IO;
using System.Runtime.Serialization;

namespace DataWriterUILib
{
    public partial class ExportForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// With a null template nothing in the list is preselected.
        /// </summary>
        public ExportForm(DataWriterLib.EncodingTemplate template = null)
        {
            InitializeComponent();
            this.LoadTemplates(template);
        }

        /// <summary>
        /// Load all templates in lvTemplates control and optionally select one of them 
        /// </summary>
        /// <param name="selecttpl"></param>
        private void LoadTemplates(EncodingTemplate selecttpl = null)
        {
            lvTemplates.Items.Clear();
            lvTemplates.Focus();
            // Reloads every template from the database on each call, so the list reflects the
            // current store rather than a cached set.
            var templates = DbLayerQueryFactory.GetSingletonInstance().CreateEncodingTemplateQueryDb().GetAllTemplates().ToArray();
            if (templates.Length > 0)
            {
                foreach (DataWriterLib.EncodingTemplate tpl in templates)
                {
                    var lvitem = new ListViewItem(new string[] { tpl.Name });
                    lvitem.Tag = tpl;
                    lvTemplates.Items.Add(lvitem);
                    if (selecttpl != null)
                    {
                        // Matching uses `==` on the template objects, and every template equal to
                        // `selecttpl` in this sense gets selected.
                        if (tpl == selecttpl)
                        {
                            lvitem.Selected = true;
                        }
                    }
                }
            }
        }

        private void wizardControl_CancelClick(object sender, CancelEventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            // An empty path writes nothing, and this handler neither closes the form nor sets a
            // dialog result.
            if (!string.IsNullOrEmpty(tbxFile.Text))
            {
                SaveExport(tbxFile.Text);
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
                // The confirmation appears only after `SaveExport` returns, so an exception while
                // saving skips both the close and this message.
                DevExpress.XtraEditors.XtraMessageBox.Show(Resources.DataExportSuccess, Resources.Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected EncodingTemplate GetSelectedTemplate()
        {
            EncodingTemplate template = null;
            if (lvTemplates.SelectedItems.Count > 0)
            {
                // `lvTemplates` does not disable multi-select, so with several rows selected only
                // the first selected row counts.
                template = lvTemplates.SelectedItems[0].Tag as EncodingTemplate;
            }
            return template;
        }


        #region neuer export
        /// <summary>
        /// Built by `Export` and then read or changed by serialization, the flag and field
        /// handlers, and the removal double-clicks. It stays at its previous value (null at first)
        /// when `Export` finds no selected template.
        /// </summary>
        private EnvSample sample;

        /// <summary>
        /// Schnittstelle zwischen Datawriter und UI
        /// </summary>
        private void Export()
        {
            var template = GetSelectedTemplate();
            if (template != null)
            {
                // Both calls run on the template before it is wrapped in the new sample.
                template.LoadChipObjects();
                template.GetAllServicesFields("");
                this.sample = new EnvSample { EncodingTemplate = template };
                // A new sample carries no fields or reconfigures, so the two lists are emptied to
                // keep the UI in step with it.
                this.lvCustomFields.Items.Clear();
                this.lvFlagedXml.Items.Clear();
                this.sample.DataTemplates.Clear();
                if (chkDataTemplates.Checked)
                {
                    var datatplList = DbLayerQueryFactory.GetSingletonInstance().CreateDataTemplateQueryDb().GetDataTemplate(template);
                    this.sample.DataTemplates.AddRange(datatplList);
                }
                this.sample.CryptoOperations.Clear();
                if (chkCryptoOperations.Checked)
                {
                    // The list box allows multi-selection. Its selection is read only while the
                    // checkbox is checked, so anything selected while it is hidden is ignored.
                    foreach (DataWriter.Crypto.CryptoOperation cryptoOp in this.lbCryptoOperations.SelectedItems)
                    {
                        this.sample.CryptoOperations.Add(cryptoOp);
                    }
                }
            }
        }

        protected XmlDocument GetXDocToExport()
        {
            // The arguments allow up to `int.MaxValue` objects in the graph, keep extension data,
            // and preserve object references, so shared objects are written once and referenced by
            // id. `PluginsDataContractResolver` maps types outside the known set.
            var export = new DataContractSerializer(typeof(EnvSample), null, int.MaxValue, false, true, null, new PluginsDataContractResolver());
            var xdoc = new XmlDocument();
            using (var stream = new MemoryStream())
            {
                // The writer is disposed before the rewind so that all buffered output reaches the
                // stream before `Load` reads it.
                using (var writer = XmlWriter.Create(stream))
                {
                    export.WriteObject(writer, this.sample);
                }
                stream.Seek(0, SeekOrigin.Begin);
                xdoc.Load(stream);
            }
            return xdoc;
        }

        private void SaveExport(string filePath)
        {
            Cursor = Cursors.WaitCursor;
            GetXDocToExport().Save(filePath);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Get the ordinal position of this node among its parent's children.
        /// </summary>
        private static int GetNodePosition(XmlNode child)
        {
            var parent = child.ParentNode;

            // Counts every child node, including text and comment nodes, and returns a 1-based
            // index so it matches XPath's `node()[n]`. For example, a node that is its parent's
            // third child returns 3.
            for (var i = 0; i < parent.ChildNodes.Count; i++)
            {
                if (parent.ChildNodes[i] == child)
                    return i + 1;
            }

            // If this happens, we have a integriy failure
            throw new InvalidOperationException("Child node somehow not found in its parent's ChildNodes property.");
        }
        /// <summary>
        /// Build the XPath expression that can find this node when it is searched from the rootNode.
        /// </summary>
        private static string GetXPathToNode(XmlNode rootNode, XmlNode node)
        {
            // Builds a path relative to `rootNode`, one `node()[n]` step per level. For example, a
            // text node that is the first child of the second child of the root's first child
            // gives "node()[1]/node()[2]/node()[1]". An attribute appends "/@name" to its owner
            // element's path.
            if (node.NodeType == XmlNodeType.Attribute)
                return String.Format("{0}/@{1}", GetXPathToNode(rootNode, ((XmlAttribute)node).OwnerElement), node.Name);

            if (node == rootNode)
                return "";

            if (node.ParentNode == rootNode)
                return rootNode != null ? String.Format("node()[{0}]", GetNodePosition(node)) : "";

            return String.Format("{0}/node()[{1}]", GetXPathToNode(rootNode, node.ParentNode), GetNodePosition(node));
        }

        #endregion


        #region rekonfiguration

        private void RefreshAllXml()
        {
          Cursor = Cursors.WaitCursor;
            lvAllXml.Items.Clear();
            // The document's first top-level node is passed over, and the next sibling is used as
            // the root.
            XmlNode root = GetXDocToExport().FirstChild.NextSibling;
            // Only the root's first two child nodes are walked, so any later children never appear
            // in the list.
            this.AddToXmlList(root, root.SelectSingleNode("node()[1]"));
            this.AddToXmlList(root, root.SelectSingleNode("node()[2]"));
            Cursor = Cursors.Default;
        }

        private void AddToXmlList(XmlNode rootNode, XmlNode xmlNode)
        {
            if (xmlNode != null)
            {
                // Any node without children counts as a leaf, so an empty element is listed too,
                // with a null value.
                if (xmlNode.ChildNodes.Count == 0)
                {
                    var xpath = GetXPathToNode(rootNode, xmlNode);
                    var names = new List<string>();
                    var values = new List<string>();
                    var xpath2 = new List<string>();
                    // A leaf value holding both '<' and '>' is parsed as its own XML document, and
                    // each of its leaves is listed under the outer path. Text that is not
                    // well-formed is listed as a plain value.
                    if ((xmlNode.Value != null) && xmlNode.Value.Contains('<') & xmlNode.Value.Contains('>'))
                    {
                        var xdoc2 = new XmlDocument();
                        xdoc2.XmlResolver = null;
                        try
                        {
                            xdoc2.LoadXml(xmlNode.Value);
                        }
                        catch (XmlException)
                        {
                            xdoc2 = null;
                        }
                        if (xdoc2 != null)
                        {
                            // Paths inside the nested document are relative to its first child and
                            // go into the fourth column, while the third column keeps the outer
                            // path.
                            this.AddToXmlList2(xdoc2.FirstChild, xdoc2.FirstChild, ref names, ref values, ref xpath2);
                        }
                        else
                        {
                            names.Add(xmlNode.Name);
                            values.Add(xmlNode.Value);
                            xpath2.Add(string.Empty);
                        }
                    }
                    else
                    {
                        names.Add(xmlNode.Name);
                        values.Add(xmlNode.Value);
                        xpath2.Add(string.Empty);
                    }
                    for (var i = 0; i < names.Count; i++)
                    {
                        // Column order matters, because `btnFlag_Click` reads the outer path from
                        // sub-item 2 and the nested path from sub-item 3.
                        var xenc = new ListViewItem(new string[] { names[i], values[i], xpath, xpath2[i] });
                        lvAllXml.Items.Add(xenc);
                    }
                }
                else
                {
                    foreach (XmlNode e in xmlNode.ChildNodes)
                    {
                        this.AddToXmlList(rootNode, e);
                    }
                }
            }
        }

        private void AddToXmlList2(XmlNode rootNode, XmlNode xmlNode, ref List<string> names, ref List<string> values, ref List<string> xpath2)
        {
            if (xmlNode != null)
            {
                if (xmlNode.ChildNodes.Count == 0)
                {
                    // This mirrors `AddToXmlList` inside a value parsed as XML, collecting each
                    // leaf's name, value and path into the caller's lists without touching the
                    // list view.
                    var xpath = GetXPathToNode(rootNode, xmlNode);
                    names.Add(xmlNode.Name);
                    values.Add(xmlNode.Value);
                    xpath2.Add(xpath);
                }
                else
                {
                    foreach (XmlNode e in xmlNode.ChildNodes)
                    {
                        this.AddToXmlList2(rootNode, e, ref names, ref values, ref xpath2);
                    }
                }
            }
        }
        #endregion

        #region awkward gui...

        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            if (e.PrevPage == this.pageEncodingTemplate)
            {
                if (lvTemplates.SelectedItems.Count < 1)
                {
                    // Keeps the user on the first page until a template is selected.
                    e.Cancel = true;
                }
                else
                {
                    // Crypto operations are loaded fresh from the database each time the first
                    // page is left.
                    this.lbCryptoOperations.Items.Clear();
                    var db = DbLayerQueryFactory.GetSingletonInstance()
                                                .CreateCryptoOperationQueryDb();
                    this.lbCryptoOperations.Items.AddRange(
                        db.GetAll().ToArray()
                    );
                }
            }
            else if (e.PrevPage == this.completionWizardPage && e.Direction == DevExpress.XtraWizard.Direction.Forward && !chkAdvanced.Checked)
            {
                // With the advanced checkbox off, these two branches move the wizard between the
                // completion and options pages in place of the page it would go to next.
                e.Page = this.pageExportOptions;
            }
            else if (e.PrevPage == this.pageExportOptions && e.Direction == DevExpress.XtraWizard.Direction.Backward && !chkAdvanced.Checked)
            {
                e.Page = this.completionWizardPage;
            }

            // Runs after any redirect, on every move away from the options page in either
            // direction, so the sample and flag-page lists are rebuilt each time.
            if (!e.Cancel && e.PrevPage == pageExportOptions)
            {
                Export();
            }

            // Comes after `Export` so that the listed XML reflects the sample just built.
            if (e.Page == this.pageFlagConfigure)
                this.RefreshAllXml();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "DataWriter Template files (*.dwt)|*.dwt";
            dlg.CheckPathExists = true;
            // The selected template's name becomes the suggested file name.
            dlg.FileName = GetSelectedTemplate().Name;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                tbxFile.Text = dlg.FileName;
            }
        }

        private void lvFlagedXml_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvFlagedXml.SelectedIndices.Count > 0)
            {
                var li = this.lvFlagedXml.SelectedItems[0];
                // The list item's tag is the same reconfigure object that was added to the sample,
                // so removing it by reference keeps the two in step.
                this.sample.Reconfigures.Remove(li.Tag as EnvSample.EnvSampleReconfigure);
                this.lvFlagedXml.Items.Remove(li);
            }

        }

        private void btnAddField_Click(object sender, EventArgs e)
        {
            var form = new NewExportFieldForm();
            if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                var field = form.GetField();
                // A field is added only if its name is non-empty and differs, by exact string
                // comparison, from every existing field name. Otherwise the dialog result is
                // dropped without notice.
                if (!string.IsNullOrEmpty(field.Name) && sample.Fields.All(f => f.Name != field.Name))
                {
                    sample.Fields.Add(field);
                    var lvField = new ListViewItem(new[] { field.Name, field.Description });
                    lvField.Tag = field;
                    lvCustomFields.Items.Add(lvField);
                }
            }
        }

        private void lvCustomFields_DoubleClick(object sender, EventArgs e)
        {
            if (this.lvCustomFields.SelectedIndices.Count > 0)
            {
                var li = this.lvCustomFields.SelectedItems[0];
                var f = li.Tag as EnvSample.EnvSampleField;
                // A field still referenced by any reconfigure is not removed, so no flag is left
                // pointing at a deleted field. Remove its flags first.
                if (this.sample.Reconfigures.All(r => r.Field != f))
                {
                    this.sample.Fields.Remove(f);
                    this.lvCustomFields.Items.Remove(li);
                }
            }
        }

        private void btnFlag_Click(object sender, EventArgs e)
        {
            // Needs one custom field and one XML row selected. The field list is single-select,
            // but only the first selected XML row is used.
            if (this.lvCustomFields.SelectedIndices.Count > 0 && this.lvAllXml.SelectedIndices.Count > 0)
            {
                var f = this.lvCustomFields.SelectedItems[0].Tag as EnvSample.EnvSampleField;
                var xpath = this.lvAllXml.SelectedItems[0].SubItems[2].Text;
                var xpath2 = this.lvAllXml.SelectedItems[0].SubItems[3].Text;
                var flag = new EnvSample.EnvSampleReconfigure();
                flag.XPath = xpath;
                flag.XPath2 = xpath2;
                flag.Field = f;
                this.sample.Reconfigures.Add(flag);
                // The flag list shows only the outer path and the field name, while the object in
                // the tag also keeps the nested path.
                var lvFlag = new ListViewItem(new[] { xpath, f.Name });
                lvFlag.Tag = flag;
                lvFlagedXml.Items.Add(lvFlag);
            }
        }



        #endregion

        private void chkCryptoOperations_CheckedChanged(object sender, EventArgs e)
        {
            this.lbCryptoOperations.Visible = chkCryptoOperations.Checked;
        }

    }
}
