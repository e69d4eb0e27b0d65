/*
 * Keeps a list of alarm texts keyed by zone and address and keeps it in step with the alarm points
 * of a document. Built from a document, it subscribes to that document's add, remove, replace and
 * events-resumed notifications and mirrors each alarm point into a TextRecord. Built with a ready
 * record list, it subscribes to nothing. Records added while write-back is on push their text and
 * zone/address edits back to the matching alarm point, and the static helpers parse zone and
 * address from "zone-address" strings.
 */
using System;
using BRARINIA.ZENRELIA.Collections;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public class	TextRecordList						: PropertySortedBindingList<TextRecord>
	{
		public virtual object CreateNew()
		{
			// New records start at zone 0 and address 0 with empty text.
			return new TextRecord(0, 0, string.Empty);
		}
	}

	public class	TextDataBase	
	{
		private TextRecordList RecordsValue;
		public TextRecordList Records
		{
			get{return RecordsValue;}
			set{RecordsValue = value;}
		}

		/// <summary>
		/// When true, records added here get text and zone/address change handlers that write back
		/// to alarm points.
		/// </summary>
		private bool					updateAlarmPointsWhenTextChange;
		private bool					updateFromDocument;

		protected virtual TextRecordList CreateRecordList()
		{
			return new TextRecordList();
		}

		/// <summary>
		/// These are kept in fields so that the same delegate instances can be detached again in
		/// the Document setter.
		/// </summary>
		private AddRemoveUpdateDelegate		OnAddedDelegate;
		private AddRemoveUpdateDelegate		OnRemovedDelegate;
		private ReplacedOrConvertedDelegate	OnReplacedDelegate;

		/// <summary>
		/// Leaves the document unset, subscribes to no events and turns write-back off, so records
		/// added later get no change handlers.
		/// </summary>
		public TextDataBase	(IDocument Doc, TextRecordList RList)
		{
			RecordsValue						= RList;
			updateAlarmPointsWhenTextChange		= false;
			updateFromDocument					= false;
		}

		/// <summary>
		/// Assigns the backing field directly instead of going through the Document setter, then
		/// subscribes; setting Document later detaches these handlers before attaching new ones.
		/// </summary>
		public TextDataBase			(IDocument Doc)
		{
			_Document							= Doc;
			RecordsValue						= CreateRecordList();
			updateAlarmPointsWhenTextChange		= true;
			updateFromDocument					= true;

			OnAddedDelegate						= OnAdded;
			OnRemovedDelegate					= OnRemoved;
			OnReplacedDelegate					= OnReplaced;

			Document.OnAdded					+= OnAddedDelegate;
			Document.OnRemoved					+= OnRemovedDelegate;
			Document.OnReplaced					+= OnReplacedDelegate;

			Document.OnEventsResumed			+= Document_OnEventsResumed;
		}

		// Should not call OnAdded or else will mess up the publish.
		void Document_OnEventsResumed(object Source)
		{
            // Discards all records and rebuilds them from the document's current alarm points; Add
            // skips a zone/address already present, so duplicates collapse into one record.
            Records.Clear();
			foreach (AlarmPoint AP in Document.AlarmPoints)
			{
				Add(AP.Zone, AP.Address, AP.FreeText);
			}
		}

		public TextRecord Find(uint Zone, uint Address)
		{
			// Linear scan that returns the first record matching both zone and address, or null.
			foreach (TextRecord R in Records)
			{
				if (R.Zone == Zone && R.Address == Address)
				{
					return R;
				}
			}
			return null;
		}

		private bool Exists(uint Zone, uint Address)
		{
			return Find(Zone, Address) != null;
		}

		private IDocument _Document;
		public IDocument Document
		{
			get
			{
				return _Document;
			}
			set
			{
				// Setting null only unsubscribes and keeps the old document reference. Any
				// non-null value first removes the handlers from the previous document.
				if (_Document != null)
				{
					_Document.OnAdded			-= OnAddedDelegate;
					_Document.OnRemoved			-= OnRemovedDelegate;
					_Document.OnReplaced		-= OnReplacedDelegate;
					_Document.OnEventsResumed	-= Document_OnEventsResumed;
				}
				if (value != null)
				{
					_Document					= value;
					OnAddedDelegate				= OnAdded;
					OnRemovedDelegate			= OnRemoved;
					OnReplacedDelegate			= OnReplaced;

					_Document.OnAdded			+= OnAddedDelegate;
					_Document.OnRemoved			+= OnRemovedDelegate;
					_Document.OnReplaced		+= OnReplacedDelegate;
					_Document.OnEventsResumed	+= Document_OnEventsResumed;
				}
			}
		}

		public static ZoneAddress GetZoneAddressFromString(string S)
		{
			// "12-3" gives zone 12 and address 3, "12" gives zone 12 and address 0, and "1-2-3"
			// gives 0 and 0; a non-numeric part, including an empty string, makes uint.Parse
			// throw.
			string[] SList = S.Split('-');
			if (SList.Length == 1)
			{
				return new ZoneAddress(uint.Parse(SList[0]), 0);
			}
			else if (SList.Length == 2)
			{
				return new ZoneAddress(uint.Parse(SList[0]), uint.Parse(SList[1]));
			}
			else
			{
				return new ZoneAddress(0, 0);
			}

		}

		public static uint GetZoneFromString(string S)
		{
			string[] SList = S.Split('-');
			// An empty first part, as in "" or "-5", gives zone 0; otherwise the text before the
			// first dash is parsed, so "12-3" gives 12.
			if(SList[0]==string.Empty)
			{
				return 0;
			}
			else if (SList.Length >= 1)
			{
				return uint.Parse(SList[0]);
			}
			else
			{
				return 65535;
			}
		}

		public static uint GetAddressFromString(string S)
		{
			string[] SList = S.Split('-');
			// Needs at least two parts: "12-3" gives 3, while "12" gives 65535.
			if (SList.Length >= 2)
			{
				return uint.Parse(SList[1]);
			}
			else
			{
				return 65535;
			}
		}

		private void OnTextRecordZoneAddressChanged(TextRecord R, string OldZoneAddress, string NewZoneAddress)
		{
			// Clears the text on the alarm point at the old location, then copies the record's
			// text onto the alarm point at the new location.
			AlarmPoint AP = Document.FindAlarmPoint(GetZoneFromString(OldZoneAddress), GetAddressFromString(OldZoneAddress));
			if (AP != null)
			{
				AP.FreeText				= string.Empty;
			}

			AP							= Document.FindAlarmPoint(GetZoneFromString(NewZoneAddress), GetAddressFromString(NewZoneAddress));
			if (AP != null)
			{
				AP.FreeText				= R.Text;
			}
		}

		private void OnTextRecordTextChanged(TextRecord R, string OldText, string NewText)
		{
			AlarmPoint			A				= Document.FindAlarmPoint(R.Zone, R.Address);
			if (A != null)
			{
				A.FreeText					= NewText;

				// Tells the document about the changed alarm point after its text has been
				// written.
				Document.Update(this, A, true);
			}
		}

		public void Add(uint Z, uint A, string theText)
		{
			// Only the first record for a zone/address is kept; a later Add with the same pair
			// changes nothing, even when its text differs.
			if (Exists(Z, A) == false)
			{
                TextRecord R = new TextRecord(Z, A, theText);
				Records.Add(R);

				if (updateAlarmPointsWhenTextChange)
				{
					R.OnTextChanged				+= OnTextRecordTextChanged;
					R.OnZoneAddressChanged		+= OnTextRecordZoneAddressChanged;
				}
			}
		}

		public void AddSerializing(TextRecord R)
		{
			// Unlike Add, this makes no duplicate check, so the caller decides what enters the
			// list.
			Records.Add(R);
			if( updateAlarmPointsWhenTextChange)
			{
				R.OnTextChanged				+= OnTextRecordTextChanged;
				R.OnZoneAddressChanged		+= OnTextRecordZoneAddressChanged;
			}
		}

		public void Remove(uint Z, uint A)
		{
            // Find returns only the first match, so each call removes at most one record.
            TextRecord R = Find(Z, A);
			Records.Remove(R);
			R						= null;
		}

		private void OnAdded(object Source, EBLObject Ob)
		{
			// Objects that are not alarm points are ignored here and in the two handlers below.
			AlarmPoint A = Ob as AlarmPoint;
			if (A != null)
			{
				Add(A.Zone, A.Address, A.FreeText);
			}
		}

        private void OnRemoved(object Source, EBLObject Ob)
		{
			AlarmPoint A = Ob as AlarmPoint;
			if (A != null)
			{
				Remove(A.Zone, A.Address);
			}
		}

		private void OnReplaced(object Source, EBLObject OldOb, EBLObject NewOb)
		{
			AlarmPoint OldAP = OldOb as AlarmPoint;
			AlarmPoint NewAP = NewOb as AlarmPoint;

			// Removes by the old zone/address first and then adds the new one, so a replacement
			// that keeps the same pair ends up with the new point's text.
			if (OldAP != null)
			{
				Remove(OldAP.Zone, OldAP.Address);
			}
			if (NewAP != null)
			{
				Add(NewAP.Zone, NewAP.Address, NewAP.FreeText);
			}
		}
	}
}
