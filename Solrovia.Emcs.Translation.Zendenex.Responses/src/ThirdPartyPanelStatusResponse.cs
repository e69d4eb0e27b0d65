#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

#endregion

namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    /// <summary>
    /// Provides status data response messageData.
    /// This message is received from a 1000 controller and is quried from a backwards compatible 20/20 panel.
    /// </summary>
    [Serializable]
    public class ThirdPartyPanelStatusResponse : ZendenexMessageBase
    {
        #region Attributes

        // Constants

        /// <summary>
        /// Holds the tag for the status bytes.
        /// </summary>
        private const string tag = "extendedData";

        // Variables

        /// <summary>
        /// The tag used by serialization to distinguish the response bytes from the other components of the message.
        /// </summary>
        private String[] tags;

        /// <summary>
        /// Gets a value indicating whether (informational) tags to identify message data are initialised. Used for faster
        /// access, shouldn't require regeneration for each message instance.
        /// </summary>
        private Boolean tagsInitialised;
        #endregion

        #region Properties

        /// <summary>
        /// Gets a list containing the fields for the data in the message.
        /// 
        /// These are "informational tags" to make easier sense of the message data.
        /// </summary>
        protected override ReadOnlyCollection<String> FieldTags
        {
            get
            {
                // Both constructors set the flag first. This branch sizes the tags to
                // maxExtraBytes, which is 2000, only when neither has run.
                if( !tagsInitialised )
                {
                    tags = new String[maxExtraBytes];
                    for( var index = 0; index < tags.Length; index++ )
                        tags[index] = tag + ( index + 1 ).ToString( NumberFormatInfo.InvariantInfo );
                }

                // A new read-only wrapper is made on each call, but it wraps the same tags array.
                return new ReadOnlyCollection<String>( tags );
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the class. This message is used when the third party message data is to
        /// be retrieved from the controller.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The streaming context used to deserialize.</param>
        protected ThirdPartyPanelStatusResponse( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
            initialiseTags();
        }

        /// <summary>
        /// Initializes a new instance of the class. This message is used when sending third party message data from
        /// the controller.
        /// </summary>
        /// <param name="statusData">The data to send to the 20/20 via the UCI.</param>
        public ThirdPartyPanelStatusResponse(
            Byte[] statusData ) : base( statusData )
        {
            initialiseTags();
        }
        #endregion

        /// <summary>
        /// When overridden in a derived class, sets a <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"></see> to populate with data.</param>
        /// <param name="context">The destination for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission.</exception>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // The null check is done before the base call so a null info fails with this parameter
            // name.
            if( info == null )
                throw new ArgumentNullException( "info" );

            base.GetObjectData( info, context );
        }

        #region Auxiliary Methods

        private void initialiseTags()
        {
            // There is one tag per status byte, numbered from 1, for example "extendedData1".
            tags = new String[GetBytes().Length];
            for( var index = 0; index < tags.Length; index++ )
                tags[index] = tag + ( index + 1 ).ToString( NumberFormatInfo.InvariantInfo );
            tagsInitialised = true;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Maximum extra bytes.
        /// </summary>
        private static Int32 maxExtraBytes = 2000;

        /// <summary>
        /// Gets the code value for the Function Code of the message.
        /// </summary>
        /// <value>
        /// The function code.
        /// </value>
        public override ZendenexFunctionCode FunctionCode
        {
            get
            {
                return ZendenexFunctionCode.ThirdPartyPanelStatusResponse;
            }
        }

        /// <summary>
        /// Gets the collection of status data being sent back from a 1000 controller in response to a
        /// <see cref="Requests.ThirdPartPanelStatusRequest"/> message in a backwards compatibele Panel / CCU system.
        /// </summary>
        /// <remarks>
        /// The status data includes the controller status (i.e. a 20/20 system or CCU / Panel system status).
        /// </remarks>
        public Byte[] StatusData
        {
            get
            {
                return GetBytes();
            }
        }
        #endregion
    }
}
