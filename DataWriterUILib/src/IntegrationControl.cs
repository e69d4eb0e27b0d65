/*
 * A DevExpress user control that manages the Windows service "DataWriterSvc" and edits the server
 * settings kept by DWServerConfiguration. The service buttons call WinServiceAutoInstaller to
 * install, start or stop the service. Depending on the configured run mode, they also launch or
 * kill the DataWriterEngineTray process, and each action ends by refreshing the status display.
 * The service start mode is read and written through WMI's Win32_Service class, and the shared
 * canSave flag keeps the initial load from writing it back. Server settings are read from file in
 * the constructor and written back only when the save button is pressed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using DataWriterLib;
using DataWriterSelfUILib;
using DataWriterUILib.Properties;
using DevExpress.XtraEditors;

namespace DataWriterUILib
{
	/// <summary>
	/// Implements IMainInterface with no-op enter and demo hooks. Status is refreshed only on Load,
	/// by the refresh link and after each service button.
	/// </summary>
	public class IntegrationControl : XtraUserControl, IMainInterface
	{
		/// <summary>
		/// Guards chkSvcAuto_CheckedChanged: Save runs only while this is true. It is false by
		/// default and during IntegrationControl_Load, and true from the end of that handler
		/// onward.
		/// </summary>
		private bool canSave;

		private IContainer components;

		private GroupControl gpService;

		private SimpleButton btnStopSvc;

		private SimpleButton btnRestartSvc;

		private SimpleButton btnStartSvc;

		private GroupControl gpSvcActions;

		private LabelControl lblSvcState;

		private LabelControl lblStateValue;

		private LinkLabel linkRefreshState;

		private CheckBox chkSvcAuto;

		private SimpleButton btnInstallService;

		private GroupControl gpServerSettings;

		private LabelControl lblServerIp;

		private SpinEdit nupServerPort;

		private LabelControl lblServerPort;

		private CheckEdit chkUseSSL;

		private LabelControl lblCertificatePath;

		private ButtonEdit tbxCertificatePath;

		private LabelControl lblCertificatePassword;

		private TextEdit tbxCertificatePassword;

		private PanelControl panelSSL;

		private CheckEdit chkClientCertificateRequired;

		private CheckEdit chkCheckCertificateRevocation;

		private SimpleButton btnSave;

		private TextEdit tbxClientCertificateIssuer;

		private LabelControl lblClientCertificateIssuer;

		private TextEdit tbxServerIp;

		private GroupControl gpCommunication;

		private LabelControl lblServiceDescr;

		private CheckEdit chkRest;

		private SpinEdit nupReaderProxyPort;

		private LabelControl lblReaderProxyPort;

		private GroupControl gpBehavior;

		private LabelControl lblTokenTimeout;

		private SpinEdit nupTokenTimeout;

		private CheckEdit chkAutoStopProcessIfNoClient;

		private CheckEdit chkAutoRemoveTokens;

		private CheckEdit chkRemoveRecordsWhenRemovingTokens;

		private CheckEdit chkTokenRequireTaskPermission;

		/// <summary>
		/// InitializeComponent must run first because it creates the editors and wires their
		/// CheckedChanged handlers. As a result, LoadServerConfig's assignments to chkUseSSL and
		/// chkClientCertificateRequired run those handlers whenever the loaded value differs from
		/// the current one.
		/// </summary>
		public IntegrationControl()
		{
			InitializeComponent();
			LoadServerConfig();
		}

		/// <summary>
		/// Always returns true, so leaving this panel is never blocked.
		/// </summary>
		public bool LeaveInterface()
		{
			return true;
		}

		/// <summary>
		/// Intentionally empty; entering the panel does not reload settings or service state.
		/// </summary>
		public void EnterInterface()
		{
		}

		public void SetDemoMode()
		{
		}

		private void btnStartSvc_Click(object sender, EventArgs e)
		{
			// The run mode is read once before any action, so all run-mode checks in this click
			// use the same value.
			var config = DWConfiguration.GetSingletonInstance();
			try
			{
				Cursor = Cursors.WaitCursor;
				// A failure here skips the tray launch and the cursor reset in this block; both
				// are then handled by the catch clauses below.
				WinServiceAutoInstaller.StartService("DataWriterSvc", 10000);
				// The tray program is started only when the CommunicationLayerOnly bits are not
				// all set in PreferedRunMode.
				if ((config.PreferedRunMode & RunMode.CommunicationLayerOnly) != RunMode.CommunicationLayerOnly)
				{
					StartDesktopUI();
				}

				Cursor = Cursors.Default;
			}
			catch (ApplicationException ex)
			{
				// Only an ApplicationException whose message starts with "Timeout" counts as a
				// slow start, and then the tray program is launched whatever the run mode is. Any
				// other ApplicationException resets the cursor and shows its message.
				if (!string.IsNullOrEmpty(ex.Message) && ex.Message.StartsWith("Timeout"))
				{
					StartDesktopUI();
					Cursor = Cursors.Default;
				}
				else
				{
					Cursor = Cursors.Default;
					XtraMessageBox.Show(ex.Message, "Start error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				Cursor = Cursors.Default;
				XtraMessageBox.Show(ex.Message, "Start error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			RefreshServiceStatus();
		}

		private void btnRestartSvc_Click(object sender, EventArgs e)
		{
			var config = DWConfiguration.GetSingletonInstance();
			try
			{
				Cursor = Cursors.WaitCursor;
				// If stopping throws, the sleep, tray kill and start are all skipped. For a
				// message starting with "Timeout", the catch below still launches the tray
				// program, even though the service was not started again.
				WinServiceAutoInstaller.StopService("DataWriterSvc", 10000);
				// This pause gives the service a second after stopping before the tray programs
				// are killed and the service is started again.
				Thread.Sleep(1000);
				if ((config.PreferedRunMode & RunMode.CommunicationLayerOnly) != RunMode.CommunicationLayerOnly)
				{
					// Tray processes are killed between stop and start, so the StartDesktopUI call
					// after the service restart leaves exactly one freshly started tray set.
					StopAllDesktopUI();
				}
				WinServiceAutoInstaller.StartService("DataWriterSvc", 10000);
				if ((config.PreferedRunMode & RunMode.CommunicationLayerOnly) != RunMode.CommunicationLayerOnly)
				{
					StartDesktopUI();
				}

				Cursor = Cursors.Default;
			}
			catch (ApplicationException ex)
			{
				// Same timeout rule as the start handler: a "Timeout" message launches the tray
				// program regardless of run mode.
				if (!string.IsNullOrEmpty(ex.Message) && ex.Message.StartsWith("Timeout"))
				{
					StartDesktopUI();
					Cursor = Cursors.Default;
				}
				else
				{
					Cursor = Cursors.Default;
					XtraMessageBox.Show(ex.Message, "Restart error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				Cursor = Cursors.Default;
				XtraMessageBox.Show(ex.Message, "Restart error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			RefreshServiceStatus();
		}

		private void btnStopSvc_Click(object sender, EventArgs e)
		{
			var config = DWConfiguration.GetSingletonInstance();
			try
			{
				Cursor = Cursors.WaitCursor;
				// The wait cursor is set before this call, and the reset after the try covers both
				// the success and failure paths.
				WinServiceAutoInstaller.StopService("DataWriterSvc", 10000);
				if ((config.PreferedRunMode & RunMode.CommunicationLayerOnly) != RunMode.CommunicationLayerOnly)
				{
					// The one-second pause and the tray kill happen only when the tray program is
					// managed, that is, when the CommunicationLayerOnly bits are not all set.
					Thread.Sleep(1000);
					StopAllDesktopUI();
				}
			}
			catch (Exception ex)
			{
				// A null sender suppresses the error box, so code can call this handler to stop
				// the service quietly.
				if (sender != null)
				{
					XtraMessageBox.Show(ex.Message, "Stop error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}

			// This runs outside the try, so the cursor is reset and the status refreshed even when
			// stopping fails.
			Cursor = Cursors.Default;
			RefreshServiceStatus();
		}

		private void StopAllDesktopUI()
		{
			// Matches by process name without the ".exe" extension, on the local machine, so every
			// running copy is found regardless of who started it.
			var processesByName = Process.GetProcessesByName("DataWriterEngineTray");
			if (processesByName.Length != 0)
			{
				foreach (var process in processesByName)
				{
					try
					{
						process.Kill();
						// Every tray process is killed and its handle released. Failures, such as
						// a process that has already exited, are ignored so the rest are still
						// handled.
						process.Close();
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Starts one new tray process per call without checking for one already running; callers
		/// only invoke it after a start or restart attempt.
		/// </summary>
		private void StartDesktopUI()
		{
			// The tray executable is expected in the same folder as this assembly.
			Process.Start(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), string.Format("{0}.exe", "DataWriterEngineTray")));
		}

		private void RefreshServiceStatus()
		{
			try
			{
				// ToString shows the ServiceState member name, or the bare number for a value the
				// enum does not define.
				var serviceStatus = WinServiceAutoInstaller.GetServiceStatus("DataWriterSvc");
				lblStateValue.Text = serviceStatus.ToString();
				// For 0 or -1 the start, stop and restart buttons and the action group keep
				// whatever state they had before; only the status label and the install button are
				// updated.
				if (serviceStatus != 0 && (int)serviceStatus != -1)
				{
					// Stop and restart are enabled together for running, paused and pending
					// states. Start is always the opposite of stop.
					btnStopSvc.Enabled = (btnRestartSvc.Enabled = serviceStatus == ServiceState.SERVICE_RUNNING || serviceStatus == ServiceState.SERVICE_START_PENDING || serviceStatus == ServiceState.SERVICE_PAUSE_PENDING || serviceStatus == ServiceState.SERVICE_PAUSED || serviceStatus == ServiceState.SERVICE_CONTINUE_PENDING);
					btnStartSvc.Enabled = !btnStopSvc.Enabled;
					gpSvcActions.Enabled = true;
				}

				// Unlike the buttons above, this runs for every status, including 0 and -1, so the
				// install button appears only for SERVICE_NOT_INSTALLED.
				btnInstallService.Visible = serviceStatus == ServiceState.SERVICE_NOT_INSTALLED;
			}
			catch
			{
				// If the status query fails, only the action group is disabled; the label and the
				// install button keep their last values.
				gpSvcActions.Enabled = false;
			}
		}

		private void IntegrationControl_Load(object sender, EventArgs e)
		{
			// While canSave is false, setting chkSvcAuto in LoadOptions does not call Save, so
			// loading never rewrites the service start mode.
			canSave = false;
			// Status is refreshed before LoadOptions, so the action group and the install button
			// already match the service before the start-mode box is set.
			RefreshServiceStatus();
			LoadOptions();
			canSave = true;
		}

		private void LoadOptions()
		{
			try
			{
				// The box stays unchecked when the service is not listed or its start mode is
				// anything other than auto.
				chkSvcAuto.Checked = false;
				// Enumerates every installed service through WMI and stops at the first name
				// matching "DataWriterSvc" case-insensitively.
				using (ManagementClass managementClass = new ManagementClass("Win32_Service"))
				{
					foreach (ManagementObject instance in managementClass.GetInstances())
					{
						if (string.Equals(instance.GetPropertyValue("Name").ToString(), "DataWriterSvc", StringComparison.CurrentCultureIgnoreCase))
						{
							// Compared lowercased: "Auto" gives a checked box, while "Manual" or
							// "Disabled" leave it unchecked.
							if (!(instance.GetPropertyValue("StartMode").ToString().ToLower() == "auto"))
							{
								break;
							}

							chkSvcAuto.Checked = true;
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void linkRefreshState_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			RefreshServiceStatus();
		}

		/// <summary>
		/// Writes the start mode through the same WMI lookup as LoadOptions. If no service matches,
		/// the loop ends and nothing is changed.
		/// </summary>
		private void Save()
		{
			using (ManagementClass managementClass = new ManagementClass("Win32_Service"))
			{
				foreach (ManagementObject instance in managementClass.GetInstances())
				{
					if (string.Equals(instance.GetPropertyValue("Name").ToString(), "DataWriterSvc", StringComparison.CurrentCultureIgnoreCase))
					{
						var inParameters = new object[1];
						if (chkSvcAuto.Checked)
						{
							// ChangeStartMode takes "Automatic", but LoadOptions reads StartMode
							// back as "Auto", so the two strings differ on purpose.
							inParameters[0] = "Automatic";
						}
						else
						{
							inParameters[0] = "Manual";
						}

						instance.InvokeMethod("ChangeStartMode", inParameters);
						break;
					}
				}
			}
		}

		private void btnInstallService_Click(object sender, EventArgs e)
		{
			// The install result is not checked; InstallService reports its own errors, and the
			// refresh and reload then show whatever state resulted.
			InstallService();
			RefreshServiceStatus();
			// Here canSave is already true, so any change LoadOptions makes to chkSvcAuto also
			// calls Save.
			LoadOptions();
		}

		/// <summary>
		/// Static so it can be called without an instance of this control. It catches and shows its
		/// own errors, so callers continue afterward.
		/// </summary>
		public static void InstallService()
		{
			try
			{
				string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				// The service executable is expected in the same folder as this assembly.
				path = Path.Combine(path, "DataWriterEngineSvc.exe");
				// The second argument is the service display name, and the third is the full path
				// to the executable.
				WinServiceAutoInstaller.Install("DataWriterSvc", "GALLADOR DataWriter Server", path);
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Runs for user clicks and programmatic changes alike, which is why canSave is needed to
		/// tell them apart.
		/// </summary>
		private void chkSvcAuto_CheckedChanged(object sender, EventArgs e)
		{
			if (canSave)
			{
				Save();
			}
		}

		private void chkClientCertificateRequired_CheckedChanged(object sender, EventArgs e)
		{
			// The issuer box, its label and the revocation check are enabled only while a client
			// certificate is required.
			bool enabled = (tbxClientCertificateIssuer.Enabled = (chkCheckCertificateRevocation.Enabled = chkClientCertificateRequired.Checked));
			lblClientCertificateIssuer.Enabled = enabled;
		}

		private void chkUseSSL_CheckedChanged(object sender, EventArgs e)
		{
			// Enabling or disabling the panel cascades to every SSL editor inside it, including
			// the client certificate group.
			panelSSL.Enabled = chkUseSSL.Checked;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Any exception from reading, writing or validating the file is shown here, and no
				// confirmation appears in that case.
				SaveServerConfig();
			}
			catch (Exception ex)
			{
				XtraMessageBox.Show(ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void LoadServerConfig()
		{
			// Each editor is set from the file's current values, overwriting anything typed since
			// the last load.
			var instanceFromFile = DWServerConfiguration.GetInstanceFromFile();
			tbxServerIp.Text = instanceFromFile.Ip;
			nupServerPort.Value = instanceFromFile.Port;
			nupReaderProxyPort.Value = instanceFromFile.ReaderProxyPort;
			chkRest.Checked = instanceFromFile.EnableREST;
			chkUseSSL.Checked = instanceFromFile.UseSSL;
			tbxCertificatePath.Text = instanceFromFile.CertificatePath;
			tbxCertificatePassword.Text = instanceFromFile.CertificatePassword;
			chkClientCertificateRequired.Checked = instanceFromFile.ClientCertificateRequired;
			tbxClientCertificateIssuer.Text = instanceFromFile.ClientCertificateIssuer;
			chkCheckCertificateRevocation.Checked = instanceFromFile.CheckClientCertificateRevocation;
			nupTokenTimeout.Value = instanceFromFile.TokenTimeoutMinutes;
			chkAutoRemoveTokens.Checked = instanceFromFile.AutoRemoveTokens;
			chkRemoveRecordsWhenRemovingTokens.Checked = instanceFromFile.RemoveRecordsWhenRemovingTokens;
			chkAutoStopProcessIfNoClient.Checked = instanceFromFile.AutoStopProcessIfNoClient;
			chkTokenRequireTaskPermission.Checked = instanceFromFile.TokenRequireTaskPermission;
		}

		private void SaveServerConfig()
		{
			// Reading the file first means any setting this panel does not edit keeps the value
			// GetInstanceFromFile returned.
			DWServerConfiguration instanceFromFile = DWServerConfiguration.GetInstanceFromFile();
			instanceFromFile.Ip = tbxServerIp.Text;
			// The port editors are limited to 1..65535, so the cast to int cannot overflow. The
			// token timeout editor sets no limits here.
			instanceFromFile.Port = (int)nupServerPort.Value;
			instanceFromFile.ReaderProxyPort = (int)nupReaderProxyPort.Value;
			instanceFromFile.EnableREST = chkRest.Checked;
			instanceFromFile.UseSSL = chkUseSSL.Checked;
			instanceFromFile.CertificatePath = tbxCertificatePath.Text;
			instanceFromFile.CertificatePassword = tbxCertificatePassword.Text;
			instanceFromFile.ClientCertificateRequired = chkClientCertificateRequired.Checked;
			instanceFromFile.ClientCertificateIssuer = tbxClientCertificateIssuer.Text;
			// Revocation checking is saved as true only when a client certificate is also
			// required, even if its box was left checked while disabled.
			instanceFromFile.CheckClientCertificateRevocation = instanceFromFile.ClientCertificateRequired && chkCheckCertificateRevocation.Checked;
			instanceFromFile.TokenTimeoutMinutes = (int)nupTokenTimeout.Value;
			instanceFromFile.AutoRemoveTokens = chkAutoRemoveTokens.Checked;
			instanceFromFile.RemoveRecordsWhenRemovingTokens = chkRemoveRecordsWhenRemovingTokens.Checked;
			instanceFromFile.AutoStopProcessIfNoClient = chkAutoStopProcessIfNoClient.Checked;
			instanceFromFile.TokenRequireTaskPermission = chkTokenRequireTaskPermission.Checked;
			// The file is written before the confirmation box, so the box appears only after
			// SaveToFile returns without throwing.
			instanceFromFile.SaveToFile();
			XtraMessageBox.Show(Resources.ConfigurationSaved, Resources.Confirmation, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void tbxCertificatePath_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			// CheckFileExists rejects names that do not exist. On cancel, the path box keeps its
			// previous text.
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.CheckFileExists = true;
			openFileDialog.Filter = "Certificate Files (*.pfx)|*.pfx";
			if (openFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				tbxCertificatePath.Text = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Disposes the designer component container, then the base control, which disposes the
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer-generated layout: both port spinners are limited to whole numbers from 1 to
		/// 65535, while the token timeout spinner is whole-number only with no range set. All event
		/// handlers are attached here, so they run for any later change.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntegrationControl));
			gpService = new GroupControl();
			btnInstallService = new SimpleButton();
			linkRefreshState = new LinkLabel();
			lblStateValue = new LabelControl();
			gpSvcActions = new GroupControl();
			chkSvcAuto = new CheckBox();
			btnStopSvc = new SimpleButton();
			btnStartSvc = new SimpleButton();
			btnRestartSvc = new SimpleButton();
			lblSvcState = new LabelControl();
			lblServiceDescr = new LabelControl();
			gpServerSettings = new GroupControl();
			gpCommunication = new GroupControl();
			lblServerIp = new LabelControl();
			chkRest = new CheckEdit();
			panelSSL = new PanelControl();
			tbxClientCertificateIssuer = new TextEdit();
			lblClientCertificateIssuer = new LabelControl();
			chkCheckCertificateRevocation = new CheckEdit();
			chkClientCertificateRequired = new CheckEdit();
			lblCertificatePath = new LabelControl();
			tbxCertificatePassword = new TextEdit();
			tbxCertificatePath = new ButtonEdit();
			lblCertificatePassword = new LabelControl();
			tbxServerIp = new TextEdit();
			chkUseSSL = new CheckEdit();
			lblServerPort = new LabelControl();
			nupReaderProxyPort = new SpinEdit();
			nupServerPort = new SpinEdit();
			lblReaderProxyPort = new LabelControl();
			gpBehavior = new GroupControl();
			chkTokenRequireTaskPermission = new CheckEdit();
			chkRemoveRecordsWhenRemovingTokens = new CheckEdit();
			chkAutoRemoveTokens = new CheckEdit();
			chkAutoStopProcessIfNoClient = new CheckEdit();
			nupTokenTimeout = new SpinEdit();
			lblTokenTimeout = new LabelControl();
			btnSave = new SimpleButton();
			((System.ComponentModel.ISupportInitialize)gpService).BeginInit();
			gpService.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gpSvcActions).BeginInit();
			gpSvcActions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gpServerSettings).BeginInit();
			gpServerSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)gpCommunication).BeginInit();
			gpCommunication.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkRest.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)panelSSL).BeginInit();
			panelSSL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)tbxClientCertificateIssuer.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkCheckCertificateRevocation.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkClientCertificateRequired.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbxCertificatePassword.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbxCertificatePath.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)tbxServerIp.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkUseSSL.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)nupReaderProxyPort.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)nupServerPort.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)gpBehavior).BeginInit();
			gpBehavior.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)chkTokenRequireTaskPermission.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkRemoveRecordsWhenRemovingTokens.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkAutoRemoveTokens.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)chkAutoStopProcessIfNoClient.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)nupTokenTimeout.Properties).BeginInit();
			SuspendLayout();
			gpService.Controls.Add(btnInstallService);
			gpService.Controls.Add(linkRefreshState);
			gpService.Controls.Add(lblStateValue);
			gpService.Controls.Add(gpSvcActions);
			gpService.Controls.Add(lblSvcState);
			gpService.Controls.Add(lblServiceDescr);
			resources.ApplyResources(gpService, "gpService");
			gpService.Name = "gpService";
			resources.ApplyResources(btnInstallService, "btnInstallService");
			btnInstallService.Appearance.Options.UseTextOptions = true;
			btnInstallService.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			btnInstallService.Name = "btnInstallService";
			btnInstallService.Click += new EventHandler(btnInstallService_Click);
			resources.ApplyResources(linkRefreshState, "linkRefreshState");
			linkRefreshState.Name = "linkRefreshState";
			linkRefreshState.TabStop = true;
			linkRefreshState.LinkClicked += new LinkLabelLinkClickedEventHandler(linkRefreshState_LinkClicked);
			resources.ApplyResources(lblStateValue, "lblStateValue");
			lblStateValue.Name = "lblStateValue";
			resources.ApplyResources(gpSvcActions, "gpSvcActions");
			gpSvcActions.Controls.Add(chkSvcAuto);
			gpSvcActions.Controls.Add(btnStopSvc);
			gpSvcActions.Controls.Add(btnStartSvc);
			gpSvcActions.Controls.Add(btnRestartSvc);
			gpSvcActions.Name = "gpSvcActions";
			resources.ApplyResources(chkSvcAuto, "chkSvcAuto");
			chkSvcAuto.Name = "chkSvcAuto";
			chkSvcAuto.UseVisualStyleBackColor = true;
			chkSvcAuto.CheckedChanged += new EventHandler(chkSvcAuto_CheckedChanged);
			resources.ApplyResources(btnStopSvc, "btnStopSvc");
			btnStopSvc.Name = "btnStopSvc";
			btnStopSvc.Click += new EventHandler(btnStopSvc_Click);
			resources.ApplyResources(btnStartSvc, "btnStartSvc");
			btnStartSvc.Name = "btnStartSvc";
			btnStartSvc.Click += new EventHandler(btnStartSvc_Click);
			resources.ApplyResources(btnRestartSvc, "btnRestartSvc");
			btnRestartSvc.Name = "btnRestartSvc";
			btnRestartSvc.Click += new EventHandler(btnRestartSvc_Click);
			resources.ApplyResources(lblSvcState, "lblSvcState");
			lblSvcState.Name = "lblSvcState";
			lblServiceDescr.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			resources.ApplyResources(lblServiceDescr, "lblServiceDescr");
			lblServiceDescr.Name = "lblServiceDescr";
			gpServerSettings.Controls.Add(gpCommunication);
			gpServerSettings.Controls.Add(gpBehavior);
			gpServerSettings.Controls.Add(btnSave);
			resources.ApplyResources(gpServerSettings, "gpServerSettings");
			gpServerSettings.Name = "gpServerSettings";
			gpCommunication.Controls.Add(lblServerIp);
			gpCommunication.Controls.Add(chkRest);
			gpCommunication.Controls.Add(panelSSL);
			gpCommunication.Controls.Add(tbxServerIp);
			gpCommunication.Controls.Add(chkUseSSL);
			gpCommunication.Controls.Add(lblServerPort);
			gpCommunication.Controls.Add(nupReaderProxyPort);
			gpCommunication.Controls.Add(nupServerPort);
			gpCommunication.Controls.Add(lblReaderProxyPort);
			resources.ApplyResources(gpCommunication, "gpCommunication");
			gpCommunication.Name = "gpCommunication";
			resources.ApplyResources(lblServerIp, "lblServerIp");
			lblServerIp.Name = "lblServerIp";
			resources.ApplyResources(chkRest, "chkRest");
			chkRest.Name = "chkRest";
			chkRest.Properties.Caption = resources.GetString("chkRest.Properties.Caption");
			resources.ApplyResources(panelSSL, "panelSSL");
			panelSSL.Controls.Add(tbxClientCertificateIssuer);
			panelSSL.Controls.Add(lblClientCertificateIssuer);
			panelSSL.Controls.Add(chkCheckCertificateRevocation);
			panelSSL.Controls.Add(chkClientCertificateRequired);
			panelSSL.Controls.Add(lblCertificatePath);
			panelSSL.Controls.Add(tbxCertificatePassword);
			panelSSL.Controls.Add(tbxCertificatePath);
			panelSSL.Controls.Add(lblCertificatePassword);
			panelSSL.Name = "panelSSL";
			resources.ApplyResources(tbxClientCertificateIssuer, "tbxClientCertificateIssuer");
			tbxClientCertificateIssuer.Name = "tbxClientCertificateIssuer";
			resources.ApplyResources(lblClientCertificateIssuer, "lblClientCertificateIssuer");
			lblClientCertificateIssuer.Name = "lblClientCertificateIssuer";
			resources.ApplyResources(chkCheckCertificateRevocation, "chkCheckCertificateRevocation");
			chkCheckCertificateRevocation.Name = "chkCheckCertificateRevocation";
			chkCheckCertificateRevocation.Properties.Caption = resources.GetString("chkCheckCertificateRevocation.Properties.Caption");
			resources.ApplyResources(chkClientCertificateRequired, "chkClientCertificateRequired");
			chkClientCertificateRequired.Name = "chkClientCertificateRequired";
			chkClientCertificateRequired.Properties.Caption = resources.GetString("chkClientCertificateRequired.Properties.Caption");
			chkClientCertificateRequired.CheckedChanged += new System.EventHandler(chkClientCertificateRequired_CheckedChanged);
			resources.ApplyResources(lblCertificatePath, "lblCertificatePath");
			lblCertificatePath.Name = "lblCertificatePath";
			resources.ApplyResources(tbxCertificatePassword, "tbxCertificatePassword");
			tbxCertificatePassword.Name = "tbxCertificatePassword";
			tbxCertificatePassword.Properties.PasswordChar = '*';
			resources.ApplyResources(tbxCertificatePath, "tbxCertificatePath");
			tbxCertificatePath.Name = "tbxCertificatePath";
			tbxCertificatePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			tbxCertificatePath.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(tbxCertificatePath_ButtonPressed);
			resources.ApplyResources(lblCertificatePassword, "lblCertificatePassword");
			lblCertificatePassword.Name = "lblCertificatePassword";
			resources.ApplyResources(tbxServerIp, "tbxServerIp");
			tbxServerIp.Name = "tbxServerIp";
			resources.ApplyResources(chkUseSSL, "chkUseSSL");
			chkUseSSL.Name = "chkUseSSL";
			chkUseSSL.Properties.Caption = resources.GetString("chkUseSSL.Properties.Caption");
			chkUseSSL.CheckedChanged += new EventHandler(chkUseSSL_CheckedChanged);
			resources.ApplyResources(lblServerPort, "lblServerPort");
			lblServerPort.Name = "lblServerPort";
			resources.ApplyResources(nupReaderProxyPort, "nupReaderProxyPort");
			nupReaderProxyPort.Name = "nupReaderProxyPort";
			nupReaderProxyPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			nupReaderProxyPort.Properties.IsFloatValue = false;
			nupReaderProxyPort.Properties.Mask.EditMask = resources.GetString("nupReaderProxyPort.Properties.Mask.EditMask");
			nupReaderProxyPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			nupReaderProxyPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			resources.ApplyResources(nupServerPort, "nupServerPort");
			nupServerPort.Name = "nupServerPort";
			nupServerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			nupServerPort.Properties.IsFloatValue = false;
			nupServerPort.Properties.Mask.EditMask = resources.GetString("nupServerPort.Properties.Mask.EditMask");
			nupServerPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
			nupServerPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
			resources.ApplyResources(lblReaderProxyPort, "lblReaderProxyPort");
			lblReaderProxyPort.Name = "lblReaderProxyPort";
			gpBehavior.Controls.Add(chkTokenRequireTaskPermission);
			gpBehavior.Controls.Add(chkRemoveRecordsWhenRemovingTokens);
			gpBehavior.Controls.Add(chkAutoRemoveTokens);
			gpBehavior.Controls.Add(chkAutoStopProcessIfNoClient);
			gpBehavior.Controls.Add(nupTokenTimeout);
			gpBehavior.Controls.Add(lblTokenTimeout);
			resources.ApplyResources(gpBehavior, "gpBehavior");
			gpBehavior.Name = "gpBehavior";
			resources.ApplyResources(chkTokenRequireTaskPermission, "chkTokenRequireTaskPermission");
			chkTokenRequireTaskPermission.Name = "chkTokenRequireTaskPermission";
			chkTokenRequireTaskPermission.Properties.Caption = resources.GetString("chkTokenRequireTaskPermission.Properties.Caption");
			resources.ApplyResources(chkRemoveRecordsWhenRemovingTokens, "chkRemoveRecordsWhenRemovingTokens");
			chkRemoveRecordsWhenRemovingTokens.Name = "chkRemoveRecordsWhenRemovingTokens";
			chkRemoveRecordsWhenRemovingTokens.Properties.Caption = resources.GetString("chkRemoveRecordsWhenRemovingTokens.Properties.Caption");
			resources.ApplyResources(chkAutoRemoveTokens, "chkAutoRemoveTokens");
			chkAutoRemoveTokens.Name = "chkAutoRemoveTokens";
			chkAutoRemoveTokens.Properties.Caption = resources.GetString("chkAutoRemoveTokens.Properties.Caption");
			resources.ApplyResources(chkAutoStopProcessIfNoClient, "chkAutoStopProcessIfNoClient");
			chkAutoStopProcessIfNoClient.Name = "chkAutoStopProcessIfNoClient";
			chkAutoStopProcessIfNoClient.Properties.Caption = resources.GetString("chkAutoStopProcessIfNoClient.Properties.Caption");
			resources.ApplyResources(nupTokenTimeout, "nupTokenTimeout");
			nupTokenTimeout.Name = "nupTokenTimeout";
			nupTokenTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
			nupTokenTimeout.Properties.IsFloatValue = false;
			nupTokenTimeout.Properties.Mask.EditMask = resources.GetString("nupTokenTimeout.Properties.Mask.EditMask");
			resources.ApplyResources(lblTokenTimeout, "lblTokenTimeout");
			lblTokenTimeout.Name = "lblTokenTimeout";
			resources.ApplyResources(btnSave, "btnSave");
			btnSave.Name = "btnSave";
			btnSave.Click += new EventHandler(btnSave_Click);
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(gpServerSettings);
			Controls.Add(gpService);
			Name = "IntegrationControl";
			Load += new EventHandler(IntegrationControl_Load);
			((System.ComponentModel.ISupportInitialize)gpService).EndInit();
			gpService.ResumeLayout(false);
			gpService.PerformLayout();
			((System.ComponentModel.ISupportInitialize)gpSvcActions).EndInit();
			gpSvcActions.ResumeLayout(false);
			gpSvcActions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)gpServerSettings).EndInit();
			gpServerSettings.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)gpCommunication).EndInit();
			gpCommunication.ResumeLayout(false);
			gpCommunication.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkRest.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)panelSSL).EndInit();
			panelSSL.ResumeLayout(false);
			panelSSL.PerformLayout();
			((System.ComponentModel.ISupportInitialize)tbxClientCertificateIssuer.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkCheckCertificateRevocation.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkClientCertificateRequired.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbxCertificatePassword.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbxCertificatePath.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbxServerIp.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkUseSSL.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)nupReaderProxyPort.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)nupServerPort.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)gpBehavior).EndInit();
			gpBehavior.ResumeLayout(false);
			gpBehavior.PerformLayout();
			((System.ComponentModel.ISupportInitialize)chkTokenRequireTaskPermission.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkRemoveRecordsWhenRemovingTokens.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkAutoRemoveTokens.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)chkAutoStopProcessIfNoClient.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)nupTokenTimeout.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
