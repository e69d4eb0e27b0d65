/*
 * Prepares a document's design objects for one control unit and copies them into the fixed-layout
 * V3_7_0 SSD structures. The Arrange and Init methods gather objects into the instance lists, sort
 * them and renumber their Id, InterlockingIndex, MLARId or SSDIndex on the shared objects
 * themselves. The Put methods then write fields into caller-supplied struct slots by ref, and
 * several read SSDIndex values assigned earlier. For example, PutDETLine and
 * UpdatePreAlarmPointSSDIndexes read alarm point indexes that PutAlarmPoints sets, so
 * PutAlarmPoints has to run before them. AlarmPointIndex is carried across calls, so alarm point
 * numbering continues from where the previous call stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;

using System.Resources;
using System.Runtime.CompilerServices;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;

namespace BRARINIA.ZENRELIA.SSDWriter
{
	public partial class EBL512G_V3_7_0 : ISSDWriter
	{
		#region Fields
		/// <summary>
		/// Working lists filled by the Arrange and Init methods. They hold the document's own
		/// objects, because the renumbering loops assign fields through foreach variables, so a new
		/// Id written here is seen everywhere the object is used.
		/// </summary>
		protected List<Input> Inputs;
		protected List<Output> Outputs;
		protected List<Algorithm> Algorithms;
		protected List<AlarmPoint> AlarmPoints;
		protected List<AlarmPoint> PreAlarmPoints;
		protected List<ExternalFault> ExternalFaults;
		protected List<TechnicalWarning> TechnicalWarnings;
		protected List<OutputSignalPeriod> OutputSignalPeriods;
		protected List<InternalTimeChannel> InternalTimeChannels;
		protected List<ExternalTimeChannel> ExternalTimeChannels;
		protected List<InterlockingCombination> InterlockingCombinations;
		protected List<EBLObject> FanPhaseFaults;
		protected List<OutputGroup> OutputGroups;
		protected ControlUnit _ControlUnit;
		protected IDocument _Document;
		/// <summary>
		/// Next free alarm point slot. It starts at 0 and only ever grows, in PutAlarmPoints.
		/// </summary>
		protected int AlarmPointIndex;
		protected List<DETLine> _AlarmFromCUInputs;

		public bool DownloadSSDBackup
		{
			get { return _DownloadSSDBackup; }
			set { _DownloadSSDBackup = value; }
		}

		private BRARINIA.ZENRELIA.SSD.V3_7_0.EBL512G3SSD _SSD = new BRARINIA.ZENRELIA.SSD.V3_7_0.EBL512G3SSD( 0 );
		private bool _DownloadSSDBackup = true;
		protected UInt16[] _AccessCodes = new UInt16[] { 65024, 1, 1840, 65535, 1537, 1520, 65535, 65535, 7679 };
		protected List<EBLObject> _AllTechnicalWarnings = new List<EBLObject>();
		protected List<EBLObject> _AllExternalFaults = new List<EBLObject>();
		protected List<EBLObject> _AllTimeChannels = new List<EBLObject>();
		#endregion

		#region Constructors
		/// <summary>
		/// Every list starts empty, so the Arrange methods can AddRange into them without null
		/// checks.
		/// </summary>
		public EBL512G_V3_7_0( )
		{
			Inputs = new List<Input>();
			Outputs = new List<Output>();
			Algorithms = new List<Algorithm>();
			AlarmPoints = new List<AlarmPoint>();
			PreAlarmPoints = new List<AlarmPoint>();
			ExternalFaults = new List<ExternalFault>();
			TechnicalWarnings = new List<TechnicalWarning>();
			OutputSignalPeriods = new List<OutputSignalPeriod>();
			InternalTimeChannels = new List<InternalTimeChannel>();
			ExternalTimeChannels = new List<ExternalTimeChannel>();
			InterlockingCombinations = new List<InterlockingCombination>();
			FanPhaseFaults = new List<EBLObject>();
			OutputGroups = new List<OutputGroup> ();
		}
		#endregion

		#region Interlockings
		/// <summary>
		/// Appends the combinations, sorts them with InterlockingCombinationAreaPointComparer and,
		/// if asked, renumbers them from 0 in sorted order. The same index is copied to the
		/// selected input and output so they stay linked to their combination. For example, three
		/// combinations get 0, 1 and 2.
		/// </summary>
		public void ArrangeInterlockingCombinations( IDocument Doc, 
                                                     EBLObjectCollection<InterlockingCombination> ICC, 
                                                     bool fRenumberInterlockingId )
		{
			// AddRange appends, so a second call without a new instance would list every
			// combination twice.
			this.InterlockingCombinations.AddRange( ICC.Items );
			this.InterlockingCombinations.Sort( new InterlockingCombinationAreaPointComparer() );

			if ( fRenumberInterlockingId )
			{
				UInt16 Index = 0;

				foreach ( InterlockingCombination IC in this.InterlockingCombinations )
				{
					IC.InterlockingIndex = Index;

					if ( IC.SelectedInput != null )
						IC.SelectedInput.InterlockingIndex = Index;
					if ( IC.SelectedOutput != null )
						IC.SelectedOutput.InterlockingIndex = Index;

					Index++;
				}
			}
		}
		#endregion

		#region Fan Phase Faults
		/// <summary>
		/// Arrange fan phase faults of the target control unit
		/// </summary>
		/// <param name="Doc">the document</param>
		/// <param name="cu">target control unit</param>
		public void ArrangeFanPhaseFaults( IDocument Doc, ControlUnit cu )
		{
			// Keeps only the faults whose ParentControlUnit equals cu.
			foreach ( EBLObject fpf in Doc.FanPhaseFaults )
			{
				if ( fpf.ParentControlUnit == cu )
				{
					this.FanPhaseFaults.Add( fpf );
				}
			}
			// Sort uses the objects' own default ordering. Ids are then reassigned from 1 in that
			// order, so three faults become 1, 2 and 3 whatever Ids they had before.
			this.FanPhaseFaults.Sort();
			uint nNewId = 1;
			foreach ( EBLObject fpf in this.FanPhaseFaults )
			{
				fpf.Id = nNewId++;
			}
		}

		#endregion

		#region Output Groups
		/// <summary>
		/// Sorts the document's output groups and renumbers them from 1. It then copies timing
		/// settings from every OutputGroup sub-panel of a 5054 general control panel into the
		/// matching group.
		/// </summary>
		public void ArrangeOutputGroups( IDocument doc )
		{
			void ArrangeDisplayUnits( DisplayUnitCollection dus )
			{
				foreach ( DisplayUnit du in dus )
				{
					DisplayUnit5054GeneralControlPanel du5054 = du as DisplayUnit5054GeneralControlPanel;
					if( du5054 != null )
					{
						foreach ( DU5054SubPanel subPanel in du5054.SubPanels )
						{
							// Sub-panels of other types, and sub-panels whose group Id is
							// NoOutputGroupId, are skipped.
							if( ( subPanel.Type == eSubPanel.OutputGroup ) 
							   && ( subPanel.SubPanelOutputGroup.Id != OutputGroup.NoOutputGroupId ) )
							{
								// Runs after the renumbering below, so it matches on the new Ids.
								// A group with that Id must exist in doc.OutputGroups, or og is
								// null.
								OutputGroup og = doc.OutputGroups.FirstOrDefault( gr => gr.Id == subPanel.SubPanelOutputGroup.Id );
								// Investigation time is stored multiplied by 60, so 5 becomes 300.
								// Acknowledge time is copied unchanged.
								og.InvestigationTime = subPanel.InvestigationTime * 60;
								og.AcknowledgeTime = subPanel.AcknowledgeTime;
							}
						}
					}
				}
			}
			
			// 2019-02-20 Use the actual collections for these objects rather than the arrays
			// that would only be used for transfering the data down to the panel.
			this.OutputGroups.AddRange( doc.OutputGroups );
			this.OutputGroups.Sort();

			UInt32 nNewId = 1;
			foreach ( OutputGroup og in this.OutputGroups )
			{
				og.Id = nNewId++;
			}

			// Both display unit collections of every control unit are scanned, not only those of
			// one unit.
			foreach ( ControlUnit cu in doc.ControlUnits )
			{
				ArrangeDisplayUnits( cu.DisplayUnits );
				ArrangeDisplayUnits( cu.DisplayUnits2 );
			}
		}
		#endregion

		/// <summary>
		/// Clears the list first, so calling it again replaces the previous channels instead of
		/// adding to them. Ids start at MinExternalTimeChannelId and follow sorted order; with a
		/// minimum of 10, three channels get 10, 11 and 12. _Document must be set before this is
		/// called.
		/// </summary>
		public void ArrangeExternalTimeChannels( ExternalTimeChannel[] TCL )
		{
			UInt32 Index = 0;
			this.ExternalTimeChannels.Clear();
			this.ExternalTimeChannels.AddRange( TCL );
			this.ExternalTimeChannels.Sort();

			foreach ( ExternalTimeChannel TC in this.ExternalTimeChannels )
				TC.Id = (UInt32)( _Document.Constants.MinExternalTimeChannelId + ( Index++ ) );
		}

		/// <summary>
		/// Appends the control unit's faults to the caller's list, then numbers SSDIndex from 0
		/// over the whole list, including any entries it held before the call. PutExternalFaults
		/// writes in list order, so with the same list each SSDIndex equals the slot the fault
		/// lands in.
		/// </summary>
		public void InitExternalFaults( IDocument Doc, ControlUnit CU, List<ExternalFault> EFS )
		{
			foreach ( ExternalFault EF in Doc.ExternalFaults )
				if ( EF.ParentControlUnit == CU )
					EFS.Add( EF );

			Int32 Index = 0;
			foreach ( ExternalFault EF in EFS )
			{
				EF.SSDIndex = Index;
				Index++;
			}
		}

		/// <summary>
		/// Same scheme as InitExternalFaults, applied to technical warnings.
		/// </summary>
		public void InitTechnicalWarnings( IDocument Doc, ControlUnit CU, List<TechnicalWarning> TWS )
		{
			foreach ( TechnicalWarning EF in Doc.TechnicalWarnings )
				if ( EF.ParentControlUnit == CU )
					TWS.Add( EF );

			Int32 Index = 0;
			foreach ( TechnicalWarning TW in TWS )
			{
				TW.SSDIndex = Index;
				Index++;
			}
		}

		/// <summary>
		/// Numbers the MLAR short-circuit isolators of each loop from 1 in SequenceNumber order,
		/// restarting at 1 for every loop. For example, sequence numbers 7, 3 and 5 get MLARIds 3,
		/// 1 and 2.
		/// </summary>
		public void InitMLAR( IDocument Doc )
		{
			foreach ( ControlUnit CU in Doc.ControlUnits )
			{
				foreach ( Loop theLoop in CU.Loops )
				{
					//Get all the MLAR IShortCircuitIsolators
					List<IShortCircuitIsolator> MLARs = new List<IShortCircuitIsolator>();
					foreach ( LoopUnit LU in theLoop.LoopUnits )
					{
						if ( LU.MLAR && LU is IShortCircuitIsolator )
						{
							// Loop units flagged MLAR that are not IShortCircuitIsolator are left out.
							IShortCircuitIsolator SCI = (IShortCircuitIsolator)LU;
							MLARs.Add( SCI );
						}
					}

					//Sort the list
					MLARs = MLARs.OrderBy( x => x.SequenceNumber ).ToList();

					//Do the MLARIDs assigment (starting with 1)
					int MLARId = 1;
					foreach ( IShortCircuitIsolator MLAR in MLARs )
					{
						( (LoopUnit)MLAR ).MLARId = MLARId++;
					}
				}
			}
		}

		/// <summary>
		/// Discards its argument, so the string built at call sites has no effect.
		/// </summary>
		private void Debug( object o )
		{
		}

		/// <summary>
		/// Computes a CRC16 over Length bytes of D starting at StartIndex.
		/// </summary>
		public UInt16 ComputeChecksum( byte[] D, Int32 StartIndex, Int32 Length )
		{
			UInt16 Result = Tools.CRC16( D, StartIndex, Length );
			Debug( string.Format( "Computed checksum: {0:X4}", Result ) );
			return Result;
		}

		#region NationalHolidays
		protected void PutNationalHoliday( NationalHoliday N, ref BRARINIA.ZENRELIA.SSD.V3_7_0.NationalHoliday h )
		{
			// Month and day are always written. Recurring is only ever set to true, and Year only
			// for one-off dates, so the other field keeps whatever the slot already held.
			h.Month = (UInt16)N.Date.Month;
			h.Day = (UInt16)N.Date.Day;
			if ( N.Recurring )
			{
				h.Recurring = true;
			}
			else
			{
				// Only the last two digits of the year are kept, so 2024 becomes 24.
				h.Year = (UInt16)( N.Date.Year % 100 );
			}
		}

		/// <summary>
		/// Fills holidays from slot 0 in list order. The array must have at least as many slots as
		/// L, and any extra slots are left untouched.
		/// </summary>
		public void PutNationalHolidays( NationalHoliday[] L, ref BRARINIA.ZENRELIA.SSD.V3_7_0.NationalHoliday[] holidays )
		{
			UInt32 Index = 0;

			foreach ( NationalHoliday N in L )
			{
				PutNationalHoliday( N, ref holidays[Index] );
				Index++;
			}
		}
		#endregion

		#region AlarmFromCUInput
		protected void PutDETLine( DETLine D, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ZoneLineInput ssd )
		{
			// For None only InputType is written, and DETAlarmPoint is not read, so it may be
			// null. For every other type it must be set.
			if ( D.LineType == eDETLineType.None )
			{
				ssd.InputType = 0;
				return;
			}
			else if ( D.LineType == eDETLineType.NonTranspondingAddressable )
			{
				ssd.InputType = 1;
			}
			else if ( D.LineType == eDETLineType.TranspondingAddressable )
			{
				ssd.InputType = 2;
			}
			else if ( D.LineType == eDETLineType.Conventional )
			{
				ssd.InputType = 3;
			}
			else if ( D.LineType == eDETLineType.AlarmFromCU )
			{
				ssd.InputType = 4;
			}

			// Reads the SSDIndex that PutAlarmPoints assigned, so this gives the right slot only
			// after that call.
			ssd.AlarmPoint = (UInt32)D.DETAlarmPoint.SSDIndex;
			ssd.AlarmWhenShortCircuit = D.AlarmWhenShortCircuit;
			ssd.Delayed = D.DETAlarmPoint.Delayed;
		}

		protected void PutDET4580( DET4580 D, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExpansionBoard ssd )
		{
			// Boards on the control unit itself get NMASTLoop 0, whereas IO matrix boards carry
			// their loop Id. D must have at least eight DET lines.
			ssd.Address = (UInt16)D.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 1;

			this.PutDETLine( D.DETLines[0], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput1 );
			this.PutDETLine( D.DETLines[1], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput2 );
			this.PutDETLine( D.DETLines[2], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput3 );
			this.PutDETLine( D.DETLines[3], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput4 );
			this.PutDETLine( D.DETLines[4], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput5 );
			this.PutDETLine( D.DETLines[5], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput6 );
			this.PutDETLine( D.DETLines[6], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput7 );
			this.PutDETLine( D.DETLines[7], ref ssd._ExpansionBoard.ExpansionBoard4580.ZoneLineInput8 );
		}

		protected void PutRE4581( RE4581 R, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExpansionBoard ssd )
		{
			ssd.Address = (UInt16)R.Id;
			ssd.NMASTLoop = 0;
			ssd.Type = 2;

			// R must have at least eight outputs. Each output is written as its SSDIndex.
			for ( int i = 0; i < 8; i++ )
			{
				ssd._ExpansionBoard.ExpansionBoard4581.Outputs[i] = (UInt16)R.Outputs[i].SSDIndex;
			}
		}

		protected void PutGFBP4583( GFBP4583 R, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExpansionBoard ssd )
		{
			ssd.Address = (UInt16)R.Id;
			ssd.NMASTLoop = 0;
			// The first two outputs fill the voltage outputs and the third fills the relay output.
			// R needs at least five inputs and three outputs.
			ssd.Type = 7;
			ssd._ExpansionBoard._ExpansionBoard4583.Input1 = (UInt16)R.Inputs[0].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input2 = (UInt16)R.Inputs[1].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input3 = (UInt16)R.Inputs[2].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input4 = (UInt16)R.Inputs[3].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.Input5 = (UInt16)R.Inputs[4].SSDIndex;

			ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput1 = (UInt16)R.Outputs[0].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.VoltageOutput2 = (UInt16)R.Outputs[1].SSDIndex;
			ssd._ExpansionBoard._ExpansionBoard4583.RelayOutput = (UInt16)R.Outputs[2].SSDIndex;
		}

		/// <summary>
		/// Index advances only for the three board types handled here, so the written slots are
		/// packed from 0. Any other board type leaves no entry.
		/// </summary>
		public void PutExpansionBoards( EBLObjectCollection<ExpansionBoard> Boards, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExpansionBoard[] ssd )
		{
			int Index = 0;

			foreach ( ExpansionBoard Board in Boards )
				if ( Board is DET4580 )
					PutDET4580( Board as DET4580, ref ssd[Index++] );
				else if ( Board is RE4581 )
					PutRE4581( Board as RE4581, ref ssd[Index++] );
				else if ( Board is GFBP4583 )
					PutGFBP4583( Board as GFBP4583, ref ssd[Index++] );
		}
		#endregion

		#region IOMatrixBoards
		/// <summary>
		/// IO matrix boards follow the expansion boards, starting at CU.ExpansionBoards.Count, and
		/// are written loop by loop. That start equals the number of slots PutExpansionBoards used
		/// only when every board is one of its three types. ssd must hold both sets of boards.
		/// </summary>
		public void PutIOMatrixBoards( ControlUnit CU, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExpansionBoard[] ssd )
		{
			int Index = CU.ExpansionBoards.Count;

			foreach ( Loop theLoop in CU.Loops )
				foreach ( IOMatrixBoard B in theLoop.IOMatrixBoards )
					PutIOMatrixBoard( B, ref ssd[Index++] );
		}

		public void PutIOMatrixBoard( IOMatrixBoard B, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExpansionBoard ssd )
		{
			// The type code comes from IOMatrixBoardTypeToSSDType, so the two must keep the same
			// split of board types.
			ssd.Type = IOMatrixBoardTypeToSSDType( B );
			ssd.Address = (UInt16)B.Id;
			ssd.NMASTLoop = (UInt16)B.Parent.Id;

			if ( B.BoardType == IOMatrixBoard.eBoardType.Generic )
			{
				IOMatrixBoardGeneric generic = (IOMatrixBoardGeneric)B.Device;

				ssd._ExpansionBoard._ExpansionBoard4582Generic.LEDTestOnInput15 = B.LEDTestOnLastInput; 
				
				// Outputs and inputs are placed at the index given by their own Id, not their
				// position in the list. Slots with no matching Id are left untouched.
				for ( int i = 0; i < generic.Outputs.Count; i++ )
					ssd._ExpansionBoard._ExpansionBoard4582Generic.Outputs[generic.Outputs[i].Id] = (UInt16)generic.Outputs[i].SSDIndex;

				for ( int i = 0; i < generic.Inputs.Count; i++ )
					ssd._ExpansionBoard._ExpansionBoard4582Generic.Inputs[generic.Inputs[i].Id] = (UInt16)generic.Inputs[i].SSDIndex;
			}
			else if ( B.BoardType == IOMatrixBoard.eBoardType.FanControl )
			{
				IOMatrixBoardFanControl fan = (IOMatrixBoardFanControl)B.Device;

				ssd._ExpansionBoard._ExpansionBoard4582FanControl.LEDTestOnInput15 = B.LEDTestOnLastInput; 
				
				for ( int i = 0; i < fan.FanControls.Count; i++ )
				{
					// Each fan slot, chosen by the fan control's Id, receives the system-wide fan
					// control Id rather than an SSDIndex.
					ssd._ExpansionBoard._ExpansionBoard4582FanControl.Fans[fan.FanControls[i].Id] = fan.FanControls[i].SystemGlobalFanControlId;
				}
			}
			else
			{
				// Any board type other than Generic or FanControl is handled as zone control, and
				// exactly 16 zones are copied.
				IOMatrixBoardZoneControl zone = (IOMatrixBoardZoneControl)B.Device;

				ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.LEDTestOnInput15 = B.LEDTestOnLastInput; 
				
				for ( int i = 0; i < 16; i++ )
				{
					ssd._ExpansionBoard._ExpansionBoard4582ZoneControl.Zones[i] = (UInt16)zone.Zones[i];
				}
			}
		}

		protected UInt16 IOMatrixBoardTypeToSSDType( IOMatrixBoard B )
		{
			// Generic maps to 4, FanControl to 5 and every other type to 6.
			if ( B.BoardType == IOMatrixBoard.eBoardType.Generic )
				return 4;
			else if ( B.BoardType == IOMatrixBoard.eBoardType.FanControl )
				return 5;
			else
				return 6;
		}
		#endregion

		public void SetControlUnitType( UInt32 CU, ref byte[] arr, int Type )
		{
			// Only unit numbers below 30 are written; larger numbers are ignored without error.
			// arr needs at least CU+1 entries.
			if ( CU < 30 )
				arr[CU] = (byte)Type;
		}

		#region AlarmPoints
		
		protected void PutAlarmPoint( AlarmPoint theAlarmPoint, ref BRARINIA.ZENRELIA.SSD.V3_7_0.AlarmPoint SSDAP, StringConverter theStringConverter )
		{
			SSDAP.Address = theAlarmPoint.Address;
			SSDAP.Zone = theAlarmPoint.Zone;

			SSDAP.UsedAsFireDoorClosing = theAlarmPoint.UsedForFireDoorClosing;
			SSDAP.Delayed = theAlarmPoint.Delayed;
			SSDAP.QuietAlarm = theAlarmPoint.QuietAlarm;
			// HausAlarm is always written as false, whatever the source alarm point holds.
			SSDAP.HausAlarm = false;

			SSDAP.AlarmSource = (UInt16)theAlarmPoint.AlarmSource;
			SSDAP.AbortDelayOnHeat = theAlarmPoint.AbortDelayOnHeat;

			// Each optional time channel is written as its Id, or as 0 when none is set.
			if ( theAlarmPoint.DisableTimeChannel != null )
			{
				SSDAP.DisableTimeChannel = theAlarmPoint.DisableTimeChannel.Id;
			}
			else
			{
				SSDAP.DisableTimeChannel = 0;
			}

			if ( theAlarmPoint.AlertAnnunciationTimeChannel != null )
			{
				SSDAP.AlertAnnunciation = theAlarmPoint.AlertAnnunciationTimeChannel.Id;
			}
			else
			{
				SSDAP.AlertAnnunciation = 0;
			}

			if ( theAlarmPoint.TwoUnitDependentTimeChannel != null)
			{
				SSDAP.DependentTimeChannel = (UInt16)theAlarmPoint.TwoUnitDependentTimeChannel.Id;
			}
			else
			{
				SSDAP.DependentTimeChannel = 0;
			}

			PutString( theStringConverter, theAlarmPoint.FreeText, ref SSDAP.Text, 40, true );
		}

		/// <summary>
		/// Gives each alarm point the next SSDIndex and writes it to the first array until that is
		/// full, then to the second at an offset. For example, with ssdaps of length 100, index 103
		/// goes to ssdaps2[3]. Numbering continues from earlier calls because AlarmPointIndex is a
		/// field.
		/// </summary>
		public void PutAlarmPoints( UnicodeCharacterTable.StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_7_0.AlarmPoint[] ssdaps, ref BRARINIA.ZENRELIA.SSD.V3_7_0.AlarmPoint[] ssdaps2 )
		{
			foreach ( AlarmPoint theAlarmPoint in AlarmPoints )
			{
				theAlarmPoint.SSDIndex = AlarmPointIndex;
				if ( AlarmPointIndex < ssdaps.Length )
				{
					PutAlarmPoint( theAlarmPoint, ref ssdaps[AlarmPointIndex], theStringConverter );
				}
				else
				{
					PutAlarmPoint( theAlarmPoint, ref ssdaps2[AlarmPointIndex - ssdaps.Length], theStringConverter );
				}
				++AlarmPointIndex;
			}
		}
		/// <summary>
		/// Copies SSDIndex from the first alarm point with the same Zone and Address to each
		/// pre-alarm point. Pre-alarm points with no match keep their old SSDIndex. This must run
		/// after PutAlarmPoints.
		/// </summary>
		protected void UpdatePreAlarmPointSSDIndexes( List<AlarmPoint> PreAPS )
		{
			foreach ( AlarmPoint theAlarmPoint in PreAPS )
			{
				AlarmPoint alarmPoint = null;
				foreach ( AlarmPoint currentAlarmPoint in AlarmPoints )
				{
					if ( theAlarmPoint.Zone == currentAlarmPoint.Zone && theAlarmPoint.Address == currentAlarmPoint.Address )
					{
						alarmPoint = currentAlarmPoint;
						break;
					}
				}
				if ( alarmPoint != null )
					theAlarmPoint.SSDIndex = alarmPoint.SSDIndex;
			}
		}

		#endregion

		#region Externals Faults
		/// <summary>
		/// The parameter hides the ExternalFaults field, so only the list passed in is written.
		/// FaultNumber is Id+1, so Id 0 becomes 1. Slots are filled from 0 in list order.
		/// </summary>
		public void PutExternalFaults( List<ExternalFault> ExternalFaults, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_7_0.ExternalFault[] ssdfaults )
		{
			UInt32 outIndex = 0;
			foreach ( ExternalFault theExternalFault in ExternalFaults )
			{
				ssdfaults[outIndex].FaultNumber = (UInt16)( theExternalFault.Id + 1);
				PutString( theStringConverter, theExternalFault.Text, ref ssdfaults[outIndex].Text, 40, true );
				++outIndex;
			}
		}
		#endregion

		#region Technical Warnings
		/// <summary>
		/// The parameter hides the TechnicalWarnings field. Numbering follows the same Id+1 scheme
		/// as PutExternalFaults, and the display, latch and buzzer flags are copied as they are.
		/// </summary>
		public void PutTechnicalWarnings( List<TechnicalWarning> TechnicalWarnings, StringConverter theStringConverter, ref BRARINIA.ZENRELIA.SSD.V3_7_0.TechnicalWarning[] ssdtw )
		{
			UInt32 outIndex = 0;
			foreach ( TechnicalWarning theTechnicalWarning in TechnicalWarnings )
			{
				ssdtw[outIndex].TechnicalWarningNumber = (UInt16)( theTechnicalWarning.Id + 1 );
				PutString( theStringConverter, theTechnicalWarning.Text, ref ssdtw[outIndex].Text, 40, true );
				ssdtw[outIndex].DisplayOnMainScreen = theTechnicalWarning.DisplayOnMainScreen;
				ssdtw[outIndex].Latched = theTechnicalWarning.Latched;
				ssdtw[outIndex].Buzzer = theTechnicalWarning.Buzzer;
				++outIndex;
			}
		}
		#endregion
	}
}
