using System;
using System.Linq;
using System.Text;
using Solrovia.Emcs.Translation.Encoding;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// ConfigurationObject's field methods.
    /// </summary>
    public abstract partial class ObjectBase
    {
        #region Field Access

        /// <summary>
        /// Gets the value of a single byte.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns>The data contained in the byte.</returns>
        protected byte GetField(int index)
        {
            return GetMessageByte(index);
        }

        /// <summary>
        /// Gets the value contained within deliniated fields in a single byte.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="mask">The field mask.</param>
        /// <returns>The field value.</returns>
        protected byte GetField(int index, byte mask)
        {
            return BytePacker.GetMaskedData(GetMessageByte(index), mask);
        }

        /// <summary>
        /// Gets the value of a boolean field stored within a block of configuration 
        /// data.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="mask">The mask.</param>
        /// <returns>The flag value.</returns>
        protected bool GetBooleanField(int index, byte mask)
        {
            return BytePacker.IsBitSet(GetMessageByte(index), (Bitmasks)mask);
        }

        /// <summary>
        /// Gets the string contained within a block of configuration data.
        /// </summary>
        /// <param name="offset">The index of the first character within the block.</param>
        /// <param name="size">The number of characters to read.</param>
        /// <returns>The value as a string.</returns>
        protected string GetString(int offset, int size)
        {
            StringBuilder result = new StringBuilder();

            int i = 0;
            do
            {
                byte b = GetMessageByte(offset + i);

                // A zero byte ends the string early. Otherwise at most size characters are read.
                if (b == 0)
                {
                    break;
                }

                // Each byte maps directly to the char with the same code, so values 0..255 become
                // Latin-1 characters.
                result.Append(Convert.ToChar(b));
                i++;
            }
            while (i < size);

            return result.ToString();
        }

        /// <summary>
        /// Sets the value of a single byte.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The value.</param>
        protected void SetField(int index, byte value)
        {
            SetMessageByte(index, value);
        }

        /// <summary>
        /// Sets the value contained within deliniated fields in a single byte.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The field value.</param>
        /// <param name="mask">The field mask.</param>
        protected void SetField(int index, byte value, byte mask)
        {
            // Read-modify-write, so the bits outside the mask are kept.
            SetMessageByte(index, BytePacker.SetMaskedData(GetMessageByte(index), value, mask));
        }

        /// <summary>
        /// Sets the value of a boolean field stored within a block of configuration 
        /// data.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="value">The flag value.</param>
        /// <param name="mask">The mask.</param>
        protected void SetBooleanField(int index, bool value, byte mask)
        {
            SetMessageByte(index, BytePacker.ChangeBit(value, (Bitmasks)mask, GetMessageByte(index)));
        }

        /// <summary>
        /// Sets the string contained within a block of configuration data.
        /// </summary>
        /// <param name="offset">The index of the first character within the block.</param>
        /// <param name="value">The value to be set.</param>
        /// <param name="size">The number of characters to set.</param>
        protected void SetString(int offset, string value, int size)
        {
            // A null value leaves the stored bytes as they are, without clearing them.
            if (value == null)
            {
                return;
            }

            // The string is truncated to size. A shorter value is ended with a zero byte.
            for (int i = 0; (i < value.Length) && (i < size); i++)
            {
                // The byte cast keeps only the low 8 bits of each char.
                SetMessageByte(offset + i, (byte)value[i]);
            }

            if (value.Length < size)
            {
                SetMessageByte(offset + value.Length, 0);
            }
        }

        #endregion
    }
}
