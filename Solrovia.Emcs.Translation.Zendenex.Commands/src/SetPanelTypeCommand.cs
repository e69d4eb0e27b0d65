using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a set panel type command
    /// </summary>
    [Serializable]
    public sealed class SetPanelTypeCommand : SystemCommand
    {
        /// <summary>
        /// Called by the runtime serializer when a saved instance is rebuilt. Private is enough
        /// because the class is sealed and nothing derives from it.
        /// </summary>
        private SetPanelTypeCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="SetPanelTypeCommand"/> class
        /// </summary>
        /// <param name="panel">The type of panel requested</param>
        /// <param name="numberOfUsers">The number of users</param>
        /// <param name="language">The language for the panel</param>
        /// <param name="defaultType">The default configuration for the panel</param>
        public SetPanelTypeCommand(PanelType panel, UsersType numberOfUsers, LanguageType language, DefaultConfigurationType defaultType)
            : base(SystemCommandType.SetPanelType, new byte[] { (byte)panel, BytePacker.SetMaskedData(BytePacker.SetMaskedData((byte)0, (byte)language, (byte)SetPanelTypeMask1.LanguageMask), (byte)numberOfUsers, (byte)SetPanelTypeMask1.NumberOfUsersMask), (byte)defaultType })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="SetPanelTypeCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public SetPanelTypeCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The new panel type
        /// </summary>
        public PanelType Panel { get { return (PanelType)GetMessageByte(SystemCommandData.FirstDataOffset); } }

        /// <summary>
        /// The new users type
        /// </summary>
        public UsersType NumberOfUsers { get { return (UsersType)BytePacker.GetMaskedData(base.GetMessageByte(SystemCommandData.FirstDataOffset + 1), (byte)SetPanelTypeMask1.NumberOfUsersMask); } }

        /// <summary>
        /// The <see cref="LanguageType"/> for this command
        /// </summary>
        public LanguageType Language { get { return (LanguageType)BytePacker.GetMaskedData(base.GetMessageByte(SystemCommandData.FirstDataOffset + 1), (byte)SetPanelTypeMask1.LanguageMask); } }

        /// <summary>
        /// The <see cref="DefaultConfigurationType"/> of this command
        /// </summary>
        public DefaultConfigurationType DefaultType { get { return (DefaultConfigurationType)GetMessageByte(SystemCommandData.FirstDataOffset + 2); } }

        /// <summary>
        /// Wraps the shared static array without copying it, so that array must never be written
        /// to.
        /// </summary>
        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// Number of users and language share the second data byte. The masks must stay disjoint,
        /// or setting one field through BytePacker would overwrite bits of the other.
        /// </summary>
        [Flags]
        private enum SetPanelTypeMask1 : int
        {
            /// <summary>
            /// This mask is a single bit, so only two UsersType values can be held in it.
            /// </summary>
            NumberOfUsersMask = 0x01,
            LanguageMask = 0xF0,
        }

        /// <summary>
        /// After the command number the frame holds the panel type, then the packed users and
        /// language byte, then the default configuration byte.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "panelType", "parameter1", "parameter2" };
    }
}
