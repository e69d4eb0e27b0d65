using System;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents a Solrovia Programming Software - System - Data - 
	/// User Defined Input Vocabulary configuration data source.
	/// This class cannot be inherited.
	/// </summary>
	public sealed class UserDefinedInputVocabulary : ObjectBase
	{
		#region Constants
		/// <summary>
		/// Gets the number of user defined hardware input vocabularies supported by the product.
		/// </summary>
		public const int MaxVocabularies = 6;

		/// <summary>
		/// The size of a single vocabulary string.
		/// </summary>
		public const int TextSize = 20;
		#endregion

		#region Construction
		/// <summary>
		///		Creates a new instance of a user defined input vocabulary configuration data source.
		/// </summary>
		public UserDefinedInputVocabulary() : this(new byte[120]) {}

		/// <summary>
		///		Creates a new instance of a user defined input vocabulary data source.
		/// </summary>
		/// <param name="configurationData">
		///		The binary data used to fill the block structure.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		///		<paramref name="configurationData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="configurationData"/> does not contain 120 bytes.
		///</exception>
		public UserDefinedInputVocabulary(byte[] configurationData): base (ConfigurationType.UserDefinedInputVocabulary, 0, configurationData) 
		{
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");
			// 120 bytes is MaxVocabularies (6) strings of TextSize (20) bytes each.
			if (configurationData.Length != 120)
				throw new ArgumentOutOfRangeException("configurationData",
					120 + " bytes are expected");
		}
		#endregion

		#region Direct access
		string getField(int offset) { return GetString(offset, UserDefinedInputVocabulary.TextSize); }
		void setField(int offset, string value) { SetString(offset, value, UserDefinedInputVocabulary.TextSize); }
		#endregion

		#region Methods
		/// <summary>
		///		Sets a string value.
		/// </summary>
		/// <param name="id">
		///		Identifies the designated string to set.
		///		Valid identifiers are 1 to 6.
		/// </param>
		/// <param name="text">
		///		The text to set.
		/// </param>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="id"/> is less than 1 or greater than
		///		<see cref="Solrovia.Emcs.Translation.Zendenex.Configuration.UserDefinedInputVocabulary.MaxVocabularies">MaxVocabularies</see>.
		///</exception>
		public void SetVocabulary(int id, string text)
		{
			if ((id < 1) || (id > UserDefinedInputVocabulary.MaxVocabularies))
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			// For example, id 6 starts at (6 - 1) * 20 = 100 and ends at the last byte, 119.
			int offset = (id - 1) * UserDefinedInputVocabulary.TextSize;
			setField(offset, text);
		}

		/// <summary>
		///		Returns a string value.
		/// </summary>
		/// <param name="id">
		///		Identifies the desired string to return.
		///		Valid identifiers are 1 to 6.
		/// </param>
		/// <returns>
		///		A string.
		/// </returns>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="id"/> is less than 1 or greater than
		///		<see cref="Solrovia.Emcs.Translation.Zendenex.Configuration.UserDefinedInputVocabulary.MaxVocabularies">MaxVocabularies</see>.
		///</exception>
		public string GetVocabulary(int id)
		{
			if ((id < 1) || (id > UserDefinedInputVocabulary.MaxVocabularies))
				throw new ArgumentOutOfRangeException("id", id + " is not a valid value.");
			int offset = (id - 1) * UserDefinedInputVocabulary.TextSize;
			return getField(offset);
		}
		#endregion
	}
}
