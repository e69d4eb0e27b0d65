/*
 * Reads and writes a 46-byte output and film camera configuration block. Bytes 0 to 31 pack 4-bit
 * vocabulary ids for outputs 1 to 64, and bytes 32 to 39 do the same for cameras 1 to 16, two per
 * byte. The byte is chosen as (n - 1) / 2 and the nibble mask by the number's parity. Bytes 40 to
 * 43 hold two little-endian 16-bit film counts, and bytes 44 and 45 hold two single-byte settings.
 */
using System;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class OutputFilmCameraConfiguration : ObjectBase
    {
        public const Int32 MaxVocabularies = 6;

        public const String Identifier = "RA2";
        public const String IdentifierEnhancedMode = "RA102";

        /// <summary>
        /// Starts from a zero-filled 46-byte block.
        /// </summary>
        public OutputFilmCameraConfiguration() : this(new Byte[46])
        {
        }

        public OutputFilmCameraConfiguration(Byte[] configurationData)
            : base(ConfigurationType.OutputFilmCameraConfiguration, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");
            if (configurationData.Length != 46)
                throw new ArgumentOutOfRangeException("configurationData", 46.ToString() + " bytes are expected");
        }
        /// <summary>
        /// Output and camera masks share values; the camera methods below use the Output entries.
        /// </summary>
        enum FieldMasks
        {
            OutputVocabularyEvenId = 0x0f,
            OutputVocabularyOddId = 0xf0,
            
            FilmCameraVocabularyEvenId = 0x0f,
            FilmCameraVocabularyOddId = 0xf0,
        }

        enum FieldIndicies
        {
            OutputVocabularyId = 0,
            FilmCameraVocabularyId = 32, // and take us to 40 for the total size

            MaximumFilmCount = 40,
            FilmLowFrameCount = 42,
            TestFilmCount = 44,
            FilmCameraDayTest = 45
        };

        private byte getField(FieldIndicies index)
        {
            return base.GetField((int)index);
        }
        private byte getField(FieldIndicies index, FieldMasks mask)
        {
            return base.GetField((int)index, (byte)mask);
        }
        private void setField(FieldIndicies index, byte value)
        {
            base.SetField((int)index, value);
        }
        private void setField(FieldIndicies index, byte value, FieldMasks mask)
        {
            base.SetField((int)index, value, (byte)mask);
        }

        /// <summary>
        /// 16-bit little-endian value across bytes 40 and 41; adding 1 to the enum reaches the
        /// unnamed high byte. 500 is stored as 0xF4, 0x01.
        /// </summary>
        public Int32 MaximumFilmCount
        {
            get
            {
                Int32 film = 0;
                film = getField(FieldIndicies.MaximumFilmCount);
                film += getField(FieldIndicies.MaximumFilmCount + 1) << 8;

                return film;
            }
            set
            {
                setField(FieldIndicies.MaximumFilmCount, (byte)(value & 255));
                setField(FieldIndicies.MaximumFilmCount + 1, (byte)(value >> 8));
            }
        }

        /// <summary>
        /// Same two-byte layout in bytes 42 and 43.
        /// </summary>
        public Int32 FilmLowFrameCount
        {
            get
            {
                Int32 film = 0;
                film = getField(FieldIndicies.FilmLowFrameCount);
                film += getField(FieldIndicies.FilmLowFrameCount + 1) << 8;

                return film;
            }
            set
            {
                setField(FieldIndicies.FilmLowFrameCount, (byte)(value & 255));
                setField(FieldIndicies.FilmLowFrameCount + 1, (byte)(value >> 8));
            }
        }

        /// <summary>
        /// One byte; the cast keeps only the low eight bits of the value.
        /// </summary>
        public Int32 TestFilmCount
        {
            get
            {
                return getField(FieldIndicies.TestFilmCount);
            }
            set
            {
                setField(FieldIndicies.TestFilmCount, (byte)value);
            }
        }

        public Int32 FilmCameraDayTest
        {
            get 
            {
                return getField(FieldIndicies.FilmCameraDayTest);
            }
            set
            {
                setField(FieldIndicies.FilmCameraDayTest, (byte)value);
            }
        }

        public void SetOutputVocabularyId(Int32 output, Int32 id)
        {
            if (output < 1 || output > 64)
                throw new ArgumentOutOfRangeException("output", output.ToString() + " is not a valid value.");

            // Two outputs per byte: outputs 1 and 2 share byte 0, and outputs 63 and 64 share byte
            // 31.
            Int32 offset = (output - 1) / 2;
            // The variable odd is true for even output numbers, which go to the 0xF0 mask; odd
            // numbers use 0x0F. So output 2 uses byte 0 under 0xF0.
            Boolean odd = (output % 2) == 0;
            if (odd)
            {
                setField((FieldIndicies)(((Int32)FieldIndicies.OutputVocabularyId) + offset), (byte)id, FieldMasks.OutputVocabularyOddId);
            }
            else
            {
                setField((FieldIndicies)(((Int32)FieldIndicies.OutputVocabularyId) + offset), (byte)id, FieldMasks.OutputVocabularyEvenId);
            }
        }

        /// <summary>
        /// Mirrors the byte and mask choice of SetOutputVocabularyId, so a value set for an output
        /// is read from the same nibble.
        /// </summary>
        public Int32 GetOutputVocabularyId(Int32 output)
        {
            if (output < 1 || output > 64)
                throw new ArgumentOutOfRangeException("output", output.ToString() + " is not a valid value.");

            Int32 offset = (output - 1) / 2;
            Boolean odd = (output % 2) == 0;
            Int32 id = 0;

            if (odd)
            {
                id = getField((FieldIndicies)(((Int32)FieldIndicies.OutputVocabularyId) + offset), FieldMasks.OutputVocabularyOddId);
            }
            else
            {
                id = getField((FieldIndicies)(((Int32)FieldIndicies.OutputVocabularyId) + offset), FieldMasks.OutputVocabularyEvenId);
            }

            return id;
        }

        public void SetFilmCameraVocabularyId(Int32 camera, Int32 id)
        {
            if (camera < 1 || camera > 16)
                throw new ArgumentOutOfRangeException("camera", camera.ToString() + " is not a valid value.");

            // The byte is 32 + (camera - 1) / 2, so cameras 15 and 16 share byte 39.
            Int32 offset = (camera - 1) / 2;
            // The nibble choice is the reverse of the output methods: even camera numbers use 0x0F
            // and odd ones 0xF0. So camera 1 uses byte 32 under 0xF0.
            Boolean odd = (camera % 2) == 0;
            if (odd)
            {
                setField((FieldIndicies)(((Int32)FieldIndicies.FilmCameraVocabularyId) + offset), (byte)id, FieldMasks.OutputVocabularyEvenId);
            }
            else
            {
                setField((FieldIndicies)(((Int32)FieldIndicies.FilmCameraVocabularyId) + offset), (byte)id, FieldMasks.OutputVocabularyOddId);
            }
        }

        /// <summary>
        /// Uses the same byte and mask rule as SetFilmCameraVocabularyId, so set and get agree for
        /// each camera.
        /// </summary>
        public Int32 GetFilmCameraVocabularyId(Int32 camera)
        {
            if (camera < 1 || camera > 16)
                throw new ArgumentOutOfRangeException("camera", camera.ToString() + " is not a valid value.");

            Int32 offset = (camera - 1) / 2;
            Boolean odd = (camera % 2) == 0;
            Int32 id = 0;

            if (odd)
            {
                id = getField((FieldIndicies)(((Int32)FieldIndicies.FilmCameraVocabularyId) + offset), FieldMasks.OutputVocabularyEvenId);
            }
            else
            {
                id = getField((FieldIndicies)(((Int32)FieldIndicies.FilmCameraVocabularyId) + offset), FieldMasks.OutputVocabularyOddId);
            }

            return id;
        }
    }
}
