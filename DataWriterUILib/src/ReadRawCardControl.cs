/*
 * Runs a raw card analysis and shows its result as a tree. A single ReadRawCard, created with
 * WaitRemoval set, is started with a plugin from the shared configuration's chip driver, either on
 * load when AutoAnalyze is set or from the analyze button. Its three events feed back into the
 * control: information messages go to the state label, errors go to a message box, and the
 * analyzed root node is drawn recursively into the tree view. Each display method first re-invokes
 * itself on the control's thread when InvokeRequired is true. An optional location map, keyed by
 * node UniqueId, adds a suffix to node labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterReaderLib;
using DataWriterUILib.Properties;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    public class ReadRawCardControl : XtraUserControl
    {
        /// <summary>
        /// Stays null until SetLocationMap is called, and while it is null no suffix is added to
        /// any label.
        /// </summary>
        private IDictionary<string, string> locationMap;

        /// <summary>
        /// One reader is reused for every analysis, so each StartCheck reports through the same
        /// handlers.
        /// </summary>
        private readonly ReadRawCard readCard;

        private IContainer components;
        private GroupControl gpActions;
        private GroupControl gpCard;
        private SimpleButton btnAnalyze;
        private Label lblState;
        private TreeView tvCard;

        public ReadRawCardControl()
        {
            InitializeComponent();

            CardAnalyzed = false;

            readCard = new ReadRawCard { WaitRemoval = true };
            // Handlers are attached before any StartCheck can run, so the first analysis cannot
            // raise an event that nobody receives.
            readCard.ErrorOccured += readCard_ErrorOccured;
            readCard.InformationNotified += readCard_InformationNotified;
            readCard.CardAnalyzed += readCard_CardAnalyzed;
        }

        /// <summary>
        /// Allows to start or not automatically the analysis of the card once the form is loaded.
        /// </summary>
        [Bindable(true)]
        [Browsable(true)]
        public bool AutoAnalyze { get; set; }

        /// <summary>
        /// Check whether the card was analyzed.
        /// </summary>
        [Bindable(false)]
        [Browsable(false)]
        public bool CardAnalyzed { get; private set; }

        /// <summary>
        /// Only the reference is stored, so the map must be set before the tree is drawn for its
        /// labels to use it.
        /// </summary>
        public void SetLocationMap(IDictionary<string, string> map)
        {
            locationMap = map;
        }

        public void Cancel()
        {
            readCard.Cancel();
        }

        /// <summary>
        /// Does nothing when no chip driver is configured; otherwise each call creates a fresh
        /// plugin from the driver.
        /// </summary>
        protected void Analyze()
        {
            // Initialise le lecteur courant
            var driver = DWSharedConfiguration.GetSingletonInstance().ChipDriver;
            if (driver != null)
                readCard.StartCheck(driver.CreatePlugin());
        }

        private void ReadRawCardControl_Load(object sender, EventArgs e)
        {
            // Both designer checks are needed so the reader is never started while the control is
            // hosted in a designer.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime && AutoAnalyze)
                Analyze();
        }

        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            // Clears the previous result at once, so the tree stays empty while the new analysis
            // runs.
            tvCard.Nodes.Clear();
            Analyze();
        }

        private void readCard_InformationNotified(object sender, ReadRawCardEventArgs e)
        {
            ShowInformation(e.Message);
        }

        private void ShowInformation(string message)
        {
            // Execute la procedure dans le thread principal
            if (InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has run the nested call,
                // which then takes the direct path.
                Invoke(new Action(() => ShowInformation(message)));
                return;
            }

            lblState.Text = message;
        }

        private void readCard_ErrorOccured(object sender, ReadRawCardEventArgs e)
        {
            ShowError(e.Message);
        }

        private void ShowError(string message)
        {
            // Execute la procedure dans le thread principal
            if (InvokeRequired)
            {
                Invoke(new Action(() => ShowError(message)));
                return;
            }

            XtraMessageBox.Show(message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void readCard_CardAnalyzed(object sender, ReadRawCardEventArgs e)
        {
            // Set on the raising thread before marshalling, so CardAnalyzed is already true when
            // the tree is drawn.
            CardAnalyzed = true;
            ShowCardAnalyzed(e.RootNode);
        }

        private void ShowCardAnalyzed(DeviceLocationNode rootNode)
        {
            // Execute la procedure dans le thread principal
            if (InvokeRequired)
            {
                Invoke(new Action(() => ShowCardAnalyzed(rootNode)));
                return;
            }

            // Ajoute la racine du device au TreeView
            tvCard.Nodes.Clear();
            // Clearing first means repeated analyses replace the tree instead of stacking several
            // roots.
            DisplayNode(tvCard.Nodes, rootNode);
            tvCard.ExpandAll();
        }

        /// <summary>
        /// Builds the label from the parts that are present and then recurses into each child. For
        /// example, Name "S1", Size 16, an empty Description and a map entry "X" give "S1 -
        /// &lt;Size&gt;: 16 &lt;Bytes&gt; (X)".
        /// </summary>
        private void DisplayNode(TreeNodeCollection nodes, DeviceLocationNode deviceNode)
        {
            string label = deviceNode.Name;
            if (deviceNode.Size > 0)
                label += string.Format(" - {0}: {1} {2}", Resources.Size, deviceNode.Size, Resources.Bytes);
            if (!string.IsNullOrEmpty(deviceNode.Description))
                label += string.Format(". {0}", deviceNode.Description);
            if (locationMap != null && locationMap.ContainsKey(deviceNode.UniqueId))
                label += string.Format(" ({0})", locationMap[deviceNode.UniqueId]);
            var node = nodes.Add(label);
            // Keeping the source node in Tag lets tree users get back to the DeviceLocationNode
            // behind the label.
            node.Tag = deviceNode;
            // Ajoute les childrens
            foreach (var childNode in deviceNode.Childrens)
                DisplayNode(node.Nodes, childNode);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ReadRawCardControl));
            gpActions = new GroupControl();
            btnAnalyze = new SimpleButton();
            gpCard = new GroupControl();
            lblState = new Label();
            tvCard = new TreeView();
            ((ISupportInitialize)gpActions).BeginInit();
            gpActions.SuspendLayout();
            ((ISupportInitialize)gpCard).BeginInit();
            gpCard.SuspendLayout();
            SuspendLayout();
            // 
            // gpActions
            // 
            gpActions.Controls.Add(btnAnalyze);
            resources.ApplyResources(gpActions, "gpActions");
            gpActions.Name = "gpActions";
            // 
            // btnAnalyze
            // 
            resources.ApplyResources(btnAnalyze, "btnAnalyze");
            btnAnalyze.Name = "btnAnalyze";
            btnAnalyze.Click += btnAnalyze_Click;
            // 
            // gpCard
            // 
            gpCard.Controls.Add(tvCard);
            gpCard.Controls.Add(lblState);
            resources.ApplyResources(gpCard, "gpCard");
            gpCard.Name = "gpCard";
            // 
            // lblState
            // 
            resources.ApplyResources(lblState, "lblState");
            lblState.Name = "lblState";
            // 
            // tvCard
            // 
            resources.ApplyResources(tvCard, "tvCard");
            tvCard.FullRowSelect = true;
            tvCard.Name = "tvCard";
            // 
            // ReadRawCardControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gpCard);
            Controls.Add(gpActions);
            Name = "ReadRawCardControl";
            Load += ReadRawCardControl_Load;
            ((ISupportInitialize)gpActions).EndInit();
            gpActions.ResumeLayout(false);
            ((ISupportInitialize)gpCard).EndInit();
            gpCard.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
