using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.BaseStation
{
   /// <summary>
   /// A Downloads base station database command is used to download information
   /// into the base station.
   /// </summary>
   [Serializable()]
   public class DownloadCpuDatabaseBase : ZendenexMessageBase
   {
      /// <summary>
      /// A standard constructor for serialization.
      /// </summary>
      /// <param name="info">info</param>
      /// <param name="context">context</param>
      protected DownloadCpuDatabaseBase(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }

      /// <summary>
      /// Creates a CpuDownloadDatabaseCommand based on the byte data passed into the constructor.
      /// </summary>
      /// <param name="data">The serialized data from which to construct this command.</param>
      public DownloadCpuDatabaseBase(byte[] data)
         : base(data)
      {
      }

      /// <summary>
      /// Returns the block code for the database element this command modifies.
      /// </summary>
      public DownloadCpuDatabaseBlock Block
      {
         // The cast does not check the byte, so an unknown block code comes back as an unnamed
         // enum value rather than as an error.
         get { return (DownloadCpuDatabaseBlock)GetMessageByte(0); }
      }

      /// <summary>
      /// Returns the specific function code for this type of command.
      /// </summary>
      public override ZendenexFunctionCode FunctionCode
      {
         get
         {
            return ZendenexFunctionCode.DownloadCpuDatabase;
         }
      }

      /// <summary>
      /// Returns the type of a command based on the byte data passed.
      /// </summary>
      /// <param name="data">The data to evaluate to determine the return Type.</param>
      /// <returns>
      /// The subclass of this object which represents the type of command expressed
      /// by the input byte data.  The data is assumed to be a valid message from the
      /// CPU.
      /// </returns>
      public static Type GetCommandType(byte[] data)
      {
         // Both checks run before the switch, so a null or one-byte array throws rather than being
         // mapped to a type. Only byte 0 is read after that.
         if (data == null)
            throw new ArgumentNullException("data");
         if (data.Length < 2)
            throw new ArgumentOutOfRangeException("data");
         
         // Byte 0 is the block code, the same byte Block reads. Only the stay-online block has its
         // own subclass. Every other block, including values the enum does not name, maps to this
         // base type, so the caller can still construct something.
         switch ((DownloadCpuDatabaseBlock)data[0])
         {
            case DownloadCpuDatabaseBlock.RtuDialStayOnlineTime:
               return typeof(CpuSendRtuDialStayOnlineTime);
            default:
               return typeof(DownloadCpuDatabaseBase);
         }
      }

      /// <summary>
      /// The field tags corresponding to each property this command exposes.
      /// </summary>
      protected override ReadOnlyCollection<string> FieldTags
      {
         get
         {
            return new ReadOnlyCollection<string>(tags);
         }
      }

      static string[] tags = new string[] { "block" };
   }
}
