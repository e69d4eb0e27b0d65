/*
 * Describes document history entries, each holding a build version, time stamp, file path and
 * comment. HistoryList keeps these entries in insertion order and appends one on each Saved or
 * Opened call. Once it holds more than ten, it drops the oldest from the front, and it exposes the
 * last added entry as NewestEntry.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace BRARINIA.ZENRELIA.Data
{
	public class HistoryRecord
	{
		private int				_Version;
		private DateTime		_TimeStamp;
		private string			_Path;
		private string			_Comment;

		/// <summary>
		/// Build version.
		/// </summary>
		public int Version
		{
			get
			{
				return _Version;
			}
			set
			{
				_Version = value;
			}
		}
		/// <summary>
		/// Build version (once formated into a string).
		/// </summary>
		public string VersionString
		{
			get
			{
				// Pads the number to at least three digits: 7 becomes "007", while 1234 stays
				// "1234".
				return $"{_Version:000}";
			}
		}
		/// <summary>
		/// Build time stamp.
		/// </summary>
		public DateTime TimeStamp
		{
			get
			{
				return _TimeStamp;
			}
			set
			{
				_TimeStamp = value;
			}
		}
		/// <summary>
		/// Path of the document file.
		/// </summary>
		public string Path
		{
			get
			{
				return _Path;
			}
			set
			{
				_Path = value;
			}
		}
		/// <summary>
		/// Comment which details what's different about this revision.
		/// </summary>
		public string Comment
		{
			get
			{
				return _Comment;
			}
			set
			{
				_Comment = value;
			}
		}
	}

	// HistoryList
	//
	public class HistoryList : List<HistoryRecord>
	{
		/// <summary>
		/// Upper bound on stored records; the oldest, at index 0, are removed first.
		/// </summary>
		private const int			MaxItemsInList = 10;

		private IDocument			_Document;

		public HistoryList(IDocument doc)
		{
			_Document						= doc;
		}

		public void Saved()
		{
			HistoryRecord				newRecord;

			newRecord						= new HistoryRecord();
			// Reads FilePath and Title from the document given to the constructor, so that
			// document must be non-null when Saved is called; Version is left at 0.
			newRecord.Path					= _Document.FilePath;
			newRecord.Comment				= "Saved by " + _Document.Title;
			newRecord.TimeStamp				= DateTime.Now;

			Add(newRecord);

			// Adding an eleventh record makes this loop remove index 0 once, leaving the ten
			// newest.
			while (Count > MaxItemsInList)
			{
				RemoveAt(0);
			}
		}

		public void Opened()
		{
			HistoryRecord				newRecord;

			newRecord						= new HistoryRecord();
			newRecord.Path					= _Document.FilePath;
			newRecord.Comment				= "Saved by " + _Document.Title;
			newRecord.TimeStamp				= DateTime.Now;

			Add(newRecord);

			while (Count > MaxItemsInList)
			{
				RemoveAt(0);
			}
		}

		public HistoryRecord NewestEntry
		{
			get
			{
				// Records are appended at the end, so the last index holds the most recent one; an
				// empty list gives null.
				if (Count > 0)
				{
					return this[Count - 1];
				}

				return null;
			}
		}
	}
}
