using System;
using System.ComponentModel;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.IO.EBLClient
{
	/// <summary>
	/// The phases of a connection: the control unit first states its protocol version, then sends
	/// licence challenges, then the running messages follow.
	/// </summary>
	public enum eHandleMessageState
	{
		ProtocolVersion,
		License,
		Running
	}

	/// <summary>
	/// The operation a command message asks of a fault on the control unit.
	/// </summary>
	public enum eOperationState
	{
		Reset = 2
	}

	/// <summary>
	/// The card numbers that output requests and messages give the control unit's own boards
	/// (loop units use the loop number there).
	/// </summary>
	public enum DeviceType
	{
		ControlUnitRelaytBoard = 4,
		ControlUnitExpansionBoard = 5
	}

	public partial class EBLClient : IEBLClient, INotifyPropertyChanged
	{
		protected void FireOnClientStarted(eStartResult result)
		{
			FireOnClientStarted(result, null);
		}

		private event ExternalFault _OnEBL512ExternalFault;

		public event ExternalFault OnEBL512ExternalFault
		{
			add { _OnEBL512ExternalFault += value; }
			remove { _OnEBL512ExternalFault -= value; }
		}

		/// <summary>
		/// Stamps the document's control unit for the download (PrepareForDownload: the image VerifySSD
		/// writes later holds the same stamp), writes its SSD and downloads it to the unit with a
		/// control unit downloader; a download that does not complete takes the stamp back
		/// (DownloadFailed). OnSSDDownloadStarted and OnSSDDownloadCompleted report the unit's
		/// replies; a download refused or ended before the unit's end reply reports false. The waits
		/// are those the other handlers of the client use: 10 s for a step of the unit, 7 s for its
		/// system information.
		/// </summary>
		public void DownloadToControlUnit(int controlunit)
		{
			ValidateControlUnitParameter(controlunit);
			if (_Document == null)
				throw new ApplicationException("No document open, can not download SSD.");
			if (_Protocol == null || !_Protocol.Running)
				throw new ApplicationException("No communication with webserver, can not download SSD.");

			ControlUnit cu = _Document.FindControlUnit((uint)controlunit);
			ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(_Document);
			IDocument document = _Document;
			document.PrepareForDownload(cu);
			writer.WriteSSD(document, cu, true, new EBL512G3StringConverter("UTF-16 Little Endian"), Convention.Conventions[Convention.GetIndexFromConventionId(document.ConventionId)], false);
			var downloader = new ControlUnitDownloader(InvokeControl, document, _Protocol, writer.SSD.ToBytes(), cu, eMemoryType.ReadAndWrite, 0, 10000, 10000, 7000, 0, cu.GetNumberOfLoopUnits());
			// The downloader refuses a unit (version, loop units, type) with an event and ends
			// "Aborted": only the unit's end reply with status 0 completes it.
			bool completed = false, ended = false;
			downloader.OnTaskEvent += (task, e) =>
			{
				int code = ((DownloadEvent)e).Code;
				completed |= code == DownloadEvent.DownloadCompletedSuccessfully;
				ended |= code == DownloadEvent.DownloadCompletedSuccessfully || code == DownloadEvent.ChecksumError;
			};
			downloader.OnTaskCompleted += (task, result) =>
			{
				if (!completed || result == null || result.Code != DownloadEvent.DownloadCompletedSuccessfully)
				{
					document.DownloadFailed(cu);
					// The unit's end reply has reported the download already (HandleMessage).
					if (!ended)
						(_OnSSDDownloadCompleted)?.Invoke(DateTime.Now, controlunit, eMemoryType.ReadAndWrite, false);
				}
			};
			downloader.Start();
		}

		public void AcknowledgeEBL512ExternalFault(int controlunit, int faultnumber)
		{
			AcknowledgeExternalFault(controlunit, faultnumber);
		}

		public void AcknowledgeEBL512ExpansionBoardZoneLineInputFault(int controlunit, int board, int input, int zone, int address, eEBL512LoopFaultType faulttype)
		{
			TechnicalLoopNumber TLN = new TechnicalLoopNumber((byte)controlunit, eTechnicalLoopNumberType.ExpansionBoard, (byte)board, (byte)input);
			eControlPanelEBL512LoopFaultType CFT = Converter.Convert(faulttype, 0, 0);

			if (_Protocol != null && _Protocol.Running)
			{
				_Protocol.PostMessage(new TechnicalLoopNumberFaultMessage(TLN, CFT, (ushort)zone, (byte)address, 2));
			}
		}

		public void AcknowledgeEBL512LoopUnitZoneLineInputFault(TechnicalNumber techno, int input, int zone, int address, eEBL512LoopFaultType faulttype)
		{
			TechnicalLoopNumber TLN = new TechnicalLoopNumber(techno, (byte)input);
			eControlPanelEBL512LoopFaultType CFT = Converter.Convert(faulttype, 0, 0);

			if (_Protocol != null && _Protocol.Running)
			{
				_Protocol.PostMessage(new TechnicalLoopNumberFaultMessage(TLN, CFT, (ushort)zone, (byte)address, 2));
			}
		}
	}
}
