/*
 * Builds fixed-column text records for messages. InitString writes a header with origin, sync
 * marker, date and time and pads it with spaces to 129 characters. Each Set method then writes one
 * field at a fixed column through Overwrite, which replaces characters in place and keeps the
 * length. Setters need the padded string from InitString, since writing past its end throws
 * ArgumentOutOfRangeException. SetEvent is the only member that appends, adding a "*" event line
 * with CRLF after column 128.
 */
using System;
using System.Text;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages
{
    public class BuildStringHelper
    {
        private const string Delimiter = "\r\n";

        public static string InitString( Message M )
        {
            System.Text.StringBuilder SB = new System.Text.StringBuilder();

            // When each value fits its width the header takes columns 0 to 24, for example "O03+D"
            // then the date and time. Column 25 is a space and the first fields start at column
            // 26. The sign after the origin is '+' for a synchronised message and a space
            // otherwise.
            SB.AppendFormat( "O{0:00}{7}D{1:0000}-{2:00}-{3:00} T{4:00}:{5:00}:{6:00}",
                M.OriginId,
                M.Year,
                M.Month,
                M.Day,
                M.Hour,
                M.Minute,
                M.Second,
                ( M.IsSynchronised ? '+' : ' ' ) );
                
            // Padding to 129 characters makes room for the last field, the general code at columns
            // 124 to 127.
            while( SB.Length < 129 )
            {
                SB.Append( ' ' );
            }
            
            return ( SB.ToString() );
        }

        /// <summary>
        /// Inserts the formatted text and then removes the same number of characters right after
        /// it, which overwrites in place. Example: with zone 7, "Z007" goes in at 26, the string
        /// grows to 133, and removing 4 characters at 30 brings it back to 129. Text longer than
        /// its field spills into the next columns, so zone 12345 writes "Z12345" over columns 26 to
        /// 31 and covers the address column. Text that runs past the end of the string makes Remove
        /// throw.
        /// </summary>
        public static void Overwrite( ref string S, int StartIndex, string Format, object Value )
        {
            string Result = string.Format( Format, Value );

            S = S.Insert( StartIndex, Result );

            S = S.Remove( StartIndex + Result.Length, Result.Length );
        }

        public static void Overwrite( ref string S, int StartIndex, string Format, object value1, object value2, object value3 )
        {
            string Result = string.Format( Format, value1, value2, value3 );

            S = S.Insert( StartIndex, Result );

            S = S.Remove( StartIndex + Result.Length, Result.Length );
        }


        /// <summary>
        /// Columns 26 to 29 are shared with SetRS232Status, SetLicenseKey and
        /// SetTechnicalLoopNumber, so whichever call comes last decides what appears there.
        /// </summary>
        public static void SetZone( ref string S, int zone )
        {
            Overwrite( ref S, 26, "Z{0:000}", zone );
        }

        public static void SetAddress( ref string S, int address )
        {
            Overwrite( ref S, 31, "A{0:00}", address );
        }

        public static void SetZoneAddress( ref string S, ZoneAddress za )
        {
            SetZone( ref S, (int)za.Zone );
            SetAddress( ref S, (int)za.Address );
        }

        public static void SetControlUnit( ref string S, int cu )
        {
            Overwrite( ref S, 35, "CU{0:00}", cu );
        }

        /// <summary>
        /// Shares column 63 with SetArea, and its ten digits reach column 72, across SetPoint's
        /// columns from 69.
        /// </summary>
        public static void SetRestartAddress( ref string S, uint address )
        {
            Overwrite( ref S, 63, "{0:0000000000}", address );
        }

        public static void SetDisplayUnit( ref string S, int du )
        {
            Overwrite( ref S, 79, "DU{0:00}", du );
        }

        public static void SetLoop( ref string S, int l )
        {
            Overwrite( ref S, 40, "L{0:0}", l );
        }

        public static void SetNMASTAddress( ref string S, int n )
        {
            Overwrite( ref S, 43, "NM{0:000}", n );
        }

        public static void SetDeviceType( ref string S, int d )
        {
            Overwrite( ref S, 95, "DEV{0:0}", d );
        }

        public static void SetArea( ref string S, int a )
        {
            Overwrite( ref S, 63, "IA{0:000}", a );
        }

        public static void SetPoint( ref string S, int p )
        {
            Overwrite( ref S, 69, "IP{0:00}", p );
        }

        /// <summary>
        /// The value 250 is printed as the letter A instead of a number. The format has no width,
        /// so SCI 5 takes five columns and SCI 123 takes seven, ending at 55 just before SetSCI2's
        /// column 56.
        /// </summary>
        public static void SetSCI1( ref string S, int SCI )
        {
            if( SCI == 250 ) Overwrite( ref S, 49, "SCI1{0}", "A" );
            else Overwrite( ref S, 49, "SCI1{0}", SCI );
        }

        /// <summary>
        /// Same scheme as SetSCI1, with 251 printed as the letter B.
        /// </summary>
        public static void SetSCI2( ref string S, int SCI )
        {
            if( SCI == 251 ) Overwrite( ref S, 56, "SCI2{0}", "B" );
            else Overwrite( ref S, 56, "SCI2{0}", SCI );
        }

        public static void SetReason( ref string S, int r )
        {
            Overwrite( ref S, 120, "R{0:00}", r );
        }

        public static void SetGeneralCode( ref string S, int code )
        {
            Overwrite( ref S, 124, "C{0:000}", code );
        }

        public static void SetRS232Status( ref string S, bool fault )
        {
            Overwrite( ref S, 26, "{0}", fault ? "1" : "0" );
        }

        /// <summary>
        /// The key has no fixed width, so a long key overwrites every later field it reaches.
        /// </summary>
        public static void SetLicenseKey( ref string S, string key )
        {
            Overwrite( ref S, 26, "{0}", key );
        }

        /// <summary>
        /// Two four-digit fields sit back to back at 35 to 38 and 39 to 42 with no separator,
        /// overlapping the control unit column.
        /// </summary>
        public static void SetInterlockingInputOutputActiveTime( ref string S, int inputtime, int outputtime )
        {
            Overwrite( ref S, 35, "{0:0000}", inputtime );
            Overwrite( ref S, 39, "{0:0000}", outputtime );
        }

        public static void SetExpansionBoard( ref string S, int b )
        {
            Overwrite( ref S, 74, "EXP{0:0}", b );
        }

        /// <summary>
        /// Shares columns 74 onward with SetExpansionBoard, so only one of the two forms can
        /// appear.
        /// </summary>
        public static void Set512ExpansionBoard( ref string S, int b )
        {
            Overwrite( ref S, 74, "X{0:000}", b );
        }

        public static void SetInput( ref string S, int i )
        {
            Overwrite( ref S, 90, "IN{0:00}", i );
        }

        public static void SetOutput( ref string S, int o )
        {
            Overwrite( ref S, 84, "OUT{0:00}", o );
        }

        /// <summary>
        /// Control unit goes at 35 to 38, loop at 40 to 41 and address at 43 to 47.
        /// </summary>
        public static void SetTechnicalNumber( ref string S, TechnicalNumber t )
        {
            SetControlUnit( ref S, t.ControlUnit );
            SetLoop( ref S, t.Loop );
            SetNMASTAddress( ref S, t.Address );
        }

        /// <summary>
        /// Four three-digit fields at 26, 30, 34 and 38, separated by the padding spaces left at
        /// 29, 33 and 37.
        /// </summary>
        public static void SetTechnicalLoopNumber( ref string S, TechnicalLoopNumber t )
        {
            Overwrite( ref S, 26, "{0:000}", t.ControlUnit );
            Overwrite( ref S, 30, "{0:000}", (int)t.Type );
            Overwrite( ref S, 34, "{0:000}", t.Board );
            Overwrite( ref S, 38, "{0:000}", t.Loop );
        }

        public static void SetTime( ref string S, byte hour, byte minute, byte second )
        {
            Overwrite( ref S, 111, "TI{0:00}{1:00}{2:00}", hour, minute, second );
        }

        public static void SetAlarmSource( ref string S, eAlarmSource alarmsource )
        {
            Overwrite( ref S, 100, "SRC{0}", (int)alarmsource );
        }

        public static void SetAlgorithm( ref string S, int alg )
        {
            Overwrite( ref S, 105, "ALG{0:00}", alg );
        }

        /// <summary>
        /// The card byte picks the layout. Cards 0 to 3 give general code 0 plus a technical number
        /// built from the three bytes. Card 4 gives code 1 plus address, so address 2 writes C003.
        /// Cards 5 and 6 give codes 6 and 7 with the address shown as an expansion board. Any card
        /// above 6 writes nothing.
        /// </summary>
        public static void SetOutputNumber( ref string S, byte controlunit, byte card, byte address, byte output )
        {
            if( card < 4 )
            {
                SetGeneralCode( ref S, 0 );
                SetTechnicalNumber( ref S, new TechnicalNumber( controlunit, card, address ) );
                SetOutput( ref S, output );
            }
            else if( card == 4 )
            {
                SetGeneralCode( ref S, 1 + address );
                SetControlUnit( ref S, controlunit );
                SetOutput( ref S, output );
            }
            else if( card == 5 )
            {
                SetGeneralCode( ref S, 6 );
                SetControlUnit( ref S, controlunit );
                SetExpansionBoard( ref S, address );
                SetOutput( ref S, output );
            }
            else if( card == 6 )
            {
                SetGeneralCode( ref S, 7 );
                SetControlUnit( ref S, controlunit );
                SetExpansionBoard( ref S, address );
                SetOutput( ref S, output );
            }
        }

        /// <summary>
        /// Twelve three-digit fields are placed every four columns from 49 to 93, and Valid is
        /// written as 1 or 0.
        /// </summary>
        public static void SetSensorValueRecord( ref string S, SensorValueRecord R )
        {
            Overwrite( ref S, 49, "{0:000}", (int)R.TypeOfLoopUnit );
            Overwrite( ref S, 53, "{0:000}", R.MomentaryValueSmoke );
            Overwrite( ref S, 57, "{0:000}", R.WeeklyAverageSmoke );
            Overwrite( ref S, 61, "{0:000}", R.PerformanceFactorSmoke );
            Overwrite( ref S, 65, "{0:000}", R.MinValueSmoke );
            Overwrite( ref S, 69, "{0:000}", R.MaxValueSmoke );
            Overwrite( ref S, 73, "{0:000}", R.CurrentAlgorithmSmoke );
            Overwrite( ref S, 77, "{0:000}", R.MomentaryValueHeat );
            Overwrite( ref S, 81, "{0:000}", R.MinValueHeat );
            Overwrite( ref S, 85, "{0:000}", R.MaxValueHeat );
            Overwrite( ref S, 89, "{0:000}", R.CurrentAlgorithmHeat );
            Overwrite( ref S, 93, "{0:000}", R.Valid ? 1 : 0 );
        }

        /// <summary>
        /// Four two-digit hex fields at 49, 52, 55 and 58 are followed by seven four-digit hex
        /// fields every five columns from 61 to 91.
        /// </summary>
        public static void SetSystemInformationReply( ref string S, SystemInformationReply R )
        {
            Overwrite( ref S, 49, "{0:X2}", R.MainVersion );
            Overwrite( ref S, 52, "{0:X2}", R.SubVersion );
            Overwrite( ref S, 55, "{0:X2}", R.SubSubVersion );
            Overwrite( ref S, 58, "{0:X2}", R.SpecialVersion );
            Overwrite( ref S, 61, "{0:X4}", R.SSDVersion );
            Overwrite( ref S, 66, "{0:X4}", R.SSWVersion );
            Overwrite( ref S, 71, "{0:X4}", R.SSIVersion );
            Overwrite( ref S, 76, "{0:X4}", R.MaxLoopUnits );
            Overwrite( ref S, 81, "{0:X4}", R.SSDChecksum );
            Overwrite( ref S, 86, "{0:X4}", R.TextStructVersion );
            Overwrite( ref S, 91, "{0:X4}", R.TextVersion );
        }

        /// <summary>
        /// With X4, a negative count prints eight hex digits, for example -1 gives FFFFFFFF, which
        /// spills four columns past its field.
        /// </summary>
        public static void SetPortInfoReplyData( ref string S, int minOutBufferm, int minInBuffer, int lostOutMessages, int lostInMessages )
        {
            Overwrite( ref S, 49, "{0:X4}", minOutBufferm );
            Overwrite( ref S, 54, "{0:X4}", minInBuffer );
            Overwrite( ref S, 59, "{0:X4}", lostOutMessages );
            Overwrite( ref S, 64, "{0:X4}", lostInMessages );
        }

        /// <summary>
        /// Each call adds another line, so calling it twice leaves two event lines after the fixed
        /// part.
        /// </summary>
        public static void SetEvent( ref string S, string ev )
        {
            StringBuilder SB = new StringBuilder("*");
            
            SB.Append(ev);
            SB.Append(BuildStringHelper.Delimiter);
            
            S += SB.ToString();
        }

    }
}
