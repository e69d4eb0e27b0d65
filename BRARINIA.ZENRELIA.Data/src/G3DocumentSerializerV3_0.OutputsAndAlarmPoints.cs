/*
 * Writes and reads the line-based text form of outputs, alarm points, zone-line alarm points,
 * algorithm data and national holidays. Each record is framed by a "START X" and an "END X" line,
 * with indented "KEY value" lines between them. Writers emit lines through WL. Readers pull
 * tokenized lines through NextLine, branch on the first token, and stop when CheckEnd matches the
 * block's END line. Most list readers do not create objects: they fill pre-sized arrays in the
 * order the blocks appear, so the array layout must match the order used when writing. Supervised
 * voltage output consumption is kept in the parent's Consumption table, indexed by output Id,
 * rather than on the output itself.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.IO;

using BRARINIA.ZENRELIA.IO;

using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.Common;

using BRARINIA.ZENRELIA.Data.Units;

using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_0 : IDocumentSerializer
	{
        #region Serializing

        #region Helpers

        /// <summary>
        /// Reverses the short-code compression that ToShortCodes applies when CONTROLEXPRESSION is
        /// written, by delegating to the parser.
        /// </summary>
        private string FromShortCodes ( string ce ) => Compiling.Parser.FromShortCodes ( ce );

		#endregion

		#region Output

		/// <summary>
		/// The signal period is written by name only, and ReadOutput resolves it back through
		/// FindOutputSignalPeriod. The control expression is written in short-code form.
		/// </summary>
		private void WriteOutput ( RelayOutput R, string Indent )
		{
			this.WL ( Indent + "START RELAYOUTPUT" );
			this.WL ( Indent + "\tNAME " + R.Name );
			this.WL ( Indent + "\tID " + R.Id.ToString () );
			this.WL ( Indent + "\tLOGIC " + R.Activation.ToString () );
			this.WL ( Indent + "\tOUTPUTSIGNALPERIOD " + (R.SignalPeriod as EBLObject).Name );
			this.WL ( Indent + "\tTYPE " + R.Type.ToString () );
			this.WL ( Indent + "\tCONTROLEXPRESSION " + ToShortCodes ( R.ControlExpression ) );
			this.WL ( Indent + "\tIX " + R.InterlockingIndex.ToString () );
			this.WL ( Indent + "END RELAYOUTPUT" );
		}

		/// <summary>
		/// Writes the same keys as the relay form, then the supervision settings, the parent's
		/// consumption values for this output's Id slot, and the current and voltage limits.
		/// </summary>
		private void WriteOutput ( SupervisedVoltageOutput S, string Indent )
		{
			this.WL ( Indent + "START SUPERVISEDVOLTAGEOUTPUT" );
			this.WL ( Indent + "\tNAME " + S.Name );
			this.WL ( Indent + "\tID " + S.Id.ToString () );
			this.WL ( Indent + "\tLOGIC " + S.Activation.ToString () );
			this.WL ( Indent + "\tOUTPUTSIGNALPERIOD " + (S.SignalPeriod as EBLObject).Name );
			this.WL ( Indent + "\tTYPE " + S.Type.ToString () );
			this.WL ( Indent + "\tCONTROLEXPRESSION " + ToShortCodes ( S.ControlExpression ) );
			this.WL ( Indent + "\tIX " + S.InterlockingIndex.ToString () );
			this.WL ( Indent + "\tSUPERVISED " + S.Supervised.ToString () );
			this.WL ( Indent + "\tSUPERVISIONMODE " + S.SupervisionMode.ToString () );
			// Consumption lines are written only for a ControlUnit or GFBP4583 parent, and each
			// only when it is above zero. For example, a quiescent value of 0 and an active value
			// of 12.5 produce only "CONSUMPTIONALARM 12.5". On reading, a missing line leaves that
			// slot unchanged.
			if ( S.Parent as ControlUnit != null )
			{
				if ( ( S.Parent as ControlUnit ).Consumption.VoltageOutputs [ (int)S.Id ].QuiescentValue > 0f )
				{
					this.WL ( Indent + "\tCONSUMPTIONNORMAL " + ( S.Parent as ControlUnit ).Consumption.VoltageOutputs [ (int)S.Id ].QuiescentValue.ToString () );
				}
				if ( ( S.Parent as ControlUnit ).Consumption.VoltageOutputs [ (int)S.Id ].ActiveValue > 0f )
				{
					this.WL ( Indent + "\tCONSUMPTIONALARM " + ( S.Parent as ControlUnit ).Consumption.VoltageOutputs [ (int)S.Id ].ActiveValue.ToString () );
				}
			}
			else if ( S.Parent as GFBP4583 != null )
			{
				if ( ( S.Parent as GFBP4583 ).Consumption.VoltageOutputs [ (int)S.Id ].QuiescentValue > 0f )
				{
					this.WL ( Indent + "\tCONSUMPTIONNORMAL " + ( S.Parent as GFBP4583 ).Consumption.VoltageOutputs [ (int)S.Id ].QuiescentValue.ToString () );
				}
				if ( ( S.Parent as GFBP4583 ).Consumption.VoltageOutputs [ (int)S.Id ].ActiveValue > 0f )
				{
					this.WL ( Indent + "\tCONSUMPTIONALARM " + ( S.Parent as GFBP4583 ).Consumption.VoltageOutputs [ (int)S.Id ].ActiveValue.ToString () );
				}
			}
			this.WL ( Indent + "\tMAXCURRENT " + S.MaxCurrent.ToString () );
			this.WL ( Indent + "\tMINVOLTAGE " + S.MinVoltage.ToString () );
			this.WL ( Indent + "END SUPERVISEDVOLTAGEOUTPUT" );
		}

		/// <summary>
		/// Only RelayOutput and SupervisedVoltageOutput elements produce a block, and any other
		/// Output is skipped. ReadOutputs assigns blocks to array slots by position.
		/// </summary>
		private void WriteOutputs ( Output [] Outputs, string Indent )
		{
			this.WL ( Indent + "START OUTPUTS" );

			foreach ( Output o in Outputs )
			{
				var r = o as RelayOutput;
				var s = o as SupervisedVoltageOutput;

				if ( r != null )
				{
					this.WriteOutput ( r, Indent + "\t" );
				}
				else if ( s != null )
				{
					this.WriteOutput ( s, Indent + "\t" );
				}
			}

			this.WL ( Indent + "END OUTPUTS" );
		}

		/// <summary>
		/// These overloads read from the serializer's shared SR reader instead of a caller-supplied
		/// one.
		/// </summary>
		private void ReadOutput ( RelayOutput R )
		{
			this.ReadOutput ( this.SR, R );
		}

		private void ReadOutput ( SupervisedVoltageOutput SO )
		{
			this.ReadOutput ( this.SR, SO );
		}

		private void ReadOutputs ( Output [] Outputs )
		{
			this.ReadOutputs ( this.SR, Outputs );
		}

		/// <summary>
		/// Called after the "START RELAYOUTPUT" line has been consumed. It reads key lines until
		/// "END RELAYOUTPUT" or an empty token array, and ignores unknown keys.
		/// </summary>
		private void ReadOutput ( System.IO.StreamReader R, RelayOutput RO )
		{
			uint Id = 0;
			int Ix = 0;
			string Name = string.Empty;

			string [] f = this.NextLine ( R );
			// This default stays in place when the block has no IX line.
			RO.InterlockingIndex = 0x3FF;
			while ( f.Length != 0 && !this.CheckEnd ( f, "RELAYOUTPUT" ) )
			{
				if ( f [ 0 ] == "ID" )
				{
					// Properties cannot be passed by ref in C#, so the value is parsed into a
					// local and then copied. Fields such as Activation are passed to Assign
					// directly.
					this.Assign ( ref Id, f );
					RO.Id = Id;
				}
				else if ( f [ 0 ] == "NAME" )
				{
					this.Assign ( ref Name, f );
					RO.Name = Name;
				}
				else if ( f [ 0 ] == "LOGIC" )
				{
					this.Assign ( ref RO.Activation, f );
				}
				else if ( f [ 0 ] == "OUTPUTSIGNALPERIOD" )
				{
					RO.SignalPeriod = this._Doc.FindOutputSignalPeriod ( f [ 1 ] );
				}
				else if ( f [ 0 ] == "TYPE" )
				{
					this.Assign ( ref RO.Type, f );
				}
				else if ( f [ 0 ] == "CONTROLEXPRESSION" )
				{
					// The raw short-code text is stored first and then expanded in place.
					this.Assign ( ref RO.ControlExpression, f );
					RO.ControlExpression = this.FromShortCodes ( RO.ControlExpression );
				}
				else if ( f [ 0 ] == "IX" )
				{
					this.Assign ( ref Ix, f );
					RO.InterlockingIndex = Ix;
				}
				f = this.NextLine ( R );
			}
		}
		/// <summary>
		/// Reads the relay keys plus the supervision keys, the consumption keys and the limit keys,
		/// up to "END SUPERVISEDVOLTAGEOUTPUT".
		/// </summary>
		private void ReadOutput ( System.IO.StreamReader R, SupervisedVoltageOutput SO )
		{
			uint Id = 0;
			int Ix = 0;
			float Cons = 0;
			string Name = string.Empty;

			string [] f = this.NextLine ( R );
			SO.InterlockingIndex = 0x3FF;
			while ( f.Length != 0 && !this.CheckEnd ( f, "SUPERVISEDVOLTAGEOUTPUT" ) )
			{
				if ( f [ 0 ] == "ID" )
				{
					this.Assign ( ref Id, f );
					SO.Id = Id;
				}
				else if ( f [ 0 ] == "NAME" )
				{
					this.Assign ( ref Name, f );
					SO.Name = Name;
				}
				else if ( f [ 0 ] == "LOGIC" )
				{
					this.Assign ( ref SO.Activation, f );
				}
				else if ( f [ 0 ] == "SUPERVISED" )
				{
					this.Assign ( ref SO.Supervised, f );
				}
				else if ( f [ 0 ] == "SUPERVISIONMODE" )
				{
					// The mode is stored by its enum name, as produced by ToString when writing.
					// Enum.Parse throws on a name it does not know.
					SO.SupervisionMode = (eSupervisionMode)System.Enum.Parse ( typeof ( eSupervisionMode ), f [ 1 ] );
				}
				else if ( f [ 0 ] == "OUTPUTSIGNALPERIOD" )
				{
					SO.SignalPeriod = this._Doc.FindOutputSignalPeriod ( f [ 1 ] );
				}
				else if ( f [ 0 ] == "TYPE" )
				{
					this.Assign ( ref SO.Type, f );
				}
				else if ( f [ 0 ] == "CONTROLEXPRESSION" )
				{
					this.Assign ( ref SO.ControlExpression, f );
					SO.ControlExpression = this.FromShortCodes ( SO.ControlExpression );
				}
				else if ( f [ 0 ] == "IX" )
				{
					this.Assign ( ref Ix, f );
					SO.InterlockingIndex = Ix;
				}
				else if ( f [ 0 ] == "CONSUMPTIONNORMAL" )
				{
					// SO.Id indexes the parent's consumption table, so the ID line must come
					// before the CONSUMPTION lines. WriteOutput emits ID near the top, which keeps
					// this order.
					if ( SO.Parent as ControlUnit != null )
					{
						this.Assign ( ref Cons, f );
						( SO.Parent as ControlUnit ).Consumption.VoltageOutputs [ (int)SO.Id ].QuiescentValue = Cons;
					}
					else if ( SO.Parent as GFBP4583 != null )
					{
						this.Assign ( ref Cons, f );
						( SO.Parent as GFBP4583 ).Consumption.VoltageOutputs [ (int)SO.Id ].QuiescentValue = Cons;
					}
				}
				else if ( f [ 0 ] == "CONSUMPTIONALARM" )
				{
					if ( SO.Parent as ControlUnit != null )
					{
						this.Assign ( ref Cons, f );
						( SO.Parent as ControlUnit ).Consumption.VoltageOutputs [ (int)SO.Id ].ActiveValue = Cons;
					}
					else if ( SO.Parent as GFBP4583 != null )
					{
						this.Assign ( ref Cons, f );
						( SO.Parent as GFBP4583 ).Consumption.VoltageOutputs [ (int)SO.Id ].ActiveValue = Cons;
					}
				}
				else if ( f [ 0 ] == "MAXCURRENT" )
				{
					// The Id local is reused as scratch for the limit values. SO.Id was already
					// assigned, so reusing the local does not change it.
					this.Assign ( ref Id, f );
					SO.MaxCurrent = Id;
				}
				else if ( f [ 0 ] == "MINVOLTAGE" )
				{
					this.Assign ( ref Id, f );
					SO.MinVoltage = Id;
				}
				f = this.NextLine ( R );
			}
		}


		/// <summary>
		/// Each START line's second token selects the reader overload, and i advances once per
		/// block, so the nth block fills Outputs[n]. The loop also stops on any line with fewer
		/// than two tokens.
		/// </summary>
		private void ReadOutputs ( System.IO.StreamReader R, Output [] Outputs )
		{
			string [] f = this.NextLine ( R );
			int i = 0;
			while ( f.Length > 1 && !this.CheckEnd ( f, "OUTPUTS" ) )
			{
				if ( f [ 1 ] == "RELAYOUTPUT" )
				{
					this.ReadOutput ( R, Outputs [ i++ ] as RelayOutput );
				}
				else if ( f [ 1 ] == "SUPERVISEDVOLTAGEOUTPUT" )
				{
					this.ReadOutput ( R, Outputs [ i++ ] as SupervisedVoltageOutput );
				}
				f = this.NextLine ( R );
			}
		}

		#endregion

		#region AlarmPoint

		/// <summary>
		/// Time channels go through WriteEBLObject. The house-alarm key comes from the HausAlarm
		/// member rather than a literal, and ReadAlarmPoint compares against that same member.
		/// </summary>
		private void WriteAlarmPoint ( AlarmPoint AP, string Indent )
		{
			this.WL ( Indent + "START ALARMPOINT" );
			this.WL ( Indent + "\tZONE " + AP.Zone.ToString () );
			this.WL ( Indent + "\tADDRESS " + AP.Address.ToString () );
			this.WriteEBLObject ( Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel );
			this.WriteEBLObject ( Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel );
			this.WriteEBLObject ( Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel );
			this.WL ( Indent + "\tDEPENDENT " + AP.Dependent.ToString () );
			this.WL ( Indent + "\t" + HausAlarm + " " + AP.HausAlarm.ToString () );
			this.WL ( Indent + "\tDELAYED " + AP.Delayed.ToString () );
			this.WL ( Indent + "\tQUIET " + AP.QuietAlarm.ToString () );
			this.WL ( Indent + "\tSOURCE " + AP.AlarmSource.ToString () );
			this.WL ( Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString () );
			this.WL ( Indent + "\tTEXT " + AP.FreeText );
			this.WL ( Indent + "\tFDC " + AP.UsedForFireDoorClosing.ToString () );
			this.WL ( Indent + "END ALARMPOINT" );
		}
		/// <summary>
		/// Main and pre-alarm lists share the element format and differ only in their framing
		/// keyword, which the matching reader checks with CheckEnd.
		/// </summary>
		private void WriteAlarmPoints ( AlarmPoint [] AP, string Indent )
		{
			this.WL ( Indent + "START ALARMPOINTS" );
			foreach ( AlarmPoint a in AP )
			{
				this.WriteAlarmPoint ( a, Indent + "\t" );
			}
			this.WL ( Indent + "END ALARMPOINTS" );
		}
		private void WritePreAlarmPoints ( AlarmPoint [] AP, string Indent )
		{
			this.WL ( Indent + "START PREALARMPOINTS" );
			foreach ( AlarmPoint a in AP )
			{
				this.WriteAlarmPoint ( a, Indent + "\t" );
			}
			this.WL ( Indent + "END PREALARMPOINTS" );
		}

		/// <summary>
		/// Reads until "END ALARMPOINT", a null result or an empty token array. The scratch locals
		/// are reused across keys, and each parsed value is copied onto AP at once.
		/// </summary>
		private void ReadAlarmPoint ( AlarmPoint AP )
		{
			uint Uint = 0;
			string Str = string.Empty;
			bool Bool = false;
			EBLObject t = null;

			for ( string [] p = this.NextLine (); p != null && p.Length != 0 && !this.CheckEnd ( p, "ALARMPOINT" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "ZONE" )
				{
					this.Assign ( ref Uint, p );
					AP.Zone = Uint;
				}
				else if ( p [ 0 ] == "ADDRESS" )
				{
					this.Assign ( ref Uint, p );
					AP.Address = Uint;
				}
				else if ( p [ 0 ] == "ALERTANNUNCIATIONTIMECHANNEL" )
				{
					this.AssignTimeChannel ( ref t, p );
					AP.AlertAnnunciationTimeChannel = t;
				}
				else if ( p [ 0 ] == "DISABLETIMECHANNEL" )
				{
					this.AssignTimeChannel ( ref t, p );
					AP.DisableTimeChannel = t;
				}
				else if ( p [ 0 ] == "TWOUNITDEPENDENTTIMECHANNEL" )
				{
					this.AssignTimeChannel ( ref t, p );
					AP.TwoUnitDependentTimeChannel = t;
				}
				else if ( p [ 0 ] == "DEPENDENT" )
				{
					this.Assign ( ref Bool, p );
					AP.Dependent = Bool;
				}
				else if ( p [ 0 ] == this.HausAlarm )
				{
					this.Assign ( ref Bool, p );
					AP.HausAlarm = Bool;
				}
				else if ( p [ 0 ] == "DELAYED" )
				{
					this.Assign ( ref Bool, p );
					AP.Delayed = Bool;
				}
				else if ( p [ 0 ] == "QUIET" )
				{
					this.Assign ( ref Bool, p );
					AP.QuietAlarm = Bool;
				}
				else if ( p [ 0 ] == "FDC" )
				{
					this.Assign ( ref Bool, p );
					AP.UsedForFireDoorClosing = Bool;
				}
				else if ( p [ 0 ] == "NUMBEROFALARMPOINTS" )
				{
					this.Assign ( ref Uint, p );
					AP.NumberOfAlarmPoints = Uint;
				}
				else if ( p [ 0 ] == "TEXT" )
				{
					this.Assign ( ref Str, p );
					AP.FreeText = Str;
				}
				else if ( p [ 0 ] == "SOURCE" )
				{
					// The alarm source is parsed by enum name, and Enum.Parse throws on an unknown
					// name.
					AP.AlarmSource = (eAlarmSource)System.Enum.Parse ( typeof ( eAlarmSource ), p [ 1 ] );
				}
			}
		}

		/// <summary>
		/// Fills APList in block order and stops once every slot is filled. Because the condition
		/// is tested after NextLine, one more line is always consumed. For example, with two slots
		/// and two blocks, the "END ALARMPOINTS" line is read after the second block, and the loop
		/// then exits because i equals 2.
		/// </summary>
		private void ReadAlarmPoints ( AlarmPoint [] APList )
		{
			int i = 0;
			for ( string [] p = this.NextLine (); i < APList.Length && p != null && p.Length != 0 && !this.CheckEnd ( p, "ALARMPOINTS" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "START" && p [ 1 ] == "ALARMPOINT" )
				{
					this.ReadAlarmPoint ( APList [ i++ ] );
				}
			}
		}
		/// <summary>
		/// Follows the same slot-filling and line-consumption rules as ReadAlarmPoints, framed by
		/// PREALARMPOINTS.
		/// </summary>
		private void ReadPreAlarmPoints ( AlarmPoint [] APList )
		{
			int i = 0;

			for ( string [] p = this.NextLine (); i < APList.Length && p != null && p.Length != 0 && !this.CheckEnd ( p, "PREALARMPOINTS" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "START" && p [ 1 ] == "ALARMPOINT" )
				{
					this.ReadAlarmPoint ( APList [ i++ ] );
				}
			}
		}

		#endregion

		#region ZoneLineAlarmPoint

		/// <summary>
		/// Compared with WriteAlarmPoint, this adds DEPENDENTZONE and omits FDC.
		/// </summary>
		private void WriteZoneLineAlarmPoint ( ZoneLineAlarmPoint AP, string Indent )
		{
			this.WL ( Indent + "START ZONELINEALARMPOINT" );
			this.WL ( Indent + "\tZONE " + AP.Zone.ToString () );
			this.WL ( Indent + "\tADDRESS " + AP.Address.ToString () );
			this.WriteEBLObject ( Indent + "\tALERTANNUNCIATIONTIMECHANNEL ", AP.AlertAnnunciationTimeChannel );
			this.WriteEBLObject ( Indent + "\tDISABLETIMECHANNEL ", AP.DisableTimeChannel );
			this.WriteEBLObject ( Indent + "\tTWOUNITDEPENDENTTIMECHANNEL ", AP.TwoUnitDependentTimeChannel );
			this.WL ( Indent + "\tDEPENDENT " + AP.Dependent.ToString () );
			this.WL ( Indent + "\tDEPENDENTZONE " + AP.DependentZone.ToString () );
			this.WL ( Indent + "\t" + this.HausAlarm + " " + AP.HausAlarm.ToString () );
			this.WL ( Indent + "\tDELAYED " + AP.Delayed.ToString () );
			this.WL ( Indent + "\tQUIET " + AP.QuietAlarm.ToString () );
			this.WL ( Indent + "\tSOURCE " + AP.AlarmSource.ToString () );
			this.WL ( Indent + "\tNUMBEROFALARMPOINTS " + AP.NumberOfAlarmPoints.ToString () );
			this.WL ( Indent + "\tTEXT " + AP.FreeText );
			this.WL ( Indent + "END ZONELINEALARMPOINT" );
		}
		private void WriteZoneLineAlarmPoints ( ZoneLineAlarmPoint [] AP, string Indent )
		{
			this.WL ( Indent + "START ZONELINEALARMPOINTS" );
			foreach ( var o in AP )
			{
				this.WriteZoneLineAlarmPoint ( o, Indent + "\t" );
			}
			this.WL ( Indent + "END ZONELINEALARMPOINTS" );
		}

		/// <summary>
		/// Mirrors ReadAlarmPoint with the zone-line keys, ending at "END ZONELINEALARMPOINT".
		/// </summary>
		private void ReadZoneLineAlarmPoint ( ZoneLineAlarmPoint AP )
		{
			uint Uint = 0;
			string Str = string.Empty;
			bool Bool = false;
			EBLObject t = null;
			for ( string [] p = this.NextLine (); p != null && p.Length != 0 && !this.CheckEnd ( p, "ZONELINEALARMPOINT" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "ZONE" )
				{
					this.Assign ( ref Uint, p );
					AP.Zone = Uint;
				}
				else if ( p [ 0 ] == "ADDRESS" )
				{
					this.Assign ( ref Uint, p );
					AP.Address = Uint;
				}
				else if ( p [ 0 ] == "ALERTANNUNCIATIONTIMECHANNEL" )
				{
					this.AssignTimeChannel ( ref t, p );
					AP.AlertAnnunciationTimeChannel = t;
				}
				else if ( p [ 0 ] == "DISABLETIMECHANNEL" )
				{
					this.AssignTimeChannel ( ref t, p );
					AP.DisableTimeChannel = t;
				}
				else if ( p [ 0 ] == "TWOUNITDEPENDENTTIMECHANNEL" )
				{
					this.AssignTimeChannel ( ref t, p );
					AP.TwoUnitDependentTimeChannel = t;
				}
				else if ( p [ 0 ] == "DEPENDENT" )
				{
					this.Assign ( ref Bool, p );
					AP.Dependent = Bool;
				}
				else if ( p [ 0 ] == "DEPENDENTZONE" )
				{
					this.Assign ( ref Uint, p );
					AP.DependentZone = Uint;
				}
				else if ( p [ 0 ] == this.HausAlarm )
				{
					this.Assign ( ref Bool, p );
					AP.HausAlarm = Bool;
				}
				else if ( p [ 0 ] == "DELAYED" )
				{
					this.Assign ( ref Bool, p );
					AP.Delayed = Bool;
				}
				else if ( p [ 0 ] == "QUIET" )
				{
					this.Assign ( ref Bool, p );
					AP.QuietAlarm = Bool;
				}
				else if ( p [ 0 ] == "SOURCE" )
				{
					AP.AlarmSource = (eAlarmSource)System.Enum.Parse ( typeof ( eAlarmSource ), p [ 1 ] );
				}
				else if ( p [ 0 ] == "NUMBEROFALARMPOINTS" )
				{
					this.Assign ( ref Uint, p );
					AP.NumberOfAlarmPoints = Uint;
				}
				else if ( p [ 0 ] == "TEXT" )
				{
					this.Assign ( ref Str, p );
					AP.FreeText = Str;
				}
			}

		}
		/// <summary>
		/// Fills APList by block order with the same bound and extra-line behaviour as
		/// ReadAlarmPoints.
		/// </summary>
		private void ReadZoneLineAlarmPoints ( ZoneLineAlarmPoint [] APList )
		{
			int i = 0;
			for ( string [] p = this.NextLine (); i < APList.Length && p != null && p.Length != 0 && !this.CheckEnd ( p, "ZONELINEALARMPOINTS" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "START" && p [ 1 ] == "ZONELINEALARMPOINT" )
				{
					this.ReadZoneLineAlarmPoint ( APList [ i++ ] );
				}
			}
		}

		#endregion

		#region AlgorithmData

		/// <summary>
		/// Algorithms and the time channel are written by name. LEARNING is emitted only for
		/// AdvancedAlgorithmData.
		/// </summary>
		private void WriteAlgorithmData ( AlgorithmData AD, string Indent )
		{
			this.WL ( Indent + "START ALGDAT" );
			this.WL ( Indent + "\tREGALG " + AD.RegularAlgorithm.Name );
			this.WL ( Indent + "\tALTALG " + AD.AlternativeAlgorithm.Name );
			this.WL ( Indent + "\tALTALGTC " + AD.AlternativeAlgorithmTimeChannel.Name );
			if ( AD as AdvancedAlgorithmData != null )
			{
				this.WL ( Indent + "\tLEARNING " + ( AD as AdvancedAlgorithmData ).LearningMode.ToString () );
			}
			this.WL ( Indent + "END ALGDAT" );
		}

		/// <summary>
		/// AlgorithmType and LoopUnitType are passed through to AssignAlgorithm so it can resolve
		/// the REGALG and ALTALG names.
		/// </summary>
		private void ReadAlgorithmData ( AlgorithmData AD, uint AlgorithmType, uint LoopUnitType )
		{
			for ( string [] p = this.NextLine (); p != null && p.Length != 0 && !this.CheckEnd ( p, "ALGDAT" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "REGALG" )
				{
					this.AssignAlgorithm ( ref AD.RegularAlgorithm, p, AlgorithmType, LoopUnitType );
				}
				else if ( p [ 0 ] == "ALTALG" )
				{
					this.AssignAlgorithm ( ref AD.AlternativeAlgorithm, p, AlgorithmType, LoopUnitType );
				}
				else if ( p [ 0 ] == "ALTALGTC" )
				{
					this.AssignTimeChannel ( ref AD.AlternativeAlgorithmTimeChannel, p );
				}
				else if ( p [ 0 ] == "LEARNING" )
				{
					// LEARNING is only written for AdvancedAlgorithmData, so in files produced by
					// WriteAlgorithmData this cast matches the object being filled.
					this.Assign ( ref ( AD as AdvancedAlgorithmData ).LearningMode, p );
				}
			}
		}

		private void WriteAlgorithmDataList ( AlgorithmData [] ADList, string Indent )
		{
			this.WL ( Indent + "START ALGORITHMDATALIST" );
			foreach ( AlgorithmData o in ADList )
			{
				// Both indents consist of tabs, so prefixing gives the same result as appending.
				this.WriteAlgorithmData ( o, "\t" + Indent );
			}
			this.WL ( Indent + "END ALGORITHMDATALIST" );
		}

		/// <summary>
		/// The nth ALGDAT block fills AD[n]. The loop ends at "END ALGORITHMDATALIST" or at a line
		/// with fewer than two tokens.
		/// </summary>
		private void ReadAlgorithmDataList ( AlgorithmData [] AD, uint AlgorithmType, uint LoopUnitType )
		{
			string [] p = this.NextLine ();
			int i = 0;
			for ( ; p != null && p.Length > 1 && !this.CheckEnd ( p, "ALGORITHMDATALIST" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "START" && p [ 1 ] == "ALGDAT" )
				{
					this.ReadAlgorithmData ( AD [ i++ ], AlgorithmType, LoopUnitType );
				}
			}
		}
		/// <summary>
		/// The first block is read with algorithm type 0 and the second with type 1. When
		/// Functionality is 2, both blocks use type 2. The loop unit type is 4 in every case. Any
		/// block after the second is also read into AD[1], because i stays at 1.
		/// </summary>
		private void ReadAlgorithmDataListForMultiSensor ( AlgorithmData [] AD, uint Functionality )
		{
			string [] p = this.NextLine ();
			int i = 0;
			for ( ; p != null && p.Length > 1 && !this.CheckEnd ( p, "ALGORITHMDATALIST" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "START" && p [ 1 ] == "ALGDAT" )
				{
					if ( i == 0 )
					{
						if ( Functionality == 2u )
						{
							this.ReadAlgorithmData ( AD [ 0 ], 2u, 4u );
						}
						else
						{
							this.ReadAlgorithmData ( AD [ 0 ], 0u, 4u );
						}
						i = 1;
					}
					else if ( i == 1 )
					{
						if ( Functionality == 2u )
						{
							this.ReadAlgorithmData ( AD [ 1 ], 2u, 4u );
						}
						else
						{
							this.ReadAlgorithmData ( AD [ 1 ], 1u, 4u );
						}
					}
				}
			}
		}

		#endregion

		#region NationalHoliday

		private void WriteNationalHoliday ( NationalHoliday NH, string Indent )
		{
			this.WL ( Indent + "START NATIONALHOLIDAY" );
			this.WL ( Indent + "\tID " + NH.Id.ToString () );
			// The invariant "yyyy-MM-dd" format matches the ParseExact call in
			// ReadNationalHoliday, so the date round-trips whatever the current culture is.
			this.WL ( Indent + "\tDATE " + NH.Date.ToString ( "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture ) );
			this.WL ( Indent + "\tRECURRING " + NH.Recurring.ToString () );
			this.WL ( Indent + "\tCOMMENT " + NH.Comment );
			this.WL ( Indent + "END NATIONALHOLIDAY" );
		}

		/// <summary>
		/// Writes the document's holiday list as a top-level block, with each holiday indented one
		/// tab.
		/// </summary>
		private void WriteNationalHolidays ()
		{
			this.WL ( "START NATIONALHOLIDAYS" );
			foreach ( NationalHoliday nh in this._Doc.NationalHolidays )
			{
				this.WriteNationalHoliday ( nh, "\t" );
			}
			this.WL ( "END NATIONALHOLIDAYS" );
		}

		/// <summary>
		/// Reads key lines until "END NATIONALHOLIDAY" or an empty token array.
		/// </summary>
		private void ReadNationalHoliday ( ref NationalHoliday NH )
		{
			uint Uint = 0;
			string Str = string.Empty;
			bool Bool = false;
			for ( string [] p = this.NextLine (); p.Length > 0 && !this.CheckEnd ( p, "NATIONALHOLIDAY" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "ID" )
				{
					this.Assign ( ref Uint, p );
					NH.Id = Uint;
				}
				else if ( p [ 0 ] == "NAME" )
				{
					this.Assign ( ref Str, p );
					NH.Name = Str;
				}
				else if ( p [ 0 ] == "DATE" )
				{
					// A DATE line with no value leaves Date unchanged.
					if ( p.Length > 1 )
					{
						try
						{
							NH.Date = DateTime.ParseExact ( p [ 1 ], "yyyy-MM-dd", CultureInfo.InvariantCulture );
						}
						catch ( FormatException ex )
						{
							// A date that does not match "yyyy-MM-dd" falls back to the current
							// time and replaces Comment with a note. WriteNationalHoliday emits
							// COMMENT after DATE, so a stored comment that follows will overwrite
							// this note.
							NH.Date = DateTime.Now;
							NH.Comment = ex.Message + ". Date has been set to current date";
						}
					}
				}
				else if ( p [ 0 ] == "RECURRING" )
				{
					this.Assign ( ref Bool, p );
					NH.Recurring = Bool;
				}
				else if ( p [ 0 ] == "COMMENT" )
				{
					this.Assign ( ref Str, p );
					NH.Comment = Str;
				}
			}
		}
		/// <summary>
		/// Each "START NATIONALHOLIDAY" block creates a new holiday bound to _System. The holiday
		/// is filled from the following lines and then registered with the document through
		/// AddSerializing. The loop stops at "END NATIONALHOLIDAYS" or at any line with fewer than
		/// two tokens.
		/// </summary>
		private void ReadNationalHolidays ()
		{
			for ( string [] p = this.NextLine (); p.Length > 1 && !this.CheckEnd ( p, "NATIONALHOLIDAYS" ); p = this.NextLine () )
			{
				if ( p [ 0 ] == "START" && p [ 1 ] == "NATIONALHOLIDAY" )
				{
					NationalHoliday nh = new NationalHoliday ( this._System );
					this.ReadNationalHoliday ( ref nh );
					this._Doc.AddSerializing ( this, nh );
				}
			}
		}

		#endregion


		#endregion

	}

}
