/*
 * Maps fixed-size byte blocks of panel configuration onto typed properties: a five-byte input
 * record, a three-byte keypad record, and a 1024-byte table of six-byte macros. Each record class
 * passes its array to the base class. It then reads and writes the array only through private
 * wrappers, which turn a byte-offset enum and a bit-mask enum into calls on the inherited
 * GetField, SetField, GetBooleanField and SetBooleanField. Several fields share one byte under
 * different masks, and in some bytes the meaning of the low bits depends on another field in the
 * same block, so the order in which related properties are set matters. Many numeric values are
 * shown one-based and stored zero-based. The enum converter turns category values into their
 * Description texts and back for property grids.
 */
using System;
using System.ComponentModel;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	/// <summary>
	/// Console sensor programming record encapsulation.
	/// </summary>
	[DefaultProperty("Id")]
   public sealed class InputConfiguration : ObjectBase
   {
      #region Constructors and Destructors

      /// <summary>
      /// A new input starts from an all-zero five-byte block, which the getters report as
      /// AreaAccess 1, VocabularyId 1 and EnableAlarmReporting true, because that last bit is
      /// stored inverted.
      /// </summary>
      public InputConfiguration(int logicalId) : this(logicalId, new byte[BlockSize])
      {
      }

      /// <summary>
      /// The null and length checks below run after the base constructor has already been given the
      /// array.
      /// </summary>
      public InputConfiguration(int logicalId, byte[] configurationData) : base(ConfigurationType.Input, logicalId, configurationData)
      {

         if (configurationData == null)
         {
            throw new ArgumentNullException("configurationData");
         }

         if (configurationData.Length != BlockSize)
         {
            throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
         }

         // Valid logical ids are 1..MaxInputs, that is 1..256.
         if(logicalId < 1 || logicalId > MaxInputs)
         {
            throw new ArgumentOutOfRangeException("configurationData", logicalId.ToString() + " is not a valid value."); 
         }

      }

      #endregion

      #region Constants

      public const int MaxInputs = 256;
      /// <summary>
      /// Five bytes per input, at offsets 0 to 4 as laid out in FieldIndicies.
      /// </summary>
      public const int BlockSize = 5;
      /// <summary>
      /// The OutputLinkClass setter also caps values at its four-bit mask, so 16 is rejected there
      /// even though it equals this constant.
      /// </summary>
      public const int MaxOutputLinkClass = 16;
      public const int MaxContactIdSiaCode = 256;
      public const string Identifier = "RA1";
      public const string IdentifierEnhancedMode = "RA101";

      #endregion

      #region Private Methods

      /// <summary>
      /// These wrappers convert the nested enums to the int offset and byte mask that the base
      /// accessors take; the mask argument selects which bits of the byte the base accessor works
      /// on.
      /// </summary>
      private byte getField(FieldIndicies index)
      {
         return GetField((int)index);
      }

      private byte getField(FieldIndicies index, FieldMasks mask)
      {
         return GetField((int)index, (byte)mask);
      }

      private bool getBoolField(FieldIndicies index, FieldMasks mask)
      {
         return GetBooleanField((int)index, (byte)mask);
      }

      private void setField(FieldIndicies index, byte value)
      {
         SetField((int)index, value);
      }

      private void setField(FieldIndicies index, byte value, FieldMasks mask)
      {
         SetField((int)index, value, (byte)mask);
      }

      private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
      {
         SetBooleanField((int)index, value, (byte)mask);
      }


      #endregion

      #region Properties

      /// <summary>
      /// Modes for which the Input is isolated.
      /// </summary>
      [Category("General"), Description("Modes for which the Input is Isolated."), DisplayName("Isolation Modes")]
      public ConfigurationAreaModes IsolationMode
      {
         get
         {
            // Reads the whole byte at offset 0 and casts it, so any combination of mode bits is
            // returned as stored.
            return (ConfigurationAreaModes)getField(FieldIndicies.IsolationMode);
         }
         set
         {
            setField(FieldIndicies.IsolationMode, (byte)value);
         }
      }

      /// <summary>
      /// Gets the category of the  Input.
      /// </summary>
      [Category("General"), Description("Category of the Input."), DisplayName("Input Category"), TypeConverter(typeof(InputMainCategoryConverter))]
      public MainCategory InputCategory
      {
         get
         {
            // Takes the low four bits of byte 1; the upper bits of that byte hold
            // ReportTroubleAsNormal and AreaAccess.
            return (MainCategory)getField(FieldIndicies.InputCategory, FieldMasks.InputCategory);
         }
         set
         {
            setField(FieldIndicies.InputCategory, (byte)value, FieldMasks.InputCategory);
         }
      }

      /// <summary>
      /// Gets the Fire Subcategory (only if Input Category is Fire).
      /// </summary>
      [Category("General"), Description("Fire Subcategory (Only if Input Category is Fire)"), DisplayName("Input Subcategory (Fire)")]
      public FireSubcategory SubcategoryFire
      {
         get
         {
            // Byte 2 is shared. Its low six bits mean the fire subcategory only when the category
            // is Fire and SelfTestType is None; otherwise they hold a self-test day or output, and
            // any such state reads as None.
            if (InputCategory == MainCategory.Fire && SelfTestType == TestType.None)
               return (FireSubcategory)getField(FieldIndicies.SubCategory, FieldMasks.SubCategory);
            else
               return FireSubcategory.None;
         }
         set
         {
            // Set InputCategory to Fire and SelfTestType to None first; otherwise this assignment
            // is ignored without an error.
            if (InputCategory == MainCategory.Fire && SelfTestType == TestType.None)
               setField(FieldIndicies.SubCategory, (byte)value, FieldMasks.SubCategory);
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether to report Trouble Alarm as normal alarms.
      /// </summary>
      [Category("General"), Description("Report Trouble Alarms as Normal Alarms."), DisplayName("Report Trouble As Normal")]
      public bool ReportTroubleAsNormal
      {
         get
         {
            // Uses bit 0x10 of the category byte.
            return getBoolField(FieldIndicies.InputCategory, FieldMasks.ReportTroubleAsNormal);
         }
         set
         {
            setBoolField(FieldIndicies.InputCategory, value, FieldMasks.ReportTroubleAsNormal);
         }
      }

      [Category("General"), Description("Area setting for the Input (Base value)."), DisplayName("Area Access")]
      public int AreaAccess
      {
         get
         {
            // Stored zero-based in the 0xE0 bits, so a stored 0 reads as area 1 and a stored 7 as
            // area 8.
            return getField(FieldIndicies.InputCategory, FieldMasks.AreaAccess) + 1;
         }
         set
         {
            // Accepts 1..8, the range the three 0xE0 bits can hold.
            if (value < 1 || value > 8)
               throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
            // Setting 3, for example, stores 2 through the 0xE0 mask.
            setField(FieldIndicies.InputCategory, (byte)(value - 1), FieldMasks.AreaAccess);
         }
      }

      [Category("General"), Description("Self Test options for the Input."), DisplayName("Self Test")]
      public TestType SelfTestType
      {
         get
         {
            // The top two bits (0xC0) of byte 2; this value decides how SubcategoryFire,
            // SelfTestOnDay and SelfTestUsingOutput interpret the low six bits of the same byte.
            return (TestType)getField(FieldIndicies.SubCategory, FieldMasks.SelfTestOptions);
         }
         set
         {
            setField(FieldIndicies.SubCategory, (byte)value, FieldMasks.SelfTestOptions);
         }
      }

      [Category("General"), Description("Day to perform the self test."), DisplayName("Self Test Day")]
      public int SelfTestOnDay
      {
         get
         {
            // The day is stored as given in the low six bits, with no offset and no range check on
            // write; any other self-test type reads as 0.
            if (SelfTestType == TestType.SelfTestOnDay)
               return getField(FieldIndicies.SubCategory, FieldMasks.SubCategory);
            else
               return 0;
         }
         set
         {
            // Ignored unless SelfTestType is already SelfTestOnDay, so set the type first.
            if (SelfTestType == TestType.SelfTestOnDay)
               setField(FieldIndicies.SubCategory, (byte)value, FieldMasks.SubCategory);
         }
      }
      
      [Category("General"), Description("Output number for the self test."), DisplayName("Self Test Output")]
      public int SelfTestUsingOutput
      {
         get
         {
            // Returns a one-based view of a zero-based value: a stored 0 reads as output 1.
            if (SelfTestType == TestType.SelfTestUsingOutput)
               return getField(FieldIndicies.SubCategory, FieldMasks.SubCategory) + 1;
            else
               return 0;
         }
         set
         {
             if(SelfTestType == TestType.SelfTestUsingOutput)
             {
                 // The range 1..64 maps to 0..63, the full range of the six-bit 0x3F field. With
                 // any other self-test type the value is dropped without an exception, even when
                 // it is out of range.
                 if (value < 1 || value > 64)
                     throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
                 setField(FieldIndicies.SubCategory, (byte)(value - 1), FieldMasks.SubCategory);
             }
         }
      }

      [Category("General"), Description("Vocabulary Id for the Input."), DisplayName("Vocab Id")]
      public int VocabularyId
      {
         get
         {
            // Uses the whole of byte 3, zero-based: a stored 0 reads as 1 and a stored 254 as 255.
            return getField(FieldIndicies.VocabularyId) + 1;
         }
         set
         {
            // Only 1..255 is accepted, so the stored value stays within 0..254.
            if(value < 1 || value > 255)
               throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
            setField(FieldIndicies.VocabularyId, (byte)(value - 1));
         }
      }

      [Category("General"), Description("Output Link Class"), DisplayName("Output Link Class")]
      public int OutputLinkClass
      {
         get
         {
            // Reads the low four bits of byte 4 without an offset; FieldMasks.InputCategory has
            // the same 0x0F value as FieldMasks.OutputLinkClass.
            return getField(FieldIndicies.OutputLinkClass, FieldMasks.InputCategory);
         }
         set
         {
            // The effective range is 1..15: MaxOutputLinkClass (16) and the 0x0F mask (15) both
            // bound it, and 16 fails the second test. A fresh block reads as 0, which cannot be
            // written back.
            if(value < 1 || value > MaxOutputLinkClass || value > (int)FieldMasks.OutputLinkClass)
               throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
            setField(FieldIndicies.OutputLinkClass, (byte)value, FieldMasks.InputCategory);
         }
      }

      [Category("General"), Description("Is alarm a latched alarm?"), DisplayName("Latched")]
      public bool Latched
      {
         get
         {
            // Uses bit 0x10 of byte 4; the ReportTroubleAsNormal mask has the same value as
            // Latched.
            return getBoolField(FieldIndicies.OutputLinkClass, FieldMasks.ReportTroubleAsNormal);
         }
         set
         {
            setBoolField(FieldIndicies.OutputLinkClass, value, FieldMasks.ReportTroubleAsNormal);
         }
      }

      [Category("General"), Description("Entry delay options"), DisplayName("Entry delay options")]
      public InputEntryDelay EntryDelay
      {
         get
         {
            // Uses bits 0x60 of byte 4.
            return (InputEntryDelay)getField(FieldIndicies.OutputLinkClass, FieldMasks.EntryDelay);
         }
         set
         {
            setField(FieldIndicies.OutputLinkClass, (byte)value, FieldMasks.EntryDelay);
         }
      }
      
      [Category("General"), Description("Is alarm reporting/notification enabled?"), DisplayName("Enable Alarm Reporting")]
      public bool EnableAlarmReporting
      {
         get
         {
            // The stored bit is inverted: a set 0x80 bit means reporting is off, so a zeroed block
            // reads as enabled.
            return !getBoolField(FieldIndicies.OutputLinkClass, FieldMasks.AlarmNotification);
         }
         set
         {
            setBoolField(FieldIndicies.OutputLinkClass, !value, FieldMasks.AlarmNotification);
         }
      }
      #endregion

      #region FieldIndices and masks
      /// <summary>
      /// Byte offsets in the five-byte block: 0 isolation, 1 category, 2 subcategory and self test,
      /// 3 vocabulary, 4 link class and flags. Each alias names a field that shares its byte with
      /// an earlier member.
      /// </summary>
      enum FieldIndicies : int
      {
         IsolationMode,
         InputCategory,
         ReportTroubleAsNormal = InputCategory,
         AreaAccess = InputCategory,
         SubCategory,
         SelfTestOptions = SubCategory,
         SelfTest = SubCategory,
         VocabularyId,
         OutputLinkClass,
         Latched = OutputLinkClass,
         EntryDelay = OutputLinkClass,
         AlarmNotification = OutputLinkClass
      };

      /// <summary>
      /// Bit masks within the byte given by FieldIndicies. Byte 1 splits as 0x0F, 0x10 and 0xE0,
      /// byte 2 as 0x3F and 0xC0, and byte 4 as 0x0F, 0x10, 0x60 and 0x80; the 0x3F bits of byte 2
      /// are reused for several meanings.
      /// </summary>
      enum FieldMasks : int
      {
         InputCategory = 0x0F,
         ReportTroubleAsNormal = 0x10,
         AreaAccess = 0xE0,
         SubCategory = 0x3F,
         SelfTestOptions = 0xC0,
         SelfTest = 0x3F,
         OutputLinkClass = 0x0F,
         Latched = 0x10,
         EntryDelay = 0x60,
         AlarmNotification = 0x80
      };
      #endregion
   }

	/// <summary>
	/// Lets a property grid show enum members by their Description attribute text and turn that
	/// text back into the member; members without the attribute fall back to their names.
	/// </summary>
	public class InputMainCategoryConverter : EnumConverter
	{
		/// <summary>
		/// Kept so the conversion methods can reflect over the enum's fields.
		/// </summary>
		private Type enumType;

		/// <summary>
		/// Constructor class. Gets the enumeration type
		/// </summary>
		/// <param name="type"></param>
		public InputMainCategoryConverter(Type type) : base(type)
		{
			enumType = type;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Only string targets are offered; conversions to other types are not.
			return destinationType == typeof(string);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// Return the appropriate property string based on the value of the enumerated item
			System.Reflection.FieldInfo fi = enumType.GetField(Enum.GetName(enumType, value));
			// Looks up the Description on the field of the enum member; when there is none, the
			// member name from ToString is returned.
			DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

			if (dna != null)
				return dna.Description;
			else
				return value.ToString();
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Strings are always accepted; other source types defer to EnumConverter.
			bool ret = (sourceType == typeof(string));
			if(!ret)
				ret = base.CanConvertFrom(context, sourceType);
                    
			return ret;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			string strValue = (string)value;
			// A Description match wins over a name match. The text is compared with every member's
			// Description first, and only if none matches is it passed to Enum.Parse, which
			// accepts a name or number and throws ArgumentException for anything else.
			foreach(System.Reflection.FieldInfo fi in enumType.GetFields())
			{
				DescriptionAttribute dna = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
				if ((dna != null) && (strValue == dna.Description))
					return Enum.Parse(enumType, fi.Name);
			}
			return Enum.Parse(enumType, strValue);
		}
	}

   /// <summary>
   /// Text keypad substation record encapsulation.
   /// </summary>
   public class KeypadConfiguration : KeypadConfigurationBase
   {
      /// <summary>
      /// Three bytes: 0 holds the model and flags, 1 the physical id, and 2 the area bitmap.
      /// </summary>
      public const int BlockSize = 3;
      public const string Identifier = "RA0";

      public KeypadConfiguration(int logicalId) : this(logicalId, new byte[BlockSize])
      {
      }

      /// <summary>
      /// These checks run after the base has been given the array; logical ids are 1..16.
      /// </summary>
      public KeypadConfiguration(int logicalId, byte[] configurationData) : base(logicalId, configurationData)
      {

         if (configurationData == null) throw new ArgumentNullException("configurationData");

         if (configurationData.Length != BlockSize)
         {
            throw new ArgumentOutOfRangeException("configurationData", BlockSize.ToString() + " bytes are expected");
         }

         if (logicalId < 1 || logicalId > 16)
         {
            throw new ArgumentOutOfRangeException("logicalId", logicalId.ToString() + " is not a valid value."); 
         }
      }

      #region Private Methods

      /// <summary>
      /// Same conversion of the nested enums to base offset and mask as in the input record.
      /// </summary>
      private byte getField(FieldIndicies index)
      {
         return GetField((int)index);
      }

      private byte getField(FieldIndicies index, FieldMasks mask)
      {
         return GetField((int)index, (byte)mask);
      }

      private bool getBoolField(FieldIndicies index, FieldMasks mask)
      {
         return GetBooleanField((int)index, (byte)mask);
      }

      private void setField(FieldIndicies index, byte value)
      {
         SetField((int)index, value);
      }

      private void setField(FieldIndicies index, byte value, FieldMasks mask)
      {
         SetField((int)index, value, (byte)mask);
      }

      private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
      {
         SetBooleanField((int)index, value, (byte)mask);
      }
      #endregion

      #region FieldMasks and indices

      /// <summary>
      /// Offsets in the three-byte block; the four flags share byte 0 with Model.
      /// </summary>
      enum FieldIndicies : int
      {
         Model,
         EnableCardAccess = Model,
         DisableDuringDay = Model,
         ReturnToIdle = Model,
         UpdateLeds = Model,
         PhysicalId,
         AreaAccess
      };

      /// <summary>
      /// Byte 0 splits as 0x1F for the model plus 0x20, 0x40 and 0x80. ReturnToIdle and UpdateLeds
      /// name the same 0x80 bit, which MainKeypad decides how to read. AreaAccess has no mask
      /// because SetAreaAccess builds one per area.
      /// </summary>
      enum FieldMasks : int
      {
         Model = 0x1F,
         EnableCardAccess = 0x20,
         DisableDuringDay = 0x40,
         ReturnToIdle = 0x80,
         UpdateLeds = 0x80,
         PhysicalId = 0x7F
      };

      #endregion

      #region Properties

      /// <summary>
      /// Gets the model of the Keypad.
      /// </summary>
      [Category("General"), Description("Model of the Keypad"), DisplayName("Keypad Model")]
      public override KeypadModelType Model
      {
         get
         {
            // Changing the model can switch MainKeypad, and with it whether bit 0x80 reads as
            // ReturnToIdle or UpdateLeds.
            return (KeypadModelType)(getField(FieldIndicies.Model, FieldMasks.Model));
         }
         set
         {
            setField(FieldIndicies.Model, (byte)value, FieldMasks.Model);
         }
      }

      /// <summary>
      /// Gets the Phyisical ID of the Keypad.
      /// </summary>
      [Category("General"), Description("Physical ID of the Keypad"), DisplayName("Physical ID")]
      public override int PhysicalId
      {
         get
         {
            // Uses the whole of byte 1, zero-based.
            return getField(FieldIndicies.PhysicalId) + 1;
         }
         set
         {
            // The range 1..128 maps to 0..127, which fits the 0x7F range; the write covers the
            // whole byte.
            if(value < 1 || value > 128)
               throw new ArgumentOutOfRangeException("value", value.ToString() + " is not a valid value.");
            setField(FieldIndicies.PhysicalId, (byte)(value - 1));
         }
      }

      /// <summary>
      /// Returns true if the keypad is the Main Keypad.
      /// </summary>
      public override bool MainKeypad
      {
         get
         {
            // The two remote models return false; every other model counts as main, including any
            // value not named in the enum.
            switch (Model)
            {
               case KeypadModelType.Solrovia1062Remote:
               case KeypadModelType.Solrovia1061Remote:
                  return false;
               default:
                  return true;
            }
         }
      }

      /// <summary>
      /// Gets the area access of the Keypad as a Bit array.
      /// </summary>
      [Category("General"), Description("Area Access of the Keypad"), DisplayName("Area Access")]
      public override System.Collections.BitArray AreaAccess
      {
         get
         {
            // BitArray takes the bits of a byte lowest first, so index 0 is area 1 and index 7 is
            // area 8. A new array is built on each read, so changing it writes nothing back; use
            // SetAreaAccess instead.
            return new System.Collections.BitArray(new byte[]{getField(FieldIndicies.AreaAccess)});
         }
      }

      /// <summary>
      /// Reset all Area Access.
      /// </summary>
      public override void ResetAllAreaAccess()
      {
         // Clears all eight areas at once.
         setField(FieldIndicies.AreaAccess, 0);
      }

      /// <summary>
      /// Sets the area access of a specific area.
      /// </summary>
      /// <param name="area">The number of the area to grant/deny access to.</param>
      /// <param name="value">true if access is granted, false if not.</param>
      public override void SetAreaAccess(int area, bool value)
      {
         // Area n maps to bit 1 << (n - 1), so area 3 gives 0x04. Areas outside 1..8 are ignored
         // without an exception.
         if(area > 0 && area <= 8)
            setBoolField(FieldIndicies.AreaAccess, value, (FieldMasks)(1 << (area - 1)));
      }

      public override bool EnableCardAccess
      {
         get
         {
            // Uses bit 0x20 of byte 0.
            return getBoolField(FieldIndicies.Model, FieldMasks.EnableCardAccess);
         }
         set
         {
            setBoolField(FieldIndicies.Model, value, FieldMasks.EnableCardAccess);
         }
      }

      [Category("General"), Description("Disable During Day"), DisplayName("Disable During Day")]
      public override bool DisableDuringDay
      {
         get
         {
            return getBoolField(FieldIndicies.Model, FieldMasks.DisableDuringDay);
         }
         set
         {
            setBoolField(FieldIndicies.Model, value, FieldMasks.DisableDuringDay);
         }
      }

      [Category("General"), Description("Return To Idle"), DisplayName("Return To Idle")]
      public override bool ReturnToIdle
      {
         get
         {
            // Only main keypads expose bit 0x80 as ReturnToIdle; on remote models reads give false
            // and writes are dropped.
            if(MainKeypad)
               return getBoolField(FieldIndicies.Model, FieldMasks.ReturnToIdle);
            else
               return false;
         }
         set
         {
            if(MainKeypad)
               setBoolField(FieldIndicies.Model, value, FieldMasks.ReturnToIdle);
         }
      }

      [Category("General"), Description("Update LEDs"), DisplayName("Update LEDs")]
      public override bool UpdateLeds
      {
         get
         {
            // Uses the ReturnToIdle mask because both names share bit 0x80; on main keypads reads
            // give false and writes are dropped.
            if(!MainKeypad)
               return getBoolField(FieldIndicies.Model, FieldMasks.ReturnToIdle);
            else
               return false;
         }
         set
         {
            if (!MainKeypad)
               setBoolField(FieldIndicies.Model, value, FieldMasks.ReturnToIdle);
         }
      }
      #endregion
   }

	/// <summary>
	/// BuildingManagementSystemMacro class.
	/// </summary>
	public sealed class BuildingManagementSystemMacro : ObjectBase
	{
		/// <summary>
		/// 170 macros of MacroSize bytes fill offsets 0..1019 of the 1024-byte block.
		/// </summary>
		public const int MaxMacros = 170;
		public const int MacroSize = 6;
      public const string Identifier = "BM4";

		#region FieldMaks and Indices
		/// <summary>
		/// Offsets within one six-byte macro, to which the caller adds (macro - 1) * MacroSize.
		/// Byte 0 holds the device type and compare condition, bytes 1 and 2 the count, 3 the area,
		/// 4 the output number and type flags, and 5 the time.
		/// </summary>
		enum FieldIndicies : int
		{
			DeviceType,
			CompareCondition = DeviceType,
			Count,
			AreaNumber = 3,
			OutputNumber = 4,
			OutputType = OutputNumber,
			Time	= 5
		};

		/// <summary>
		/// Byte 0 splits as 0x1F and 0xE0; byte 4 splits as 0x3F for the output number, 0x40 for
		/// CCTV and 0x80 for trigger.
		/// </summary>
		enum FieldMasks : int
		{
			DeviceType		= 0x1F,
			CompareCondition  = 0xE0,
			AreaNumber		= 0x1F,
			OutputNumber  = 0x3F,
			Cctv				= 0x40,
			Trigger			= 0x80
		};
		#endregion

		#region Private Methods

		/// <summary>
		/// The offset-plus-index ints are cast to FieldIndicies only to fit these helpers; values
		/// outside the named members are legal enum values in C#.
		/// </summary>
		private byte getField(FieldIndicies index)
		{
			return GetField((int)index);
		}

		private byte getField(FieldIndicies index, FieldMasks mask)
		{
			return GetField((int)index, (byte)mask);
		}

		private bool getBoolField(FieldIndicies index, FieldMasks mask)
		{
			return GetBooleanField((int)index, (byte)mask);
		}

		private void setField(FieldIndicies index, byte value)
		{
			SetField((int)index, value);
		}

		private void setField(FieldIndicies index, byte value, FieldMasks mask)
		{
			SetField((int)index, value, (byte)mask);
		}

		private void setBoolField(FieldIndicies index, bool value, FieldMasks mask)
		{
			SetBooleanField((int)index, value, (byte)mask);
		}

		#endregion

		/// <summary>
		/// Starts from an all-zero 1024-byte block.
		/// </summary>
		public BuildingManagementSystemMacro() : this(new byte[1024])
		{

		}

		/// <summary>
		/// The table uses logical id 0, and the length check runs after the base has been given the
		/// array.
		/// </summary>
		public BuildingManagementSystemMacro(byte[] configurationData) : base(ConfigurationType.BuildingManagementSystemMacro, 0, configurationData)
		{
			if(configurationData == null)
			{
				throw new ArgumentNullException("configurationData");
			}

			if(configurationData.Length != 1024)
			{
				throw new ArgumentOutOfRangeException("configurationData", 1024.ToString() + " bytes are expected");
			}
		}

		public void SetDeviceType(int macro, BmsMacroDeviceType type)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			// Macro 3, for example, starts at offset 12, so its device type is in byte 12.
			int offset = (macro - 1) * MacroSize;
			setField((FieldIndicies)(offset + (int)FieldIndicies.DeviceType), (byte)type, FieldMasks.DeviceType);
		}

		public BmsMacroDeviceType GetDeviceType(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;
			return (BmsMacroDeviceType)getField((FieldIndicies)(offset + (int)FieldIndicies.DeviceType), FieldMasks.DeviceType);
		}

		public void SetCondition(int macro, BmsCompareCondition compare, int count)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

			// The compare condition goes through the 0xE0 mask of byte 0. The count follows in
			// big-endian order in the next two bytes, so 1000 stores 0x03 then 0xE8; bits above
			// the low sixteen are lost in the byte casts.
			setField((FieldIndicies)(offset + (int)FieldIndicies.CompareCondition), (byte)compare, FieldMasks.CompareCondition);
			setField((FieldIndicies)(offset + (int)FieldIndicies.Count), (byte)(count >> 8));
			setField((FieldIndicies)(offset + (int)FieldIndicies.Count + 1), (byte)(count & 0xFF));
		}

		public BmsCompareCondition GetCompare(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;
			return (BmsCompareCondition)getField((FieldIndicies)(offset + (int)FieldIndicies.CompareCondition), FieldMasks.CompareCondition);
		}

		public int GetCount(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;
			int count = 0;
			// Rebuilds the big-endian count: 0x03 and 0xE8 give 768 + 232 = 1000, and results
			// always fall in 0..65535.
			count =  getField((FieldIndicies)(offset + (int)FieldIndicies.Count)) << 8;
			count += getField((FieldIndicies)(offset + (int)FieldIndicies.Count + 1));
			return count;
		}

		public void SetArea(int macro, int area)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			// Area 1..32 is stored as 0..31; the DeviceType mask is passed because it has the same
			// 0x1F value as AreaNumber.
			if(area < 1 || area > 32)
				throw new System.ArgumentOutOfRangeException("area", area.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;
			setField((FieldIndicies)(offset + (int)FieldIndicies.AreaNumber), (byte)(area - 1), FieldMasks.DeviceType);
		}

		public int GetArea(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;
			// A stored 0 reads as area 1.
			return getField((FieldIndicies)(offset + (int)FieldIndicies.AreaNumber), FieldMasks.DeviceType) + 1;
		}

	    public void SetOutput(int macro, CommonUse.OutputType outputType, int outputNumber)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			if(outputNumber < 1 || outputNumber > 64)
				throw new System.ArgumentOutOfRangeException("outputNumber", outputNumber.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

        // The switch leaves at most one of the two type flags set, and an output type not listed
        // leaves both flags as they were. The number is written last through the 0x3F mask and
        // stored zero-based, so output 10 stores 9.
        switch (outputType)
        {
           case CommonUse.OutputType.OutputTypeNormal:
              setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), false, FieldMasks.Cctv);
              setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), false, FieldMasks.Trigger);
              break;

           case CommonUse.OutputType.OutputTypeCCTV:
              setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), true, FieldMasks.Cctv);
              setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), false, FieldMasks.Trigger);
              break;

           case CommonUse.OutputType.OutputTypeTrigger:
              setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), false, FieldMasks.Cctv);
              setBoolField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), true, FieldMasks.Trigger);
              break;
        }
        setField((FieldIndicies)(offset + (int)FieldIndicies.OutputNumber), (byte)(outputNumber - 1), FieldMasks.OutputNumber);
      }

      public CommonUse.OutputType GetOutputType(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

			CommonUse.OutputType outputType = CommonUse.OutputType.OutputTypeNormal;
			// CCTV is tested first, so a byte with both 0x40 and 0x80 set reads as CCTV, and a
			// byte with neither reads as Normal.
			if(getBoolField((FieldIndicies)((int)FieldIndicies.OutputNumber + offset), FieldMasks.Cctv))
               outputType = CommonUse.OutputType.OutputTypeCCTV;
			else if(getBoolField((FieldIndicies)((int)FieldIndicies.OutputNumber + offset), FieldMasks.Trigger))
               outputType = CommonUse.OutputType.OutputTypeTrigger;

			return outputType;
		}

		public int GetOutputNumber(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

			// Reads the low six bits and returns them one-based: a stored 63 reads as output 64.
			return getField((FieldIndicies)((int)FieldIndicies.OutputNumber + offset), FieldMasks.OutputNumber) + 1;
		}

		public void SetTime(int macro, int time, bool inMinutes)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

			// With inMinutes, the flag named MSB is set on the byte before it is stored; otherwise
			// the byte is stored as given. A time that already has that bit set will therefore
			// read back as minutes.
			if(inMinutes)
				time = Encoding.BytePacker.SetBit((byte)time, Encoding.Bitmasks.MSB);

			setField((FieldIndicies)(offset + (int)FieldIndicies.Time), (byte)time);
		}

		public int GetTime(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

			// Returns the stored byte with the minutes flag cleared, so the unit must be read
			// separately through IsTimeInMinutes.
			int time =  getField((FieldIndicies)((int)FieldIndicies.Time + offset));
			if(Encoding.BytePacker.IsBitSet((byte)time, Encoding.Bitmasks.MSB))
				time = Encoding.BytePacker.ResetBit((byte)time, Encoding.Bitmasks.MSB);
			return time ;
		}

		public bool IsTimeInMinutes(int macro)
		{
			if(macro < 1 || macro > MaxMacros)
				throw new System.ArgumentOutOfRangeException("macro", macro.ToString() + " is not a valid value.");
			int offset = (macro - 1) * MacroSize;

			int time = getField((FieldIndicies)((int)FieldIndicies.Time + offset));
			// Returns true when the flag that SetTime sets for inMinutes is present.
			return Encoding.BytePacker.IsBitSet((byte)time, Encoding.Bitmasks.MSB);
		}
	}
}
