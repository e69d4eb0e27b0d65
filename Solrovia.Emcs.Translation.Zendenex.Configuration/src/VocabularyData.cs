using System;
using System.Text;
using Solrovia.Emcs.Translation.Encoding;
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Represents a Solrovia Programming Software - System - Data - 
	/// Vocabulary Data configuration data source.
	/// </summary>
	public sealed class VocabularyData : ObjectBase
	{
		#region Constants
		/// <summary>
		/// The size of a single string data.
		/// </summary>
		public const int VocabularySize = 20;

		/// <summary>
		/// The maximum number of vocabulary strings.
		/// </summary>
		public const int MaxVocabularies = 256;

		/// <summary>
		/// The size in bytes of a single block.
		/// </summary>
		public const int BlockSize = 5100;

		/// <summary>
		/// The identifier tag sent with the configuration data.
		/// </summary>
		public const string Identifier = "RA12";

		/// <summary>
		/// The identifier tag sent with the configuration data in enhanced mode.
		/// </summary>
		public const string IdentifierEnhancedMode = "RA112";
		#endregion
		#region Construction
		/// <summary>
		///		Creates a new instance of a vocabulary data configuration data source.
		/// </summary>
		public VocabularyData() : this(new byte[VocabularyData.BlockSize]) {}

		/// <summary>
		///		Creates a new instance of a vocabulary data configuration data source.
		/// </summary>
		/// <param name="configurationData">
		///		The binary data used to fill the block structure.
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		///		<paramref name="configurationData"/> is <b>null</b>.
		/// </exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		///		<paramref name="configurationData"/> contains more than <see cref="VocabularyData.BlockSize">
		///		BlockSize</see> bytes.
		///</exception>
		public VocabularyData(byte[] configurationData): base (ConfigurationType.VocabularyData, 0, configurationData) {
			if (configurationData == null)
				throw new ArgumentNullException("configurationData");
			// Only an oversized block is rejected; a shorter array is accepted as it is.
			if (configurationData.Length > VocabularyData.BlockSize) 
				throw new ArgumentOutOfRangeException("configurationData", VocabularyData.BlockSize +  " bytes are expected");
		}
		#endregion

		#region Direct access
		string getField()
		{ 
			StringBuilder sb = new StringBuilder();
			// Iterate through each character until there are none left.
			int i = 0, string_count = this.GetBinaryData().Length;
			do
			{
				byte m = (GetMessageByte(i));
				// Each byte becomes the char with the same code (0 to 255), and no text decoding
				// is applied, so zero bytes appear as '\0' characters.
				sb.Append(Convert.ToChar(m)); 
				i++;
			} while (i < string_count);
			return sb.ToString();
		}
		/// <summary>
		/// The whole value is written from offset 0 with BlockSize as its limit.
		/// </summary>
		void setField(string value) { SetString(0, value, VocabularyData.BlockSize); }
		#endregion
		#region Properties
		/// <summary>
		/// Gets or sets The vocabulary result data.
		/// </summary>
		/// <remarks>
		/// Supply or read the full string (block size = 5100)
		/// </remarks>
		public string VocabularyDataString
		{
			get
			{
				return getField();
			}
			set
			{
				setField(value);
			}
		}
		#endregion
	}
}
