/*
 * Models one control unit in the configuration tree. Both constructors call
 * CreateDefaultControlUnit, which builds inputs, outputs, loops, boards, display units and related
 * collections through a chain of virtual Create steps, so a subclass changes the hardware layout
 * by overriding single steps. PrepareForDownload records who downloaded, when, and the serial from
 * Hasp.GetSerialNumber. It first saves the earlier values in temp fields, which DownloadFailed
 * puts back; PrepareForSSDVerify and SSDVerifyComplete do the same for the download-required flag
 * alone. Counting and lookup helpers walk loops, loop units, IO matrix boards and expansion
 * boards. BeginEdit and CancelEdit snapshot and restore two settings, and Assign re-parents
 * another unit's children under this one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.UIToDataBridge;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data.Units
{
	
	public class ControlUnit : EBLObject, IEditableObject
	{

		/// <summary>
		/// Set to a new instance at the end of CreateDefaultControlUnit and taken from the source
		/// unit by Assign.
		/// </summary>
		private ControlUnitConsumption _Consumption;

		public ControlUnitConsumption Consumption
		{
			get { return _Consumption; }
			set { _Consumption = value; }
		}
		/// <summary>
		/// Holds the download-required flag saved by PrepareForDownload or PrepareForSSDVerify, so
		/// DownloadFailed or SSDVerifyComplete can put it back; both pairs share this one field.
		/// </summary>
		private bool _TempDownloadRequired;
		/// <summary>
		/// Backing field for DownloadRequired. PrepareForDownload, DownloadFailed and the SSD
		/// verify methods write it directly, so those changes raise no OnDownloadRequired event.
		/// </summary>
		protected bool _DownloadRequired;

		public delegate void DownloadRequiredDelegate(ControlUnit CU);
		/// <summary>
		/// Private event behind an explicit add/remove pair, so only this class raises it, from the
		/// DownloadRequired setter.
		/// </summary>
		private event DownloadRequiredDelegate _OnDownloadRequired;
		public event DownloadRequiredDelegate OnDownloadRequired
		{
			add { this._OnDownloadRequired += value; }
			remove { this._OnDownloadRequired -= value; }
		}

		public bool DownloadRequired
		{
			get { return _DownloadRequired; }
			// Every set raises OnDownloadRequired with this unit, even when the value is
			// unchanged; Assign sets it to true and so always raises it.
			set
			{
				_DownloadRequired = value;
				if (_OnDownloadRequired != null)
					_OnDownloadRequired(this);
			}
		}

		private string _FirmwareVersion = string.Empty;

		public string FirmwareVersion
		{
			get { return this._FirmwareVersion; }
			set { this._FirmwareVersion = value; }
		}
		
		/// <summary>
		/// When a firmware version is set, it is put in brackets before the base text, e.g. version
		/// "1.2" gives "[1.2] " followed by base.ToString(); an empty version gives the base text
		/// alone.
		/// </summary>
		public override string ToString()
		{
		    if (FirmwareVersion != String.Empty)
		    {
		        return String.Format("[{0}] {1}", FirmwareVersion, base.ToString());
		    }
            return base.ToString();
		}

        /// <summary>
        /// Virtual, so a subclass can report another memory type; this class reports GENERIC.
        /// </summary>
        public virtual eMemoryType EMEXLogType => eMemoryType.GENERIC;

        /// <summary>
        /// Raised by one in PrepareForDownload and lowered by one in DownloadFailed;
        /// CreateDefaultControlUnit resets it to zero after SetDefaultValues has run.
        /// </summary>
        public int NumberOfDownloads { get; set; }

        /// <summary>
        /// The three Windows identity fields start empty, get placeholder text in
        /// CreateDefaultControlUnit, and are filled from Environment by PrepareForDownload, cut to
        /// 40 characters; DownloadFailed does not restore them.
        /// </summary>
        private string _WindowsUser = string.Empty;
		private string _WindowsDomain = string.Empty;
		private string _WindowsComputer = string.Empty;
		/// <summary>
		/// LatestDownload from before the last PrepareForDownload, kept for DownloadFailed; until
		/// then it holds the time this object was created.
		/// </summary>
		private DateTime _TempLatestDownload = DateTime.Now;
		/// <summary>
		/// HaspId from before the last PrepareForDownload, put back by DownloadFailed.
		/// </summary>
		private string _TempHaspId = string.Empty;

		#region "BLOCK_Conditional_COMPILER_OP"
		public string WindowsUser
		{
			get { return _WindowsUser; }
			set { _WindowsUser = value; }
		}
		public string WindowsDomain
		{
			get { return _WindowsDomain; }
			set { _WindowsDomain = value; }
		}
		public string WindowsComputer
		{
			get { return _WindowsComputer; }
			set { _WindowsComputer = value; }
		}
		#endregion

		private string _HaspId = string.Empty;
		/// <summary>
		/// Replaced by Hasp.GetSerialNumber() on each PrepareForDownload.
		/// </summary>
		public string HaspId
		{
			get { return _HaspId; }
			set { _HaspId = value; }
		}

		public bool DisplayUnitRedundancy { get; set; }

		/// <summary>
		/// Call before a download, and call DownloadFailed if the download does not succeed.
		/// LatestDownload, the download-required flag and HaspId are saved first so they can be
		/// restored; the Windows identity fields and the network ring order are not restored.
		/// </summary>
		public void PrepareForDownload()
		{
			NumberOfDownloads += 1;
			_TempLatestDownload = LatestDownload;
			LatestDownload = DateTime.Now;
			_TempDownloadRequired = _DownloadRequired;
			// Cleared through the field, not the property, so no OnDownloadRequired event fires
			// during the download.
			_DownloadRequired = false;

			_WindowsUser = Environment.UserName;
			_WindowsDomain = Environment.UserDomainName;
			_WindowsComputer = Environment.MachineName;

			_TempHaspId = _HaspId;
			_HaspId = Hasp.GetSerialNumber();

			// On a ring network with one or two control units, the ring order is rebuilt from
			// their ids in list order, e.g. ids 1 and 2 give "1, 2"; with three or more units the
			// stored order is left as it is.
			if (this.Document.FireAlarmSystem.Network == NetworkType.RING)
			{
				if (this.Document.ControlUnits.Length == 1)
					this.Document.FireAlarmSystem.NetworkRingOrder = string.Format("{0}", this.Document.ControlUnits[0].Id);
				else if (this.Document.ControlUnits.Length == 2)
					this.Document.FireAlarmSystem.NetworkRingOrder = string.Format("{0}, {1}", this.Document.ControlUnits[0].Id, this.Document.ControlUnits[1].Id);
			}

			// Each identity string keeps at most its first 40 characters, e.g. a 45-character
			// computer name keeps characters 0 to 39.
			if (_WindowsUser.Length > 40) _WindowsUser = _WindowsUser.Substring(0, 40);
			if (_WindowsDomain.Length > 40) _WindowsDomain = _WindowsDomain.Substring(0, 40);
			if (_WindowsComputer.Length > 40) _WindowsComputer = _WindowsComputer.Substring(0, 40);
		}

		/// <summary>
		/// Undoes PrepareForDownload and assumes that call came first; called alone, it lowers
		/// NumberOfDownloads and restores the temp fields' starting values.
		/// </summary>
		public void DownloadFailed()
		{
			NumberOfDownloads -= 1;

			LatestDownload = _TempLatestDownload;
			_DownloadRequired = _TempDownloadRequired;

			_HaspId = _TempHaspId;
		}

		/// <summary>
		/// Clears the flag for the verify without raising the event; SSDVerifyComplete restores the
		/// saved value. Calling PrepareForDownload between the two would overwrite the same temp
		/// field.
		/// </summary>
		public void PrepareForSSDVerify()
		{
			_TempDownloadRequired = _DownloadRequired;
			_DownloadRequired = false;
		}

		public void SSDVerifyComplete()
		{
			_DownloadRequired = _TempDownloadRequired;
		}

		private string _NeuronId1;

		public string NeuronId1
		{
			get { return _NeuronId1; }
			set { _NeuronId1 = value; }
		}

		private string _NeuronId2;

		public string NeuronId2
		{
			get { return _NeuronId2; }
			set { _NeuronId2 = value; }
		}

		/// <summary>
		/// Saved by BeginEdit and restored by CancelEdit, as is _SuppressBuzzerDuringFault.
		/// </summary>
		private int _NumberOfProgrammedLoopUnits;

		public int NumberOfProgrammedLoopUnits
		{
			get { return _NumberOfProgrammedLoopUnits; }
			set { _NumberOfProgrammedLoopUnits = value; }
		}

		private bool _SuppressBuzzerDuringFault;

		public bool SuppressBuzzerDuringFault
		{
			get { return _SuppressBuzzerDuringFault; }
			set { _SuppressBuzzerDuringFault = value; }
		}

		protected bool _UsePreWarning;

		public bool UsePreWarning
		{
			get { return _UsePreWarning; }
			set { _UsePreWarning = value; }
		}

		/// <summary>
		/// Plain inputs come first, then supervised ones; see CreateInputs for the index layout.
		/// </summary>
		protected Input[] _Inputs;
		/// <summary>
		/// GetOutputNumber numbers relay outputs first and voltage outputs after them.
		/// </summary>
		protected Output[] relayOutputs;
		protected SupervisedVoltageOutput[] voltageOutputs;
		/// <summary>
		/// Filled once by CreateLoops; Assign replaces its items in place rather than the
		/// collection.
		/// </summary>
		protected EBLObjectCollection<Loop> _Loops;
		private InterlockingCombinationCollection _InterlockingCombinations;
		private EBLObjectCollection<IOMatrixBoard> _IOMatrixBoards;
		private bool _UseSelectiveAlarmReset;
		private EBLObjectCollection<ControlUnit> _selectiveAlarmResetControlUnits;

		public Input[] Inputs
		{
			get { return _Inputs; }
			set { _Inputs = value; }
		}

		public Output[] RelayOutputs
		{
			get { return relayOutputs; }
			set { relayOutputs = value; }
		}

		public SupervisedVoltageOutput[] VoltageOutputs
		{
			get { return voltageOutputs; }
			set { voltageOutputs = value; }
		}

		public EBLObjectCollection<Loop> Loops
		{
			get { return _Loops; }
		}

		public InterlockingCombinationCollection InterlockingCombinations
		{
			get { return _InterlockingCombinations; }
		}

		public EBLObjectCollection<IOMatrixBoard> IOMatrixBoards
		{
			get { return _IOMatrixBoards; }
		}

		public bool UseSelectiveAlarmReset
		{
			get { return _UseSelectiveAlarmReset; }
			set { _UseSelectiveAlarmReset = value; }
		}

		public EBLObjectCollection<ControlUnit> SelectiveAlarmResetControlUnits
		{
			get { return _selectiveAlarmResetControlUnits; }
			set { _selectiveAlarmResetControlUnits = value; }
		}

		private SelectiveAlarmPresentationControlUnitCollection _SelectiveAlarmPresentationControlUnits;

		public SelectiveAlarmPresentationControlUnitCollection SelectiveAlarmPresentationControlUnits
		{
			get { return _SelectiveAlarmPresentationControlUnits; }
		}

		protected DisplayUnitCollection _DisplayUnits;

		public DisplayUnitCollection DisplayUnits
		{
			get { return _DisplayUnits; }
		}

		/// <summary>
		/// Second display unit collection, id 1, built with the same id and count limits as
		/// DisplayUnits.
		/// </summary>
		public DisplayUnitCollection DisplayUnits2 { get; set; }

		private EBLObjectCollection<ExpansionBoard> _ExpansionBoards;

		public EBLObjectCollection<ExpansionBoard> ExpansionBoards
		{
			get { return _ExpansionBoards; }
		}

        private bool printer;
        private bool mmi;
        private bool dataconverter;

		public bool Printer
		{
			get
			{
				return printer;
			}
			set
			{
				printer = value;
			}
		}

		public bool MMI
		{
			get
			{
				return mmi;
			}
			set
			{
				mmi = value;
			}
		}

		public bool DataConverter
		{
			get
			{
				return dataconverter;
			}
			set
			{
				dataconverter = value;
			}
		}

		public override string IdName
		{
			get { return string.Format(ResManager.IdNameControlUnit, Id); }
		}

		public override string ShortIdName
		{
			get { return string.Format(Resources.CUX, Id); }
		}

		/// <summary>
		/// Appends "C" and the id to the parent's address, so Id 3 adds "C3"; _Parent must be set.
		/// FindEBLObjectWithEBLAddress parses the part after this prefix.
		/// </summary>
		public override string EBLAddress
		{
			get { return _Parent.EBLAddress + "C" + Id.ToString(); }
		}

		/// <summary>
		/// Stays DateTime.MinValue until the first PrepareForDownload.
		/// </summary>
		public DateTime LatestDownload { get; set; } = DateTime.MinValue;

		#region "Constructors"

		/// <summary>
		/// The base Create steps read Document.Constants without a null check, so Document must
		/// resolve when a constructor runs. Overrides of the Create steps run before the subclass
		/// constructor body.
		/// </summary>
		public ControlUnit() 
		{
			CreateDefaultControlUnit();
		}

        public ControlUnit(string theName, uint theId, EBLObject theParent) : base(theName, theId, theParent)
		{
			CreateDefaultControlUnit();
		}

		#endregion

		//*********************  Create basics  *********************
		public virtual void Clear()
		{
		}


		
		/// <summary>
		/// Indexes 0 to NumberOfControlUnitInputs minus one hold plain Input objects, and the
		/// supervised ones follow, each with an id equal to its index. E.g. with 4 plain and 2
		/// supervised, indexes 4 and 5 are SupervisedInput with ids 4 and 5.
		/// </summary>
		protected virtual void CreateInputs()
		{
			_Inputs = new Input[Document.Constants.NumberOfControlUnitInputs + Document.Constants.NumberOfSupervisedControlUnitInputs];
			for (uint i = 0; i < Document.Constants.NumberOfControlUnitInputs; i++)
			{
				_Inputs[(int)i] = new Input(string.Format(ResManager.InputXPattern, i), i, this);
			}
			for (uint i = 0; i < Document.Constants.NumberOfSupervisedControlUnitInputs; i++)
			{
				_Inputs[(int)(Document.Constants.NumberOfControlUnitInputs + i)] = new SupervisedInput(string.Format(ResManager.InputXPattern, Document.Constants.NumberOfControlUnitInputs + i), Document.Constants.NumberOfControlUnitInputs + i, this);
			}
		}

		/// <summary>
		/// The array is created as RelayOutput[] but held in an Output[] field, so by array
		/// covariance storing any other Output type in it later throws ArrayTypeMismatchException.
		/// </summary>
		protected virtual void CreateOutputs()
		{
			relayOutputs = new RelayOutput[Document.Constants.NumberOfControlUnitRelayOutputs];
			for (uint i = 0; i < Document.Constants.NumberOfControlUnitRelayOutputs; i++)
			{
				relayOutputs[(int)i] = new RelayOutput(string.Format(ResManager.RelayOutputXPattern, i), i, this);
			}

			voltageOutputs = new SupervisedVoltageOutput[Document.Constants.NumberOfControlUnitVoltageOutputs];
			for (uint i = 0; i < Document.Constants.NumberOfControlUnitVoltageOutputs; i++)
			{
				voltageOutputs[(int)i] = new SupervisedVoltageOutput(string.Format(ResManager.VoltageOutputXPattern, i), i, this);
                voltageOutputs[(int) i].MinVoltageConstant = 20000;
            }
		}


		/// <summary>
		/// Loop i gets id i, and the collection allows ids 0 to NumberOfLoops minus one; that bound
		/// is unsigned, so zero loops would wrap it to uint.MaxValue.
		/// </summary>
		protected virtual void CreateLoops()
		{
			uint NumberOfLoops;
			NumberOfLoops = Document.Constants.NumberOfLoopsPerControlUnit;
            this._Loops = new EBLObjectCollection<Loop>("Loops", 0, this, 0, NumberOfLoops - 1, true, "A loop with id {0} exist already.", "Loop id must be between {0} and {1}");
            for (uint i = 0; i < NumberOfLoops; i++)
			{
				_Loops.Add(new Loop(string.Format(ResManager.GENERAL_LoopPattern, i), i, this));
			}
		}

		/// <summary>
		/// Empty hook called by CreateDefaultControlUnit between loops and interlocking
		/// combinations.
		/// </summary>
		protected virtual void CreateTwoOutputsTwoInputs9904Collection()
		{
		}

		protected virtual void CreateInterlockingCombinations()
		{
			_InterlockingCombinations = new InterlockingCombinationCollection(ResManager.InterlockingCombinations, 0, this, Document.Constants.MaxNumberOfInterlockingCombinationsPerControlUnit, ResManager.MaxXInterlockingPerControlUnit);
		}

		protected virtual void CreateIOMatrixBoardCollection()
		{
			// IO matrix board ids here are limited to 0 to 3, independent of Document.Constants.
			this._IOMatrixBoards = new IOMatrixBoardCollection(Resources.IOMATRIX_CollectionName, 0, this, 0, 3, true, Resources.IdExistsIOMatrixBoardPattern, Resources.IOMatrixBoardIdMustBeBetween);
		}
        
		/// <summary>
		/// Builds two collections, ids 0 and 1, whose names come from the same pattern formatted
		/// with 0 and 1; both use the document's display unit id and count limits.
		/// </summary>
		protected virtual void CreateDisplayUnits()
		{
			uint MinId;
			uint MaxId;
			uint MaxCount;
			MinId = Document.Constants.MinDisplayUnitId;
			MaxId = Document.Constants.MaxDisplayUnitId;
			MaxCount = Document.Constants.MaxDisplayUnitCount;
			this._DisplayUnits = new DisplayUnitCollection(string.Format(Resources.DisplayUnitsCollectionName, 0), 0, this, MinId, MaxId, MaxCount, true, Resources.ADisplayUnitWithAddressExistAlready, Resources.DisplayUnitAddressMustBeBetween);
            this.DisplayUnits2 = new DisplayUnitCollection(string.Format(Resources.DisplayUnitsCollectionName, 1), 1, this, MinId, MaxId, MaxCount, true, Resources.ADisplayUnitWithAddressExistAlready, Resources.DisplayUnitAddressMustBeBetween);
		}

		protected virtual void CreateExpansionBoards()
		{
			uint MinId;
			uint MaxId;
			uint MaxCount;
			MinId = Document.Constants.MinExpansionBoardId;
			MaxId = Document.Constants.MaxExpansionBoardId;
			MaxCount = Document.Constants.MaxExpansionBoardCount;
			this._ExpansionBoards = new ExpansionBoardCollection(Resources.ExpansionboardsCollectionName, 0, this, MinId, MaxId, MaxCount, true, Resources.AnExpansionBoardWithAddressExistAlready, Resources.ExpansionBoardAddressMustBeBetween);
		}

		/// <summary>
		/// Empty here, so SelectiveAlarmResetControlUnits stays null unless a subclass or caller
		/// sets it.
		/// </summary>
		protected virtual void CreateSelectiveAlarmResetControlUnits()
		{
		}

		protected virtual void CreateSelectiveAlarmPresentationControlUnits()
		{
			this._SelectiveAlarmPresentationControlUnits = new SelectiveAlarmPresentationControlUnitCollection(this);
		}

        /// <summary>
        /// Runs after every collection exists, so overrides can set values that depend on them.
        /// </summary>
        protected virtual void SetDefaultValues()
		{
		}

		/// <summary>
		/// Rebuilds everything on each call. SetDefaultValues runs after all collections are built,
		/// and NumberOfDownloads and the Windows placeholder names are set after it, so an override
		/// of SetDefaultValues cannot change those.
		/// </summary>
		public virtual void CreateDefaultControlUnit()
		{
			CreateInputs();
			CreateOutputs();
			CreateLoops();
			CreateTwoOutputsTwoInputs9904Collection();
			CreateInterlockingCombinations();
			CreateIOMatrixBoardCollection();
			CreateDisplayUnits();
			CreateExpansionBoards();
            CreateSelectiveAlarmPresentationControlUnits();
            CreateSelectiveAlarmResetControlUnits();
			SetDefaultValues();
			NumberOfDownloads = 0;
			_WindowsUser = "WindowsUser";
			_WindowsDomain = "WindowsDomain";
			_WindowsComputer = "WindowsComputer";

            _Consumption = new ControlUnitConsumption();
        }

		/// <summary>
		/// Each of these flags tests two values of GetControlUnitType(), so a subclass changes them
		/// by overriding that method.
		/// </summary>
		public bool Is5012
		{
			get { return (GetControlUnitType() == eControlUnitType._5012_ || GetControlUnitType() == eControlUnitType._5015_); }
		}

		public bool Is5010
		{
			get { return (GetControlUnitType() == eControlUnitType._5010_ || GetControlUnitType() == eControlUnitType._5010_WITH_FIRMWARE_1_27_to_1_91_SELECTED_ALARM_PRESENTATION_CABINET); }
		}

		public bool IsEBLOne
		{
			get { return (GetControlUnitType() == eControlUnitType.G3_EBL_ONE_SINGLE_PLUS || GetControlUnitType() == eControlUnitType.G3_EBL_ONE_DUAL_PLUS); }
		}

		/// <summary>
		/// Base choice by loop count: exactly one loop gives _5512_, any other count, zero
		/// included, gives _5010_. G3ControlUnitWithMB5012 overrides it with a fixed type.
		/// </summary>
		public virtual eControlUnitType GetControlUnitType()
		{
            if (this.Loops.Count == 1)
            {
                return eControlUnitType._5512_;
            }
            else
            {
                return eControlUnitType._5010_;
            }
        }

		/// <summary>
		/// These display unit helpers act on the collection in the unit's own Parent, not on this
		/// control unit's fields. A Parent that is null or not a DisplayUnitCollection makes them
		/// throw InvalidCastException.
		/// </summary>
		public void ValidateDisplayUnitForAdd(DisplayUnit U)
		{
			DisplayUnitCollection DUs = U.Parent as DisplayUnitCollection;
			if (DUs != null)
				DUs.ValidateForAdd(U);
			else
				throw (new InvalidCastException());
		}
		public void ValidateDisplayUnitForReplace(DisplayUnit Old, DisplayUnit New)
		{
			DisplayUnitCollection DUs = Old.Parent as DisplayUnitCollection;
			if (DUs != null)
				DUs.ValidateForReplace(Old, New);
			else
				throw (new InvalidCastException());
		}

		public void AddDisplayUnit(DisplayUnit du)
		{
			DisplayUnitCollection DUs = du.Parent as DisplayUnitCollection;
			if (DUs != null)
				DUs.Add(du);
			else
				throw (new InvalidCastException());
		}

		public void RemoveDisplayUnit(DisplayUnit du)
		{
			DisplayUnitCollection DUs = du.Parent as DisplayUnitCollection;
			if (DUs != null)
				DUs.Remove(du);
			else
				throw (new InvalidCastException());
		}

		/// <summary>
		/// The new unit takes the old one's index, e.g. replacing the unit at index 2 leaves the
		/// new unit at index 2. Returns false, changing nothing, when the old unit is not in its
		/// parent collection.
		/// </summary>
		public bool ReplaceDisplayUnit(DisplayUnit OldDisplayUnit, DisplayUnit NewDisplayUnit)
		{
			DisplayUnitCollection DUs = OldDisplayUnit.Parent as DisplayUnitCollection;
			if (DUs != null)
			{
				int i = DUs.IndexOf(OldDisplayUnit);
				if (i > -1)
				{
					DUs.RemoveAt(i);
					DUs.Insert(i, NewDisplayUnit);
					return true;
				}
				else
					return false;
			}
			else
				throw (new InvalidCastException());
		}

		/// <summary>
		/// Counts by runtime type with "is", so subclasses of DET4580 count too; the two methods
		/// below work the same way.
		/// </summary>
		public int GetNumberOfDET4580()
		{
			int Result = 0;
			foreach (ExpansionBoard EB in _ExpansionBoards)
			{
				if (EB is DET4580)
					Result += 1;
			}
			return Result;
		}

		public int GetNumberOfRE4581()
		{
			int Result = 0;
			foreach (ExpansionBoard EB in _ExpansionBoards)
			{
				if (EB is RE4581)
					Result += 1;
			}
			return Result;
		}

		public int GetNumberOfGFBP4583()
		{
			int Result = 0;
			foreach (ExpansionBoard EB in _ExpansionBoards)
			{
				if (EB is GFBP4583)
					Result += 1;
			}
			return Result;
		}

		public int GetNumberOfLoopUnits()
		{
			int n = 0;
			foreach (Loop L in Loops)
			{
				n += L.LoopUnits.Count;
			}
			return n;
		}

		/// <summary>
		/// Sums each loop's count for the given type id.
		/// </summary>
		public int GetNumberOfLoopUnits(uint type)
		{
			int n = 0;
			foreach (Loop L in Loops)
			{
				n += (int)L.GetNumberOfLoopUnits(type);
			}
			return n;
		}

	    /// <summary>
	    /// Loop units whose GetAlarmPoints returns null add nothing.
	    /// </summary>
	    public virtual int GetNumberOfAlarmPoints()
        {
            var result = 0;

            foreach (Loop loop in Loops)
                foreach (LoopUnit loopUnit in loop.LoopUnits)
                {
                    AlarmPoint[] alarmPoints = loopUnit.GetAlarmPoints();
                    if (alarmPoints != null)
                        result += alarmPoints.Length;
                }

            return result;
        }

		/// <summary>
		/// Counts only boards held by the loops; the unit's own IOMatrixBoards collection is not
		/// included.
		/// </summary>
		public int GetNumberOfIOMatrixBoard(IOMatrixBoard.eBoardType Type)
		{
			int n = 0;
			foreach (Loop loop in Loops)
			{
				foreach (IOMatrixBoard board in loop.IOMatrixBoards)
				{
					if (board.BoardType == Type)
						n++;
				}
			}
			return n;
		}

		/// <summary>
		/// Returns the first match in loop order, or null when no loop has zone z.
		/// </summary>
		public IAlarmAcknowledgeFacilityControl FindAAFZone(uint z)
		{
			IAlarmAcknowledgeFacilityControl Result = null;
			foreach (Loop L in Loops)
			{
				Result = L.FindAAFZone(z);
				if (Result != null)
					break;
			}

			return Result;
		}

		/// <summary>
		/// Returns the lowest id in the expansion board range that is free both among expansion
		/// boards and on the first loop's IO matrix boards; e.g. with minimum 1 and ids 1 and 2
		/// taken, it returns 3. When every id is taken, it returns MaxExpansionBoardId + 1, just
		/// outside the range. Needs at least one loop.
		/// </summary>
		public uint SuggestExpansionBoardOrIOMatrixId()
		{
			for (uint NewId = Document.Constants.MinExpansionBoardId; NewId <= Document.Constants.MaxExpansionBoardId; NewId++)
			{
				if (!_ExpansionBoards.IdExist(NewId) && !_Loops[0].IOMatrixBoards.IdExist(NewId))
					return NewId;
			}
			return Document.Constants.MaxExpansionBoardId + 1;
		}

		/// <summary>
		/// Relay outputs are numbered 0 to R minus one, and voltage outputs continue from R; e.g.
		/// with 4 relay outputs, the second voltage output is number 5. Returns -1 when the output
		/// is found in neither array.
		/// </summary>
		public int GetOutputNumber(Output theOutput)
		{
			for (int i = 0; i < relayOutputs.Length; i++)
			{
				if (theOutput == RelayOutputs[i])
					return i;
			}
			for (int i = 0; i < voltageOutputs.Length; i++)
			{
				if (theOutput == voltageOutputs[i])
					return i + relayOutputs.Length;
			}
			return -1;
		}

		public bool PresentsOwnAlarms
		{
			get
			{
				return _SelectiveAlarmPresentationControlUnits.Contains(this);
			}
		}

		public int NumberOfExternalFaults
		{
			get { return GetNumberOfInputsOfType(9); }
		}

		public int NumberOfTechnicalWarnings
		{
			get { return GetNumberOfInputsOfType(28); }
		}
		/// <summary>
		/// Sums matches from the unit's own inputs, each loop unit's inputs, Generic IO matrix
		/// boards on each loop, GFBP4583 expansion boards, and Generic IO matrix boards held
		/// directly by the unit. Loop units and GFBP4583 boards with null inputs are skipped.
		/// </summary>
		public int GetNumberOfInputsOfType(uint Type)
		{
			int n = 0;

			n += CountInputTypes(Inputs, Type);
			foreach (Loop loop in Loops)
			{
				foreach (LoopUnit lu in loop.LoopUnits)
				{
                    Input[] theInputs = lu.GetInputs();
                    if (theInputs != null)
                    {
						n += CountInputTypes(theInputs, Type);
                    }
                }
				foreach (IOMatrixBoard board in loop.IOMatrixBoards)
				{
					if (board.BoardType == IOMatrixBoard.eBoardType.Generic)
					{
						// A Generic board type is taken to mean its Device is an
						// IOMatrixBoardGeneric; any other device makes the cast throw
						// InvalidCastException.
						IOMatrixBoardGeneric beb = ((IOMatrixBoardGeneric)board.Device);
						n += CountInputTypes(beb.Inputs.Items.ToArray(), Type);
					}
				}
			}
		    foreach (ExpansionBoard eb in _ExpansionBoards)
		    {
		        var gfbp = eb as GFBP4583;
                if (gfbp != null)
                {
                    Input[] theInputs = gfbp.Inputs;
                    if (theInputs != null)
                    {
                        n += CountInputTypes(theInputs, Type);
                    }
                }
            }
			foreach (IOMatrixBoard board in IOMatrixBoards)
			{
				if (board.BoardType == IOMatrixBoard.eBoardType.Generic)
				{
					IOMatrixBoardGeneric beb = ((IOMatrixBoardGeneric)board.Device);
					n += CountInputTypes(beb.Inputs.Items.ToArray(), Type);
				}
			}

			return n;
		}
        		

		private bool GlobalFanControlIdExist(byte Id)
		{
			return (FindFanControlWithGlobalId(Id) != null);
		}

		/// <summary>
		/// An empty address means this unit. Otherwise NextFromEBLAddress takes the next letter and
		/// index from Address, passed by ref. Only 'L' is handled, sending the rest of the address
		/// to the loop at that index; any other letter gives null.
		/// </summary>
		public override EBLObject FindEBLObjectWithEBLAddress(string Address)
		{
			if (Address == string.Empty)
				return this;
			char C;
			int Index;
			Tools.NextFromEBLAddress(ref Address, out C, out Index);
			switch (C)
			{
				case 'L':
					return _Loops[(int)Index].FindEBLObjectWithEBLAddress(Address);
			}
			return null;
		}

		/// <summary>
		/// Searches DisplayUnits only, not DisplayUnits2, and returns null when no unit has the id.
		/// </summary>
		public DisplayUnit FindDisplayUnitWithId(byte Id)
		{
			foreach (DisplayUnit du in _DisplayUnits)
			{
				if (du.Id == Id)
					return du;
			}
			return null;
		}

		/// <summary>
		/// Searches fan controls on FanControl boards of every loop and returns the first match or
		/// null; boards held directly by the unit are not searched.
		/// </summary>
		public FanControl FindFanControlWithGlobalId(byte Id)
		{
			foreach (Loop loop in Loops)
			{
				foreach (IOMatrixBoard board in loop.IOMatrixBoards.Items)
				{
					if (board.BoardType == IOMatrixBoard.eBoardType.FanControl)
					{
						foreach (FanControl fc in ((IOMatrixBoardFanControl)board.Device).FanControls.Items)
						{
							if (fc.GlobalFanControlId == Id)
								return fc;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the lowest free id from 1 to 96, e.g. with 1 and 2 in use it returns 3; when all
		/// 96 are taken it returns 99.
		/// </summary>
		public byte AllocateGlobalFanControlId()
		{
			for (byte i = 1; i <= 96; i++)
			{
				if (!GlobalFanControlIdExist(i))
					return i;
			}
			return 99;
		}

		/// <summary>
		/// Matches on inp.Type.Id; a null array or a null element throws.
		/// </summary>
		private int CountInputTypes(Input[] Inps, uint Type)
		{
			int result = 0;
			foreach (Input inp in Inps)
			{
				if (inp.Type.Id == Type)
					result += 1;
			}
			return result;
		}

		//*********************  User Interface  *********************
		public override int TreeViewImageListIndex
		{
			get
			{
				// Image index 33 marks a pending download and 0 a unit without one;
				// G3ControlUnitWithMB5012 uses 57 and 56.
				if (_DownloadRequired)
					return 33;
				else
					return 0;
			}
		}

		public override ContextMenuStrip GetContextMenuStrip(IEBLMenuFactory F)
		{
			// The context menu is chosen by unit type, so an override of GetControlUnitType also
			// changes the menu.
			return F.GetControlUnitContextMenu(GetControlUnitType());
		}

		public override void EditProperties(IDocument Document, IFormFactory F, FormParameters Parameters)
		{
			F.CreateControlUnitPropertyForm(Document, this, Parameters).ShowDialog();
		}

		/// <summary>
		/// Writes this unit, then its inputs, outputs, loops, interlocking combinations and
		/// expansion boards two spaces deeper, then a blank line; display units and IO matrix
		/// boards are not traced.
		/// </summary>
		public override void Trace(string Indent)
		{
			base.Trace(Indent);
			for (int i = 0; i < _Inputs.Length; i++)
			{
				_Inputs[i].Trace(Indent + "  ");
			}
			for (int i = 0; i < relayOutputs.Length; i++)
			{
				relayOutputs[i].Trace(Indent + "  ");
			}
			for (int i = 0; i < voltageOutputs.Length; i++)
			{
				voltageOutputs[i].Trace(Indent + "  ");
			}
			foreach (Loop L in _Loops)
			{
				L.Trace(Indent + "  ");
			}
			foreach (InterlockingCombination ic in _InterlockingCombinations)
			{
				ic.Trace(Indent + "  ");
			}
			foreach (ExpansionBoard eb in _ExpansionBoards)
			{
				eb.Trace(Indent + "  ");
			}
			System.Diagnostics.Trace.WriteLine("");
		}
		public override string HierarchicalName
		{
			get { return Name; }
		}

		public override string HierarchicalIdName
		{
			get { return IdName; }
		}

		public override string ShortHierarchicalIdName
		{
			get { return ShortIdName; }
		}

		public override ControlUnit ParentControlUnit
		{
			// Returns this unit itself rather than looking further up the tree.
			get { return this; }
		}

        /// <summary>
        /// Guards BeginEdit so repeated calls keep the first snapshot, which the two fields below
        /// hold.
        /// </summary>
        private bool fEditMode;
        private int bNumberOfProgrammedLoopUnits;
        private bool bSuppressBuzzerDuringFault;

		/// <summary>
		/// Only the first call outside an edit takes the snapshot and calls base.BeginEdit;
		/// repeated calls do nothing. Only these two fields of this class are saved here.
		/// </summary>
		public void BeginEdit()
		{
			if (!fEditMode)
			{
				fEditMode = true;
				base.BeginEdit();
				bNumberOfProgrammedLoopUnits = _NumberOfProgrammedLoopUnits;
				bSuppressBuzzerDuringFault = _SuppressBuzzerDuringFault;
			}
		}
		public void CancelEdit()
		{
			// Does nothing unless an edit is open; otherwise restores the snapshot and ends edit
			// mode.
			if (fEditMode)
			{
				base.CancelEdit();
				_NumberOfProgrammedLoopUnits = bNumberOfProgrammedLoopUnits;
				_SuppressBuzzerDuringFault = bSuppressBuzzerDuringFault;
				fEditMode = false;
			}
		}
		public void EndEdit()
		{
			// Calls base.EndEdit even when no edit is open, and keeps the current values.
			base.EndEdit();
			fEditMode = false;
		}
	    /// <summary>
	    /// Copies settings from another control unit, then re-parents its child objects into this
	    /// unit's collections: loops are replaced slot by slot and the other children are appended.
	    /// A source that is not a ControlUnit gets only base.Assign.
	    /// </summary>
	    public override void Assign(EBLObject O)
		{
			base.Assign(O);
			ControlUnit o = O as ControlUnit;
			if (o != null)
			{
				Name = o.Name;
				Id = o.Id;
				MMI = o.MMI;
				Printer = o.Printer;
				DataConverter = o.DataConverter;
				SuppressBuzzerDuringFault = o.SuppressBuzzerDuringFault;
				NumberOfProgrammedLoopUnits = o.NumberOfProgrammedLoopUnits;
				UsePreWarning = o.UsePreWarning;
				DownloadRequired = true;
				foreach (AlarmPresentationSelectedControlUnit selAlarmPresentationCU in o.SelectiveAlarmPresentationControlUnits)
				{
					// An entry that referred to the source unit itself is redirected to this unit
					// before it is moved.
					if (selAlarmPresentationCU.ContainedEBLObject == o)
						selAlarmPresentationCU.ContainedEBLObject = this;
					SelectiveAlarmPresentationControlUnits.Add(selAlarmPresentationCU);
					selAlarmPresentationCU.Parent = SelectiveAlarmPresentationControlUnits;
				}
				// Loops over this unit's loop count and reads the source's loop at the same index,
				// so the source needs at least as many loops.
				for (int i = 0; i < Loops.Items.Count; i++)
				{
					Loops.Items[i] = o.Loops.Items[i];
					Loops.Items[i].Parent = this;
				}
				foreach (ExpansionBoard eb in o.ExpansionBoards)
				{
					ExpansionBoards.Add(eb);
					eb.Parent = ExpansionBoards;
				}
				foreach (DisplayUnit du in o.DisplayUnits)
				{
					DisplayUnits.Add(du);
					du.Parent = DisplayUnits;
				}
			    foreach (DisplayUnit du in o.DisplayUnits2)
			    {
			        DisplayUnits2.Add(du);
			        du.Parent = DisplayUnits2;
			    }
                foreach (InterlockingCombination IC in o.InterlockingCombinations)
				{
					InterlockingCombinations.Add(IC);
					IC.Parent = InterlockingCombinations;
				}
				foreach (IOMatrixBoard IOM in o.IOMatrixBoards)
				{
					IOMatrixBoards.Add(IOM);
					IOM.Parent = IOMatrixBoards;
				}
				// The webserver unit is taken over and re-parented only when present; Consumption
				// is taken as it is.
				this.WebserverUnit = o.WebserverUnit;
				if (this.WebserverUnit != null)
					this.WebserverUnit.Parent = this;

                this.Consumption = o.Consumption;
            }
		}
        public WebserverUnit WebserverUnit { get; set; }
    }
}
