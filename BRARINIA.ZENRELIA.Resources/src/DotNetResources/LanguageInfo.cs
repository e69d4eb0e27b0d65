/*
 * Holds one language entry (index, path, display name, internal name) plus constants with culture
 * names.
 */
using System;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.DotNetResources
{
	public class LanguageInfo
	{
		#region Static section
		public const string English = "en";
        public const string Swedish = "sv-SE";
        public const string Chinese = "zh-CHS";
        public const string Australian = "en-AU";
        public const string German = "de-DE";
        #endregion

        private int _Index;
		private string _InternalName;
		private string _Path;
		private string _Name;

		/// <summary>
		/// Index is the only value that can change after construction; the others are set once by
		/// the constructor.
		/// </summary>
		public int Index
		{
			get
			{
				return _Index;
			}
			set
			{
				_Index = value;
			}
		}

		public string InternalName
		{
			get
			{
				return _InternalName;
			}
		}

		public LanguageInfo(int theIndex, string thePath, string theName, string theInternalName)
		{
			_Index	= theIndex;
			_Path	= thePath;
			_Name	= theName;

			_InternalName = theInternalName;
		}

		/// <summary>
		/// Returns the display name, so converting an entry to a string shows theName instead of
		/// the type name.
		/// </summary>
		override public string ToString()
		{
			return _Name;
		}
	}
}
