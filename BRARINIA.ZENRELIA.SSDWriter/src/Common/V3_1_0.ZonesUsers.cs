/*
 * Converts document settings into the raw arrays and records of an SSD image. Comma-separated zone
 * lists become group numbers stored at each zone's index, and a ring order string becomes a
 * 30-byte table. Each user entry becomes a record holding fixed-length strings, a password and
 * three access codes chosen by access level. For one control unit, the arrange methods gather its
 * alarm, pre-alarm, input and output objects from the document into the class's shared lists, sort
 * them, and give inputs and outputs consecutive SSD indexes. These methods only append to the
 * lists, so calling them again without clearing the lists adds duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Common;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using ISSDWriter = BRARINIA.ZENRELIA.ISSDWriter;
using BRARINIA.ZENRELIA.SSD;
using ISSD = BRARINIA.ZENRELIA.SSD.ISSD;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using Debug = BRARINIA.ZENRELIA.Debug;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.Formula;


namespace BRARINIA.ZENRELIA.SSDWriter.Common {
	public partial class V3_1_0 : BRARINIA.ZENRELIA.ISSDWriter {

		/// <summary>
		/// Parses entries such as "3,5-7". A range stores Group at every index from its start to
		/// its end inclusive, so with Group 2 the range 5-7 sets ssd[5], ssd[6] and ssd[7] to 2,
		/// and a single number sets only its own index. Empty entries from doubled commas are
		/// skipped, and a reversed range writes nothing. A non-numeric part makes int.Parse throw,
		/// and an index outside ssd also throws.
		/// </summary>
		public void PutTwoZoneDependencyGroup ( int Group, string Zones, ref byte[] ssd ) {

			foreach ( string z in Zones.Split ( new char [] { ',' } ) ) {
				if ( z != string.Empty ) {
					string [] T = z.Split ( new char [] { '-' } );
					if ( T.Length > 1 ) {
						for ( int a = int.Parse ( T [ 0 ] ), b = int.Parse ( T [ 1 ] ); a <= b; a++ ) {
							ssd [ a ] = (byte)Group;
						}
					} else if ( T.Length == 1 ) {
						int a = int.Parse ( T [ 0 ] );
						ssd [ a ] = (byte)Group;
					}
				}
			}
		}

		/// <summary>
		/// Group numbers are list positions plus one, so 0 stays free for zones in no group. Where
		/// zones are shared, later list entries overwrite earlier ones.
		/// </summary>
		protected void PutTwoZoneDependency ( List <string> L, ref byte [] ssd ) {
			for ( int i = 0; i < L.Count; i++ ) {
				PutTwoZoneDependencyGroup ( i + 1, L [ i ], ref ssd );

			}
		}

		/// <summary>
		/// Sets the first 30 bytes to 0xFF, then copies up to 30 numbers from order over them. For
		/// example, numbers 4,2 give ssd[0]=4, ssd[1]=2, and 0xFF in the other 28 bytes. The byte
		/// cast keeps only the low 8 bits of larger values.
		/// </summary>
		protected void PutNetworkRingOrder ( string order, ref byte[] ssd ) {
			List <int> o = BRARINIA.ZENRELIA.Common.Tools.Tools.GetIntsFromString ( order );
			for ( int i=0; i<30; i++ ) {
				ssd [ i ] = 0xFF;
			}
			for ( int i=0; (i<30)&&(i<o.Count); i++ ) {
				ssd [ i ] = (byte)o [ i ];
			}
		}
		/// <summary>
		/// Same parsing as PutTwoZoneDependencyGroup, except that a null or blank Zones string
		/// writes nothing.
		/// </summary>
		public void PutZoneGroup ( int Group, ZoneGroup zg, ref byte[] ssd ) {
			if ( ( zg.Zones != null ) && ( zg.Zones.Trim ( ) !=  string.Empty ) ) {
				foreach ( string z in zg.Zones.Split ( new char [] { ',' } ) ) {
					if ( z != string.Empty ) {
						string [] T = z.Split ( new char [] { '-' } );
						if ( T.Length > 1 ) {
							for ( int a = int.Parse ( T [ 0 ] ), b = int.Parse ( T [ 1 ] ); a <= b; a++ ) {
								ssd [ a ] = (byte)Group;
							}
						} else if ( T.Length == 1 ) {
							int a = int.Parse ( T [ 0 ] );
							ssd [ a ] = (byte)Group;
						}
					}
				}
			}
		}

		protected void PutZoneGroups ( System.ComponentModel.BindingList <ZoneGroup> L, ref byte [] ssd ) {
			for ( int i = 0; i < L.Count; i++ ) {
				PutZoneGroup ( i + 1, L [ i ], ref ssd );
			}
		}

		/// <summary>
		/// ssdusers must hold at least users.Count records, or indexing throws; records beyond the
		/// list are left unchanged.
		/// </summary>
		protected void PutUserData ( StringConverter theStringConverter, 	List <UserData> users, ref SSD.V3_1_0.User [] ssdusers ) {
			for ( int i = 0; i < users.Count; i++ ) {
				PutUser( theStringConverter, users [ i ], ref ssdusers [ i ] );
			}
		}

		/// <summary>
		/// When EBL access is granted, the password text must parse as an unsigned number or
		/// uint.Parse throws; otherwise the fixed value 87654321 is stored.
		/// </summary>
		protected void PutUser ( StringConverter theStringConverter, UserData user, ref SSD.V3_1_0.User ssduser ) {
			PutString ( theStringConverter, user.UserName, ref ssduser.UserName, 40, false );
			PutString ( theStringConverter, user.UserInitials, ref ssduser.UserInitials, 4, false );
			if ( user.AccessEBL )
				ssduser.Password = uint.Parse ( user.Password );
			else
				ssduser.Password = 87654321;

			// Each level takes its own consecutive triple of _AccessCodes (0–2, 3–5 or 6–8); any
			// other level leaves Access1–3 as they were.
			switch ( user.AccessLevel )
			{
					case UserData.AccessType.InformationOnly:
						ssduser.Access1 = _AccessCodes [ 0 ];
						ssduser.Access2 = _AccessCodes [ 1 ];
						ssduser.Access3 = _AccessCodes [ 2 ];
						break;
					case UserData.AccessType.BuildingOfficer:
						ssduser.Access1 = _AccessCodes [ 3 ];
						ssduser.Access2 = _AccessCodes [ 4 ];
						ssduser.Access3 = _AccessCodes [ 5 ];
						break;
					case UserData.AccessType.ServicePersonnel:
						ssduser.Access1 = _AccessCodes [ 6 ];
						ssduser.Access2 = _AccessCodes [ 7 ];
						ssduser.Access3 = _AccessCodes [ 8 ];
						break;
					
			}

			// True becomes 1 and false becomes 0.
			ssduser.AccessToEBL = Convert.ToByte ( user.AccessEBL );
			ssduser.AccessToWEB = Convert.ToByte ( user.AccessWEB );
		}

		/// <summary>
		/// Returns null unless a subclass overrides it, and the SSD property passes its result
		/// through.
		/// </summary>
		protected virtual BRARINIA.ZENRELIA.SSD.ISSD GetSSD ( ) {
			return null;
		}

		public BRARINIA.ZENRELIA.SSD.ISSD SSD {
			get {
				 return GetSSD ( );
			}
		}

		/// <summary>
		/// Orders inputs by ascending EBLAddress, which fixes their SSD index order.
		/// </summary>
		public class InputComparer : IComparer <Input> {
			int IComparer <Input>.Compare ( Input x, Input y ) {
				return x.EBLAddress.CompareTo( y.EBLAddress );
			}
		}

		public class OutputComparer : IComparer <Output> {
			int IComparer <Output>.Compare ( Output x, Output y ) {
				return x.EBLAddress.CompareTo( y.EBLAddress );
			}
		}
		private void ArrangeAlarmAndPreWarningPoints ( IDocument Doc, ControlUnit CU ) {
			foreach (AlarmPoint ap in Doc.AlarmPoints)
			{
				if (ap.ParentControlUnit == CU)
				{
					AlarmPoints.Add(ap);
				}
			}
			foreach (AlarmPoint ap in Doc.PreAlarmPoints)
			{
				if (ap.ParentControlUnit == CU)
				{
					PreAlarmPoints.Add(ap);
				}
			}
			// Sort without a comparer uses AlarmPoint's own default ordering.
			AlarmPoints.Sort();
			PreAlarmPoints.Sort();
		}

		private void ArrangeInputsAndOutputs ( IDocument Doc, ControlUnit CU, bool fRenumberInterlockingId ) {
			foreach (Input i in Doc.Inputs)
			{
				if (i.ParentControlUnit == CU)
				{
					Inputs.Add(i);
				}
			}
			foreach (Output o in Doc.Outputs)
			{
				if (o.ParentControlUnit == CU)
				{
					Outputs.Add(o);
				}
			}
			Inputs.Sort(new InputComparer());
			Outputs.Sort(new OutputComparer());
			int k = 0;
			foreach (Input i in Inputs)
			{
				i.SSDIndex = k++;
			}
			k = 0;
			// Unused outputs get -1 and take no index, so outputs marked used, unused, used get 0,
			// -1, 1. When the flag is set, every output of this unit gets InterlockingIndex 1023,
			// whether used or not.
			foreach (Output o in Outputs)
			{
				if (fRenumberInterlockingId)
				{
					o.InterlockingIndex = 1023;
				}
				if (o.IsUsed)
				{
					o.SSDIndex = k++;
				}
				else
				{
					o.SSDIndex = -1;
				}
			}
		}
	}
}
