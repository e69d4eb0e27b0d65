/*
 * Runs a card-format operation through FormatCard and shows its progress in a single label.
 * Handlers check InvokeRequired and re-invoke themselves on the UI thread before touching the
 * label or showing an error box. Formatting starts on Load, using the chip driver from the shared
 * configuration, and Cancel stops it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DataWriterLib;
using DataWriterReaderLib;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
    public partial class FormatCardControl : XtraUserControl
    {
		private readonly FormatCard formatCard;

		#region Constructors
		public FormatCardControl()
        {
            InitializeComponent();
			formatCard = new FormatCard();
			formatCard.WaitRemoval = true;
			formatCard.ErrorOccured += formatCard_ErrorOccured;
			formatCard.InformationNotified += formatCard_InformationNotified;
			formatCard.CardFormated += formatCard_CardFormated;
        }
		#endregion

		#region Properties
		public EncodingTemplate Template
		{
			get { return formatCard.Template; }
			set { formatCard.Template = value; }
		}
		#endregion

		#region Format card methods
		private void formatCard_CardFormated(object sender, FormatCardEventArgs e)
		{
			CardFormated();
		}

		private void CardFormated()
		{
			if (InvokeRequired)
			{
				// Invoke runs this same method again on the UI thread, where InvokeRequired is
				// false, so the label is set there.
				Invoke(new Action(() => { CardFormated(); }));
				return;
			}
			lblState.Text = Properties.Resources.CardFormated;
		}

		private void formatCard_InformationNotified(object sender, FormatCardEventArgs e)
		{
			ShowInformation(e.Message);
		}

		private void ShowInformation(string message)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => { ShowInformation(message); }));
				return;
			}
			lblState.Text = message;
		}

		private void formatCard_ErrorOccured(object sender, FormatCardEventArgs e)
		{
			ShowError(e.Message);
		}

		private void ShowError(string message)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => { ShowError(message); }));
				return;
			}
			XtraMessageBox.Show(message, Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		#endregion

		/// <summary>
		/// Only an operation that has neither ended nor been cancelled is cancelled, so repeated
		/// calls, such as one made from form closing, do nothing.
		/// </summary>
		public void Cancel()
		{
			if (!formatCard.IsEnded && !formatCard.IsCanceled)
				formatCard.Cancel();
		}

		private void FormatCardControl_Load(object sender, EventArgs e)
		{
			// Both checks keep the designer from starting a format. If no chip driver is
			// configured, nothing starts and the label keeps its designer text.
			if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
			{
				var driver = DWSharedConfiguration.GetSingletonInstance().ChipDriver;
				if (driver != null)
					formatCard.StartFormat(driver.CreatePlugin());
			}
		}
	}
}
