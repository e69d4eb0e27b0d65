/*
 * Reader command with one editable extra access time, named by a fixed code string and pointing
 * its help at the card reader page.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

    /// <summary>
    /// Description: Command to acess a reader
    /// </summary>
    [Serializable]
    [Command(true)]
    public class AccessReaderCommand : ReaderCommand
    {
        /// <summary>
        /// Starts at 0; the setter stores whatever value it is given, including negatives.
        /// </summary>
        private int extraAccessTime;

        [Browsable(false)]
        public override string Code
        { get { return "AccessReaderCommand"; } }

        /// <summary>
        /// Shown in the property grid under its own localized name, description and category keys,
        /// unlike the hidden members around it.
        /// </summary>
        [LocDisplayName("CommandManagement_AccessReader_ExtraAccessTime_DisplayName")]
        [LocDescription("CommandManagement_AccessReader_ExtraAccessTime_Description")]
        [LocCategory("CommandManagement_AccessReader_ExtraAccessTime_Category")]
        public int ExtraAccessTime
        {
            get { return this.extraAccessTime; }
            set { this.extraAccessTime = value; }
        }

        /// <summary>
        /// Replaces the generic commanding help page inherited from the base command.
        /// </summary>
        [Browsable(false)]
        public override string HelpString
        { get { return @"CardReaderCommands.htm"; } }
    }
}
