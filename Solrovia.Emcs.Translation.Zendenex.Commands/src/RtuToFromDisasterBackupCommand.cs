using System;
using System.ComponentModel.DataAnnotations;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Encoding;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>This command switches between a passthrough from the master to this RTU to a backup host to this RTU.  It used for testing redundancy.</summary>
    [Serializable]
    [SuppressMessage("Microsoft.Interoperability", "CA1409:ComVisibleTypesShouldBeCreatable", Justification = "Code-generated")]
    public sealed class RtuToFromDisasterBackupCommand : ZendenexMessageEndingInDataBlock
    {
        /// <summary>Names of the fields in the command</summary>
        private static string[] tags = new[] { "flag", "line" };

        /// <summary>The gets the fields automatically populated</summary>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        #region -- Serialization --

        /// <summary>
        /// Initializes a new instance of the RtuToFromDisasterBackupCommand class
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        private RtuToFromDisasterBackupCommand(SerializationInfo info, StreamingContext context)
            : base(info, context) { }
        #endregion -- Serialization --

        #region -- Constructors --

        /// <summary>
        /// Initializes a new instance of the RtuToFromDisasterBackupCommand class
        /// </summary>
        /// <param name="data">The message data</param>
        public RtuToFromDisasterBackupCommand(byte[] data)
            : base(data)
        { }

        /// <summary>
        /// Initializes a new instance of the RtuToFromDisasterBackupCommand class
        /// </summary>
        /// <param name="toDisaster">Go to the disaster backup, or not</param>
        /// <param name="line">the line the command exits on</param>
        public RtuToFromDisasterBackupCommand(bool toDisaster, int line)
            : base(BytePacker.ByteConcatenate(new[] {
                new byte[] {
                    BytePacker.ChangeBit(toDisaster, (Bitmasks)FlagByteMasks.ToDisasterMask, (byte)0),
                    (line > 0) ? ((byte)(line - 1)) : (byte)0
                }
            }))
        { }
        #endregion -- Constructors --
        #region -- Exposed Properties --

        /// <summary>Gets the function code.</summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return ZendenexFunctionCode.ToFromDisaster; }
        }

        /// <summary>Gets the line.</summary>
        /// <value>The line.</value>
        [Range(1, 255)]
        public int Line
        {
            get { return GetMessageByte(1) + 1; }
        }

        /// <summary>Gets a value indicating whether to go to the disaster backup.</summary>
        /// <value><c>true</c> to go to the disaster backup; otherwise, <c>false</c>.</value>
        public bool ToDisaster
        {
            // Only bit 0 of byte 0 is the flag. The building constructor starts that byte at zero,
            // so its other bits are clear.
            get { return BytePacker.IsBitSet(GetMessageByte(0), (Bitmasks)FlagByteMasks.ToDisasterMask); }
        }

        /// <summary>Enumeration for the address byte masks</summary>
        private enum FlagByteMasks
        {
            /// <summary>Mask to read/write the flag to go disaster or back</summary>
            ToDisasterMask = 0x01
        }
        #endregion -- Exposed Properties --
    }
}
