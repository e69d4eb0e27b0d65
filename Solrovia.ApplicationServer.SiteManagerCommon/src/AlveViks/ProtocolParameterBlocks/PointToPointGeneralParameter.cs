/*
 * Holds PPP link settings: the LCP echo timer and retry count, character receive time, reset time
 * when offline, authentication and polling flags, PAP credentials, and a nested Modem block. The
 * ModemSetting getter creates the modem on first read. On every read it stamps the modem with the
 * UDP/TCP-over-PPP protocol and this block's current Port. The Controller setter passes the
 * controller on to a modem that already exists. GetPropertiesToSave writes the TimeSpan values as
 * ticks and then appends the modem's rows under a nested path. ValidateData runs its range checks
 * in a fixed order, including the modem's own validation, and reports only the first failure.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.Interfaces;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks.ProtocolParameterBlocks {
	/// <summary>
	/// Define the PointToPointGeneralParameter
	/// </summary>

	[Serializable]
	public class PointToPointGeneralParameter : ProtocolParameterBlock {
		#region fields
		private TimeSpan lcpPingRspTimer;
		private int lcpPingRetry;
		private TimeSpan timeForRXChar;
		private TimeSpan sccResetTimeWhenOffline;
		private Modem modemSetting;
		private bool enableLcpEcho;
		private bool enablePapAuthentication;
		private bool enableChapAuthentication;
		private bool enableAtPolling;
		private bool ipAddressNegotiation;
		private string papUserName;
		private string papPassword;
		/// <summary>
		/// Limit in whole seconds, compared with TotalSeconds. A fractional value such as 255.5 s
		/// fails.
		/// </summary>
		private const int MaxLcpPingRspTimer = 255;
		/// <summary>
		/// Limit on the retry count itself: 0..255 inclusive.
		/// </summary>
		private const int MaxLcpPingRetry = 255;
		/// <summary>
		/// Limit in units of 100 ms, which is 25.5 s. For example, 25,500 ms / 100 = 255 passes,
		/// while 25,550 ms gives 255.5 and fails.
		/// </summary>
		private const int MaxTimeForRXChar = 255;
		/// <summary>
		/// Limit in minutes, compared with TotalMinutes.
		/// </summary>
		private const int MaxSccResetTimeWhenOffline = 255;
		/// <summary>
		/// Maximum character count, matching the 24-character width in the PapUserName
		/// configuration attribute.
		/// </summary>
		private const int MaxPapUserName = 24;
		/// <summary>
		/// Maximum character count for PapPassword, matching its 24-character configuration width.
		/// </summary>
		private const int MaxPapPassword = 24;
		#endregion

		/// <summary>
		/// Gets or sets the LcpPingRspTimer value.
		/// </summary>
		/// <value>The LcpPingRspTimer value.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_LcpPingRspTimer")]
		[PropertyOrder(1)]
		[TypeConverter(typeof(TimeSpanInSecondConverter))]
		[LocDescription("PointToPointGeneralParameter_Description_LcpPingRspTimer")]
		[RtuConfigurationBlock("RN*", 46, 1)]
		public TimeSpan LcpPingRspTimer {
			get { return lcpPingRspTimer; }
			set { lcpPingRspTimer = value; }
		}

		/// <summary>
		/// Gets or sets the LcpPingRetry value.
		/// </summary>
		/// <value>The LcpPingRetry value.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_LcpPingRetry")]
		[PropertyOrder(2)]
		[LocDescription("PointToPointGeneralParameter_Description_LcpPingRetry")]
		[RtuConfigurationBlock("RN*", 47, 1)]
		public int LcpPingRetry {
			get { return lcpPingRetry; }
			set { lcpPingRetry = value; }
		}

		/// <summary>
		/// Gets or sets the TimeForRXChar value.
		/// </summary>
		/// <value>The TimeForRXChar value.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_TimeForRXChar")]
		[PropertyOrder(3)]
		[TypeConverter(typeof(TimeSpanInHundredMiliSecondConverter))]
		[LocDescription("PointToPointGeneralParameter_Description_TimeForRXChar")]
		[RtuConfigurationBlock("RN*", 48, 1, IncreaseInterval = 100)]
		public TimeSpan TimeForRXChar {
			get { return timeForRXChar; }
			set { timeForRXChar = value; }
		}

		/// <summary>
		/// Gets or sets the SccResetTimeWhenOffline value.
		/// </summary>
		/// <value>The SccResetTimeWhenOffline value.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_SccResetTimeWhenOffline")]
		[PropertyOrder(4)]
		[TypeConverter(typeof(TimeSpanInMinuteConverter))]
		[LocDescription("PointToPointGeneralParameter_Description_SccResetTimeWhenOffline")]
		[RtuConfigurationBlock("RN*", 49, 1)]
		public TimeSpan SccResetTimeWhenOffline {
			get { return sccResetTimeWhenOffline; }
			set { sccResetTimeWhenOffline = value; }
		}

		/// <summary>
		/// Gets or sets the modem setting.
		/// </summary>
		/// <value>The modem  setting.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_ModemSetting")]
		[PropertyOrder(5)]
		[MainProperty(true)]
		[LocDescription("PointToPointGeneralParameter_Description_ModemSetting")]
		[RtuConfigurationBlock("RN*")]
		public Modem ModemSetting {
			get {
				// Created on first read. It takes the controller held at that moment, so a later
				// Controller assignment reaches it through the Controller setter.
				if (modemSetting == null) {
					modemSetting = new Modem {Controller = Controller};
				}
				// Overwritten on every read, so even a modem assigned through the setter gets this
				// protocol and the current Port before it is used.
				modemSetting.PortProtocol = SiteManagerCommon.Enums.PortProtocol.UdpTcpOverPppProtocol;
				// Modem.ValidateData reads Port.SiteId and Port.LogicalId, so Port should be set
				// before the modem is validated.
				modemSetting.Port = Port;
				return modemSetting;
			}
			// Stores the given modem as is. Its Controller is not copied here, and PortProtocol
			// and Port are applied on the next read.
			set { this.modemSetting = value; }
		}

		/// <summary>
		/// Gets or sets the enable lcp echo.
		/// </summary>
		/// <value>The enable lcp echo.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_EnableLcpEcho")]
		[PropertyOrder(6)]
		[LocDescription("PointToPointGeneralParameter_Description_EnableLcpEcho")]
		[RtuConfigurationBlock("RN*", 45, 1)]
		public bool EnableLcpEcho {
			get { return enableLcpEcho; }
			set { enableLcpEcho = value; }
		}

		/// <summary>
		/// Gets or sets the enable PAP authentication.
		/// </summary>
		/// <value>The enable PAP authentication.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_EnablePapAuthentication")]
		[PropertyOrder(7)]
		[LocDescription("PointToPointGeneralParameter_Description_EnablePapAuthentication")]
		[RtuConfigurationBlock("RN*", 45, 1)]
		public bool EnablePapAuthentication {
			get { return enablePapAuthentication; }
			set { enablePapAuthentication = value; }
		}

		/// <summary>
		/// Gets or sets the enable CHAP authentication.
		/// </summary>
		/// <value>The enable CHAP authentication.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_EnableChapAuthentication")]
		[PropertyOrder(8)]
		[LocDescription("PointToPointGeneralParameter_Description_EnableChapAuthentication")]
		[RtuConfigurationBlock("RN*", 45, 1)]
		public bool EnableChapAuthentication {
			get { return enableChapAuthentication; }
			set { enableChapAuthentication = value; }
		}

		/// <summary>
		/// Gets or sets the enable at polling.
		/// </summary>
		/// <value>The enable at polling.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_EnableAtPolling")]
		[PropertyOrder(9)]
		[LocDescription("PointToPointGeneralParameter_Description_EnableAtPolling")]
		[RtuConfigurationBlock("RN*", 45, 1)]
		public bool EnableAtPolling {
			get { return enableAtPolling; }
			set { enableAtPolling = value; }
		}

		/// <summary>
		/// Gets or sets the IP address negotiation.
		/// </summary>
		/// <value>The IP address negotiation.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_IpAddressNegotiation")]
		[PropertyOrder(10)]
		[LocDescription("PointToPointGeneralParameter_Description_IpAddressNegotiation")]
		[RtuConfigurationBlock("RN*", 45, 1)]
		public bool IPAddressNegotiation {
			get { return ipAddressNegotiation; }
			set { ipAddressNegotiation = value; }
		}

		/// <summary>
		/// Gets or sets the PAP user name.
		/// </summary>
		/// <value>The PAP user name.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_PapUserName")]
		[PropertyOrder(11)]
		[LocDescription("PointToPointGeneralParameter_Description_PapUserName")]
		[LocCategory("", PropertyViewAttributes.PasswordField, 100)]
		[PasswordPropertyText(true)]
		[RtuConfigurationBlock("RN*", 57, 24)]
		public string PapUserName {
			get { return papUserName; }
			set { papUserName = value; }
		}

		/// <summary>
		/// Gets or sets the PAP password.
		/// </summary>
		/// <value>The PAP password.</value>
		[LocDisplayName("PointToPointGeneralParameter_Display_PapPassword")]
		[PropertyOrder(12)]
		[LocDescription("PointToPointGeneralParameter_Description_PapPassword")]
		[LocCategory("", PropertyViewAttributes.PasswordField, 100)]
		[PasswordPropertyText(true)]
		[RtuConfigurationBlock("RN*", 81, 24)]
		public string PapPassword {
			get { return papPassword; }
			set { papPassword = value; }
		}

		/// <summary>
		/// Gets or sets the controller.
		/// </summary>
		/// <value>The controller.</value>
		[Browsable(false)]
		public override IAlveVikController Controller {
			get { return base.Controller; }
			set {
				// Sets the inherited controller first, so a modem created later by the getter
				// copies this value.
				base.Controller = value;
				// Only a modem that already exists is updated here. A null modem is left for the
				// getter to create.
				if (modemSetting != null) modemSetting.Controller = value;
			}
		}

		/// <summary>
		/// Gets or sets the port.
		/// </summary>
		/// <value>The port.</value>
		[Browsable(false)]
		public SolroviaPort Port { get; set; }

		/// <inheritdoc />
		public override void GetPropertiesToSave(string propertyPath, DataTable propertiesToFill) {
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "__ClassName", GetType().FullName);
			// TimeSpans are saved as ticks of 100 ns. For example, 5 s is written as 50,000,000.
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LcpPingRspTimer", LcpPingRspTimer.Ticks);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "LcpPingRetry", LcpPingRetry);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "TimeForRXChar", TimeForRXChar.Ticks);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "SccResetTimeWhenOffline", SccResetTimeWhenOffline.Ticks);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnableLcpEcho", EnableLcpEcho);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnablePapAuthentication", EnablePapAuthentication);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnableChapAuthentication", EnableChapAuthentication);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "EnableAtPolling", EnableAtPolling);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "IPAddressNegotiation", IPAddressNegotiation);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PapUserName", PapUserName);
			AlveVik.AddPropertyValue(propertiesToFill, propertyPath, "PapPassword", PapPassword);

			// Reading ModemSetting creates the modem if none exists, so its rows are always
			// written under propertyPath + ".ModemSetting". For example, the path "Ppp" becomes
			// "Ppp.ModemSetting".
			ModemSetting.GetPropertiesToSave(propertyPath + ".ModemSetting", propertiesToFill);
		}

		/// <summary>
		/// Validates the data.
		/// </summary>
		/// <returns>True if it's valid, otherwise false</returns>
		public override bool ValidateData() {
			var retVal = true;
			// The four timing checks each use the unit of their own limit: seconds, count,
			// hundreds of milliseconds and minutes.
			if (LcpPingRspTimer.TotalSeconds < 0 || LcpPingRspTimer.TotalSeconds > MaxLcpPingRspTimer) {
				ErrorMessage = ResourceManager.GetString("PointToPointGeneralParameter_Error_LcpPingRspTimer");
				retVal = false;
			} else if (LcpPingRetry < 0 || LcpPingRetry > MaxLcpPingRetry) {
				ErrorMessage = ResourceManager.GetString("PointToPointGeneralParameter_Error_LcpPingRetry");
				retVal = false;
			} else if (TimeForRXChar.TotalMilliseconds < 0 || TimeForRXChar.TotalMilliseconds / 100 > MaxTimeForRXChar) {
				ErrorMessage = ResourceManager.GetString("PointToPointGeneralParameter_Error_TimeForRXChar");
				retVal = false;
			} else if (SccResetTimeWhenOffline.TotalMinutes < 0 || SccResetTimeWhenOffline.TotalMinutes > MaxSccResetTimeWhenOffline) {
				ErrorMessage = ResourceManager.GetString("PointToPointGeneralParameter_Error_SccResetTimeWhenOffline");
				retVal = false;
			} else if (!ModemSetting.ValidateData()) {
				ErrorMessage = ModemSetting.ErrorMessage;
				retVal = false;
			} else if (PapUserName.Length > MaxPapUserName) {
				ErrorMessage = ResourceManager.GetString("PointToPointGeneralParameter_Error_PapUserName");
				retVal = false;
			} else if (PapPassword.Length > MaxPapPassword) {
				ErrorMessage = ResourceManager.GetString("PointToPointGeneralParameter_Error_PapPassword");
				retVal = false;
			}
			return retVal;
		}
	}
}
