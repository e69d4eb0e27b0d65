/*
 * Builds and parses a system command that sets listen-in parameters: a retry count, a stay time
 * and a telephone number packed as two characters per byte. The constructor writes a fixed header,
 * the two parameter bytes, a count of packed bytes and the output of SetBcdField. The properties
 * read those same positions back from GetBytes(). TelephoneNumber uses the count byte to cut out
 * the packed bytes and GetBcdField to turn them back into text. Encoding and decoding use
 * different symbol tables, so '*' comes back as ',' and 'w' or 'W' comes back as '+'.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>Sets the listen-in parameters of the A1000PSP.</summary>
    [Serializable]
    public sealed class SetListenInParametersCommand : SystemCommand
    {
        /// <summary>The function code associated with writing to EEPROM.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.Writeeeprom; }
        }

        private static string[] tags = {
            "SystemCommandType", "numberOfRetry", "timeToStay", "telephoneNumber"
        };

        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call wraps the shared static array in a new read-only view, so callers cannot
            // change the tag names.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <param name="info"><see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        private SetListenInParametersCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }

        /// <param name="numberOfRetry">zendenex parameter for retries.</param>
        /// <param name="timeToStay">zendenex parameter for time of stay.</param>
        /// <param name="telephoneNumber">zendenex parameter for telephone number.</param>
        public SetListenInParametersCommand(byte numberOfRetry, byte timeToStay, String telephoneNumber)
            : base(BytePacker.ByteConcatenate(
                new byte[]
                {
                    38,
                    0x03, 0, numberOfRetry, timeToStay,
                    (byte) (telephoneNumber.Length % 2 == 0 ? telephoneNumber.Length / 2 : telephoneNumber.Length / 2 + 1)
                },
                SetBcdField(telephoneNumber)))
        {
        }

        /// Initializes a new instance of the <see cref="SetListenInParametersCommand"/> class.
        ///<param name="data">Sets the message data.</param> 
        public SetListenInParametersCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>Number of retry.</summary>
        public UInt16 NumberOfRetry
        {
            // Reads position 3, where the constructor placed numberOfRetry after the 38, 0x03, 0
            // header; the byte simply widens to UInt16.
            get { return GetBytes()[3]; }
        }

        /// <summary>Time to stay.</summary>
        public UInt16 TimeToStay
        {
            // Position 4 holds timeToStay, written right after numberOfRetry.
            get { return GetBytes()[4]; }
        }

        /// <summary>Telephone number.</summary>
        public String TelephoneNumber
        {
            // Position 5 holds the count of packed telephone bytes, not of digits; for "12345" it
            // is 3, and those 3 bytes are then decoded.
            get { return GetBcdField(getTelephoneNumberByte(GetBytes()[5])); }
        }

        /// <summary>
        /// Copies number bytes starting at position 6, just after the count byte; a count larger
        /// than the bytes present throws IndexOutOfRangeException.
        /// </summary>
        private byte[] getTelephoneNumberByte(int number)
        {
            byte[] subtractByte = new Byte[number];
            for (int i = 0; i < number; i++)
            {
                subtractByte[i] = GetBytes()[6 + i];
            }
            return subtractByte;
        }


        private static byte[] SetBcdField(String value)
        {
            // One byte per two characters, rounded up: 5 characters give 3 bytes, the same count
            // the constructor stores at position 5. An empty string gives no bytes, and a null
            // value throws on Length.
            byte[] byteNumber = new byte[value.Length%2 == 0 ? value.Length/2 : value.Length/2 + 1];
            // Prefilling with 0xFF leaves the final low nibble at 0xF when the length is odd, and
            // GetBcdField stops at that nibble.
            for (int i = 0; i < byteNumber.Length; i++) byteNumber[i] = 0xFF;
            // Example: "12*" gives 2 bytes, 0x12 then 0xAF, the trailing F being the prefill.
            for (int counter = 0; counter < value.Length; counter++)
            {
                byte currentByte = byteNumber[counter/2];
                // Even positions fill the upper nibble and odd positions the lower, so the first
                // character becomes the high half of byte 0.
                if (counter%2 == 0)
                {
                    switch (value[counter])
                    {
                        case '*':
                        case ',':
                            currentByte = currentByte.SetUpperNibble(0xa);
                            break;
                        case '+':
                        case 'w':
                        case 'W':
                            currentByte = currentByte.SetUpperNibble(0xb);
                            break;
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            currentByte = currentByte.SetUpperNibble(
                                Convert.ToByte(value[counter].ToString(), CultureInfo.InvariantCulture));
                            break;
                        // Any character not listed, such as a space or a letter other than w, is
                        // encoded as 0xA, the same as '*'.
                        default:
                            currentByte = currentByte.SetUpperNibble(0xa);
                            break;
                    }
                }
                else
                {
                    switch (value[counter])
                    {
                        case '*':
                        case ',':
                            currentByte = currentByte.SetLowerNibble(0xa);
                            break;
                        case '+':
                        case 'w':
                        case 'W':
                            currentByte = currentByte.SetLowerNibble(0xb);
                            break;
                        case '0':
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                        case '5':
                        case '6':
                        case '7':
                        case '8':
                        case '9':
                            currentByte = currentByte.SetLowerNibble(
                                Convert.ToByte(value[counter].ToString(), CultureInfo.InvariantCulture));
                            break;
                        default:
                            currentByte = currentByte.SetLowerNibble(0xa);
                            break;
                    }
                }
                // The nibble helpers return a new value rather than changing the array, so the
                // updated byte has to be stored back.
                byteNumber[counter/2] = currentByte;
            }
            return byteNumber;
        }

        private static String GetBcdField(byte[] byteArray)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < byteArray.Length; i++)
            {
                byte currentByte = byteArray[i];
                byte upperByte = currentByte.GetUpperNibble();
                byte lowerByte = currentByte.GetLowerNibble();
                // An upper nibble of 0xF means no character is held here; nothing is appended and
                // the check below ends the loop.
                if (!(upperByte == 0xf))
                {
                    // 0xA decodes as ',' and 0xB as '+'; any other nibble is appended as its
                    // decimal value, so 0xC would add "12".
                    if (upperByte == 0xa)
                        builder.Append(',');
                    else if (upperByte == 0xb)
                        builder.Append('+');
                    else
                        builder.Append(upperByte.ToString(CultureInfo.InvariantCulture));
                    if (!(lowerByte == 0xf))
                    {
                        if (lowerByte == 0xa)
                            builder.Append(',');
                        else if (lowerByte == 0xb)
                            builder.Append('+');
                        else
                            builder.Append(lowerByte.ToString(CultureInfo.InvariantCulture));
                    }
                }
                // Stops after the first byte holding a 0xF nibble, so bytes past the padded end
                // are ignored; without any 0xF every byte is decoded.
                if (upperByte == 0xf || lowerByte == 0xf) break;
            }
            // Example: the bytes 0x12, 0xAF decode to "12,".
            return builder.ToString();
        }
    }
}
