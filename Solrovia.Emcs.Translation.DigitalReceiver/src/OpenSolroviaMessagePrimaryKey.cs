/*
 * Identifies a group of conversion template entries by open-solrovia message type, event type and
 * restore flag; BuildLookupTable files entries under this key, and FindMatch rebuilds it from an
 * incoming message to fetch the candidate list, so Equals and GetHashCode decide which entries a
 * message can reach.
 */
using System.Diagnostics.CodeAnalysis;
using Solrovia.Messaging;
using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.Translation.DigitalReceiver
{
    public struct OpenSolroviaMessagePrimaryKey
    {
        public OpenSolroviaMessagePrimaryKey( string openSolroviaMessageType , string openSolroviaEventType , bool restore )
        {
            this.openSolroviaMessageType = openSolroviaMessageType;
            this.openSolroviaEventType = openSolroviaEventType;
            this.restore = restore;
        }
        private string openSolroviaMessageType;
        public string OpenSolroviaMessageType { get { return openSolroviaMessageType; } set { openSolroviaMessageType = value; } }

        private string openSolroviaEventType;
        public string OpenSolroviaEventType { get { return openSolroviaEventType; } set { openSolroviaEventType = value; } }

        private bool restore;
        public bool Restore { get { return restore; } set { restore = value; } }

        public override int GetHashCode( )
        {
            // Hashes one concatenated string, e.g. ("Alarm", null, true) gives "AlarmNULLTrue";
            // null and empty event types hash alike while Equals still tells them apart, and
            // splits such as "ab"+"c" versus "a"+"bc" collide in hash only.
            return ( this.openSolroviaMessageType +
                        ( ( string.IsNullOrEmpty( this.openSolroviaEventType ) ? "NULL" : this.openSolroviaEventType) )
                        + restore.ToString( )).GetHashCode( );
        }

        public override bool Equals( object obj )
        {
            if ( obj is OpenSolroviaMessagePrimaryKey )
            {
                OpenSolroviaMessagePrimaryKey key = ( OpenSolroviaMessagePrimaryKey )obj;
                // All three fields must match, with strings compared ordinally and
                // case-sensitively.
                return this.OpenSolroviaMessageType == key.OpenSolroviaMessageType && this.OpenSolroviaEventType == key.OpenSolroviaEventType && this.Restore == key.Restore;
            }
            else
            {
                return false;
            }
        }

        public static bool operator ==(OpenSolroviaMessagePrimaryKey key1 , OpenSolroviaMessagePrimaryKey key2)
        {
            // Boxing a struct never yields null, so this always comes down to Equals.
            if ( ( ( object )key1 == null ) && ( ( object )key2 == null ) )
                return true;
            else if ( ( object )key1 != null )
                return key1.Equals( key2 );
            else 
                return false;

        }

        /// <summary>
        /// Boxing never yields null here either, so this returns the negation of Equals.
        /// </summary>
        public static bool operator !=(OpenSolroviaMessagePrimaryKey key1 , OpenSolroviaMessagePrimaryKey key2)
        {
            if ( ( ( object )key1 == null ) && ( ( object )key2 == null ) )
                return false;
            else if ( ( object )key1 != null )
                return !key1.Equals( key2 );
            else
                return true;
        }
    }
}
