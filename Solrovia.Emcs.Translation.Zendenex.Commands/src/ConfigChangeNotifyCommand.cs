using Solrovia.Emcs.Translation.Encoding;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
	/// <summary>
	/// Represents a command to cause the send to send a new configuration file to the program host.
	/// </summary>
	[Serializable]
	public sealed class ConfigChangeNotifyCommand : SystemCommand
	{
		/// <summary>
		/// The maximum file name length, excluding the enclosing double quotes (if any).
		/// </summary>
		private const int maxFileNameLength = 49;

		/// <summary>
		/// The length of the command, in bytes, if no filename is included. This is the command type, transfer
		/// direction, and upload settings bytes.
		/// </summary>
		private const int expectedBaseNumOfBytes = 3;

		/// <summary>
		/// The name of the file.
		/// </summary>
		private string filename;

		/// <summary>
		/// The field tag of the file name for serialization.
		/// </summary>
		private const string filenameTag = "fileName";

		/// <summary>
		/// Gets the tags, in order, of the fields of the command.
		/// </summary>
		/// <value>The tags, in order, of the fields of the command.</value>
		protected override ReadOnlyCollection<string> FieldTags
		{
			get
			{
				return new ReadOnlyCollection<string>(tags);
			}
		}

		/// <summary>
		/// Recreates an instance of the <see cref="ConfigChangeNotifyCommand"/> class, given serialization and streaming information.
		/// </summary>
		/// <param name="info">The object that holds the serialized object data.</param>
		/// <param name="context">The contextual information about the source or destination.</param>
		private ConfigChangeNotifyCommand(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			// The name goes through the property, so it skips the length check the public
			// constructor makes.
			FileName = info.GetString(filenameTag);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigChangeNotifyCommand"/> class.
		/// </summary>
		/// <param name="upload">
		/// <code>true</code> if the command will cause a file upload, otherwise <code>false</code>
		/// to start a file download.
		/// This is used to specify if the terminal should upload or download the file specified by
		/// the file name.
		/// </param>
		/// <param name="eraseOnDownload"><code>true</code> to erase all remote host files prior to a download, otherwise <code>false</code>.</param>
		/// <param name="uploadFromChip2"><code>true</code> to upload from CHIP2 memory rather than CHIP1, otherwise <code>false</code>.</param>
		/// <param name="preventConversions"><code>true</code> to prevent the conversion of macros on the local terminal into output events on the remote host, otherwise <code>false</code>.</param>
		/// <param name="fileName">The name of the file.</param>
		/// <exception cref="ArgumentOutOfRangeException">If the filename is too long.</exception>
		public ConfigChangeNotifyCommand(bool upload,
			bool eraseOnDownload,
			bool uploadFromChip2,
			bool preventConversions,
			string fileName) :
			base(new byte[] { 64,
				Convert.ToByte(upload),
				makeParam1(eraseOnDownload, uploadFromChip2, preventConversions) })
		{
			// A null fileName fails here with NullReferenceException before any length check,
			// since the constructor reads Length directly. The limit counts characters, and the
			// file name travels as ASCII, so this also caps the name at 49 bytes on the wire.
			if (fileName.Length > ConfigChangeNotifyCommand.maxFileNameLength)
				throw new ArgumentOutOfRangeException(ConfigChangeNotifyCommand.filenameTag,
					fileName + ", Length=" + fileName.Length + " : too long.");
			this.filename = fileName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigChangeNotifyCommand"/> class using a typical
		/// byte data string.
		/// </summary>
		/// <param name="messageData">The command data.</param>
		public ConfigChangeNotifyCommand(byte[] messageData) :
			base(stripOffFilename(messageData))
		{
			// messageData is still the full array here, not the stripped copy, so the name is read
			// from the bytes after the three-byte header.
			this.filename = extractFilename(messageData);
		}

		/// <summary>
		/// Bit masks of the bits used in the param1 command field.
		/// </summary>
		private enum Param1BitMasks
		{
			/// <summary>
			/// Erase all remote host files prior to a download.
			/// </summary>
			EraseOnDownload = 0x1,

			/// <summary>
			/// Upload from CHIP2 memory rather than CHIP1.
			/// </summary>
			UploadFromChip2 = 0x2,

			/// <summary>
			/// Prevent the conversion of macros on the local terminal into output events on the remote host.
			/// </summary>
			PreventConversionOfMacros = 0x4,

			/// <summary>
			/// Prevent the conversion of output links into SMODE switch and MIMIC macros.
			/// </summary>
			PreventConversionOfOutputLinkages = 0x8
		}

		/// <summary>
		/// Creates the Param1 field using the appropriate information flags.
		/// </summary>
		/// <param name="eraseOnDownload">If <code>true</code>, the option of erasing prior to download will be selected.</param>
		/// <param name="uploadFromChip2">If <code>true</code>, upload from CHIP2 rather than CHIP1.</param>
		/// <param name="preventConversions">If <code>true</code>, prevent the conversion of local macros to output events.</param>
		/// <returns>The computed Param1 data field.</returns>
		private static byte makeParam1(bool eraseOnDownload, bool uploadFromChip2, bool preventConversions)
		{
			// The four calls nest so each result seeds the next, starting from 0.
			// preventConversions sets both the macro bit and the output-linkage bit; with all
			// three flags true the byte is 0x1 | 0x2 | 0x4 | 0x8 = 0x0F. No constructor argument
			// sets the linkage bit on its own.
			return BytePacker.ChangeBit(eraseOnDownload, (Bitmasks)Param1BitMasks.EraseOnDownload,
				BytePacker.ChangeBit(uploadFromChip2, (Bitmasks)Param1BitMasks.UploadFromChip2,
					BytePacker.ChangeBit(preventConversions, (Bitmasks)Param1BitMasks.PreventConversionOfMacros,
						BytePacker.ChangeBit(preventConversions, (Bitmasks)Param1BitMasks.PreventConversionOfOutputLinkages, 0))));
		}

		/// <summary>
		/// Strips the file name (if available) and the trailing null field (if available) off of the message data
		/// and returns the first three bytes as a byte array.
		/// </summary>
		/// <param name="messageData">The message data.</param>
		/// <returns>The message data, stripped of the file name and the terminating null field.</returns>
		private static byte[] stripOffFilename(byte[] messageData)
		{
			// Only the three header bytes are kept, so the base class never sees the file name or
			// its terminator. The name is parsed on its own by extractFilename.
			if (messageData.Length < expectedBaseNumOfBytes)
				throw new ArgumentOutOfRangeException("messageData.Length=" + messageData.Length + " : too short");
			byte[] ret = new byte[expectedBaseNumOfBytes];
			Buffer.BlockCopy(messageData, 0, ret, 0, ret.Length);
			return ret;
		}

		/// <summary>
		/// Extract the filename from the message data.
		/// </summary>
		/// <param name="messageData">The message data with the filename in it.</param>
		/// <returns>The string that represents the filename.</returns>
		private static string extractFilename(byte[] messageData)
		{
			// If the "filename" is not present.
			if (messageData.Length < ConfigChangeNotifyCommand.expectedBaseNumOfBytes + 1)
				throw new ArgumentException("Corrupted message data");
			// The final byte is dropped as the terminator that GetBytes appends. For a 13-byte
			// message this copies bytes 3 to 11, which is 9 characters. A message of exactly 4
			// bytes gives an empty name, and any byte after the first null is kept in the name.
			byte[] fileBytes = new byte[messageData.Length - ConfigChangeNotifyCommand.expectedBaseNumOfBytes - 1];
			Buffer.BlockCopy(messageData, ConfigChangeNotifyCommand.expectedBaseNumOfBytes, fileBytes, 0, fileBytes.Length);
			// ASCII decoding turns any byte above 0x7F into '?', so a name holding such bytes does
			// not come back byte for byte.
			return System.Text.Encoding.ASCII.GetString(fileBytes);
		}

		#region serialization and deserialization
		/// <summary>
		/// Use the data from the info parameter to fill in the data of the given message object.
		/// </summary>
		/// <param name="info">The serialization information object populated with the data for this object.</param>
		/// <param name="context">The context where the serialization is being done.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");
			base.GetObjectData(info, context);
			// The three header bytes are written by the base class under the tags in FieldTags.
			// The file name is added here under its own tag, which the serialization constructor
			// reads back.
			info.AddValue(ConfigChangeNotifyCommand.filenameTag, FileName);
		}
		#endregion serialization and deserialization

		/// <summary>
		/// Gets a value indicating if the message is an upload.
		/// </summary>
		/// <value>Get a <code>true</code> value if the message is an upload, else <code>false</code> if the
		/// message is a download.</value>
		public bool IsUpload
		{
			get
			{
				// Byte 1 is the direction byte that the constructor set with
				// Convert.ToByte(upload). Any value other than zero reads as an upload.
				return Convert.ToBoolean(this.GetMessageByte(1));
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not to erase all remote host files prior to a download.
		/// </summary>
		/// <value><code>true</code> if the terminal should erase all remote host files prior to a download.</value>
		public bool EraseOnDownload
		{
			get
			{
				// The flag getters below read Param1 at byte 2 and test one mask each.
				return ((this.GetMessageByte(2) & (byte)Param1BitMasks.EraseOnDownload) != 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not to upload from the CHIP2 memory rather than CHIP1.
		/// </summary>
		/// <value><code>true</code>> implies the terminal should upload from CHIP2 memory rather than CHIP1.</value>
		public bool UploadFromChip2
		{
			get
			{
				return ((this.GetMessageByte(2) & (byte)Param1BitMasks.UploadFromChip2) != 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not to prevent the conversion of macros on the local terminal into
		/// output events on the remote host.
		/// </summary>
		/// <value><code>true</code> if the terminal should prevent the conversion of all macros used on the local terminal into output events on the remote host.</value>
		public bool PreventConversionOfMacros
		{
			get
			{
				return ((this.GetMessageByte(2) & (byte)Param1BitMasks.PreventConversionOfMacros) != 0);
			}
		}

		/// <summary>
		/// Gets a value indicating whether or not to prevent the conversion of output links into SMODE switch and
		/// MIMIC macros.
		/// </summary>
		/// <value><code>true</code> if the terminal should prevent the conversion of output links into SMODE switch
		/// and MIMIC macros.</value>
		public bool PreventConversionOfOutputLinkages
		{
			get
			{
				return ((this.GetMessageByte(2) & (byte)Param1BitMasks.PreventConversionOfOutputLinkages) != 0);
			}
		}

		/// <summary>
		/// Gets or sets the name of the file that the system will be requesting.
		/// </summary>
		/// <value>The name of the file that the system will be requesting.</value>
		public string FileName
		{
			get
			{
				return this.filename;
			}

			set
			{
				// Unlike the constructor, the setter does not check the 49-character limit, so a
				// longer name reaches GetBytes unchecked.
				this.filename = value;
			}
		}

		/// <summary>
		/// Gets the data for this command object as a byte array.
		/// </summary>
		/// <returns>The data for this command object as a byte array.</returns>
		public override byte[] GetBytes()
		{
			// The wire layout is the three header bytes, the ASCII file name, and then a single
			// zero byte. extractFilename relies on this layout when it drops the last byte. A null
			// FileName fails here, because the setter accepts any value.
			return BytePacker.ByteConcatenate(base.GetBytes(), System.Text.Encoding.ASCII.GetBytes(this.FileName), new byte[1]);
		}

		/// <summary>
		/// Gets the length, in bytes, of the <see cref="ConfigChangeNotifyCommand"/>.
		/// </summary>
		/// <value>
		/// The length, in bytes, of the <see cref="ConfigChangeNotifyCommand"/>.
		/// </value>
		public override int DataLength
		{
			get
			{
				// The length is rebuilt from GetBytes on each read, so it follows changes to
				// FileName. It is always 3 + name length + 1; a 9-character name gives 13.
				return GetBytes().Length;
			}
		}

		#region public sting constants
		/// <summary>
		/// The flag to look for in the filename just transferred which, when found, says it is the
		/// STATUS SHORT file.
		/// </summary>
		public const string ShortStatusIdentifier = "SHORT.STS";

		/// <summary>
		/// The flag to look for in the filename just transferred which, when found, says it is the
		/// DEVTREE.STS.
		/// </summary>
		public const string DeviceTreeStatusIdentifier = "DEVTREE.STS";

		/// <summary>
		/// The flag to look for in the filename just transferred which, when found, says it is the
		/// EXTENDED STATUS file.
		/// </summary>
		public const string ExtendedStatusIdentifier = "EXTENDED.STS";
		#endregion public sting constants

		/// <summary>
		/// Represents the names of the fields of the command.
		/// </summary>
		private static readonly string[] tags = {
			"commandNumber",
			"type",
			"param1"
		};
	}
}
