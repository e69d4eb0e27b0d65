/*
 * Bundles the lists and settings a form works with: the owning document, signal and algorithm
 * lists, time channels, inputs, outputs, fan controls, faults, warnings, holidays and control unit
 * flags. All members are public fields or simple properties filled in by the caller. The only
 * logic is AllTimeChannels, which merges the internal and external time channel lists on first
 * read and then caches the result.
 */
using System.Collections;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using System.Collections.Generic;

namespace BRARINIA.ZENRELIA.Data
{
	//
	// FormParameters
	//
	public class FormParameters
	{
		public IDocument						Document;
		public ArrayList						OutputSignals;
		public ArrayList						Algorithms;
		public ArrayList						HeatAlgorithms;
		public ArrayList						SmokeAndHeatAlgorithms;
		public ArrayList						ClassicAlgorithms;
		public ArrayList						AreaAlgorithms;
		public ArrayList						InternalTimeChannels;
		public ArrayList						ExternalTimeChannels;

		public List<BRARINIA.ZENRELIA.Data.Units.Output> Outputs;
		public List<BRARINIA.ZENRELIA.Data.Units.Input>  Inputs;

		public ArrayList						FanControls;
		public ArrayList						ExternalFaults;
		public ArrayList						TechnicalWarnings;
		/// <summary>
		/// Cache behind AllTimeChannels; it is null until the first read.
		/// </summary>
		protected ArrayList						mAllTimeChannels;
		private ArrayList						nationalHolidays;
		public Units.EBLObject					Parent;
		public Units.EBLObject					Editing;
		public Units.EBLObject					ControlUnit;
		public ArrayList                        ControlUnits;
		public int							ConventionNumber;
		public StringConverter					CurrentStringConverter;

		public ArrayList AllTimeChannels
		{
			get
			{
				// Built only once, with internal channels ahead of external ones, so lists
				// assigned or changed after the first read are not reflected. A null
				// InternalTimeChannels or ExternalTimeChannels at that moment makes AddRange throw
				// ArgumentNullException.
				if (mAllTimeChannels == null)
				{
					mAllTimeChannels	= new ArrayList();
					mAllTimeChannels	.AddRange(InternalTimeChannels);
					mAllTimeChannels	.AddRange(ExternalTimeChannels);
				}

				return mAllTimeChannels;
			}
		}

		public ArrayList NationalHolidays
		{
			get
			{
				return nationalHolidays;
			}
			set
			{
				nationalHolidays = value;
			}
		}

		public Units.IOMatrixBoard.eBoardType	DefaultIOMatrixBoardType;
		public Units.EBLObjectCollection<Units.EBLObject> FanPhaseFaults { get; set; }

		public bool Is5054 { get; set; }
		public bool Is5088 { get; set; }
        public eControlUnitType ControlUnitType { get; set; }

		public bool GermanFireBrigadePanel;

		public Units.GenericEightInEightOutTemplate DalrinorTemplate { get; set; }

		public int GeneralInt;
	}
}
