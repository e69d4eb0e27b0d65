/*
 * Wraps a fixed 128-byte configuration block holding one modem initialization string, whose bytes
 * are read and written through helpers inherited from ObjectBase. Reading maps each byte straight
 * to a character, and writing passes the string and the 128-byte width to SetString.
 */
using System;
using System.Text;

namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public sealed class ModemStrings : ObjectBase
    {
        #region Private Methods

        /// <summary>
        /// Always returns exactly ModemStringSize characters, so trailing zero bytes come back as
        /// '\0' characters.
        /// </summary>
        private String getField()
        {
            StringBuilder sb = new StringBuilder();

            int i = 0;
            do
            {
                byte b = GetMessageByte(i);
                // Convert.ToChar(byte) gives the character whose code equals the byte, so values 0
                // to 255 map one to one.
                sb.Append(Convert.ToChar(b));

            } while (++i < ModemStringSize);

            return sb.ToString();
        }

        private void setField(String value)
        {
            SetString(0, value, ModemStringSize);  
        }

        #endregion

        #region Constructors

        public ModemStrings() : this(new byte[ModemStringSize])
        {
        }

        /// <summary>
        /// The block must be exactly ModemStringSize bytes.
        /// </summary>
        public ModemStrings(byte[] configurationData)
            : base(ConfigurationType.ModemStrings, 0, configurationData)
        {
            if (configurationData == null)
                throw new ArgumentNullException("configurationData");

            if (configurationData.Length != ModemStringSize)
                throw new ArgumentOutOfRangeException(
                    "configurationData",
                    ModemStringSize.ToString() + " bytes are expected");
        }

        #endregion

        #region Public Constants

        /// <summary>
        /// Fixes both the default buffer size and the only length the constructor accepts.
        /// </summary>
        public const int ModemStringSize = 128;

        #endregion

        #region Public Properties

        public String InitializationString
        {
            get { return getField(); }
            set { setField(value); }
        }

        #endregion
    }
}
