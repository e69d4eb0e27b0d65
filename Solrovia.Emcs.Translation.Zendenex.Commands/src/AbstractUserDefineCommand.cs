using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    #region Class: AbstractUserDefineCommand

    /// <summary>
    /// <para>
    /// This class represents base class for user defined command.
    /// </para>
    /// <para>
    /// version: 1.0.0
    /// </para>
    /// </summary>
    [Serializable]
    public abstract class AbstractUserDefineCommand
        : ZendenexMessageBase
    {
        #region constractors

        /// <summary>
        /// <para>
        /// This constructor for deserialization.
        /// </para>
        /// <para>
        /// version: 1.0.0
        /// </para>
        /// </summary>
        protected AbstractUserDefineCommand(SerializationInfo info,
                                  StreamingContext context)
            : base(info, context)
        {
            functionCode = (ZendenexFunctionCode)info.GetValue(
                functionCodeTag, typeof(ZendenexFunctionCode));
            byteArray = (byte[])info.GetValue(byteArrayTag, typeof(byte[]));
        }

        #endregion

        #region constractors

        /// <summary>
        /// <para>
        /// This constructor defino for ZendenexMessageBase.
        /// </para>
        /// <para>
        /// version: 1.0.0
        /// </para>
        /// </summary>
        /// <param name="functionCode">
        /// <para>
        /// Function Code only
        /// </para>
        /// </param>
        /// <param name="commandData">
        /// <para>
        /// Data sent from SOLROVIA-1000
        /// </para>
        /// </param>
        protected AbstractUserDefineCommand(
            ZendenexFunctionCode functionCode, byte[] commandData)
            : base(commandData)
        {
            // The same array reference passed to the base is kept here, so later changes to the
            // caller's array show in the serialized byteArray.
            this.functionCode = functionCode;
            byteArray = commandData;
        }

        /// <summary>
        /// This overload leaves functionCode at Unknown and byteArray null, so FunctionCode reports
        /// Unknown and GetObjectData stores a null byte array.
        /// </summary>
        protected AbstractUserDefineCommand(byte[] commandData)
            : base(commandData)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// <para>Get Object Data</para>
        /// <para>
        /// version: 1.0.0
        /// </para>
        /// </summary>
        /// <param name="info">
        /// SerializationInfo.
        /// </param>
        /// <param name="context">
        /// StreamingContext.
        /// </param>
        [SecurityPermission(SecurityAction.Demand,
                            SerializationFormatter = true)]
        public override void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            // The null check runs before the base call so a null info fails here with the
            // parameter name rather than inside the base.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base data is written first so the base fields are present before this class adds
            // its own two entries.
            base.GetObjectData(info, context);

            // Serialize the functionCode property.
            info.AddValue(functionCodeTag, functionCode);

            // srialize byteArray
            info.AddValue(byteArrayTag, byteArray);
        }

        #endregion

        #region data members

        /// <summary>
        /// <para>Raw command data</para>
        /// </summary>
        private byte[] byteArray;

        /// <summary>
        /// <para>Function code of the command</para>
        /// </summary>
        private ZendenexFunctionCode functionCode = ZendenexFunctionCode.Unknown;

        /// <summary>
        /// <para>Serialize string</para>
        /// <para>
        /// version: 1.0.0
        /// </para>
        /// </summary>
        private static string functionCodeTag = "functionCode";

        /// <summary>
        /// <para>Serialize string</para>
        /// <para>
        /// version: 1.0.0
        /// </para>
        /// </summary>
        private static string byteArrayTag = "byteArray";

        #endregion
        #region method
        /// <summary>
        /// Only a null argument is rejected; every other block, including an empty array, maps to
        /// UserDefineCommand without reading its contents.
        /// </summary>
        public static Type GetCommandType(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException("data");
            return typeof(UserDefineCommand);
        }
        #endregion

        #region property

        /// <summary>
        /// Returns the value given to the two-argument constructor, or Unknown when the
        /// byte-array-only constructor was used.
        /// </summary>
        public override ZendenexFunctionCode FunctionCode
        {
            get { return functionCode; }
        }
        #endregion
    }

    #endregion
}
