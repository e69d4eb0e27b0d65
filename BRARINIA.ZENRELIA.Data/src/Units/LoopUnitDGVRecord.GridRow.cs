/*
 * Represents one DataGridView row as a set of per-column Record objects and adapts them to the
 * grid. Each Record holds a value plus Visible, ReadOnly and Joined flags. The constructors and
 * the InitData overloads decide which columns carry caller-supplied records and which get hidden
 * defaults. Typed properties read and write the Value of the current record and report each write
 * to the owning list through OnRecordChanged. IEditableObject snapshots the Data with Data.Assign
 * so CancelEdit can restore it. The Record subclasses supply the cell painting, validation,
 * parsing and data-error handling for their columns.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using BRARINIA.ZENRELIA.Common;


namespace BRARINIA.ZENRELIA.Data.Units
{
	/// <summary>
	/// Row object for a loop-unit grid; the grid's IEditableObject calls drive
	/// BeginEdit/CancelEdit/EndEdit, and RecordFromDataPropertyName lets grid event handlers find
	/// the Record behind a column so they can delegate painting and validation to it.
	/// </summary>
	public class LoopUnitDGVRecord : System.ComponentModel.IEditableObject
	{
		#region -Constants-
		#region --DataPropertyName--
		/// <summary>
		/// Column keys matched by RecordFromDataPropertyName; most of them are also the names of
		/// public properties below, so the same string can serve as a column's DataPropertyName for
		/// binding and as the lookup key for the cell's Record.
		/// </summary>
		public const string DataPropertyName_Id = "Id";
		public const string DataPropertyName_Name = "Name";
		public const string DataPropertyName_Zone = "Zone";
		public const string DataPropertyName_Address = "Address";
		public const string DataPropertyName_Text = "Text";
		public const string DataPropertyName_Quiet = "Quiet";
		public const string DataPropertyName_SmokeOnlyRequireCO = "SmokeOnlyRequireCO";
		public const string DataPropertyName_Delayed = "Delayed";
		public const string DataPropertyName_HausAlarm = "HausAlarm";
		public const string DataPropertyName_DependentTC = "DependentTC";
		public const string DataPropertyName_DisableTC = "DisableTC";
		public const string DataPropertyName_AlertAnnunciationTC = "AlertAnnunciationTC";
		public const string DataPropertyName_Alg = "Alg";
		public const string DataPropertyName_AltAlg = "AltAlg";
		public const string DataPropertyName_AltAlgTC = "AltAlgTC";
		public const string DataPropertyName_SCINo = "SCINo";
		public const string DataPropertyName_SDDisableTC = "SDDisableTC";
		public const string DataPropertyName_Learning = "Learning";

		/// <summary>
		/// Has a matching property and a Record lookup like the other keys; records not set by a
		/// caller start hidden.
		/// </summary>
		public const string DataPropertyName_OnlyHeatDetection = "OnlyHeatDetection";

		public const string DataPropertyName_AspectLazeerDetectionType = "AspectLazeerDetectionType";
		public const string DataPropertyName_AspectLazeerAlternativeDetectionType = "AspectLazeerAlternativeDetectionType";
		public const string DataPropertyName_AspectLazeerAlternativeDetectionTypeTC = "AspectLazeerAlternativeDetectionTypeTC";
		public const string DataPropertyName_AspectLazeerDisableTime = "AspectLazeerDisableTime";
		public const string DataPropertyName_SerialNumber = "SerialNumber";
		/// <summary>
		/// No branch in RecordFromDataPropertyName and no property here uses this key, so a lookup
		/// with it returns null.
		/// </summary>
		public const string DataPropertyName_Image = "Image";

		#endregion --DataPropertyName--
		#region --DataPropertyName_FR7--
		/// <summary>
		/// FR7 column keys; FR7Text and FR7TechAddress have no Data fields of their own and resolve
		/// to Text and Id instead.
		/// </summary>
		public const string DataPropertyName_FR7Tag = "FR7Tag";
		public const string DataPropertyName_FR7Unit = "FR7Unit";
		public const string DataPropertyName_FR7TechAddress = "FR7TechAddress";
		public const string DataPropertyName_FR7Line = "FR7Line";
		public const string DataPropertyName_FR7Type = "FR7Type";
		public const string DataPropertyName_FR7Building = "FR7Building";
		public const string DataPropertyName_FR7PBSM = "FR7PBSM";
		public const string DataPropertyName_FR7Floor = "FR7Floor";
		public const string DataPropertyName_FR7Region = "FR7Region";
		public const string DataPropertyName_FR7Number = "FR7Number";
		public const string DataPropertyName_FR7Text = "FR7Text";

		#endregion --DataPropertyName_FR7--
		#endregion -Constants-

		#region -Private Values-
		private IDocument _Document;
		/// <summary>
		/// Live column records that the properties and grid read and write.
		/// </summary>
		private Data _Data;
		/// <summary>
		/// Snapshot taken by BeginEditInternal and restored by CancelEdit; it stays allocated after
		/// EndEdit until the next BeginEdit replaces it.
		/// </summary>
		private Data _BackupData;
		/// <summary>
		/// True between BeginEditInternal and EndEdit/CancelEdit; it stops a second BeginEdit from
		/// overwriting the snapshot with already edited values.
		/// </summary>
		private bool _EditMode;

		private LoopUnit _LU;
		/// <summary>
		/// Receiver of change notifications; while it is null, property writes still change values
		/// but nobody is told.
		/// </summary>
		private LoopUnitDGVRecordList _List;
		/// <summary>
		/// Constructors that take no significantRecord argument pass this, so by default a row is
		/// its own significant record.
		/// </summary>
		private LoopUnitDGVRecord _SignificantRecord;
		#endregion
		/// <summary>
		/// When false, setters still store their values but OnRecordChanged reports nothing to the
		/// list.
		/// </summary>
		public bool FireRecordChanged { get; set; } = true;
		public IDocument Document
		{
			get
			{
				return _Document;
			}
			set
			{
				_Document = value;
			}
		}

		/// <summary>
		/// Returns the live Data object rather than a copy, so changes made through it skip
		/// OnRecordChanged and are not reported to the list.
		/// </summary>
		public Data RecordData
		{
			get
			{
				return _Data;
			}
		}

		/// <summary>
		/// Builds a row whose every column record is hidden. Name through AltAlgTC and the FR7
		/// records stay editable, while SCINo, OnlyHeatDetection and SerialNumber are created
		/// read-only. Unlike the other constructors, the significant record is the one the caller
		/// passes, which may be another row.
		/// </summary>
		public LoopUnitDGVRecord(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row, UIntRecord Id)
		{
			_Data = new Data();
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = new StringRecord("", false, false, false);
			_Data.Zone = new UIntRecord(0, false, false, false);
			_Data.Address = new UIntRecord(0, false, false, false);
			_Data.Delayed = new BoolRecord(false, false, false, false);
			_Data.HausAlarm = new BoolRecord(false, false, false, false);
			_Data.Quiet = new BoolRecord(false, false, false, false);
			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, false, false);
			_Data.DisableTC = new EBLObjectRecord(null, false, false, false);
			_Data.AlertAnnunciationTC = new EBLObjectRecord(null, false, false, false);
			_Data.DependentTC = new EBLObjectRecord(null, false, false, false);
			_Data.Text = new StringRecord("", false, false, false);
			_Data.Alg = new EBLObjectRecord(null, false, false, false);
			_Data.AltAlg = new EBLObjectRecord(null, false, false, false);
			_Data.AltAlgTC = new EBLObjectRecord(null, false, false, false);
			// Because Record.Paint tests ReadOnly before Visible, this hidden but read-only cell
			// is still painted gray with its content rather than blanked.
			_Data.SCINo = new UIntRecord(0, false, true, false);
			_Data.FR7Building = new UIntRecord(0, false, false, false);
			_Data.FR7Line = new UIntRecord(0, false, false, false);
			_Data.FR7Tag = new StringRecord("", false, false, false);
			_Data.FR7Type = new StringRecord("", false, false, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.FR7Unit = new StringRecord("", false, false, false);
			_Data.FR7Floor = new UIntRecord(0, false, false, false);
			_Data.FR7Region = new UIntRecord(0, false, false, false);
			_Data.FR7Number = new UIntRecord(0, false, false, false);
			_Data.SDDisableTC = new EBLObjectRecord(null, false, false, false);
			_Data.Learning = new BoolRecord(false, false, false, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.AspectLazeerDetectionType = new EBLObjectRecord(null, false, false, false);
			_Data.AspectLazeerAlternativeDetectionType = new EBLObjectRecord(null, false, false, false);
			_Data.AspectLazeerAlternativeDetectionTypeTC = new EBLObjectRecord(null, false, false, false);
			_Data.AspectLazeerDisableTime = new UIntRecord(0, false, false, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
		}
		#region -Constructors-
		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet, EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg, EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC);
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg, EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, StringRecord serialnumber)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC);
			// Must come after InitData, which always writes a hidden empty SerialNumber record
			// that this assignment replaces.
			_Data.SerialNumber = serialnumber;
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, EBLObjectRecord aspect_lazeer_detection_type,
			EBLObjectRecord aspect_lazeer_alternative_detection_type,
			EBLObjectRecord aspect_lazeer_alternative_detection_type_time_channel, UIntRecord aspect_lazeer_disable_time)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, aspect_lazeer_detection_type, aspect_lazeer_alternative_detection_type, aspect_lazeer_alternative_detection_type_time_channel, aspect_lazeer_disable_time);
		}
		#region -Private Helper Methods-
		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, EBLObjectRecord aspect_lazeer_detection_type,
			EBLObjectRecord aspect_lazeer_alternative_detection_type,
			EBLObjectRecord aspect_lazeer_alternative_detection_type_time_channel, UIntRecord aspect_lazeer_disable_time)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = Name;
			_Data.Zone = Zone;
			_Data.Address = Address;
			_Data.Delayed = Delayed;
			_Data.Quiet = Quiet;
			_Data.DisableTC = DisableTC;
			_Data.AlertAnnunciationTC = AlertAnnunciationTC;
			_Data.DependentTC = DependentTC;
			_Data.Text = Text;
			_Data.Alg = Alg;
			_Data.AltAlg = AltAlg;
			_Data.AltAlgTC = AltAlgTC;
			_Data.SCINo = new UIntRecord(0, false, true, false);
			_Data.FR7Building = new UIntRecord(0, false, true, false);
			_Data.FR7Floor = new UIntRecord(0, false, true, false);
			_Data.FR7Line = new UIntRecord(0, false, true, false);
			_Data.FR7Number = new UIntRecord(0, false, true, false);
			_Data.FR7Region = new UIntRecord(0, false, true, false);
			_Data.FR7Tag = new StringRecord("", false, true, false);
			_Data.FR7Type = new StringRecord("", false, true, false);
			_Data.FR7Unit = new StringRecord("", false, true, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.SDDisableTC = new EBLObjectRecord(null, false, true, false);
			_Data.Learning = new BoolRecord(false, false, true, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.AspectLazeerDetectionType = aspect_lazeer_detection_type;
			_Data.AspectLazeerAlternativeDetectionType = aspect_lazeer_alternative_detection_type;
			_Data.AspectLazeerAlternativeDetectionTypeTC = aspect_lazeer_alternative_detection_type_time_channel;
			_Data.AspectLazeerDisableTime = aspect_lazeer_disable_time;
			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, true, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
		}
		#endregion
		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg, EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, BoolRecord learning, StringRecord serialnumber)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, learning);
			_Data.SerialNumber = serialnumber;
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, EBLObjectRecord SDDisableTC, BoolRecord learning, StringRecord serialnumber)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, SDDisableTC, learning);
			_Data.SerialNumber = serialnumber;
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, EBLObjectRecord SDDisableTC, BoolRecord learning, UIntRecord sci, StringRecord serialnumber)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, SDDisableTC, learning);
			// Overwrites the hidden read-only SCINo default that InitData just created; doing this
			// before InitData would lose the caller's record.
			_Data.SCINo = sci;
			_Data.SerialNumber = serialnumber;
		}

		public LoopUnitDGVRecord(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC)
		{
			_Data = new Data();
			InitData(significantRecord, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC);
		}
		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UInt32 Id, string Name, uint SCINo)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, SCINo);
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UInt32 Id, string Name, uint SCINo, StringRecord serialnumber)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, SCINo);
			_Data.SerialNumber = serialnumber;
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, uint SCINo)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, SCINo);
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, uint SCINo, StringRecord serialnumber)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, SCINo);
			_Data.SerialNumber = serialnumber;
		}

		public LoopUnitDGVRecord(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, uint SCINo)
		{
			_Data = new Data();
			InitData(significantRecord, lu, row, Id, Name, Zone, Address, Delayed, Quiet, DisableTC, AlertAnnunciationTC, DependentTC, Text, Alg, AltAlg, AltAlgTC, SCINo);
		}

		public LoopUnitDGVRecord(LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord fR7Tag, StringRecord fR7Unit, UIntRecord fR7Line, StringRecord fR7Type, StringRecord fR7PBSM, UIntRecord fR7Building, UIntRecord fR7Floor, UIntRecord fR7Region, UIntRecord fR7Number, StringRecord text)
		{
			_Data = new Data();
			InitData(this, lu, row, Id, fR7Tag, fR7Unit, fR7Line, fR7Type, fR7PBSM, fR7Building, fR7Floor, fR7Region, fR7Number, text);
		}

		public LoopUnitDGVRecord(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord fR7Tag, StringRecord fR7Unit, UIntRecord fR7Line, StringRecord fR7Type, StringRecord fR7PBSM, UIntRecord fR7Building, UIntRecord fR7Floor, UIntRecord fR7Region, UIntRecord fR7Number, StringRecord text)
		{
			_Data = new Data();
			InitData(significantRecord, lu, row, Id, fR7Tag, fR7Unit, fR7Line, fR7Type, fR7PBSM, fR7Building, fR7Floor, fR7Region, fR7Number, text);
		}

		#region -Private Helper Methods-
		/// <summary>
		/// For this overload only Id, Name and SCINo are visible and editable. For example, (lu, 0,
		/// 5, "A", 12) yields a row with SubId 0, Id 5, Name "A" and SCINo 12, and every other
		/// column hidden. All defaults are read-only except FR7PBSM.
		/// </summary>
		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row, UInt32 Id, string Name, uint SCINo)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = new UIntRecord(Id, true, false, false);
			_Data.Name = new StringRecord(Name, true, false, false);
			_Data.Zone = new UIntRecord(0, false, true, false);
			_Data.Address = new UIntRecord(0, false, true, false);
			_Data.Delayed = new BoolRecord(false, false, true, false);
			_Data.HausAlarm = new BoolRecord(false, false, true, false);
			_Data.Quiet = new BoolRecord(false, false, true, false);
			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, true, false);
			_Data.DisableTC = new EBLObjectRecord(null, false, true, false);
			_Data.AlertAnnunciationTC = new EBLObjectRecord(null, false, true, false);
			_Data.DependentTC = new EBLObjectRecord(null, false, true, false);
			_Data.Text = new StringRecord("", false, true, false);
			_Data.Alg = new EBLObjectRecord(null, false, true, false);
			_Data.AltAlg = new EBLObjectRecord(null, false, true, false);
			_Data.AltAlgTC = new EBLObjectRecord(null, false, true, false);
			_Data.SCINo = new UIntRecord(SCINo, true, false, false);
			_Data.FR7Building = new UIntRecord(0, false, true, false);
			_Data.FR7Floor = new UIntRecord(0, false, true, false);
			_Data.FR7Line = new UIntRecord(0, false, true, false);
			_Data.FR7Number = new UIntRecord(0, false, true, false);
			_Data.FR7Region = new UIntRecord(0, false, true, false);
			_Data.FR7Tag = new StringRecord("", false, true, false);
			_Data.FR7Type = new StringRecord("", false, true, false);
			_Data.FR7Unit = new StringRecord("", false, true, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.SDDisableTC = new EBLObjectRecord(null, false, true, false);
			_Data.Learning = new BoolRecord(false, false, true, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.AspectLazeerDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionTypeTC = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerDisableTime = new UIntRecord(0, false, true, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
		}

		/// <summary>
		/// Stores the thirteen supplied column records by reference, so the caller and this row
		/// share those objects. Every column the caller did not supply, including HausAlarm, gets a
		/// fresh hidden default, read-only except FR7PBSM.
		/// </summary>
		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = Name;
			_Data.Zone = Zone;
			_Data.Address = Address;
			_Data.Delayed = Delayed;
			_Data.Quiet = Quiet;
			_Data.DisableTC = DisableTC;
			_Data.AlertAnnunciationTC = AlertAnnunciationTC;
			_Data.DependentTC = DependentTC;
			_Data.Text = Text;
			_Data.Alg = Alg;
			_Data.AltAlg = AltAlg;
			_Data.AltAlgTC = AltAlgTC;
			_Data.SCINo = new UIntRecord(0, false, true, false);
			_Data.FR7Building = new UIntRecord(0, false, true, false);
			_Data.FR7Floor = new UIntRecord(0, false, true, false);
			_Data.FR7Line = new UIntRecord(0, false, true, false);
			_Data.FR7Number = new UIntRecord(0, false, true, false);
			_Data.FR7Region = new UIntRecord(0, false, true, false);
			_Data.FR7Tag = new StringRecord("", false, true, false);
			_Data.FR7Type = new StringRecord("", false, true, false);
			_Data.FR7Unit = new StringRecord("", false, true, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.SDDisableTC = new EBLObjectRecord(null, false, true, false);
			_Data.Learning = new BoolRecord(false, false, true, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.AspectLazeerDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionTypeTC = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerDisableTime = new UIntRecord(0, false, true, false);

			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, true, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
			_Data.HausAlarm = new BoolRecord(false, false, true, false);
		}

		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, BoolRecord learning)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = Name;
			_Data.Zone = Zone;
			_Data.Address = Address;
			_Data.Delayed = Delayed;
			_Data.Quiet = Quiet;
			_Data.DisableTC = DisableTC;
			_Data.AlertAnnunciationTC = AlertAnnunciationTC;
			_Data.DependentTC = DependentTC;
			_Data.Text = Text;
			_Data.Alg = Alg;
			_Data.AltAlg = AltAlg;
			_Data.AltAlgTC = AltAlgTC;
			_Data.SCINo = new UIntRecord(0, false, true, false);
			_Data.FR7Building = new UIntRecord(0, false, true, false);
			_Data.FR7Floor = new UIntRecord(0, false, true, false);
			_Data.FR7Line = new UIntRecord(0, false, true, false);
			_Data.FR7Number = new UIntRecord(0, false, true, false);
			_Data.FR7Region = new UIntRecord(0, false, true, false);
			_Data.FR7Tag = new StringRecord("", false, true, false);
			_Data.FR7Type = new StringRecord("", false, true, false);
			_Data.FR7Unit = new StringRecord("", false, true, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.SDDisableTC = new EBLObjectRecord(null, false, true, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.Learning = learning;

			_Data.AspectLazeerDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionTypeTC = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerDisableTime = new UIntRecord(0, false, true, false);

			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, true, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
			_Data.HausAlarm = new BoolRecord(false, false, true, false);
		}

		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, EBLObjectRecord SDDisableTC, BoolRecord learning)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = Name;
			_Data.Zone = Zone;
			_Data.Address = Address;
			_Data.Delayed = Delayed;
			_Data.Quiet = Quiet;
			_Data.DisableTC = DisableTC;
			_Data.AlertAnnunciationTC = AlertAnnunciationTC;
			_Data.DependentTC = DependentTC;
			_Data.Text = Text;
			_Data.Alg = Alg;
			_Data.AltAlg = AltAlg;
			_Data.AltAlgTC = AltAlgTC;
			_Data.SCINo = new UIntRecord(0, false, true, false);
			_Data.FR7Building = new UIntRecord(0, false, true, false);
			_Data.FR7Floor = new UIntRecord(0, false, true, false);
			_Data.FR7Line = new UIntRecord(0, false, true, false);
			_Data.FR7Number = new UIntRecord(0, false, true, false);
			_Data.FR7Region = new UIntRecord(0, false, true, false);
			_Data.FR7Tag = new StringRecord("", false, true, false);
			_Data.FR7Type = new StringRecord("", false, true, false);
			_Data.FR7Unit = new StringRecord("", false, true, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.SDDisableTC = SDDisableTC;
			_Data.Learning = learning;
			_Data.AspectLazeerDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionTypeTC = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerDisableTime = new UIntRecord(0, false, true, false);

			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, true, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
			_Data.HausAlarm = new BoolRecord(false, false, true, false);
		}

		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row,
			UIntRecord Id, StringRecord Name, UIntRecord Zone, UIntRecord Address, BoolRecord Delayed, BoolRecord Quiet,
			EBLObjectRecord DisableTC, EBLObjectRecord AlertAnnunciationTC, EBLObjectRecord DependentTC, StringRecord Text, EBLObjectRecord Alg,
			EBLObjectRecord AltAlg, EBLObjectRecord AltAlgTC, uint SCINo)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = Name;
			_Data.Zone = Zone;
			_Data.Address = Address;
			_Data.Delayed = Delayed;
			_Data.Quiet = Quiet;
			_Data.DisableTC = DisableTC;
			_Data.AlertAnnunciationTC = AlertAnnunciationTC;
			_Data.DependentTC = DependentTC;
			_Data.Text = Text;
			_Data.Alg = Alg;
			_Data.AltAlg = AltAlg;
			_Data.AltAlgTC = AltAlgTC;
			_Data.SCINo = new UIntRecord(SCINo, true, false, false);
			_Data.FR7Building = new UIntRecord(0, false, true, false);
			_Data.FR7Floor = new UIntRecord(0, false, true, false);
			_Data.FR7Line = new UIntRecord(0, false, true, false);
			_Data.FR7Number = new UIntRecord(0, false, true, false);
			_Data.FR7Region = new UIntRecord(0, false, true, false);
			_Data.FR7Tag = new StringRecord("", false, true, false);
			_Data.FR7Type = new StringRecord("", false, true, false);
			_Data.FR7Unit = new StringRecord("", false, true, false);
			_Data.FR7PBSM = new StringRecord("", false, false, false);
			_Data.SDDisableTC = new EBLObjectRecord(null, false, true, false);
			_Data.Learning = new BoolRecord(false, false, true, false);
			_Data.OnlyHeatDetection = new BoolRecord(false, false, true, false);
			_Data.AspectLazeerDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionType = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerAlternativeDetectionTypeTC = new EBLObjectRecord(null, false, true, false);
			_Data.AspectLazeerDisableTime = new UIntRecord(0, false, true, false);

			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, true, false);
			_Data.SerialNumber = new StringRecord("", false, true, false);
			_Data.HausAlarm = new BoolRecord(false, false, true, false);
		}

		/// <summary>
		/// FR7 layout: the standard columns get hidden editable records, Text and the FR7 fields
		/// come from the caller, and Id is shared with FR7TechAddress. SDDisableTC, Learning,
		/// OnlyHeatDetection, SerialNumber and the AspectLazeer fields are not assigned here and
		/// stay null.
		/// </summary>
		private void InitData(LoopUnitDGVRecord significantRecord, LoopUnit lu, UInt32 row, UIntRecord Id, StringRecord fR7Tag, StringRecord fR7Unit, UIntRecord fR7Line, StringRecord fR7Type, StringRecord fR7PBSM, UIntRecord fR7Building, UIntRecord fR7Floor, UIntRecord fR7Region, UIntRecord fR7Number, StringRecord text)
		{
			_SignificantRecord = significantRecord;
			_LU = lu;
			_Data.SubId = row;
			_Data.Id = Id;
			_Data.Name = new StringRecord("", false, false, false);
			_Data.Zone = new UIntRecord(0, false, false, false);
			_Data.Address = new UIntRecord(0, false, false, false);
			_Data.Delayed = new BoolRecord(false, false, false, false);
			_Data.HausAlarm = new BoolRecord(false, false, false, false);
			_Data.Quiet = new BoolRecord(false, false, false, false);
			_Data.SmokeOnlyRequireCO = new BoolRecord(false, false, false, false);
			_Data.DisableTC = new EBLObjectRecord(null, false, false, false);
			_Data.AlertAnnunciationTC = new EBLObjectRecord(null, false, false, false);
			_Data.DependentTC = new EBLObjectRecord(null, false, false, false);
			_Data.Text = text;
			_Data.Alg = new EBLObjectRecord(null, false, false, false);
			_Data.AltAlg = new EBLObjectRecord(null, false, false, false);
			_Data.AltAlgTC = new EBLObjectRecord(null, false, false, false);
			_Data.SCINo = new UIntRecord(0, false, true, false);
			_Data.FR7Building = fR7Building;
			_Data.FR7Line = fR7Line;
			_Data.FR7Tag = fR7Tag;
			_Data.FR7Type = fR7Type;
			_Data.FR7PBSM = fR7PBSM;
			_Data.FR7Unit = fR7Unit;
			_Data.FR7Floor = fR7Floor;
			_Data.FR7Region = fR7Region;
			_Data.FR7Number = fR7Number;
		}
		#endregion
		#endregion -Constructors-

		#region -Edit Related-
		/// <summary>
		/// Snapshots the row once per edit session. Data.Assign puts copies of the records into
		/// _BackupData, so later writes to _Data's Value fields leave the snapshot unchanged. A
		/// second call while already editing is ignored, which keeps the first snapshot.
		/// </summary>
		public void BeginEditInternal()
		{
			if (!_EditMode)
			{
				_BackupData = new Data();
				_BackupData.Assign(_Data);
				_EditMode = true;
			}
		}

		void System.ComponentModel.IEditableObject.BeginEdit()
		{
			this.BeginEditInternal();
		}

		void System.ComponentModel.IEditableObject.CancelEdit()
		{
			// Restores by running Assign in the opposite direction. This puts new record objects
			// into _Data, so any Record obtained earlier from RecordFromDataPropertyName or
			// RecordData still holds the edited value. No OnRecordChanged is raised for the
			// rollback.
			if (_EditMode)
			{
				_Data.Assign(_BackupData);
				_EditMode = false;
			}
		}

		void System.ComponentModel.IEditableObject.EndEdit()
		{
			// Keeps the edits and ends the session; the old snapshot simply waits to be replaced
			// by the next BeginEditInternal.
			_EditMode = false;
		}
		#endregion

		public LoopUnit LoopUnit
		{
			get
			{
				return _LU;
			}
			set
			{
				_LU = value;
			}
		}

		/// <summary>
		/// Single funnel for change reporting from every property setter; it hands this row to the
		/// list's RecordChanged only when notifications are enabled and a list is attached.
		/// </summary>
		private void OnRecordChanged()
		{
			if (FireRecordChanged && _List != null)
			{
				_List.RecordChanged(this);
			}
		}

		public LoopUnitDGVRecordList List
		{
			get
			{
				return _List;
			}
			set
			{
				_List = value;
			}
		}

		public LoopUnitDGVRecord SignificantRecord
		{
			get
			{
				return _SignificantRecord;
			}
			set
			{
				_SignificantRecord = value;
			}
		}

		/// <summary>
		/// Maps a column key to its current Record using ordinal, case-sensitive string comparison.
		/// The result is the live object, so its flags and Value reflect the row until CancelEdit
		/// swaps the objects. FR7Text returns the Text record and FR7TechAddress returns the Id
		/// record. Unknown keys, including Image, return null, so callers must check before calling
		/// Paint or Validating.
		/// </summary>
		public Record RecordFromDataPropertyName(string DataPropertyName)
		{
			if (DataPropertyName == DataPropertyName_Address)
			{
				return _Data.Address;
			}
			else if (DataPropertyName == DataPropertyName_AlertAnnunciationTC)
			{
				return _Data.AlertAnnunciationTC;
			}
			else if (DataPropertyName == DataPropertyName_DependentTC)
			{
				return _Data.DependentTC;
			}
			else if (DataPropertyName == DataPropertyName_DisableTC)
			{
				return _Data.DisableTC;
			}
			else if (DataPropertyName == DataPropertyName_Id)
			{
				return _Data.Id;
			}
			else if (DataPropertyName == DataPropertyName_Name)
			{
				return _Data.Name;
			}
			else if (DataPropertyName == DataPropertyName_Quiet)
			{
				return _Data.Quiet;
			}
			else if (DataPropertyName == DataPropertyName_SmokeOnlyRequireCO)
			{
				return _Data.SmokeOnlyRequireCO;
			}
			else if (DataPropertyName == DataPropertyName_Delayed)
			{
				return _Data.Delayed;
			}
			else if (DataPropertyName == DataPropertyName_HausAlarm)
			{
				return _Data.HausAlarm;
			}
			else if (DataPropertyName == DataPropertyName_SCINo)
			{
				return _Data.SCINo;
			}
			else if (DataPropertyName == DataPropertyName_Text ||
					 DataPropertyName == DataPropertyName_FR7Text)
			{
				return _Data.Text;
			}
			else if (DataPropertyName == DataPropertyName_Zone)
			{
				return _Data.Zone;
			}
			else if (DataPropertyName == DataPropertyName_Alg)
			{
				return _Data.Alg;
			}
			else if (DataPropertyName == DataPropertyName_AltAlg)
			{
				return _Data.AltAlg;
			}
			else if (DataPropertyName == DataPropertyName_AltAlgTC)
			{
				return _Data.AltAlgTC;
			}
			else if (DataPropertyName == DataPropertyName_FR7Building)
			{
				return _Data.FR7Building;
			}
			else if (DataPropertyName == DataPropertyName_FR7Floor)
			{
				return _Data.FR7Floor;
			}
			else if (DataPropertyName == DataPropertyName_FR7Region)
			{
				return _Data.FR7Region;
			}
			else if (DataPropertyName == DataPropertyName_FR7Number)
			{
				return _Data.FR7Number;
			}
			else if (DataPropertyName == DataPropertyName_FR7Line)
			{
				return _Data.FR7Line;
			}
			else if (DataPropertyName == DataPropertyName_FR7Tag)
			{
				return _Data.FR7Tag;
			}
			else if (DataPropertyName == DataPropertyName_FR7Type)
			{
				return _Data.FR7Type;
			}
			else if (DataPropertyName == DataPropertyName_FR7Unit)
			{
				return _Data.FR7Unit;
			}
			else if (DataPropertyName == DataPropertyName_FR7PBSM)
			{
				return _Data.FR7PBSM;
			}
			else if (DataPropertyName == DataPropertyName_FR7TechAddress)
			{
				return _Data.Id;
			}
			else if (DataPropertyName == DataPropertyName_SDDisableTC)
			{
				return _Data.SDDisableTC;
			}
			else if (DataPropertyName == DataPropertyName_Learning)
			{
				return _Data.Learning;
			}
			else if (DataPropertyName == DataPropertyName_OnlyHeatDetection)
			{
				return _Data.OnlyHeatDetection;
			}
			else if (DataPropertyName == DataPropertyName_AspectLazeerDetectionType)
			{
				return _Data.AspectLazeerDetectionType;
			}
			else if (DataPropertyName == DataPropertyName_AspectLazeerAlternativeDetectionType)
			{
				return _Data.AspectLazeerAlternativeDetectionType;
			}
			else if (DataPropertyName == DataPropertyName_AspectLazeerAlternativeDetectionTypeTC)
			{
				return _Data.AspectLazeerAlternativeDetectionTypeTC;
			}
			else if (DataPropertyName == DataPropertyName_AspectLazeerDisableTime)
			{
				return _Data.AspectLazeerDisableTime;
			}
			else if (DataPropertyName == DataPropertyName_SerialNumber)
			{
				return _Data.SerialNumber;
			}
			return null;
		}

		#region --Properties--
		#region ---General---
		/// <summary>
		/// Row index inside the unit; unlike the other properties it is a plain field, and setting
		/// it raises no change notification.
		/// </summary>
		public UInt32 SubId
		{
			get
			{
				return _Data.SubId;
			}
			set
			{
				_Data.SubId = value;
			}
		}

		/// <summary>
		/// This property and FR7TechAddress write the same Id record, so a change through either
		/// one shows in both.
		/// </summary>
		public UInt32 Id
		{
			get
			{
				return _Data.Id.Value;
			}
			set
			{
				_Data.Id.Value = value;
				OnRecordChanged();
			}
		}

		public string Name
		{
			get
			{
				return _Data.Name.Value;
			}
			// Only rows with SubId 0 accept a new name: with SubId 2, assigning "X" leaves Name
			// unchanged and reports no change. The grid gets no error, so the write simply has no
			// effect.
			set
			{
				if (_Data.SubId == 0)
				{
					_Data.Name.Value = value;
					OnRecordChanged();
				}
			}
		}

		public UInt32 Zone
		{
			get
			{
				return _Data.Zone.Value;
			}
			set
			{
				_Data.Zone.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 Address
		{
			get
			{
				return _Data.Address.Value;
			}
			set
			{
				_Data.Address.Value = value;
				OnRecordChanged();
			}
		}

		public string Text
		{
			get
			{
				return _Data.Text.Value;
			}
			set
			{
				_Data.Text.Value = value;
				OnRecordChanged();
			}
		}

		public bool Quiet
		{
			get
			{
				return _Data.Quiet.Value;
			}
			set
			{
				_Data.Quiet.Value = value;
				OnRecordChanged();
			}
		}

		public bool SmokeOnlyRequireCO
		{
			// If the record was never assigned, a visible, editable record with value false is
			// created on first access, so both reading and writing work even on rows built without
			// it.
			get
			{
				if (_Data.SmokeOnlyRequireCO == null)
				{
					_Data.SmokeOnlyRequireCO = new BoolRecord(false, true, false, false);
				}

				return _Data.SmokeOnlyRequireCO.Value;
			}
			set
			{
				if (_Data.SmokeOnlyRequireCO == null)
				{
					_Data.SmokeOnlyRequireCO = new BoolRecord(false, true, false, false);
				}
				_Data.SmokeOnlyRequireCO.Value = value;
				OnRecordChanged();
			}
		}

		public bool Delayed
		{
			get
			{
				return _Data.Delayed.Value;
			}
			set
			{
				_Data.Delayed.Value = value;
				OnRecordChanged();
			}
		}

		public bool HausAlarm
		{
			get
			{
				return _Data.HausAlarm.Value;
			}
			set
			{
				_Data.HausAlarm.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject DependentTC
		{
			get
			{
				return _Data.DependentTC.Value;
			}
			set
			{
				_Data.DependentTC.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject DisableTC
		{
			get
			{
				return _Data.DisableTC.Value;
			}
			set
			{
				_Data.DisableTC.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject AlertAnnunciationTC
		{
			get
			{
				return _Data.AlertAnnunciationTC.Value;
			}
			set
			{
				_Data.AlertAnnunciationTC.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject Alg
		{
			get
			{
				return _Data.Alg.Value;
			}
			set
			{
				_Data.Alg.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject AltAlg
		{
			get
			{
				return _Data.AltAlg.Value;
			}
			set
			{
				_Data.AltAlg.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject AltAlgTC
		{
			get
			{
				return _Data.AltAlgTC.Value;
			}
			set
			{
				_Data.AltAlgTC.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 SCINo
		{
			get
			{
				return _Data.SCINo.Value;
			}
			set
			{
				_Data.SCINo.Value = value;
				OnRecordChanged();
			}
		}

		public string FR7Tag
		{
			get
			{
				return _Data.FR7Tag.Value;
			}
			set
			{
				_Data.FR7Tag.Value = value;
				OnRecordChanged();
			}
		}

		public string FR7Unit
		{
			get
			{
				return _Data.FR7Unit.Value;
			}
			set
			{
				_Data.FR7Unit.Value = value;
				OnRecordChanged();
			}
		}

		/// <summary>
		/// Alias of Id rather than a separate field, so FR7 grids can show the same number under
		/// their own column key.
		/// </summary>
		public UInt32 FR7TechAddress
		{
			get
			{
				return _Data.Id.Value;
			}
			set
			{
				_Data.Id.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 FR7Line
		{
			get
			{
				return _Data.FR7Line.Value;
			}
			set
			{
				_Data.FR7Line.Value = value;
				OnRecordChanged();
			}
		}

		public string FR7Type
		{
			get
			{
				return _Data.FR7Type.Value;
			}
			set
			{
				_Data.FR7Type.Value = value;
				OnRecordChanged();
			}
		}

		public string FR7PBSM
		{
			get
			{
				return _Data.FR7PBSM.Value;
			}
			set
			{
				_Data.FR7PBSM.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 FR7Building
		{
			get
			{
				return _Data.FR7Building.Value;
			}
			set
			{
				_Data.FR7Building.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 FR7Floor
		{
			get
			{
				return _Data.FR7Floor.Value;
			}
			set
			{
				_Data.FR7Floor.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 FR7Region
		{
			get
			{
				return _Data.FR7Region.Value;
			}
			set
			{
				_Data.FR7Region.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 FR7Number
		{
			get
			{
				return _Data.FR7Number.Value;
			}
			set
			{
				_Data.FR7Number.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject SDDisableTC
		{
			get
			{
				return _Data.SDDisableTC.Value;
			}

			set
			{
				_Data.SDDisableTC.Value = value;
				OnRecordChanged();
			}
		}

		public bool Learning
		{
			get { return _Data.Learning.Value; }
			set
			{
				_Data.Learning.Value = value;
				OnRecordChanged();
			}
		}

		public bool OnlyHeatDetection
		{
			get{ return _Data.OnlyHeatDetection.Value; }
			set
			{
				_Data.OnlyHeatDetection.Value = value;
				OnRecordChanged();
			}
		}

		public string SerialNumber
		{
			get
			{
				return _Data.SerialNumber.Value;
			}
			set
			{
				_Data.SerialNumber.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject AspectLazeerDetectionType
		{
			get { return _Data.AspectLazeerDetectionType.Value; }
			set
			{
				_Data.AspectLazeerDetectionType.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject AspectLazeerAlternativeDetectionType
		{
			get { return _Data.AspectLazeerAlternativeDetectionType.Value; }
			set
			{
				_Data.AspectLazeerAlternativeDetectionType.Value = value;
				OnRecordChanged();
			}
		}

		public EBLObject AspectLazeerAlternativeDetectionTypeTC
		{
			get { return _Data.AspectLazeerAlternativeDetectionTypeTC.Value; }
			set
			{
				_Data.AspectLazeerAlternativeDetectionTypeTC.Value = value;
				OnRecordChanged();
			}
		}

		public UInt32 AspectLazeerDisableTime
		{
			get { return _Data.AspectLazeerDisableTime.Value; }
			set
			{
				_Data.AspectLazeerDisableTime.Value = value;
				OnRecordChanged();
			}
		}

		#endregion
		#endregion --Properties--

		#region --Inner Class--

		/// <summary>
		/// Base column record: holds the display flags and default grid hooks. Subclasses override
		/// the hooks to change painting, editing, validation, parsing and error handling for their
		/// column.
		/// </summary>
		public class Record
		{
			/// <summary>
			/// Visible false makes Paint draw only the background, hiding the value; ReadOnly is
			/// checked first and wins over it.
			/// </summary>
			public bool Visible;
			public bool ReadOnly;
			/// <summary>
			/// When true, the gray fill covers the whole cell, including the right and bottom grid
			/// lines, so neighbouring joined cells show no separating line.
			/// </summary>
			public bool Joined;

			public Record(bool visible, bool isreadonly, bool joined)
			{
				Visible = visible;
				ReadOnly = isreadonly;
				Joined = joined;
			}

			/// <summary>
			/// Returns true when it has drawn the cell itself and false when the grid should draw
			/// it normally. Read-only cells get a light gray fill and then their content. Hidden
			/// cells get only the background. Because ReadOnly is tested first, a cell that is both
			/// hidden and read-only still shows its value.
			/// </summary>
			public virtual bool Paint(DataGridViewCellPaintingEventArgs e)
			{
				if (this.ReadOnly)
				{
					e.PaintBackground(e.ClipBounds, true);

					if (Joined)
					{
						Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width, e.CellBounds.Height);
						e.Graphics.FillRectangle(Brushes.LightGray, rect);
						e.PaintContent(e.ClipBounds);
					}
					else
					{
						// Shrinking by one pixel keeps the grid lines: for a 100 by 20 cell at
						// (0,0) the fill is 99 by 19, leaving the last column and row of pixels
						// for the border.
						Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
						e.Graphics.FillRectangle(Brushes.LightGray, rect);
						e.PaintContent(e.ClipBounds);
					}
					return true;
				}
				else if (!this.Visible)
				{
					e.PaintBackground(e.ClipBounds, true);
					return true;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// Default hook for the moment the editing control appears; it does nothing.
			/// </summary>
			public virtual void EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
			{

			}

			/// <summary>
			/// Returns true to reject the edited value and false to accept it; the base class
			/// accepts every value.
			/// </summary>
			public virtual bool Validating(object sender, DataGridViewCellValidatingEventArgs e)
			{
				return false;
			}

			public virtual void CellParsing(object sender, DataGridViewCellParsingEventArgs e)
			{
			}

			/// <summary>
			/// Shows the exception message in a message box owned by the grid's form and then
			/// cancels the edit, so the cell falls back to its stored value.
			/// </summary>
			public virtual void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
			{
				if (sender != null && sender is DataGridView)
				{
					DataGridView dgv = (DataGridView)sender;
					MessageBox.Show(dgv.FindForm(), e.Exception.Message);
					dgv.CancelEdit();
				}
			}
		}

		/// <summary>
		/// Unsigned column record; Value is a public field, so code that writes it directly raises
		/// no row notification.
		/// </summary>
		public class UIntRecord : Record, ICloneable
		{
			public UInt32 Value;

			public UIntRecord(UInt32 value, bool visible = true, bool isreadonly = false, bool joined = false)
				: base(visible, isreadonly, joined)
			{
				Value = value;
			}

			/// <summary>
			/// MemberwiseClone keeps the runtime type, so copying an FR7UIntRecord returns an
			/// FR7UIntRecord with its IsGray, AllowZero and AllowBlank flags; the cast therefore
			/// never yields null.
			/// </summary>
			public UIntRecord ShallowCopy()
			{
				return Clone() as UIntRecord;
			}

			public object Clone()
			{
				return this.MemberwiseClone();
			}
		}

		/// <summary>
		/// FR7 numeric column record that adds gray painting and blank/zero rules on top of
		/// UIntRecord.
		/// </summary>
		public class FR7UIntRecord : UIntRecord
		{
			/// <summary>
			/// Gray cells hide their value unless selected; AllowZero admits 0; AllowBlank admits
			/// empty input, which is stored as the int.MaxValue text.
			/// </summary>
			public bool IsGray;
			public bool AllowZero;
			public bool AllowBlank;
			public FR7UIntRecord(UInt32 value, bool visible, bool isreadonly, bool joined,
				bool isgray, bool allowzero, bool allowblank)
				: base(value, visible, isreadonly, joined)
			{
				IsGray = isgray;
				AllowZero = allowzero;
				AllowBlank = allowblank;
			}

			/// <summary>
			/// Overrides the base painting without checking ReadOnly. An unselected gray cell is
			/// filled light gray and its content is not drawn, so the number stays hidden. A
			/// selected cell falls through, and if visible it returns false so the grid draws it
			/// with its selection highlight.
			/// </summary>
			public override bool Paint(DataGridViewCellPaintingEventArgs e)
			{
				bool Selected = ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected);
				if (this.IsGray && !Selected)
				{
					e.PaintBackground(e.ClipBounds, true);
					if (this.Joined)
					{
						Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width, e.CellBounds.Height);
						e.Graphics.FillRectangle(Brushes.LightGray, rect);
					}
                    else
                    {
						Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
						e.Graphics.FillRectangle(Brushes.LightGray, rect);
					}
					return true;
				}
				else if (!this.Visible)
				{
					e.PaintBackground(e.ClipBounds, true);
					return true;
				}
				else
				{
					return false;
				}
			}

			/// <summary>
			/// Reverses the blank marker written by CellParsing: a stored int.MaxValue value,
			/// 2147483647, is shown as an empty editor.
			/// </summary>
			public override void EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
			{
				if (e.Control.Text == int.MaxValue.ToString())
				{
					e.Control.Text = string.Empty;
				}
			}

			/// <summary>
			/// Returns true to reject. Empty text is rejected unless AllowBlank is set. Text that
			/// parses as UInt32 is accepted if AllowZero is set or the number is above 0.
			/// Everything else is rejected. For example, "0" without AllowZero, "-1", "abc" and
			/// "4294967296" are all rejected. A null value is not treated as empty and fails
			/// TryParse, so it is also rejected.
			/// </summary>
			public override bool Validating(object sender, DataGridViewCellValidatingEventArgs e)
			{
				if ((string)e.FormattedValue == string.Empty)
				{
					return !this.AllowBlank;
				}
				UInt32 i;
				if (UInt32.TryParse((string)e.FormattedValue, out i))
				{
					if (this.AllowZero)
					{
						return false;
					}
					else if (i > (UInt32)0)
					{
						return false;
					}
				}
				return true;
			}

			/// <summary>
			/// When blanks are allowed, empty input is replaced by the int.MaxValue text on the
			/// current cell, so the column keeps a number that EditingControlShowing later turns
			/// back into an empty editor.
			/// </summary>
			public override void CellParsing(object sender, DataGridViewCellParsingEventArgs e)
			{
				if (this.AllowBlank && (string)e.Value == string.Empty &&
					sender != null && sender is DataGridView)
				{
					((DataGridView)sender).CurrentCell.Value = int.MaxValue.ToString();
				}
			}

			public override void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
			{
				if (sender != null && sender is DataGridView)
				{
					DataGridView dgv = (DataGridView)sender;
					MessageBox.Show(dgv.FindForm(), e.Exception.Message);
					dgv.CancelEdit();
				}
			}
		}

		/// <summary>
		/// Boolean column record whose value is reached through a property rather than a public
		/// field.
		/// </summary>
		public class BoolRecord : Record, ICloneable
		{
			bool _Value;

			public BoolRecord(bool value, bool visible = true, bool isreadonly = false, bool joined = false)
				: base(visible, isreadonly, joined)
			{
				_Value = value;
			}

			public bool Value
			{
				get
				{
					return _Value;
				}
				set
				{
					_Value = value;
				}
			}

			/// <summary>
			/// Returns a new BoolRecord with the same value and flags, so changing one does not
			/// affect the other.
			/// </summary>
			public BoolRecord ShallowCopy()
			{
				return Clone() as BoolRecord;
			}

			public object Clone()
			{
				return this.MemberwiseClone();
			}
		}

		/// <summary>
		/// Text column record; its clone shares the same string instance, which is harmless because
		/// strings cannot be changed in place.
		/// </summary>
		public class StringRecord : Record, ICloneable
		{
			public string Value;

			public StringRecord(string value, bool visible = true, bool isreadonly = false, bool joined = false)
				: base(visible, isreadonly, joined)
			{
				Value = value;
			}

			public StringRecord ShallowCopy()
			{
				return Clone() as StringRecord;
			}

			public object Clone()
			{
				return this.MemberwiseClone();
			}
		}

		/// <summary>
		/// FR7 text column record with gray painting and an optional ban on empty input.
		/// </summary>
		public class FR7StringRecord : StringRecord
		{
			public bool IsGray;
			public bool AllowBlank;
			public FR7StringRecord(string value, bool visible, bool isreadonly, bool joined, bool isgray, bool allowblank) : base(value, visible, isreadonly, joined)
			{
				IsGray = isgray;
				AllowBlank = allowblank;
			}

			/// <summary>
			/// Same gray or hidden rule as FR7UIntRecord.Paint: unselected gray cells are filled
			/// without content, and hidden cells get only the background.
			/// </summary>
			public override bool Paint(DataGridViewCellPaintingEventArgs e)
			{
				bool Selected = ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected);
				if (this.IsGray && !Selected)
				{
                    e.PaintBackground(e.ClipBounds, true);
                    if (this.Joined)
                    {
                        Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width, e.CellBounds.Height);
						e.Graphics.FillRectangle(Brushes.LightGray, rect);
					}
                    else
                    {
						{
							Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
							e.Graphics.FillRectangle(Brushes.LightGray, rect);
						}
					}
					return true;
				}
				else if (!this.Visible)
				{
					e.PaintBackground(e.ClipBounds, true);
					return true;
				}
				return false;
			}

			/// <summary>
			/// Rejects only empty text and only when AllowBlank is false; any other string is
			/// accepted.
			/// </summary>
			public override bool Validating(object sender, DataGridViewCellValidatingEventArgs e)
			{
				return ((string)e.FormattedValue == string.Empty) && (!this.AllowBlank);
			}

			/// <summary>
			/// Unlike the base handler, this one shows a message and cancels the edit only when the
			/// exception is a UserErrorException; any other data error is left untouched here.
			/// </summary>
			public override void OnDataError(object sender, DataGridViewDataErrorEventArgs e)
			{
				if (sender != null && sender is DataGridView)
				{
					if (e.Exception is UserErrorException)
					{
						DataGridView dgv = (DataGridView)sender;
						MessageBox.Show(dgv.FindForm(), e.Exception.Message);
						dgv.CancelEdit();
					}
				}
			}
		}

		/// <summary>
		/// Column record holding an EBLObject reference.
		/// </summary>
		public class EBLObjectRecord : Record, ICloneable
		{
			public EBLObject Value;

			public EBLObjectRecord(EBLObject value, bool visible = true, bool isreadonly = false, bool joined = false)
				: base(visible, isreadonly, joined)
			{
				Value = value;
			}

			/// <summary>
			/// The clone gets its own Value field, but that field points to the same EBLObject, so
			/// changes made inside that object show in both copies.
			/// </summary>
			public EBLObjectRecord ShallowCopy()
			{
				return Clone() as EBLObjectRecord;
			}

			public object Clone()
			{
				return this.MemberwiseClone();
			}
		}

		/// <summary>
		/// Plain container with one record per column plus SubId; constructors and InitData fill
		/// it, and it has no logic apart from Assign.
		/// </summary>
		public class Data
		{
			public UInt32 SubId;
			public UIntRecord Id;
			public StringRecord Name;
			public UIntRecord Zone;
			public UIntRecord Address;
			public BoolRecord Delayed;
			public BoolRecord HausAlarm;
			public BoolRecord Quiet;
			public BoolRecord SmokeOnlyRequireCO;
			public EBLObjectRecord DisableTC;
			public EBLObjectRecord AlertAnnunciationTC;
			public EBLObjectRecord DependentTC;
			public StringRecord Text;
			public EBLObjectRecord Alg;
			public EBLObjectRecord AltAlg;
			public EBLObjectRecord AltAlgTC;
			public UIntRecord SCINo;
			public StringRecord FR7Tag;
			public StringRecord FR7Unit;
			public UIntRecord FR7Line;
			public StringRecord FR7Type;
			public UIntRecord FR7Building;
			public UIntRecord FR7Floor;
			public UIntRecord FR7Region;
			public UIntRecord FR7Number;
			public StringRecord FR7PBSM;
			public EBLObjectRecord SDDisableTC;
			public BoolRecord Learning;
			public BoolRecord OnlyHeatDetection;
			public EBLObjectRecord AspectLazeerDetectionType;
			public EBLObjectRecord AspectLazeerAlternativeDetectionType;
			public EBLObjectRecord AspectLazeerAlternativeDetectionTypeTC;
			public UIntRecord AspectLazeerDisableTime;
			public StringRecord SerialNumber;

			public Data()
			{

			}

			/// <summary>
			/// Copies SubId and replaces this object's records with ones taken from D. Records
			/// cloned through ShallowCopy become separate objects, so later Value writes on either
			/// Data stay independent. Each cloned field of D must be non-null, or its ShallowCopy
			/// call throws a NullReferenceException.
			/// </summary>
			public void Assign(Data D)
			{
				this.SubId = D.SubId;
				this.Id = D.Id.ShallowCopy();
				this.Name = D.Name;
				this.Zone = D.Zone.ShallowCopy();
				this.Address = D.Address.ShallowCopy();
				this.Delayed = D.Delayed.ShallowCopy();
				this.HausAlarm = D.HausAlarm.ShallowCopy();
				this.Quiet = D.Quiet.ShallowCopy();
				this.SmokeOnlyRequireCO = D.SmokeOnlyRequireCO.ShallowCopy();
				this.DisableTC = D.DisableTC.ShallowCopy();
				this.AlertAnnunciationTC = D.AlertAnnunciationTC.ShallowCopy();
				this.DependentTC = D.DependentTC.ShallowCopy();
				this.Text = D.Text.ShallowCopy();
				this.SCINo = D.SCINo.ShallowCopy();
				this.FR7Tag = D.FR7Tag.ShallowCopy();
				this.FR7Unit = D.FR7Unit.ShallowCopy();
				this.FR7Line = D.FR7Line.ShallowCopy();
				this.FR7Type = D.FR7Type.ShallowCopy();
				this.FR7Building = D.FR7Building.ShallowCopy();
				this.FR7Floor = D.FR7Floor.ShallowCopy();
				this.FR7Region = D.FR7Region.ShallowCopy();
				this.FR7Number = D.FR7Number.ShallowCopy();
				this.FR7PBSM = D.FR7PBSM.ShallowCopy();
				this.SDDisableTC = D.SDDisableTC.ShallowCopy();
				this.Learning = D.Learning.ShallowCopy();
				this.OnlyHeatDetection = D.OnlyHeatDetection.ShallowCopy();
				this.AspectLazeerDetectionType = D.AspectLazeerDetectionType.ShallowCopy();
				this.AspectLazeerAlternativeDetectionType = D.AspectLazeerAlternativeDetectionType.ShallowCopy();
				this.AspectLazeerAlternativeDetectionTypeTC = D.AspectLazeerAlternativeDetectionTypeTC.ShallowCopy();
				this.AspectLazeerDisableTime = D.AspectLazeerDisableTime.ShallowCopy();
				this.SerialNumber = D.SerialNumber.ShallowCopy();
			}
		}

		#endregion --Inner Class--
	}
}
