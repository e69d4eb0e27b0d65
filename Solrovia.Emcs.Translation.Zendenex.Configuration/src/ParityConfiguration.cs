using System;
using System.Collections;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
  /// <summary>
  /// Represents a "Parity configuration" (RC9) configuration block
  /// </summary>
  public sealed class ParityConfiguration : ObjectBase
  {
    /// <summary>
    /// The maximum number of masks
    /// </summary>
    public const int MaxMask = 3;
    /// <summary>
    /// The maximum number of bits used by a mask
    /// </summary>
    public const int MaxBits = 64;
    /// <summary>
    /// The number of mask bytes used for a single mask
    /// </summary>
    public const int MaskSize = 8;
    /// <summary>
    /// The data size in bytes for a single instance of <see cref="ParityConfiguration" />
    /// </summary>
    public const int BlockSize = 28;
    /// <summary>
    /// The identifier used within a configuration service response message.
    /// </summary>
    public const string Identifier = "RC9";

    /// <summary>
    /// Offsets into the configuration data; the eight flags all share byte 0 and are told apart by
    /// the FieldMasks bits.
    /// </summary>
    private enum FieldIndicies : int
    {
      EnableParityMask1 = 0,
      EnableParityMask2 = 0,
      EnableParityMask3 = 0,
      ReverseProcessing = 0,
      OddParityMask1 = 0,
      OddParityMask2 = 0,
      OddParityMask3 = 0,
      InvertProcessing = 0,
      /// <summary>
      /// Each mask takes MaskSize (8) bytes after the flag byte: Mask1 at 1..8, Mask2 at 9..16,
      /// Mask3 at 17..24, then one offset byte per mask at 25..27, giving BlockSize 28.
      /// </summary>
      Mask1 = 1,
      Mask2 = 9,
      Mask3 = 17,
      OffsetParityMask1 = 25,
      OffsetParityMask2 = 26,
      OffsetParityMask3 = 27,
    }

    /// <summary>
    /// Bit positions inside the shared flag byte 0; each flag is one bit, so setting one leaves the
    /// others unchanged.
    /// </summary>
    private enum FieldMasks : int
    {
      EnableParityMask1 = 0x01,
      EnableParityMask2 = 0x02,
      EnableParityMask3 = 0x04,
      ReverseProcessing = 0x08,
      OddParityMask1 = 0x10,
      OddParityMask2 = 0x20,
      OddParityMask3 = 0x40,
      InvertProcessing = 0x80,
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ParityConfiguration" /> class
    /// </summary>
    /// <param name="logicalId">The interface's identifier</param>
    public ParityConfiguration(int logicalId) : this(logicalId, new byte[BlockSize]) { }
    /// <summary>
    /// Initializes a new instance of the <see cref="ParityConfiguration" /> class
    /// </summary>
    /// <param name="logicalId">The interface's identifier</param>
    /// <param name="configurationData">The configuraiton data used to initialize the configuration</param>
    public ParityConfiguration(int logicalId, byte[] configurationData)
      : base(ConfigurationType.ParityConfiguration, logicalId, configurationData)
    {
      if (configurationData == null) throw new ArgumentNullException("configurationData");
      if (configurationData.Length != BlockSize) throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
      // Interfaces are numbered 1 to 16; the checks run after the base constructor has already
      // received the data.
      if (logicalId < 1 || logicalId > 16) throw new ArgumentOutOfRangeException("configurationData", logicalId.ToString() + " is not a valid value.");
    }

    private byte getField(FieldIndicies index) { return GetField((int)index); }
    private bool getBoolField(FieldIndicies index, FieldMasks mask) { return GetBooleanField((int)index, (byte)mask); }
    private bool getBit(int index, int offset) { return GetBit(index, offset);  }

    private void setField(FieldIndicies index, byte value) { SetField((int)index, value);  }
    private void setBoolField(FieldIndicies index, bool value, FieldMasks mask) { SetBooleanField((int)index, value, (byte)mask); }
    private void setBit(int index, bool value, int offset) {  SetBit(index,value,offset); }

    /// <summary>
    /// Gets or sets a value that indicates if <see cref="Mask1" /> should be used
    /// </summary>
    public bool EnableParityMask1
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.EnableParityMask1); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.EnableParityMask1); }
    }

    /// <summary>
    /// Gets or sets a value that indicates if <see cref="Mask2" /> should be used
    /// </summary>
    public bool EnableParityMask2
    {
      // All flag properties read and write byte 0 through the EnableParityMask1 index, which
      // equals every other flag index; only the mask chooses the bit.
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.EnableParityMask2); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.EnableParityMask2); }
    }

    /// <summary>
    /// Gets or sets a value that indicates if <see cref="Mask3" /> should be used
    /// </summary>
    public bool EnableParityMask3
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.EnableParityMask3); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.EnableParityMask3); }
    }

    /// <summary>
    /// Gets or sets a value that indicates how data should be masked
    /// </summary>
    public bool ReverseProcessing
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.ReverseProcessing); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.ReverseProcessing); }
    }

    /// <summary>
    /// Gets or sets a value that indicates if parity should be odd for <see cref="Mask1" />
    /// </summary>
    public bool OddParityMask1
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.OddParityMask1); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.OddParityMask1); }
    }
    
    /// <summary>
    /// Gets or sets a value that indicates if parity should be odd for <see cref="Mask2" />
    /// </summary>
    public bool OddParityMask2
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.OddParityMask2); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.OddParityMask2); }
    }

    /// <summary>
    /// Gets or sets a value that indicates if parity should be odd for <see cref="Mask3" />
    /// </summary>
    public bool OddParityMask3
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.OddParityMask3); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.OddParityMask3); }
    }

    /// <summary>
    /// Gets or sets a value that indicates if data bits should be inverted
    /// </summary>
    public bool InvertProcessing
    {
      get { return getBoolField(FieldIndicies.EnableParityMask1, FieldMasks.InvertProcessing); }
      set { setBoolField(FieldIndicies.EnableParityMask1, value, FieldMasks.InvertProcessing); }
    }

    /// <summary>
    /// Gets or sets a value that indicates the number of bits to ignore at the start of data received by an interface
    /// </summary>
    public int OffsetParityMask1
    {
      get { return getField(FieldIndicies.OffsetParityMask1); }
      // Values outside 0..255 are truncated by the byte cast, so 300 is stored as 44.
      set { setField(FieldIndicies.OffsetParityMask1, (byte)value); }
    }

    /// <summary>
    /// Gets or sets a value that indicates the number of bits to ignore at the start of data received by an interface
    /// </summary>
    public int OffsetParityMask2
    {
      get { return getField(FieldIndicies.OffsetParityMask2); }
      set { setField(FieldIndicies.OffsetParityMask2, (byte)value); }
    }

    /// <summary>
    /// Gets or sets a value that indicates the number of bits to ignore at the start of data received by an interface
    /// </summary>
    public int OffsetParityMask3
    {
      get { return getField(FieldIndicies.OffsetParityMask3); }
      set { setField(FieldIndicies.OffsetParityMask3, (byte)value); }
    }

    /// <summary>
    /// Sets the specified mask
    /// </summary>
    /// <param name="maskNumber">The mask number, must be a value from 1-3</param>
    /// <param name="mask">The 64bit mask, when a bit is set to 1 it is included in the mask used to aquire data bits</param>
    public void SetMask(int maskNumber, BitArray mask)
    {
      if (maskNumber < 1 || maskNumber > 3) throw new ArgumentOutOfRangeException("maskNumber", maskNumber.ToString() + " is not a valid value.");
      if (mask == null) throw new ArgumentNullException("mask");

      // Byte offset of the mask in the block: mask 1 starts at 1, mask 2 at 9, mask 3 at 17.
      int baseIndex = 1 + (maskNumber - 1) * 8;
      // Only the first 64 bits of the BitArray are used; a shorter array makes Get throw.
      for (int i = 0; i < MaxBits; i++)
      {
        // The bits come in pairs of 8 bits, if we change sign at 7 shift to 15, 23, ...
        int adress = ((7 -(i % 8)) + ((i / 8) * 8));
        setBit(adress,mask.Get(i), baseIndex);
      }
    }

    /// <summary>
    /// Gets the specified mask
    /// </summary>
    /// <param name="maskNumber">The mask number, must be a value from 1-3</param>
    public BitArray GetMask(int maskNumber)
    {
      if (maskNumber < 1 || maskNumber > 3) throw new ArgumentOutOfRangeException("maskNumber", maskNumber.ToString() + " is not a valid value.");

      int baseIndex = 1 + (maskNumber - 1) * 8;
      // The returned array is always MaxBits long and uses the same per-byte reversal as SetMask,
      // so GetMask returns what SetMask stored.
      BitArray mask = new BitArray(MaxBits);
      for (int i = 0; i < MaxBits; i++)
      {
        // The bits come in pairs of 8 bits, if we change sign at 7 shift to 15, 23, ...
        int adress = ((7 - (i % 8)) + ((i / 8) * 8));
        mask.Set(i, getBit(adress, baseIndex));
      }
      return mask;
    }
  }
}
