/*
 * Builds the fixed-width text form of a message. InitString writes an origin, sync and date-time
 * header and pads it with spaces to 129 characters. The Set methods then write fields into fixed
 * columns through Overwrite, which keeps the length unchanged. Each setter takes the line by ref
 * and replaces the caller's string with the edited copy. Several setters share a column (26, 35,
 * 63), so a line holds only one of them and the last call wins; SetEvent instead appends text
 * after the columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class BuildStringHelper
    {
        /// <summary>
        /// Ends each event line that SetEvent appends.
        /// </summary>
        private const string Delimiter = "\r\n";
        
        public static string InitString(IMessage M)
        {
            StringBuilder S=new StringBuilder();
            // The header is 25 characters: O, two origin digits, '+' when synchronised or else a
            // space, D, the date as year-month-day, a space, T and hour:minute:second. Column 25
            // stays blank and the first field column is 26; an origin id of 100 or more prints
            // three digits and shifts the header by one.
            S.AppendFormat("O{0:00}{7}D{1:0000}-{2:00}-{3:00} T{4:00}:{5:00}:{6:00}",M.OriginId,M.TimeStamp.Year,M.TimeStamp.Month,M.TimeStamp.Day,M.TimeStamp.Hour,M.TimeStamp.Minute,M.TimeStamp.Second,(M.IsSynchronised)?'+':' ');
            // Padding gives every setter a fixed slot; the highest, SetGeneralCode at 124, fills
            // columns 124 to 127 with C and three digits.
            while (S.Length<129)
                S.Append(' ');

            return S.ToString();
        }

        /// <summary>
        /// Inserting the part pushes the old text right by part.Length, and removing the same count
        /// right after the part drops the displaced characters, so the line keeps its length.
        /// Example: SetZone(5) inserts "Z005" at 26 and removes the four old characters now at 30
        /// to 33. StartIndex plus the part's length must not exceed the line's length, or Remove
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static void Overwrite(ref string S,int StartIndex,string Format,object Value)
        {
            string part=string.Format(Format,Value);
            S=S.Insert(StartIndex,part);
            S = S.Remove(StartIndex + part.Length, part.Length);
        }
        
        /// <summary>
        /// Same replace-in-place as the single-value overload, for a format with three placeholders
        /// as SetTime uses.
        /// </summary>
        public static void Overwrite(ref string S,int StartIndex,string Format,object value1, object value2,object value3)
        {
            string part=string.Format(Format,value1,value2,value3);
            S=S.Insert(StartIndex,part);
            S = S.Remove(StartIndex + part.Length, part.Length);

        }

        public static void SetZone(ref string S, int zone)
        {
            Overwrite(ref S,26,"Z{0:000}",zone);
        }
        
        public static void SetAddress(ref string S, int address)
        {
            Overwrite(ref S,31,"A{0:00}",address);
        }
        
        /// <summary>
        /// Writes Z and three digits at 26 to 29 and A and two digits from 31, so column 30 stays
        /// as it was.
        /// </summary>
        public static void SetZoneAddress(ref string S,ZoneAddress za)
        {
            SetZone(ref S,(int)za.Zone);
            SetAddress(ref S,(int)za.Address);
        }
        
        public static void SetControlUnit(ref string S,int cu)
        {
            Overwrite(ref S,35,"CU{0:00}",cu);
        }
        
        public static void SetRestartAddress(ref string S,uint address)
        {
            Overwrite(ref S,63,"{0:0000000000}",address);
        }
        
        public static void SetDisplayUnit(ref string S,int du)
        {
            Overwrite(ref S,79,"DU{0:00}",du);
        }
        public static void SetLoop(ref string S, int l)
        {
            Overwrite(ref S,40,"L{0:0}",l);
        }
        public static void SetNMASTAddress(ref string S,int n)
        {
            Overwrite(ref S,43,"NM{0:000}",n);
        }
        public static void SetDeviceType(ref string S, int d)
        {
            Overwrite(ref S,95,"DEV{0:0}",d);
        }
        public static void SetArea(ref string S,int a)
        {
            Overwrite(ref S,63,"IA{0:000}",a);
        }
        public static void SetPoint(ref string S,int p)
        {
            Overwrite(ref S,69,"IP{0:00}",p);
        }
        /// <summary>
        /// The value 250 is written as the letter A, and 251 in SetSCI2 as B; other values get no
        /// padding, so the field width follows the digit count.
        /// </summary>
        public static void SetSCI1(ref string S,int SCI)
        {
            if (SCI==250)
                Overwrite(ref S,49,"SCI1{0}","A");
            else
                Overwrite(ref S,49,"SCI1{0}",SCI);
        }
        public static void SetSCI2(ref string S,int SCI)
        {
            if (SCI==251)
                Overwrite(ref S,56,"SCI2{0}","B");
            else
                Overwrite(ref S,56,"SCI2{0}",SCI);
        }
        public static void SetReason(ref string S, int r)
        {
            Overwrite(ref S,120,"R{0:00}",r);
        }
        public static void SetGeneralCode(ref string S,int code)
        {
            Overwrite(ref S,124,"C{0:000}",code);
        }
        
        public static void SetRS232Status(ref string S,bool fault)
        {
            Overwrite(ref S,26,"{0}",(fault)?"1":"0");
        }
        
        public static void SetLicenseKey(ref string S,string key)
        {
            Overwrite(ref S,26,"{0}",key);
        }
        
        public static void SetInterlockingInputOutputActiveTime(ref string S,int inputtime, int outputtime)
        {
            Overwrite(ref S,35,"{0:0000}",inputtime);
            Overwrite(ref S,39,"{0:0000}",outputtime);
        }
        
        public static void SetExpansionBoard(ref string S,int b)
        {
            Overwrite(ref S,74,"EXP{0:0}",b);
        }
        
        public static void Set512ExpansionBoard(ref string S,int b)
        {
            Overwrite(ref S,74,"X{0:000}",b);
        }
        
        public static void SetInput(ref string S,int i)
        {
            Overwrite(ref S,90,"IN{0:00}",i);
        }
        
        public static void SetOutput(ref string S,int o)
        {
            Overwrite(ref S,84,"OUT{0:00}",o);
        }
        
        /// <summary>
        /// The Alam type writes loop and address as given. Any other type puts Board+4 in the loop
        /// column and Loop*100+Address in the NM column: board 1, loop 2, address 5 gives L5 and
        /// NM205.
        /// </summary>
        public static void SetTechnicalNumber(ref string S,TechnicalNumber t)
        {
            SetControlUnit(ref S,t.ControlUnit);
            if (t.Type==TechnicalNumber.eType.Alam)
            {
                SetLoop(ref S,t.Loop);
                SetNMASTAddress(ref S,t.Address);
            }
            else
            {
                SetLoop(ref S,t.Board+4);
                SetNMASTAddress(ref S,t.Loop*100+t.Address);
            }
                
        }
        
        /// <summary>
        /// Four three-digit fields at 26, 30, 34 and 38, each followed by one untouched column.
        /// </summary>
        public static void SetTechnicalLoopNumber(ref string S,TechnicalLoopNumber t)
        {
            Overwrite(ref S,26,"{0:000}",t.ControlUnit);
            Overwrite(ref S,30,"{0:000}",(int)t.Type);
            Overwrite(ref S,34,"{0:000}",t.Board);
            Overwrite(ref S,38,"{0:000}",t.Loop);
        }
        
        /// <summary>
        /// TI, then hour, minute and second as two digits each, filling columns 111 to 118.
        /// </summary>
        public static void SetTime(ref string S,byte hour, byte minute, byte second)
        {
            Overwrite(ref S,111,"TI{0:00}{1:00}{2:00}",hour,minute,second);
        }
        
        public static void SetAlarmSource(ref string S,eAlarmSource alarmsource)
        {
            Overwrite(ref S,100,"SRC{0}",(int)alarmsource);
        }
        
        public static void SetAlgorithm(ref string S,int alg)
        {
            Overwrite(ref S,105,"ALG{0:00}",alg);
        }
        
        /// <summary>
        /// Picks the layout by card. Below 4 writes general code 0 and the technical number from
        /// control unit, card and address. Card 4 writes code 1+address, so address 2 gives C003.
        /// Cards 5 and 6 write codes 6 and 7 and put the address in the EXP column. Any other card
        /// leaves the line unchanged.
        /// </summary>
        public static void SetOutputNumber(ref string S,byte controlunit, byte card, byte address, byte output)
        {
            if (card<4)
            {
                SetGeneralCode(ref S,0);
                SetTechnicalNumber(ref S,new TechnicalNumber(controlunit,card,address));
                SetOutput(ref S,output);
            }
            else if (card==4)
            {
                SetGeneralCode(ref S,1+address);
                SetControlUnit(ref S,controlunit);
                SetOutput(ref S,output);
            }
            else if (card==5)
            {
                SetGeneralCode(ref S,6);
                SetControlUnit(ref S,controlunit);
                SetExpansionBoard(ref S,address);
                SetOutput(ref S,output);
            }
            else if(card==6)
            {
                SetGeneralCode(ref S,7);
                SetControlUnit(ref S,controlunit);
                SetExpansionBoard(ref S,address);
                SetOutput(ref S,output);
            }
        }

        /// <summary>
        /// Twelve three-digit fields, four columns apart from 49 to 93; the last is 1 or 0 for
        /// Valid.
        /// </summary>
        public static void SetSensorValueRecord(ref string S, SensorValueRecord R)
        {
            Overwrite(ref S,49,"{0:000}",(int)R.TypeOfLoopUnit);
            Overwrite(ref S,53,"{0:000}",R.MomentaryValueSmoke);
            Overwrite(ref S,57,"{0:000}",R.WeeklyAverageSmoke);
            Overwrite(ref S,61,"{0:000}",R.PerformanceFactorSmoke);
            Overwrite(ref S,65,"{0:000}",R.MinValueSmoke);
            Overwrite(ref S,69,"{0:000}",R.MaxValueSmoke);
            Overwrite(ref S,73,"{0:000}",R.CurrentAlgorithmSmoke);
            Overwrite(ref S,77,"{0:000}",R.MomentaryValueHeat);
            Overwrite(ref S,81,"{0:000}",R.MinValueHeat);
            Overwrite(ref S,85,"{0:000}",R.MaxValueHeat);
            Overwrite(ref S,89,"{0:000}",R.CurrentAlgorithmHeat);
            Overwrite(ref S,93,"{0:000}",R.Valid ? 1 : 0);
        }
        
        /// <summary>
        /// Upper-case hex: four two-digit values three columns apart from 49, then seven four-digit
        /// values five columns apart from 61, each leaving one column between fields.
        /// </summary>
        public static void SetSystemInformationReply(ref string S, SystemInformationReply R)
        {
            Overwrite(ref S,49,"{0:X2}",R.MainVersion);
            Overwrite(ref S,52,"{0:X2}",R.SubVersion);
            Overwrite(ref S,55,"{0:X2}",R.SubSubVersion);
            Overwrite(ref S,58,"{0:X2}",R.SpecialVersion);
            Overwrite(ref S,61,"{0:X4}",R.SSDVersion);
            Overwrite(ref S,66,"{0:X4}",R.SSWVersion);
            Overwrite(ref S,71,"{0:X4}",R.SSIVersion);
            Overwrite(ref S,76,"{0:X4}",R.MaxLoopUnits);
            Overwrite(ref S,81,"{0:X4}",R.SSDChecksum);
            Overwrite(ref S,86,"{0:X4}",R.TextStructVersion);
            Overwrite(ref S,91,"{0:X4}",R.TextVersion);
        }
        
        /// <summary>
        /// Four four-digit hex values at 49, 54, 59 and 64.
        /// </summary>
        public static void SetPortInfoReplyData(ref string S, int minOutBufferm, int minInBuffer, int lostOutMessages, int lostInMessages)
        {
            Overwrite(ref S,49,"{0:X4}",minOutBufferm);
            Overwrite(ref S,54,"{0:X4}",minInBuffer);
            Overwrite(ref S,59,"{0:X4}",lostOutMessages);
            Overwrite(ref S,64,"{0:X4}",lostInMessages);
        }

        /// <summary>
        /// Adds an asterisk, the event text and CRLF after the current end, so the line grows past
        /// 129 characters and each call adds one more event line. Column setters still reach their
        /// slots afterwards because those slots lie within the first 129 characters.
        /// </summary>
        public static void SetEvent(ref string S,string ev)
        {
            StringBuilder SB = new StringBuilder("*");
            SB.Append(ev);
            SB.Append(Delimiter);
            S= S + SB.ToString();
        }
    }
}
