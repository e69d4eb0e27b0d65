using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
  /// <summary>
  /// Represents a "Reader Descriptions" (RC17) configuration block
  /// </summary>
  public sealed class ReaderDescriptions : ObjectBase
  {
    /// <summary>
    /// The size of a description
    /// </summary>
    public const int DescriptionSize = 16;
    /// <summary>
    /// The identifier used within a configuration service response message.
    /// </summary>
    public const string Identifier = "RC17";

    /// <summary>
    /// Initializes a new instance of the <see cref="ReaderDescriptions" /> class
    /// </summary>
    public ReaderDescriptions() : this(new byte[1024]) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="ReaderDescriptions" /> class
    /// </summary>
    /// <param name="configurationData">The configuraiton data used to initialize the configuration</param>
    public ReaderDescriptions(byte[] configurationData) : base(ConfigurationType.ReaderDescriptions, 0, configurationData) 
    {
      if (configurationData == null) throw new ArgumentNullException("configurationData");
      // The block holds 64 descriptions of DescriptionSize (16) bytes, 64 * 16 = 1024.
      if (configurationData.Length != 1024) throw new ArgumentOutOfRangeException("configurationData", 1024.ToString() + " bytes are expected");
    }

    private string getField(int offset)      { return GetString(offset,DescriptionSize); }
    private void setField(int offset, string value)    { SetString(offset, value, DescriptionSize);  }

    /// <summary>
    /// Sets the description for the reader
    /// </summary>
    /// <param name="id">The reader's identifier</param>
    /// <param name="description">The description</param>
    public void SetDescription(int id, string description)
    {
      // Reader ids run from 1 to 64; id 64 uses bytes 1008..1023, the last slot.
      if (id < 1 || id > 64) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

      // Each description is 16 bytes long
      int offset = (id - 1) * DescriptionSize;
      // The text is written into a fixed 16-byte slot at this offset.
      setField(offset, description);
    }

    /// <summary>
    /// Gets the description for the reader
    /// </summary>
    /// <param name="id">The reader's identifier</param>
    public string GetDescription(int id)
    {
      if (id < 1 || id > 64) throw new ArgumentOutOfRangeException("id", id.ToString() + " is not a valid value.");

      // Each description is 16 bytes long
      int offset = (id - 1) * DescriptionSize;
      return getField(offset);
    }
  }
}
