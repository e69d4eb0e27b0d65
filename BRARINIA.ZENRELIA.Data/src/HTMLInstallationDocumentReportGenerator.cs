/*
 * Writes an installation report for one IDocument as an HTML file. CreateReport opens the file,
 * stores the document in _Document and writes the sections in a fixed order: system-wide settings,
 * signal periods, time channels, alarm points, zone dependencies and groups, output groups, and
 * then, for each control unit, its inputs, outputs, loops, boards and interlocking combinations.
 * Each loop goes through HTMLDocumentLoop, which picks units by type number and by class and hands
 * each one to a helper for its device kind. Row helpers return cell strings that the callers wrap
 * in rows, while list helpers write whole tables to the shared HTMLStreamWriter; the array and
 * List overloads copy into an ArrayList so that one writer serves each kind of list. Several
 * helpers read _Document, so it must be set before they run.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;


using static BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.IO;
using Resources = BRARINIA.ZENRELIA.Resources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.DotNetResources;
using Dalrinor = BRARINIA.ZENRELIA.Data.Units.Dalrinor;

namespace BRARINIA.ZENRELIA.Data
{
	/// <summary>
	/// Generates a HTML-documentation of the system.
	/// </summary>
    public class HTMLInstallationDocumentReportGenerator : IReportGenerator
	{
		#region Fields

		/// <summary>
		/// CreateReport sets this before any section is written. It is then read by NotEBLOne,
		/// HTMLDocumentControlUnitSummary, HTMLDocumentControlGroups (through Document) and the
		/// time-channel and DET-line code, which take their counts from it. Only NotEBLOne checks
		/// it for null; the other readers use it directly, so calling them with no document set
		/// fails on the first member they read.
		/// </summary>
		private IDocument _Document;

		#endregion

		/// <summary>
		/// The document that is being documented.
		/// </summary>
		public IDocument Document
		{
			get
			{
				return _Document;
			}
			set
			{
				// Assigning here has the same effect as the assignment in CreateReport.
				// CreateReport replaces this value with its own argument at the start of every
				// run.
				_Document = value;
			}
		}

		/// <summary>
		/// Is the Document something other than the old EBL1 document?
		/// </summary>
		public bool NotEBLOne
		{
			get
			{
				// With no document set, the report acts as if it is not EBL1 and includes the
				// sections that are shown only for newer documents.
				if (_Document == null)
				{
					return true;
				}
				// EBL1 is the only document type that leaves out the network, door-switch,
				// silence-buzzer and redundant TLON rows, and the per-unit display unit, expansion
				// board and I/O matrix board sections. Every other document type gets all of them.
				return (_Document.DocumentType != eDocumentType.EBLOne);
			}
		}

		#region Private Methods

		/// <summary>
		/// Returns the cells of one interlocking row without the enclosing TR. CreateReport wraps
		/// the result in TR, so its nine cells sit under the nine headers written there. Name and
		/// Text are inserted as they are, and FaultDetectionTime is written in its default string
		/// form.
		/// </summary>
		private string HTMLDocumentInterlockingCombination(
			InterlockingCombination I)
		{
			// Area and point are padded to two digits, so 3 and 7 come out as "03/07". A missing
			// input or output leaves its cell empty instead of failing.
			return string.Format("<td>{0:00}/{1:00}</td>" +
				"<td>{2}</td><td>{3}</td><td>{4}</td>" +
				"<td>{5}</td><td>{6}</td><td>{7}</td>" +
				"<td>{8}</td><td>{9}</td>",
				I.Area, I.Point, I.Name, 
				I.SelectedInput?.Name ?? string.Empty,
				I.SelectedOutput?.Name ?? string.Empty,
				HTMLYesNo(I.LatchingOutput),
				HTMLYesNo(I.Fault), I.FaultDetectionTime,
				HTMLYesNo(I.ActivateBuzzer), I.Text);
		}

		/// <summary>
		/// Returns six cells, not a whole row. Most callers put the unit's technical address cell
		/// in front and wrap the result in TR, giving seven cells. Some callers add more after it,
		/// such as the smoke detector disable time channel or the CO flag. The zone address cell is
		/// the alarm point's own ToString. AP must not be null, because its flags are read
		/// directly.
		/// </summary>
		private string HTMLDocumentAlarmPoint(AlarmPoint AP)
		{
			// The time channel columns are empty when the channel is null, so rows keep a fixed
			// width of six cells.
			return "<td>" + AP +
				"</td><td>" + HTMLYesNo(AP.QuietAlarm) +
				"</td><td>" + HTMLYesNo(AP.Delayed) +
				"</td><td>" + (AP.AlertAnnunciationTimeChannel != null ? 
								AP.AlertAnnunciationTimeChannel.ToString() : string.Empty) +
				"</td><td>" + (AP.DisableTimeChannel != null ? 
								AP.DisableTimeChannel.ToString() : string.Empty) +
				"</td><td>" + (AP.TwoUnitDependentTimeChannel != null ? 
								AP.TwoUnitDependentTimeChannel.ToString() : string.Empty) + "</td>";
		}

		/// <summary>
		/// Reduced two-cell form used for the MCP3333 table: the zone address and the
		/// alert-annunciation time channel, with the channel cell left empty when it is null.
		/// </summary>
		private string HTMLDocumentAlarmPointMCP3333(AlarmPoint AP)
		{
			return "<TD>" + AP +
				"</TD><TD>" + (AP.AlertAnnunciationTimeChannel != null ? 
					AP.AlertAnnunciationTimeChannel.ToString() : string.Empty) + "</TD>";
		}

		/// <summary>
		/// Builds the six detail cells of one DET line: zone, delayed flag, alert-annunciation time
		/// channel, two-unit dependent time channel, disable time channel and the short-circuit
		/// flag passed in by the caller. Unlike HTMLDocumentAlarmPoint, it calls ToString on the
		/// alert-annunciation and disable time channels, so both must be non-null on every DET
		/// alarm point that reaches here.
		/// </summary>
		private string HTMLDocumentZoneLineAlarmPoint(
			ZoneLineAlarmPoint AP, bool fAlarmAtShortCircuit)
		{
			// The zone is padded to three digits, so 5 becomes "005".
			return string.Format("<td>{0:000}</td><td>{1}</td>" +
				"<td>{2:00}</td><td>{3}</td><td>{4}</td>" +
				"<td>{5}</td>", AP.Zone, HTMLYesNo(AP.Delayed),
				AP.AlertAnnunciationTimeChannel.ToString(), 
				AP.TwoUnitDependentTimeChannel, 
				AP.DisableTimeChannel.ToString(), HTMLYesNo(fAlarmAtShortCircuit));
		}

		/// <summary>
		/// Used for NotUsed DET lines so their rows stay as wide as the rest. An n of zero or less
		/// gives an empty string, because the loop body never runs. An n of 3 gives three empty TD
		/// cells in a row.
		/// </summary>
		private string HTMLEmptyColumns(int n)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < n; i++)
			{
				sb.Append("<TD></TD>");
			}
			return sb.ToString();
		}

		/// <summary>
		/// The 'as' test decides the branch: only AdvancedAlgorithmData gets a learning-mode value.
		/// AD must not be null, because a null value fails the test, takes the first branch and
		/// fails on its first member read. The three shared cells are the default string form of
		/// each value.
		/// </summary>
		private string HTMLDocumentAlgorithmData(
			AlgorithmData AD)
		{
			// Both branches give four cells. Plain algorithm data gets an empty learning-mode
			// cell, so rows of both kinds line up under one header.
			AdvancedAlgorithmData AAD = AD as AdvancedAlgorithmData;
			if (AAD == null)
			{
				return "<TD>" + AD.RegularAlgorithm + "</TD>" +
					"<TD>" + AD.AlternativeAlgorithm + "</TD>" +
					"<TD>" + AD.AlternativeAlgorithmTimeChannel + "</TD>" +
					"<TD></TD>";
			}
			else
			{
				return "<TD>" + AD.RegularAlgorithm + "</TD>" +
					"<TD>" + AD.AlternativeAlgorithm + "</TD>" +
					"<TD>" + AD.AlternativeAlgorithmTimeChannel + "</TD>" +
					"<TD>" + HTMLYesNo(AAD.LearningMode) + "</TD>";
			}
		}

		/// <summary>
		/// Produces five cells in the order name, id, type description, logic text and signal
		/// period. The caller supplies the logic text, so each output kind can describe its
		/// Activation flag in its own words while sharing the cell layout.
		/// </summary>
		private string HTMLDocumentOutput(
			Output O, 
			string ActivationDescr)
		{
			return "<TD>" + O.Name + "</TD>" +
				"<TD>" + O.Id + "</TD>" +
				"<TD>" + O.OutputTypeDescription + "</TD>" +
				"<TD>" + ActivationDescr + "</TD>" +
				"<TD>" + O.SignalPeriod + "</TD>";
		}

		/// <summary>
		/// Overloads are chosen by the static type of the argument, so this version runs only when
		/// the caller's expression is typed SupervisedVoltageOutput.
		/// </summary>
		private string HTMLDocumentOutput(SupervisedVoltageOutput O)
		{
			// For supervised voltage outputs, Activation true is described as normally low
			// resistance.
			if (O.Activation == true)
			{
				return HTMLDocumentOutput(O, 
					BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyLowResistance);
			}
			else 
			{
				return HTMLDocumentOutput(O,
					BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyHighResistance);
			}
		}

		/// <summary>
		/// Same pattern for relay outputs. Only the wording of the two Activation states differs
		/// from the supervised voltage case; both hand the cells to the five-cell overload.
		/// </summary>
		private string HTMLDocumentOutput(RelayOutput O)
		{
			// For relay outputs, Activation true is described as normally open.
			if (O.Activation == true)
			{
				return HTMLDocumentOutput(O,
					BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyOpen);
			}
			else 
			{
				return HTMLDocumentOutput(O,
					BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyClosed);
			}
		}

		/// <summary>
		/// Writes the Miscellaneous table for one control unit as nine property/value rows through
		/// the HTMLStreamWriter table helpers, which are closed with OS.End. The zone and alarm
		/// point counts come from _Document, not from cu, so _Document must already be the document
		/// that cu belongs to.
		/// </summary>
		private void HTMLDocumentControlUnitSummary(
			HTMLStreamWriter OS,
			ControlUnit cu)
		{
			OS.H3(Resources.INSTDOC_Miscellaneous);
			OS.Table(Resources.INSTDOC_Property,
				Resources.INSTDOC_Value);
			OS.TableRow(
				Resources.GENERAL_ControlUnitNumber, 
				cu.Id.ToString());
			OS.TableRow(
				Resources.GENERAL_Name,
				cu.Name);
			OS.TableRow(
				Resources.NumberOfZones,
				_Document.CountNumberOfZones(cu).ToString());
            OS.TableRow(
				Resources.NumberOfAlarmPoints,
				_Document.CountNumberOfAlarmPoints(cu).ToString());
			OS.TableRow(
				Resources.MMIBoard,
                HTMLYesNo(cu.MMI));
			OS.TableRow(
				Resources.Printer,
				HTMLYesNo(cu.Printer));
			OS.TableRow(
				Resources.ConfiguredNumberOfAlarmPoints,
				cu.NumberOfProgrammedLoopUnits.ToString());
			OS.TableRow(
				Resources.SuppressBuzzerDuringFault,
				HTMLYesNo(cu.SuppressBuzzerDuringFault));
			// Every '&' is removed from this label before it is written. A resource text such as
			// 'Use &pre-warning' therefore appears as 'Use pre-warning'. The other labels are
			// written unchanged.
			OS.TableRow(
				Resources.UsePrewarning.Replace("&", string.Empty),
				HTMLYesNo(cu.UsePreWarning));
			OS.End();
		}

		private void HTMLDocumentTwoZoneDependency(
			HTMLStreamWriter OS,
			EBLSystem system)
		{
			OS.H2(Resources.INSTDOC_HeaderTwoZoneDependency);
			OS.Table(Resources.GENERAL_NumberShort, Resources.GENERAL_Zones);
			// Exactly ten two-zone dependencies are listed. TwoZoneDependencies must hold at least
			// ten entries.
			for (int i = 1; i <= 10; i++)
			{
				// Row numbers are 1-based for the reader and the list index is 0-based, so row 1
				// shows entry 0 and row 10 shows entry 9. The entry is passed to TableRow as the
				// second cell without any formatting here.
				OS.TableRow(i.ToString(), system.TwoZoneDependencies[i - 1]);
			}
			OS.End();
		}
		private void HTMLDocumentZoneGroups(HTMLStreamWriter OS,
			EBLSystem system)
		{
			OS.H2(Resources.FormTitleZoneGroups);
			OS.Table(Resources.GENERAL_NumberShort, Resources.ZonesAndAlarmPoints);
			// Zone groups are numbered from 1, while ZoneGroups is zero-based.
			for (int i = 1; i <= Instance.NumberOfZoneGroups; i++)
			{
				// Each row shows only the Zones member of a group: row i gets the zones of
				// ZoneGroups[i - 1]. The count comes from Instance.NumberOfZoneGroups, not from
				// the length of ZoneGroups, so ZoneGroups must hold at least that many entries.
				OS.TableRow(i.ToString(), system.ZoneGroups[i - 1].Zones);
			}
			OS.End();
		}

		private void HTMLDocumentControlGroups(HTMLStreamWriter OS)
		{
		    OS.H2(Resources.OutputGroups);
			OS.Table(Resources.INSTDOC_Id, Resources.INSTDOC_Name,
				Resources.INSTDOC_ControlExpression);
            // Reads through the Document property, which returns the same _Document field that
            // CreateReport set. Each group gives one row of id, name and the stored control
            // expression. With no output groups, the table has only its header row.
            foreach(OutputGroup g in Document.OutputGroups)
			{
				OS.TableRow(g.Id.ToString(), g.Name, g.ControlExpression);
			}
			OS.End();
		}

		/// <summary>
		/// Writes the Header text, then a twelve-column table with one row per Input, using the
		/// HTMLStreamWriter table helpers. Every branch below passes exactly twelve values so that
		/// rows line up under the twelve headers. foreach casts each element to Input, so an
		/// ArrayList holding anything else throws. The array and List overloads copy into an
		/// ArrayList and call this one.
		/// </summary>
		private void HTMLDocumentInputList(
			HTMLStreamWriter OS,
			string Header,
			ArrayList Inputs)
		{
			// The two logic texts are looked up once, before the loop, and reused for every row.
			string normallyOpen = ResManager.INPUT_NormallyOpen;
			string normallyClosed = ResManager.INPUT_NormallyClosed;
			OS.WriteLine(Header);
			OS.Table(ResManager.INSTDOC_Input, ResManager.INSTDOC_Type, ResManager.INSTDOC_Logic, 
				ResManager.INSTDOC_ZoneAddress, ResManager.INSTDOC_TextExtTimechannelExtFault,
				ResManager.INSTDOC_TwoUnitDependent, ResManager.INSTDOC_DisableTimeChannel, 
				ResManager.INSTDOC_AlertAnnunciationTimeChannel, ResManager.INSTDOC_Supervised,
				Resources.ShowOnMainScreen, Resources.Latched, Resources.InterlockingBuzzer);
			int i = 0;
			foreach (Input input in Inputs)
			{
                string normallyActivationDescr;
                // Activation false is shown as normally closed and true as normally open. The
                // output lists further down use the same mapping for their own Activation flag.
                if (input.Activation == false)
				    normallyActivationDescr = normallyClosed;
                else
                    normallyActivationDescr = normallyOpen;

				string Supervised = string.Empty;
                // Only supervised inputs fill the supervised column. All others leave it empty.
                if (input is SupervisedInput)
                {
                    SupervisedInput supInput = (SupervisedInput)input;
                    Supervised = HTMLYesNo(supInput.Supervised);
                }
                // Each trigger type adds its own text to the shared column. The trigger is cast
                // with "as", so if the trigger does not match the input type, the dereference
                // fails.
                if (input.Type.Id == 6)
				{
					ExternalTimeChannel ETC = input.Trigger as ExternalTimeChannel;
					OS.TableRow(input.Name, input.TypeDescription,
						normallyActivationDescr, string.Empty, ETC.Name,
						string.Empty, string.Empty, string.Empty, Supervised,
						string.Empty, string.Empty, string.Empty);
				}
				else if (input.Type.Id == 34)
				{
					// This branch needs no cast. The Name of the base Trigger goes into the text
					// column, so a trigger of any kind works here, but Trigger must not be null.
					OS.TableRow(input.Name, input.TypeDescription, normallyActivationDescr,
						string.Empty, input.Trigger.Name,string.Empty, string.Empty, string.Empty,
						Supervised, string.Empty, string.Empty, string.Empty);					
				}
				else if (input.Type.Id == 9)
				{
					// An external fault is shown as "[id] text", with the id padded to two digits,
					// for example "[04] Pump".
					ExternalFault extfault = input.Trigger as ExternalFault;
					OS.TableRow(input.Name, input.TypeDescription, normallyActivationDescr,
						string.Empty, string.Format("[{0:00}] {1}", extfault.Id, extfault.Text),
						string.Empty, string.Empty, string.Empty, Supervised,
						string.Empty, string.Empty, string.Empty);
				}
				else if (input.Type.Id == 28)
				{
					TechnicalWarning TW = input.Trigger as TechnicalWarning;
					// The only branch that fills the last three columns, from the technical
					// warning's own flags. Its id is padded in the same way as an external
					// fault's, so id 7 with the text 'Door' gives '[07] Door'.
					OS.TableRow(input.Name, input.TypeDescription, normallyActivationDescr,
						string.Empty, string.Format("[{0:00}] {1}", TW.Id, TW.Text),
						string.Empty, string.Empty, string.Empty, Supervised, 
						HTMLYesNo(TW.DisplayOnMainScreen),
						HTMLYesNo(TW.Latched), HTMLYesNo(TW.Buzzer));
				}
				else if (input.Type.Id == 7)
				{
					// For an alarm point input, the zone address, free text, dependency and time
					// channels are filled.
					AlarmPoint AP = input.Trigger as AlarmPoint;
					OS.TableRow(input.Name, input.TypeDescription,
						normallyActivationDescr, AP, AP.FreeText,
						HTMLYesNo(AP.Dependent), AP.DisableTimeChannel, 
						AP.AlertAnnunciationTimeChannel,
						Supervised, string.Empty, string.Empty, string.Empty);
				}
				else if (input.Type.Id == 16 || input.Type.Id == 29)
				{ // Zone - Zone line (16) or Zone Line Alarm Point (29)
					ZoneLineAlarmPoint ZLAP =
						input.Trigger as ZoneLineAlarmPoint;
					// A zone-line alarm point fills the same columns as the type 7 branch, and its
					// default ToString gives the zone address cell. This table has no
					// short-circuit column; that setting appears only in the fifteen-column
					// variant.
					OS.TableRow(input.Name, input.TypeDescription, 
						normallyActivationDescr, ZLAP, 
						ZLAP.FreeText, HTMLYesNo(ZLAP.Dependent), 
						ZLAP.DisableTimeChannel, 
						ZLAP.AlertAnnunciationTimeChannel, Supervised,
						string.Empty, string.Empty, string.Empty);
				}
				else if (input.Type.Id == 14)
				{
					AlarmPoint AP = input.Trigger as AlarmPoint;
					// Type 14 shows only the alarm point's zone address. The text, dependency and
					// time-channel columns stay empty.
					OS.TableRow(input.Name, input.TypeDescription,
						normallyActivationDescr, AP, string.Empty,
						string.Empty, string.Empty, string.Empty,
						Supervised, string.Empty, string.Empty, string.Empty);
				}
				else
				{
					// Any other type id lands here. The row shows only name, type, logic and the
					// supervised flag, and the trigger is not read at all.
					OS.TableRow(input.Name, input.TypeDescription,
						normallyActivationDescr, string.Empty, string.Empty,
						string.Empty, string.Empty, string.Empty, Supervised,
						string.Empty, string.Empty, string.Empty);
				}
				i++;
			}
			OS.End();
		}

        /// <summary>
        /// Writes a ten-column table for the key inputs of a Dalrinor key LED unit. Compared with
        /// the twelve-column list, it puts Latched and AutomaticLED right after Logic and has no
        /// supervised, main-screen, warning-latched or buzzer columns. Type 28 has no branch of its
        /// own here and falls into the last branch. The trigger branches follow those of the
        /// twelve-column list, with the same 'as' casts.
        /// </summary>
        private void HTMLDocumentDalrinorKeyInputList(
            HTMLStreamWriter OS,
            string Header,
            Dalrinor.KeyInput[] Inputs)
        {
            // The logic texts here come from Resources rather than ResManager, unlike the two
            // ResManager-based input lists.
            string normallyOpen = Resources.INPUT_NormallyOpen;
            string normallyClosed = Resources.INPUT_NormallyClosed;
            OS.WriteLine(Header);
            OS.Table(Resources.INSTDOC_Input, Resources.INSTDOC_Type, Resources.INSTDOC_Logic,
                Resources.Latched, Resources.AutomaticLED,
                Resources.INSTDOC_ZoneAddress, Resources.INSTDOC_TextExtTimechannelExtFault,
                Resources.INSTDOC_TwoUnitDependent, Resources.INSTDOC_DisableTimeChannel,
                Resources.INSTDOC_AlertAnnunciationTimeChannel);
            int i = 0;
            foreach (Dalrinor.KeyInput keyInput in Inputs)
            {
                string normallyActivationDescr;
                if (keyInput.Activation == false)
                    normallyActivationDescr = normallyClosed;
                else
                    normallyActivationDescr = normallyOpen;

                if (keyInput.Type.Id == 34)
                {
                    // Every branch writes the Lathced and AutomaticLED values of the key input
                    // itself in the fourth and fifth cells, whatever its trigger is.
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription, normallyActivationDescr,
                        HTMLYesNo(keyInput.Lathced), HTMLYesNo(keyInput.AutomaticLED), 
                        string.Empty, keyInput.Trigger.Name, string.Empty, string.Empty, string.Empty);
                }
                else if (keyInput.Type.Id == 6)
                {
                    ExternalTimeChannel ETC = keyInput.Trigger as ExternalTimeChannel;
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription,
                        normallyActivationDescr, HTMLYesNo(keyInput.Lathced),
                        HTMLYesNo(keyInput.AutomaticLED), string.Empty, ETC.Name,
                        string.Empty, string.Empty, string.Empty);
                }
                else if (keyInput.Type.Id == 9)
                {
                    ExternalFault extfault = keyInput.Trigger as ExternalFault;
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription, normallyActivationDescr,
                        HTMLYesNo(keyInput.Lathced), HTMLYesNo(keyInput.AutomaticLED), 
                        string.Empty, string.Format("[{0:00}] {1}", extfault.Id, extfault.Text),
                        string.Empty, string.Empty, string.Empty);
                }
                else if (keyInput.Type.Id == 7)
                {
                    AlarmPoint AP = keyInput.Trigger as AlarmPoint;
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription,
                        normallyActivationDescr, HTMLYesNo(keyInput.Lathced), 
                        HTMLYesNo(keyInput.AutomaticLED), AP, AP.FreeText,
                        HTMLYesNo(AP.Dependent), AP.DisableTimeChannel,
                        AP.AlertAnnunciationTimeChannel);
                }
                else if (keyInput.Type.Id == 16 || keyInput.Type.Id == 29)
                { // Zone - Zone line (16) or Zone Line Alarm Point (29)
                    ZoneLineAlarmPoint ZLAP =
                        keyInput.Trigger as ZoneLineAlarmPoint;
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription,
                        normallyActivationDescr, HTMLYesNo(keyInput.Lathced), 
                        HTMLYesNo(keyInput.AutomaticLED), ZLAP, 
                        ZLAP.FreeText, HTMLYesNo(ZLAP.Dependent),
                        ZLAP.DisableTimeChannel,
                        ZLAP.AlertAnnunciationTimeChannel);
                }
                else if (keyInput.Type.Id == 14)
                {
                    AlarmPoint AP = keyInput.Trigger as AlarmPoint;
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription,
                        normallyActivationDescr, HTMLYesNo(keyInput.Lathced),
                        HTMLYesNo(keyInput.AutomaticLED), AP, string.Empty,
                        string.Empty, string.Empty, string.Empty);
                }
                else
                {
                    OS.TableRow(keyInput.Name, keyInput.TypeDescription,
                        normallyActivationDescr, HTMLYesNo(keyInput.Lathced),
                        HTMLYesNo(keyInput.AutomaticLED), string.Empty, string.Empty,
                        string.Empty, string.Empty, string.Empty);
                }
                i++;
            }
            OS.End();
        }

		/// <summary>
		/// Turns a flag into the localised Yes or No text. The Yes/No cells in this report go
		/// through here, so changing the wording here changes all of them.
		/// </summary>
		private string HTMLYesNo(bool f)
		{
			if (f == false)
			{
				return Resources.INSTDOC_No;
			}
			else
			{
				return Resources.INSTDOC_Yes;
			}
		}

		/// <summary>
		/// Fifteen-column input list for boards whose inputs carry a short-circuit setting.
		/// AlarmAtShortCircuit runs parallel to Inputs and is read only at the position of each
		/// zone-line input. For example, if the third input is a zone line, AlarmAtShortCircuit[2]
		/// decides its cell. Unlike the twelve-column list, this one writes raw TABLE and TR markup
		/// with string.Format and closes the table itself.
		/// </summary>
		private void HTMLDocumentInputList(
			HTMLStreamWriter OS,
			string Header,
			ArrayList Inputs,
			bool[] AlarmAtShortCircuit)
		{
			string normallyOpen = ResManager.INPUT_NormallyOpen;
			string normallyClosed = ResManager.INPUT_NormallyClosed;
			OS.WriteLine(Header);
			OS.WriteLine("<TABLE>");
			// The header order differs from the twelve-column list: Delayed follows the zone
			// address, and the alert-annunciation channel comes before the two-unit dependent and
			// disable channels. Each row below has to keep to this order.
			OS.WriteLine("   <TR>" + 
				"<TH>" + ResManager.INSTDOC_Input + "</TH>" +
				"<TH>" + ResManager.INSTDOC_Type + "</TH>" +
				"<TH>" + ResManager.INSTDOC_Logic + "</TH>" +
				"<TH>" + ResManager.INSTDOC_ZoneAddress + "</TH>" +
				"<TH>" + Resources.GENERAL_Delayed + "</TH>" +
				"<TH>" + ResManager.INSTDOC_TextExtTimechannelExtFault + "</TH>" +
				"<TH>" + ResManager.INSTDOC_AlertAnnunciationTimeChannel + "</TH>" +
				"<TH>" + ResManager.INSTDOC_TwoUnitDependent + "</TH>" +
				"<TH>" + ResManager.INSTDOC_DisableTimeChannel + "</TH>" +
				"<TH>" + ResManager.INSTDOC_AlarmWhenShortCircuit + "</TH>" +
				"<TH>" + Resources.INSTDOC_HeaderUsedAsMCP + "</TH>" +
				"<TH>" + ResManager.INSTDOC_Supervised + "</TH>" +
				"<TH>" + Resources.ShowOnMainScreen + "</TH>" +
				"<TH>" + Resources.Latched + "</TH>" +
				"<TH>" + Resources.InterlockingBuzzer + "</TH>" +
				"</TR>");
			int i = 0;
			foreach (Input input in Inputs)
			{
                string normallyActivationDescr;
                if (input.Activation == false)
				    normallyActivationDescr = normallyClosed;
                else
                    normallyActivationDescr = normallyOpen;

				string Supervised = string.Empty;
                if (input is SupervisedInput)
                {
                    SupervisedInput supInput = (SupervisedInput)input;
                    Supervised = HTMLYesNo(supInput.Supervised);
                }
				if (input.Type.Id == 34)
				{
					// The format string has twelve placeholders, but fifteen values are passed.
					// The three extra values are ignored, and the row is narrower than the
					// fifteen-column header.
					string s = string.Format(
						"   <TR>" + 
						"<TD>{0}</TD>" + 
						"<TD>{1}</TD>" +
						"<TD>{2}</TD>" + 
						"<TD>{3}</TD>" +
						"<TD>{4}</TD>" +
						"<TD>{5}</TD>" + 
						"<TD>{6}</TD>" + 
						"<TD>{7}</TD>" +
						"<TD>{8}</TD>" + 
						"<TD>{9}</TD>" +
						"<TD>{10}</TD>" +
						"<TD>{11}</TD>" +
						"</TR>", input.Name, input.TypeDescription, 
						normallyActivationDescr, string.Empty, 
						string.Empty, input.Trigger.Name, 
						string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty,
						Supervised, string.Empty, string.Empty,
						string.Empty);
					OS.WriteLine(s);
				}
				else if (input.Type.Id == 6)
				{
					ExternalTimeChannel ETC = input.Trigger as ExternalTimeChannel;
					string s = string.Format(
						"   <TR>" + 
						"<TD>{0}</TD>" + 
						"<TD>{1}</TD>" +
						"<TD>{2}</TD>" + 
						"<TD>{3}</TD>" +
						"<TD>{4}</TD>" +
						"<TD>{5}</TD>" + 
						"<TD>{6}</TD>" + 
						"<TD>{7}</TD>" +
						"<TD>{8}</TD>" + 
						"<TD>{9}</TD>" +
						"<TD>{10}</TD>" +
						"<TD>{11}</TD>" +
						"</TR>", input.Name, input.TypeDescription, 
						normallyActivationDescr, string.Empty, 
						string.Empty, ETC.Name, string.Empty, string.Empty,
						string.Empty, string.Empty, string.Empty, 
						Supervised, string.Empty, string.Empty,
						string.Empty);
					OS.WriteLine(s);
				}
				else if (input.Type.Id == 9)
				{
					ExternalFault extfault = input.Trigger as ExternalFault;
					// Only the fault text is shown here, without the '[id]' prefix that the
					// twelve-column list adds.
					string s = string.Format("   <TR>"
						+ "<TD>{0}</TD>" + "<TD>{1}</TD>" +
						"<TD>{2}</TD>" + "<TD>{3}</TD>" +
						"<TD>{4}</TD>" + "<TD>{5}</TD>" +
						"<TD>{6}</TD>" + "<TD>{7}</TD>" +
						"<TD>{8}</TD>" + "<TD>{9}</TD>" +
						"<TD>{10}</TD>" + "<TD>{11}</TD>" +
						"</TR>", input.Name, input.TypeDescription,
						normallyActivationDescr, string.Empty,
						string.Empty, extfault.Text,
						string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty,
						Supervised, string.Empty, string.Empty,
						string.Empty);
					OS.WriteLine(s);
				}
				else if (input.Type.Id == 28)
				{
					TechnicalWarning TW = input.Trigger as TechnicalWarning;
					// This is the only branch that fills all fifteen columns, including the three
					// technical warning flags.
					string s = string.Format("   <TR>"
						+ "<TD>{0}</TD>" + "<TD>{1}</TD>" +
						"<TD>{2}</TD>" + "<TD>{3}</TD>" +
						"<TD>{4}</TD>" + "<TD>{5}</TD>" +
						"<TD>{6}</TD>" + "<TD>{7}</TD>" +
						"<TD>{8}</TD>" + "<TD>{9}</TD>" +
						"<TD>{10}</TD>" + "<TD>{11}</TD>" +
						"<TD>{12}</TD>" + "<TD>{13}</TD>" +
						"<TD>{14}</TD></TR>", input.Name, input.TypeDescription,
						normallyActivationDescr, string.Empty,
						string.Empty, TW.Text,
						string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty, Supervised,
						HTMLYesNo(TW.DisplayOnMainScreen), 
						HTMLYesNo(TW.Latched), HTMLYesNo(TW.Buzzer));
					OS.WriteLine(s);
				}
				else if (input.Type.Id == 7)
				{
					AlarmPoint AP = 
						input.Trigger as AlarmPoint;
					// For a plain alarm point, only the zone address and its free text are filled
					// in this table. The delay, time-channel and short-circuit cells stay empty.
					string s = string.Format("   <TR>"
						+ "<TD>{0}</TD>" + "<TD>{1}</TD>" +
						"<TD>{2}</TD>" + "<TD>{3}</TD>" +
						"<TD>{4}</TD>" + "<TD>{5}</TD>" +
						"<TD>{6}</TD>" + "<TD>{7}</TD>" +
						"<TD>{8}</TD>" + "<TD>{9}</TD>" +
						"<TD>{10}</TD>" + "<TD>{11}</TD>" +
						"</TR>", input.Name, input.TypeDescription,
						normallyActivationDescr, AP, 
						string.Empty, // Delayed or not.
						AP.FreeText,
						string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty, 
						Supervised, string.Empty, string.Empty,
						string.Empty);
					OS.WriteLine(s);
				}
				else if (input.Type.Id == 16 || input.Type.Id == 29)
				{ // Zone - Zone line (16) or Zone Line Alarm Point (29)
					ZoneLineAlarmPoint ZLAP = 
						input.Trigger as ZoneLineAlarmPoint;
					// The only row that reads AlarmAtShortCircuit. The eleventh cell is Yes only
					// when the alarm source is eAlarmSource.AutomaticSmokeDetector; any other
					// source gives No. The three time channels are concatenated in their default
					// string form, in the header's order.
					string s = string.Format("   <TR>" + "<TD>{0}</TD>"
						+ "<TD>{1}</TD>" + "<TD>{2}</TD>" +
						"<TD>{3}</TD>" + "<TD>{4}</TD>" +
						"<TD>{5}</TD>" + "<TD>{6}</TD>" +
						"<TD>{7}</TD>" + "<TD>{8}</TD>" +
						"<TD>{9}</TD>" + "<TD>{10}</TD>" +
						"<TD>{11}</TD>" + "</TR>", 
						input.Name, input.TypeDescription,
						normallyActivationDescr, ZLAP, 
						HTMLYesNo(ZLAP.Delayed), // Delaed or not,
						ZLAP.FreeText, ZLAP.AlertAnnunciationTimeChannel, 
						ZLAP.TwoUnitDependentTimeChannel,
						ZLAP.DisableTimeChannel,
						HTMLYesNo(AlarmAtShortCircuit[i]), 
						HTMLYesNo(ZLAP.AlarmSource == eAlarmSource.AutomaticSmokeDetector),
						Supervised,
						string.Empty, string.Empty, string.Empty);
					OS.WriteLine(s);
				}
				else if (input.Type.Id == 14)
				{
					AlarmPoint AP = 
						input.Trigger as AlarmPoint;
					// As in the twelve-column list, type 14 fills only the zone address cell, and
					// the supervised flag sits in the twelfth cell.
					string s = string.Format("   <TR>" + "<TD>{0}</TD>"
						+ "<TD>{1}</TD>" + "<TD>{2}</TD>" + "<TD>{3}</TD>"
						+ "<TD>{4}</TD>" + "<TD>{5}</TD>" + "<TD>{6}</TD>"
						+ "<TD>{7}</TD>" + "<TD>{8}</TD>" + "<TD>{9}</TD>" +
						"<TD>{10}</TD>" + "<TD>{11}</TD>" + "</TR>", 
						input.Name, input.TypeDescription,
						normallyActivationDescr, AP, 
						string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty, string.Empty,
						string.Empty, Supervised, 
						string.Empty, string.Empty, string.Empty);
					OS.WriteLine(s);
				}
				else
				{
					string s = string.Format("   <TR>"
						+ "<TD>{0}</TD>" + "<TD>{1}</TD>" +
						"<TD>{2}</TD>" + "<TD>{3}</TD>" +
						"<TD>{4}</TD>" + "<TD>{5}</TD>" +
						"<TD>{6}</TD>" + "<TD>{7}</TD>" +
						"<TD>{8}</TD>" + "<TD>{9}</TD>" +
						"<TD>{10}</TD>" + "<TD>{11}</TD>" +
						"</TR>", input.Name, input.TypeDescription,
						normallyActivationDescr, string.Empty,
						string.Empty, string.Empty,
						string.Empty, string.Empty, string.Empty,
						string.Empty, string.Empty, Supervised,
						string.Empty, string.Empty, string.Empty);
					OS.WriteLine(s);
				}
				// i has to advance for every input, whatever branch is taken. Otherwise
				// AlarmAtShortCircuit[i] would drift away from its input.
				i++;
			}
			OS.WriteLine("</TABLE>");
		}

		private void HTMLDocumentInputList(
			HTMLStreamWriter OS,
			string Header,
			Input[] Inputs)
		{
			// Copies the array into an ArrayList so one list writer handles arrays, lists and
			// ArrayLists.
			ArrayList a = new ArrayList();
			a.AddRange(Inputs);
			HTMLDocumentInputList(OS, Header, a);
		}

		private void HTMLDocumentInputList(
			HTMLStreamWriter OS,
			string Header,
			List<Input> Inputs)
		{
			// Same copy step for a List<Input>. AddRange keeps the list's order, so rows appear in
			// list order, and the caller's list is not changed.
			ArrayList a = new ArrayList();
			a.AddRange(Inputs);
			HTMLDocumentInputList(OS, Header, a);
		}

		private void HTMLDocumentInputList(
			HTMLStreamWriter OS,
			string Header,
			Input[] Inputs,
			bool[] AlarmAtShortCircuit)
		{
			// The flags array is passed on as it is. Its positions must still match Inputs after
			// the copy, which holds because AddRange keeps the array's order.
			ArrayList a = new ArrayList();
			a.AddRange(Inputs);
			HTMLDocumentInputList(OS, Header, a, AlarmAtShortCircuit);
		}

		private void HTMLDocumentIO3361(
			HTMLStreamWriter OS,
			MIO3361 M)
		{
			// Each board section starts with one emphasised paragraph built from
			// INSTDOC_IdNamePattern, filled with the board's id and name.
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// The four-argument call selects the fifteen-column list, so the board's short-circuit
			// flags appear beside its zone-line inputs. The two output tables follow.
			HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", 
				M.Inputs, M.AlarmAtShortCircuit);
			HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs);
		}

		private void HTMLDocumentIO4461(
			HTMLStreamWriter OS, MIO4461 M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// Same layout as the 3361 board: heading, fifteen-column inputs with short-circuit
			// flags, then outputs.
			HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", 
				M.Inputs, M.AlarmAtShortCircuit);
			HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs);
		}

		private void HTMLDocumentIO4462(
			HTMLStreamWriter OS, 
			IOUnit4462 io)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, io.Id, io.Name) + "</EM></P>");
            // A 4462 unit lists only its inputs, through the three-argument twelve-column list. No
            // output tables are written for it.
            HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>",
                io.Inputs);
		}

		private void HTMLDocumentDalrinorIOUnitBase(HTMLStreamWriter OS, 
			Dalrinor.IOUnitBase M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// Dalrinor I/O units use the twelve-column input list followed by the standard pair of
			// output tables.
			HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>",
                M.Inputs);
			HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>",
				"<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs);
		}

        private void HTMLDocumentDalrinorKeyLEDUnit(HTMLStreamWriter OS,
            Dalrinor.KeyLEDUnit M)
        {
            OS.WriteLine("<P><EM>" + string.Format(
                ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
            // Key LED units use the key input list, which adds the latched and automatic LED
            // columns, followed by the usual output tables.
            HTMLDocumentDalrinorKeyInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>",
                M.Inputs);
            HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>",
                "<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs);
        }

		private void HTMLDocumentIO3361FC(
			HTMLStreamWriter OS,
			MIO3361ForFanControl M) 
		{
			OS.WriteLine("<P><EM>" + string.Format(
				Resources.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			OS.WriteLine("<TABLE>");
			// A one-row, eight-column table of the fan-control settings comes before the output
			// lists. A fan control or phase fault input that is not set leaves its cell empty
			// rather than failing.
			OS.WriteLine("   <TR><TH>" + Resources.INSTDOC_FanControl + 
				"</TH><TH>" + Resources.INPUTTYPE_FanPhaseFault +
				"</TH><TH>" + Resources.INSTDOC_Supervised +
				"</TH><TH>" + Resources.INSTDOC_LatchedOutput +
				"</TH><TH>" + Resources.INSTDOC_LatchedOutputStopRelay +
				"</TH><TH>" + Resources.INSTDOC_EnhancedFanControl +
				"</TH><TH>" + Resources.INSTDOC_FaultDetectionTimeSeconds +
				"</TH><TH>" + Resources.INSTDOC_Logic + 
				"</TH></TR>");
			// Activation true is described as normally stopped and false as normally running.
			// FaultDetectionTime is written with its default ToString.
			OS.WriteLine("   <TR><TD>" + (M.FanControl != null ? M.FanControl.Name : string.Empty) +
				"</TD><TD>" + (M.FanPhaseFault != null ? M.FanPhaseFault.Name : string.Empty) +
				"</TD><TD>" + HTMLYesNo(M.InputSupervised) +
				"</TD><TD>" + HTMLYesNo(M.OutputLatched) +
				"</TD><TD>" + HTMLYesNo(M.OutputStopRelayLatched) +
				"</TD><TD>" + HTMLYesNo(M.EnhancedFanControl) +
				"</TD><TD>" + M.FaultDetectionTime.ToString() +
				"</TD><TD>" + (M.Activation ? 
				Resources.OUTPUT_RadioButtonNormallyStopped :
				Resources.OUTPUT_RadioButtonNormallyRunning) +
				"</TD></TR></TABLE>");
			if (M.EnhancedFanControl)
			{
				HTMLDocumentOutputList(OS, "<P>" + Resources.INSTDOC_ControlExpressions + "</P>", 
					"<P>" + Resources.INSTDOC_Others + "</P>", M.Outputs);
			}
			else
			{
				// Without enhanced fan control only the first output is listed. M.Outputs must
				// therefore hold at least one entry.
				HTMLDocumentOutputList(OS, "<P>" + Resources.INSTDOC_ControlExpressions + "</P>", 
					"<P>" + Resources.INSTDOC_Others + "</P>", new Output[] {M.Outputs[0]});
			}
		}

		private void HTMLDocumentIO4461FC(
			HTMLStreamWriter OS,
			MIO4461ForFanControl M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				Resources.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			OS.WriteLine("<TABLE>");
			OS.WriteLine("   <TR><TH>" + Resources.INSTDOC_FanControl + 
				"</TH><TH>" + Resources.INPUTTYPE_FanPhaseFault +
				"</TH><TH>" + Resources.INSTDOC_Supervised +
				"</TH><TH>" + Resources.INSTDOC_LatchedOutput +
				"</TH><TH>" + Resources.INSTDOC_LatchedOutputStopRelay +
				"</TH><TH>" + Resources.INSTDOC_EnhancedFanControl +
				"</TH><TH>" + Resources.INSTDOC_FaultDetectionTimeSeconds +
				"</TH><TH>" + Resources.INSTDOC_Logic + 
				"</TH></TR>");
			OS.WriteLine("   <TR><TD>" + (M.FanControl != null ? M.FanControl.Name : string.Empty) +
				"</TD><TD>" + (M.FanPhaseFault != null ? M.FanPhaseFault.Name : string.Empty) +
				"</TD><TD>" + HTMLYesNo(M.InputSupervised) +
				"</TD><TD>" + HTMLYesNo(M.OutputLatched) +
				"</TD><TD>" + HTMLYesNo(M.OutputStopRelayLatched) +
				"</TD><TD>" + HTMLYesNo(M.EnhancedFanControl) +
				"</TD><TD>" + M.FaultDetectionTime.ToString() +
				"</TD><TD>" + (M.Activation ? 
				Resources.OUTPUT_RadioButtonNormallyStopped :
				Resources.OUTPUT_RadioButtonNormallyRunning) +
				"</TD></TR></TABLE>");
			if (M.EnhancedFanControl)
			{
				// GetInputs goes through a three-argument input list, so these inputs get the
				// twelve-column layout with no short-circuit column.
				HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", 
					M.GetInputs());
				HTMLDocumentOutputList(OS, "<P>" + Resources.INSTDOC_ControlExpressions + "</P>", 
					"<P>" + Resources.INSTDOC_Others + "</P>", M.Outputs);
			}
			else
			{
				// As in the 3361 variant, only the first output is listed, so M.Outputs must not
				// be empty. Inputs are also left out unless enhanced control is on.
				HTMLDocumentOutputList(OS, "<P>" + Resources.INSTDOC_ControlExpressions + "</P>", 
					"<P>" + Resources.INSTDOC_Others + "</P>", new Output[] {M.Outputs[0]});
			}
		}

		private string HTMLDocumentZoneAddress(ZoneAddress ZA)
		{
			// Zone 0 is treated as empty and leaves a blank entry.
			if (ZA.Zone == 0)
			{
				return string.Empty;
			}
			// Any other zone uses ZoneAddress's own ToString.
			return ZA.ToString();
		}

		/// <summary>
		/// Shared by wired AlarmAcknowledgeFacilityControl units and
		/// WirelessAlarmAcknowledgeFacilityControl units, which both reach it through
		/// IAlarmAcknowledgeFacilityControl. It writes one table with one row: the AAF zone, and a
		/// cell with five zone addresses separated by line breaks, where an empty slot shows as a
		/// blank line.
		/// </summary>
		private void HTMLDocumentAAFC(
			HTMLStreamWriter OS,
			IAlarmAcknowledgeFacilityControl M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			OS.WriteLine("<TABLE>");
			OS.WriteLine("   <TR>" +
				"<TH>"	+ ResManager.INSTDOC_AAFZone + "</TH>" +
				"<TH>"	+ ResManager.INSTDOC_ZoneAddresses + "</TH>" +
				"</TR>");
			// Exactly five zone addresses are shown, one per line. M.ZoneAddresses must hold at
			// least five.
			OS.WriteLine("   <TR>" + "<TD>" + M.AAFCZone.ToString() + "</TD>" 
				+ "<TD>" +
				HTMLDocumentZoneAddress(M.ZoneAddresses[0]) + "<BR>" +
				HTMLDocumentZoneAddress(M.ZoneAddresses[1]) + "<BR>" +
				HTMLDocumentZoneAddress(M.ZoneAddresses[2]) + "<BR>" +
				HTMLDocumentZoneAddress(M.ZoneAddresses[3]) + "<BR>" +
				HTMLDocumentZoneAddress(M.ZoneAddresses[4]) + "</TD>" +
				"</TR></TABLE>");
		}

		private string SoundTypeToString(eSoundType soundtype)
		{
			// Used by the sounders whose sound types are eSoundType values (3377, 4477, 3378,
			// 3379). The integer-coded types go through VADSoundTypeToString instead.
			switch (soundtype)
			{
				case eSoundType.Alternating: return Resources.SoundTypeAlternating;
				case eSoundType.Intermittent: return Resources.SoundTypeIntermittent;
				case eSoundType.Steady: return Resources.SoundTypeSteady;
			// This literal is not localised, unlike the named sound types above.
			default : return "Unknown soundtype";
			}
		}

		/// <summary>
		/// Maps the integer sound type code to a text. Codes outside 0 to 6 give a fixed,
		/// non-localised fallback.
		/// </summary>
		private string VADSoundTypeToString(int soundtype)
		{
			// Used by the 4482, 4487 and 4479 units, whose sound types are plain integers. Code 2
			// gives the SoundTypeAlternating3378 text, while 7 or -1 gives the fallback.
			switch (soundtype)
			{
				case 0 : return Resources.Continuous;
				case 1 : return Resources.SoundTypeIntermittent;
				case 2 : return Resources.SoundTypeAlternating3378;
				case 3 : return Resources.German_fire_DIN_33_404;
				case 4 : return Resources.Dutch_fire_NEN_2575;
				case 5 : return Resources.French_fire_NFS_32_001;
				case 6 : return Resources.Australian_T3;
			default : return "Unknown soundtype";
			}
		}

		private void HTMLDocument4480(
			HTMLStreamWriter OS,
			VisualAlarmDevice4480 M)
		{
			// Same heading as the board helpers, followed by the sequence number as a paragraph.
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			OS.Para(Resources.SequenceNumber + ": " + M.SequenceNumber);
			OS.Table(Resources.Frequency, Resources.VolumeCoverage);
			// The two flags are shown as High or Low rather than Yes or No: true gives High.
			OS.TableRow(M.Frequency ? Resources.High : Resources.Low, 
				M.VolumeCoverage ? Resources.High : Resources.Low);
			OS.End();
			
			// The single VADOutput is wrapped in a one-element array so that the shared output
			// list can write it.
			HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>",
				new Output[] {M.VADOutput});
		}

		private void HTMLDocument4482(
			HTMLStreamWriter OS,
			VisualAlarmDeviceWithSiren4482 M)
		{
			// Laid out like the 4480 section, but its three prioritised outputs go to the sounder
			// list, which adds a sound type column.
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			OS.Para(Resources.SequenceNumber + ": " + M.SequenceNumber);
			OS.Table(Resources.Frequency, Resources.VolumeCoverage);
			OS.TableRow(M.Frequency ? Resources.High : Resources.Low, 
				M.VolumeCoverage ? Resources.High : Resources.Low);
			OS.End();
			// Outputs and sound types are given in the same high, medium, low order so each output
			// is paired with its own sound type.
			HTMLDocumentSounderOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", 
				new Output[] {M.HighPriorityOutput, M.MediumPriorityOutput, M.LowPriorityOutput},
				new string[] {VADSoundTypeToString(M.HighPrioritySoundType), 
				VADSoundTypeToString(M.MediumPrioritySoundType), 
				VADSoundTypeToString(M.LowPrioritySoundType)});
		}

		private void HTMLDocumentASI3377(
			HTMLStreamWriter OS,
			ASI3377 M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// M.Outputs is paired by position with the three sound types, high priority first, so
			// it may hold at most three outputs; a fourth would read past the end of the
			// soundtypes array. No sequence number is shown for this unit.
			HTMLDocumentSounderOutputList(
				OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", 
				M.Outputs, new string[] {SoundTypeToString(M.HighPrioritySoundType),
				SoundTypeToString(M.MediumPrioritySoundType), 
				SoundTypeToString(M.LowPrioritySoundType)});
		}

		private void HTMLDocumentASI4477(
			HTMLStreamWriter OS,
			ASI4477 M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// Differs from the 3377 section only by the sequence number paragraph.
			OS.Para(Resources.SequenceNumber + ": " + M.SequenceNumber);
			HTMLDocumentSounderOutputList(
				OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", 
				M.Outputs, new string[] {SoundTypeToString(M.HighPrioritySoundType),
				SoundTypeToString(M.MediumPrioritySoundType), 
				SoundTypeToString(M.LowPrioritySoundType)});
		}

		private void HTMLDocumentSirenWithIsolator4487(
			HTMLStreamWriter OS,
			SirenWithIsolator4487 M)
		{
			// This heading uses OS.Para instead of a raw P tag, so the writer supplies the
			// paragraph markup around the emphasised text.
			OS.Para("<EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM>");
			OS.Para(Resources.SequenceNumber + ": " + M.SequenceNumber);
			// GetOutputs is paired with the three integer sound type codes in high, medium, low
			// order.
			HTMLDocumentSounderOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", M.GetOutputs(),
				new string[] {VADSoundTypeToString(M.HighPrioritySoundType), 
								 VADSoundTypeToString(M.MediumPrioritySoundType), 
								 VADSoundTypeToString(M.LowPrioritySoundType) });
		}

		private void HTMLDocumentASB3378(
			HTMLStreamWriter OS,
			ASB3378 M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// Same layout as the ASI3377 section, with eSoundType values mapped through
			// SoundTypeToString.
			HTMLDocumentSounderOutputList(
				OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", 
				M.Outputs, new string[] {SoundTypeToString(M.HighPrioritySoundType),
				SoundTypeToString(M.MediumPrioritySoundType), 
				SoundTypeToString(M.LowPrioritySoundType)});
		}

		private void HTMLDocumentASB3379(
			HTMLStreamWriter OS,
			ASB3379 M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			HTMLDocumentSounderOutputList(
				OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", 
				M.Outputs, new string[] {SoundTypeToString(M.HighPrioritySoundType),
				SoundTypeToString(M.MediumPrioritySoundType), 
				SoundTypeToString(M.LowPrioritySoundType)});
		}

		private void HTMLDocumentASB4479(
			HTMLStreamWriter OS,
			ASB4479 M)
		{
			OS.WriteLine("<P><EM>" + string.Format(
				ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// Like the 4487 siren, this unit takes its outputs from GetOutputs and uses integer
			// sound type codes.
			HTMLDocumentSounderOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
				"<P>" + ResManager.INSTDOC_Others + "</P>", M.GetOutputs(),
				new string[] {VADSoundTypeToString(M.HighPrioritySoundType), 
								 VADSoundTypeToString(M.MediumPrioritySoundType), 
								 VADSoundTypeToString(M.LowPrioritySoundType) });
		}

		/// <summary>
		/// Writes the control-expression table and the settings table for a list of outputs, both
		/// in raw markup and both closed here. foreach casts each element to Output, so the list
		/// must hold only outputs. An empty list gives two tables that have only header rows.
		/// </summary>
		private void HTMLDocumentOutputList(
			HTMLStreamWriter OS,
			string HeaderControlExpression,
			string HeaderOthers,
			ArrayList Outputs)
		{
			OS.WriteLine(HeaderControlExpression);
			OS.WriteLine("<TABLE>");
			OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" +
				ResManager.INSTDOC_ControlExpression + "</TH></TR>");
			// The same outputs are written twice: first with their control expressions, then in a
			// table of their other settings.
			foreach (Output output in Outputs)
			{
				OS.WriteLine("   <TR>" + "<TD>" + output.Name + "</TD>" + 
					"<TD>" + output.ControlExpression + "</TD>" + "</TR>");
			}
			OS.WriteLine("</TABLE>");
			OS.WriteLine(HeaderOthers);
			OS.WriteLine("<TABLE>");
			OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" + 
				ResManager.INSTDOC_Type + "</TH><TH>" + ResManager.INSTDOC_Logic +
				"</TH><TH>" + ResManager.INSTDOC_OutputSignal + "</TH><TH>" + 
				ResManager.INSTDOC_Supervised + "</TH></TR>");
			foreach (Output output in Outputs)
			{
				string Supervised = string.Empty;
				if (output is SupervisedVoltageOutput)
				{
					// Only a SupervisedVoltageOutput fills the supervised cell, from
					// IsSupervised(); every other output leaves it empty.
					SupervisedVoltageOutput supOutput = (SupervisedVoltageOutput)output;
					Supervised = HTMLYesNo(supOutput.IsSupervised());
				}
				string logic = string.Empty;
				// An Activation of true is reported as normally open for all output types here.
				if (output.Activation)
				{
					logic = ResManager.OUTPUT_NormallyOpen;
				}
				else
				{
					logic = ResManager.OUTPUT_NormallyClosed;
				}				
				// The rows and the closing tag are written with Write, not WriteLine, so the
				// settings rows end up on one text line of the file. The table structure is the
				// same either way.
				OS.Write("<TR>" + "<TD>" + output.Name + "</TD>" 
					+ "<TD>" +
					output.OutputTypeDescription + "</TD>" + "<TD>" + logic
					+ "</TD>" + "<TD>" + output.SignalPeriod + "</TD>" +
					"<TD>" + Supervised + "</TD></TR>");
			}
			OS.Write("</TABLE>");
		}

		private void HTMLDocumentOutputList(
			HTMLStreamWriter OS,
			string HeaderControlExpression,
			string HeaderOthers,
			Output[] Outputs)
		{
			// Array form of the output list. The copy keeps the array's order, which decides the
			// row order in both tables.
			ArrayList a = new ArrayList();
			a.AddRange(Outputs);
			HTMLDocumentOutputList(OS, HeaderControlExpression, HeaderOthers, a);
		}

		private void HTMLDocumentOutputList(
			HTMLStreamWriter OS,
			string HeaderControlExpression,
			string HeaderOthers,
			List<Output> Outputs)
		{
			ArrayList a = new ArrayList();
			a.AddRange(Outputs);
			HTMLDocumentOutputList(OS, HeaderControlExpression, HeaderOthers, a);
		}

		private void HTMLDocumentSounderOutputList(
			HTMLStreamWriter OS,
			string HeaderControlExpression,
			string HeaderOthers,
			Output[] Outputs,
			string[] soundtypes)
		{
			// The soundtypes array is passed on unchanged and still pairs with the outputs by
			// position after the copy.
			ArrayList a = new ArrayList();
			a.AddRange(Outputs);
			HTMLDocumentSounderOutputList(OS, HeaderControlExpression, HeaderOthers, a, soundtypes);
		}

		/// <summary>
		/// Like HTMLDocumentOutputList, but the settings table gains a sound type column between
		/// the output signal and supervised columns. soundtypes must have at least as many entries
		/// as Outputs, and any extra entries are ignored. For example, three outputs with Steady,
		/// Alternating and Intermittent give Steady for the first output and Intermittent for the
		/// third.
		/// </summary>
		private void HTMLDocumentSounderOutputList(
			HTMLStreamWriter OS,
			string HeaderControlExpression,
			string HeaderOthers,
			ArrayList Outputs,
			string[] soundtypes)
		{
			OS.WriteLine(HeaderControlExpression);
			OS.WriteLine("<TABLE>");
			OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" +
				ResManager.INSTDOC_ControlExpression + "</TH></TR>");
			foreach (Output output in Outputs)
			{
				OS.WriteLine("   <TR>" + "<TD>" + output.Name + "</TD>" + 
					"<TD>" + output.ControlExpression + "</TD>" + "</TR>");
			}
			OS.WriteLine("</TABLE>");
			OS.WriteLine(HeaderOthers);
			OS.WriteLine("<TABLE>");
			OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" + 
				ResManager.INSTDOC_Type + "</TH><TH>" + ResManager.INSTDOC_Logic +
				"</TH><TH>" + ResManager.INSTDOC_OutputSignal + "</TH><TH>" + 
				Resources.SoundType + "</TH><TH>" +
				ResManager.INSTDOC_Supervised + "</TH></TR>");
			// Index into soundtypes. It must move forward once per output so each output keeps its
			// own sound type.
			int i = 0;
			foreach (Output output in Outputs)
			{
				string Supervised = string.Empty;
				if (output is SupervisedVoltageOutput)
				{
					SupervisedVoltageOutput supOutput = (SupervisedVoltageOutput)output;
					Supervised = HTMLYesNo(supOutput.IsSupervised());
				}
				string logic = string.Empty;
				if (output.Activation)
				{
					logic = ResManager.OUTPUT_NormallyOpen;
				}
				else
				{
					logic = ResManager.OUTPUT_NormallyClosed;
				}				
				// soundtypes[i++] reads the current entry and then advances, so the first row
				// takes index 0 and the second takes index 1.
				OS.Write(TR(TD(output.Name) + TD(output.OutputTypeDescription) +
					TD(logic) + TD(output.SignalPeriod.ToString()) +
					TD(soundtypes[i++]) + TD(Supervised)));
			}
			OS.Write("</TABLE>");
		}

		#endregion
		#region HTML builders

		/// <summary>
		/// These helpers only wrap text in tags. Content is inserted without escaping.
		/// </summary>
		private string P(string s) { return "<P>" + s + "</P>"; }
		private string TR(string s) { return "<TR>" + s + "</TR>"; }
		private string TH(string s) { return "<TH>" + s + "</TH>"; }
		private string TD(string s) { return "<TD>" + s + "</TD>"; }
		/// <summary>
		/// H1 to H6 only return text. Unlike OS.H2 or OS.H6, which are called on their own as
		/// statements, the result has to be passed to OS.WriteLine to reach the file.
		/// </summary>
		private string H1(string s) { return "<H1>" + s + "</H1>"; }
		private string H2(string s) { return "<H2>" + s + "</H2>"; }
		private string H3(string s) { return "<H3>" + s + "</H3>"; }
		private string H4(string s) { return "<H4>" + s + "</H4>"; }
		private string H5(string s) { return "<H5>" + s + "</H5>"; }
		private string H6(string s) { return "<H6>" + s + "</H6>"; }

		#endregion
		#region Public Methods

		/// <summary>
		/// Create the HTML-file in FilePath.
		/// </summary>
		public void CreateReport(
			IDocument Document,
			string FilePath)
		{
			// FileMode.Create overwrites any file already at FilePath.
			FileStream FS = new FileStream(FilePath, FileMode.Create);
            // FS is handed to the writer and not used again in this method; everything below is
            // written through OS.
            HTMLStreamWriter OS = new HTMLStreamWriter(FS);

            // Stored in the field because the helpers and NotEBLOne read _Document instead of a
            // parameter.
            _Document = Document;
			// The main heading is the resource text followed directly by the title, with no
			// separator added. OS.Start receives the same title as the document's page title.
			OS.Start(Document.Title);
			OS.WriteLine(H1(ResManager.INSTDOC_MainTitle 
                + _Document.Title));
			
			// The system-wide settings table is built from raw two-cell rows, label first and
			// value second, in the order written below.
			OS.WriteLine("<H3>" + ResManager.INSTDOC_Miscellaneous + "</H3>");
			OS.WriteLine("<TABLE>");
			OS.WriteLine("<TR><TH>" + ResManager.INSTDOC_Property + "</TH><TH>" + ResManager.INSTDOC_Value + "</TH></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_Name + "</TD><TD>" + 
				_Document.FireAlarmSystem.Name + "</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_UserDefinableText + "</TD><TD>" +
				_Document.FireAlarmSystem.UserDefinableText + "</TD></TR>");
			// EBL1 documents have no network settings, so both rows are left out for that document
			// type.
			if (NotEBLOne)
			{
                string sNetwork;
                // Any network type other than Network is reported as 5090.
                if (_Document.FireAlarmSystem.Network == NetworkType.Network)
                    sNetwork = "5040";
                else
                    sNetwork = "5090";
				OS.WriteLine("<TR><TD>" +
					Resources.TypeOfNetwork + "</TD><TD>" + sNetwork + "</TD></TR>");
				OS.WriteLine("<TR><TD>" +
					Resources.NetworkRingOrder + "</TD><TD>" + 
					_Document.FireAlarmSystem.NetworkRingOrder + "</TD></TR>");
			}
			// Times in this table are written with their default ToString and no unit added.
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlertAnnunciationInvTime +
				"</TD><TD>" +
				_Document.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString() +
				"</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlertAnnunciationAckTime +
				"</TD><TD>" +
				_Document.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString() +
				"</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_NumberOfZones +
				"</TD><TD>" +
				_Document.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString() +
				"</TD></TR>");
			OS.WriteLine("<TR><TD>" +
				ResManager.INSTDOC_MultipleAlarmsAllowedwithinSameZone +
				"</TD><TD>" + 
				HTMLYesNo(_Document.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed)
				+ "</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AAFInvTime + "</TD><TD>" + 
				_Document.FireAlarmSystem.AAFInvestigationTime.ToString() + "</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AAFAckTime + "</TD><TD>" + 
				_Document.FireAlarmSystem.AAFAcknowledgeTime.ToString() + "</TD></TR>");
			if (NotEBLOne)
			{
				// If the enum has a value not listed here, no row is written for the door-switch
				// setting.
				switch (_Document.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch)
				{
					case eRoutingEquipmentDoorBehaviour.None:
						OS.WriteLine("<TR><TD>" +
							ResManager.INSTDOC_DisableRoutingEqByDoorSwitch + "</TD><TD>" + 
							ResManager.INSTDOC_None + "</TD></TR>");
						break;
					case eRoutingEquipmentDoorBehaviour.AnyControlUnitDoor:
						OS.WriteLine("<TR><TD>" + 
							ResManager.INSTDOC_DisableRoutingEqByDoorSwitch + "</TD><TD>" +
							ResManager.INSTDOC_AnyControlUnitDoor + "</TD></TR>");
						break;
					case eRoutingEquipmentDoorBehaviour.AnyDoor:
						OS.WriteLine("<TR><TD>" +
							ResManager.INSTDOC_DisableRoutingEqByDoorSwitch + "</TD><TD>" +
							ResManager.INSTDOC_AnyDoor + "</TD></TR>");
						break;
				}
			}
			// If the reset method is not one of the three cases, the row is left out entirely.
			switch (_Document.FireAlarmSystem.AlarmResetMethod)
			{
				case eAlarmResetMethod.ResetAll:
					OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmResetMethod +
						"</TD><TD>" + ResManager.INSTDOC_AlarmResetMethodAll +
						"</TD></TR>");
					break;
				case eAlarmResetMethod.ResetSingle:
					OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmResetMethod +
						"</TD><TD>" + ResManager.INSTDOC_AlarmResetMethodSingle +
						"</TD></TR>");
					break;
				case eAlarmResetMethod.ResetSingleAutoDisable:
					OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmResetMethod +
						"</TD><TD>" + ResManager.INSTDOC_AlarmResetMethodSingleAutoDisable +
						"</TD></TR>");
					break;
			}

			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmDelayTimeSeconds +
				"</TD><TD>" + 
				_Document.FireAlarmSystem.AlarmPointDelayTime.ToString() + 
				"</TD></TR>");
			// When door closing by time is off, a "not used" row is written instead of a time. The
			// time is shown as 24-hour HH:mm.
			if (_Document.FireAlarmSystem.DoorClosingByTimeActive)
			{
				OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DoorClosingTime +
					"</TD><TD>" +
					_Document.FireAlarmSystem.DoorClosingTime.ToString("HH:mm") +
					"</TD></TR>");
			}
			else
			{
				OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DoorClosingByTimeActive + 
					"</TD><TD>" +
					ResManager.INSTDOC_NotUsed + "</TD></TR>");
			}
			OS.WriteLine("<TR><TD>" + 
				ResManager.INSTDOC_FaultLatching + "</TD>" +
				"<TD>" + 
				HTMLYesNo(_Document.FireAlarmSystem.LatchFaults) +
				"</TD></TR>");
			OS.WriteLine("<TR><TD>" + 
				ResManager.INSTDOC_GlobalResetOfFanControlOutputs + "</TD>" +
				"<TD>" + 
				HTMLYesNo(_Document.FireAlarmSystem.GlobalResetOfFanControlOutputs) +
				"</TD></TR>");
			OS.WriteLine("<TR><TD>" + 
				ResManager.INSTDOC_UseDaylightSaving + "</TD>" +
				"<TD>" + 
				HTMLYesNo(_Document.FireAlarmSystem.UseDayLightSaving) +
				"</TD></TR>");
			OS.WriteLine("<TR><TD>" +
				ResManager.INSTDOC_SilenceSwitchDisablesAlarmDevices +
				"</TD><TD>" + 
				HTMLYesNo(_Document.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices) +
				"</TD></TR>");
			if (NotEBLOne)
			{
				OS.WriteLine("<TR><TD>" +
					ResManager.INSTDOC_SilenceBuzzerByDoorSwitch + "</TD><TD>" + 
					HTMLYesNo(_Document.FireAlarmSystem.SilenceBuzzerWithDoorSwitch) +
					"</TD></TR>");
			}
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_FlashLEDOnMCP + 
				"</TD><TD>" +
				HTMLYesNo(_Document.FireAlarmSystem.FlashLEDOn3333) +
				"</TD></TR>");
			// Redundant TLON is another row that EBL1 documents leave out.
			if (NotEBLOne)
			{
				OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_RedundantTLON + "</TD><TD>" +
					HTMLYesNo(
					_Document.FireAlarmSystem.RedundantTLON) + "</TD></TR>");
			}
			// The last three rows are written for every document type.
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_UseEnhancedDisablement + "</TD><TD>" +
				HTMLYesNo(_Document.FireAlarmSystem.UseEnhancedDisablement) + "</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_MainPowerLossFaultDelayTime + "</TD><TD>" + 
				_Document.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString() + "</TD></TR>");
			OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_FulfillsEN54 + "</TD><TD>" +
				HTMLYesNo(_Document.FireAlarmSystem.FulfillsEN54_2) + "</TD></TR>");
			OS.WriteLine("</TABLE>");

			// Seven columns, with one row per output signal period in document order.
			OS.WriteLine("<H3>" + Resources.INSTDOC_OutputSignalPeriods + "</H3>");
			OS.WriteLine("<TABLE>");
			OS.WriteLine("<TR><TH>" + Resources.INSTDOC_Id + 
				"</TH>" + "<TH>" + Resources.INSTDOC_Name +
				"</TH>" + "<TH>" + Resources.INSTDOC_Type +
				"</TH>" + "<TH>" + Resources.INSTDOC_PulseLength + "</TH>" +
				"<TH>" + Resources.INSTDOC_PulseOff + "</TH>" +
				"<TH>" + Resources.INSTDOC_DelayTime + 
				"</TH>" + "<TH>" + Resources.INSTDOC_DeActivation + 
				"</TH>" + "</TR>");
			foreach(OutputSignalPeriod osp in _Document.OutputSignalPeriods)
			{
				// Each value is concatenated in its default string form. Ids are not padded here,
				// unlike the ids in the selective presentation line.
				OS.WriteLine("<TR>" + "<TD>" + osp.Id +
					"</TD>" + "<TD>" + osp.Name +
					"</TD>" + "<TD>" + osp.TypeDescription +
					"</TD>" + "<TD>" + osp.PulseLength +
					"</TD>" + "<TD>" + osp.PulseOff +
					"</TD>" + "<TD>" + osp.DelayTime +
					"</TD>" + "<TD>" + osp.DeActivation +
					"</TD>" + "</TR>");
			}
			OS.WriteLine("</TABLE>");

			OS.WriteLine("<H3>" + Resources.INSTDOC_TimeChannels + "</H3>");
			// Each internal time channel gets its own heading paragraph and table. The padding
			// step reads _Document.Constants, which is available because _Document was set above.
			foreach(InternalTimeChannel ITC in _Document.InternalTimeChannels)
			{
				HTMLDocumentInternalTimeChannel(OS, ITC);
			}			

			// AlarmPoints must not be null, since its Length is read.
			AlarmPoint[] APs = _Document.AlarmPoints;
			OS.WriteLine("<h2>" + Resources.GENERAL_Alarmpoints + "</h2>");
			// An empty alarm point list gets a sentence instead of a table with only a header.
			if (APs.Length == 0)
			{
				OS.WriteLine("<p>" + Resources.INSTDOC_NoAlarmPointsExistInTheSystem +
					"</p>");
			}
			else
			{
				OS.WriteLine("<table>");
				// The six headers line up with the six cells that HTMLDocumentAlarmPoint returns.
				// This table has no separate technical address column, so rows are just TR around
				// those cells.
				OS.WriteLine(string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th>" + 
					"<th>{3}</th><th>{4}</th><th>{5}</th></tr>",
					Resources.INSTDOC_ZoneAddress, 
					Resources.GENERAL_QuietAlarm,
					Resources.GENERAL_Delayed, 
					Resources.GENERAL_AlertAnnunciationByTimeChannel,
					Resources.GENERAL_DisableByTimeChannel,
					Resources.GENERAL_DependentTC));
				foreach(AlarmPoint AP in APs)
				{
					OS.WriteLine("<tr>" + HTMLDocumentAlarmPoint(AP) + "</tr>");
				}
				OS.WriteLine("</table>");
			}

			// These three sections are written once per document, before any control unit.
			HTMLDocumentTwoZoneDependency(OS, _Document.FireAlarmSystem);
			HTMLDocumentZoneGroups(OS, _Document.FireAlarmSystem);
			HTMLDocumentControlGroups(OS);

			// Each control unit gets its sections in this order: summary, inputs, voltage outputs,
			// relay outputs, transmitters, selective presentation and loops. Documents that are
			// not EBL1 then get display units, expansion boards and I/O matrix boards.
			// Interlocking combinations come last for every document.
			foreach (ControlUnit CU in _Document.ControlUnits)
			{
				OS.WriteLine(H2(CU.Name));
				HTMLDocumentControlUnitSummary(OS, CU);

				OS.WriteLine("<H3>" + ResManager.INSTDOC_Inputs + "</H3>");
				// An empty header is passed, so the list starts with an empty line under the
				// Inputs heading.
				HTMLDocumentInputList(OS, string.Empty, CU.Inputs);

				OS.WriteLine("<H3>" + Resources.VoltageOutputs + "</H3>");
				HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
					"<P>" + ResManager.INSTDOC_Others + "</P>", 
					CU.VoltageOutputs);

				OS.WriteLine("<H3>" + Resources.RelayOutputs + "</H3>");
				HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
					"<P>" + ResManager.INSTDOC_Others + "</P>", 
					CU.RelayOutputs);

				// Two fixed rows. CU.Consumption and both its ATR and FTR must be set, because
				// their Name is read without a null check.
				OS.WriteLine("<H3>" + Resources.Transmitters + "</H3>");
				OS.WriteLine("<TABLE>");
				OS.WriteLine("   <TR><TH>" + 
					Resources.Type + "</TH><TH>" + Resources.Description + "</TH></TR>");
				OS.WriteLine("   <TR>" + "<TD>" + Resources.AlarmTransmitter 
					+ "</TD>" +
					"<TD>" + CU.Consumption.ATR.Name + "</TD>" + "</TR>");
				OS.WriteLine("   <TR>" + "<TD>" + Resources.FaultTransmitter 
					+ "</TD>" +
					"<TD>" + CU.Consumption.FTR.Name + "</TD>" + "</TR>");
				OS.WriteLine("</TABLE>");

				OS.WriteLine(H3(ResManager.INSTDOC_SelectiveAlarmPresentationHeader));
				StringBuilder sb = new StringBuilder();
				// Sorting here reorders the control unit's own list in place, not a copy. The
				// presentation order is fixed before the ids are joined.
				CU.SelectiveAlarmPresentationControlUnits.Sort();
				foreach(AlarmPresentationSelectedControlUnit CU2 
					in CU.SelectiveAlarmPresentationControlUnits)
				{
					// The first id goes in without a leading comma, and every later one gets ", ".
					// Ids are padded to two digits, so 3, 12 and 7 become "03, 07, 12" after the
					// sort above.
					if (sb.ToString() == string.Empty)
					{
						sb.Append(string.Format("{0:00}", CU2.ContainedEBLObject.Id));
					}
					else
					{
						sb.Append(string.Format(", {0:00}", CU2.ContainedEBLObject.Id));
					}
				}
				// With no selected control units, sb stays empty and the label's placeholder is
				// filled with an empty string.
				OS.WriteLine("<P>" + string.Format(
					ResManager.INSTDOC_SelectiveAlarmPresentationLabel,
					sb.ToString()) + "</P>");

				OS.WriteLine(H3(ResManager.INSTDOC_Loops));
				// Loops are written in the order of CU.Loops.
				foreach(Loop L in CU.Loops)
				{
					// A repeater is documented as a loop in its own right, right after the loop
					// that contains it, so its units are listed under it.
					HTMLDocumentLoop(OS, L);
					foreach(LoopUnit LU in L.LoopUnits)
					{
						Repeater4585 RE = LU as Repeater4585;
						if (RE != null)
						{
							HTMLDocumentLoop(OS, RE);
						}
					}
				}
				if (NotEBLOne)
				{
					ReportDisplayUnits(CU.DisplayUnits);
					ReportDisplayUnits(CU.DisplayUnits2);
				}
				// This local function captures OS. It is called above for both display unit
				// collections, and only for documents that are not EBL1.
				void ReportDisplayUnits(DisplayUnitCollection coll)
				{
					// The collection's own ToString becomes the heading for its section.
					OS.H2(coll.ToString());
					if (coll.Count == 0)
					{
						OS.Para(Resources.NoDisplayUnitsExistOnTheControlUnit);
					}
					else
					{
						OS.Table(Resources.GENERAL_Address,
							 Resources.GENERAL_Name,
							 Resources.Type);
						foreach (DisplayUnit du in coll)
						{
							// Each display unit shows its id as the address, its name, and a type
							// text from DisplayUnit.TypeToString, which also takes the Is5054
							// flag.
							OS.TableRow(du.Id.ToString(),
								du.Name,
								DisplayUnit.TypeToString(du.Type, du.Is5054));
						}
						OS.End();
					}
				}
				if (NotEBLOne)
				{
					OS.H2(Resources.ExpansionboardsCollectionName);
					if (CU.ExpansionBoards.Count == 0)
					{
						OS.WriteLine(P(Resources.NoExpansionBoardsExistInTheSystem));
					}
					else
					{
						OS.WriteLine(H3(Resources.INSTDOC_Summary));
						OS.WriteLine("<TABLE>");
						OS.WriteLine("<tr>" + "<th>" 
							+ Resources.INSTDOC_Address
							+ "</th>" + "<th>" + Resources.INSTDOC_Type + "</th>" 
							+ "<th>" + Resources.INSTDOC_Name + "</th>" + "</tr>");
						// Only DET4580, RE4581 and GFBP4583 boards get a summary row; a board of
						// any other type is passed over without a row. The 4583 type cell is a
						// literal instead of a resource.
						foreach(EBLObject o in CU.ExpansionBoards)
						{
							if (o is DET4580)
							{
								OS.WriteLine("<TR>" + "<TD>" + o.Id + 
									"</td>" + "<td>" + Resources.INSTDOC_4580 + 
									"</td>" + "<td>" + o.Name + "</TD>" + "</TR>");
							}
							else if (o is RE4581)
							{
								OS.WriteLine("<TR>" + "<TD>" + o.Id + 
									"</td>" + "<td>" + Resources.INSTDOC_4581 + 
									"</td>" + "<td>" + o.Name + "</TD>" + "</TR>");
							}
							else if (o is GFBP4583)
							{
								OS.WriteLine("<TR>" + "<TD>" + o.Id + 
									"</TD>" + "<TD>4583</TD>" + 
									"<TD>" + o.Name + "</TD>" + "</TR>");
							}
						}
						OS.WriteLine("</TABLE>");
					}

					// Details for each board type come after the summary table and are grouped by
					// type: first DET4580, then RE4581, then GFBP4583. The order does not follow
					// the address order in ExpansionBoards.
					if (CU.GetNumberOfDET4580() > 0)
					{
						foreach(EBLObject o in CU.ExpansionBoards)
						{
							DET4580 DET = o as DET4580;
							if (DET != null)
							{
								// The heading resource is wrapped in H3 first and then formatted,
								// so its placeholder receives the board id. The tags contain no
								// braces, so Format passes them through unchanged.
								OS.WriteLine(string.Format(H3(
									Resources.EightZonesExpansionBoards4580AddressX), 
									DET.Id));
								OS.WriteLine("<TABLE>");
								OS.WriteLine("   <TR>" + 
									"<TH>" + ResManager.INSTDOC_Input + "</TH>" + 
									"<TH>" + ResManager.INSTDOC_Type + "</TH>" + 
									"<TH>" + ResManager.INSTDOC_ZoneAddress + "</TH>" + 
									"<TH>" + Resources.GENERAL_Delayed + "</TH>" +
									"<TH>" + ResManager.INSTDOC_AlertAnnunciationTimeChannel + "</TH>" + 
									"<TH>" + ResManager.INSTDOC_TwoUnitDependent + "</TH>" + 
									"<TH>" + ResManager.INSTDOC_DisableTimeChannel + "</TH>" + 
									"<TH>" + ResManager.INSTDOC_AlarmWhenShortCircuit + "</TH>" +
									"</TR>");
								// One row per DET line. The count comes from the document
								// constants, not from DETLines.Length, so DETLines must hold at
								// least that many entries. The first cell is the zero-based line
								// index.
								for (int i = 0; i < _Document.Constants.NumberOfInputsOnDET4580; i++)
								{
									OS.Write(string.Format("<tr><td>{0}</td>", i));
									// Line types other than NotUsed and ResistorSupervised are all
									// reported with the DETLINE_TYPE_Ex text.
									if (DET.DETLines[i].LineType == eDETLineType.NotUsed)
									{
										OS.Write("<TD>" + Resources.DETLINE_TYPE_NotUsed + "</TD>");
									}
									else if (DET.DETLines[i].LineType == eDETLineType.ResistorSupervised)
									{
										OS.Write("<TD>" + Resources.DETLINE_TYPE_Resistor + "</TD>");
									}
									else
									{
										OS.Write("<TD>" + Resources.DETLINE_TYPE_Ex + "</TD>");
									}
									// A line marked NotUsed gets six empty cells. This keeps its
									// row as wide as the eight-column header: input, type, then
									// six cells from HTMLDocumentZoneLineAlarmPoint.
									if (DET.DETLines[i].LineType == eDETLineType.NotUsed)
									{
										// Six matches the cell count written by
										// HTMLDocumentZoneLineAlarmPoint. If columns are added or
										// removed there, change this number as well.
										OS.WriteLine(HTMLEmptyColumns(6) + "</TR>");
									}
									else
									{
										// A used line passes its alarm point and its own
										// short-circuit flag, and the six returned cells complete
										// the row after the two written above.
										OS.WriteLine(HTMLDocumentZoneLineAlarmPoint(DET.DETLines[i].DETAlarmPoint,
											DET.DETLines[i].AlarmWhenShortCircuit) + "</TR>");
									}
								}
								OS.WriteLine("</TABLE>");
							}
						}
					}
					if (CU.GetNumberOfRE4581() > 0)
					{
						foreach(EBLObject o in CU.ExpansionBoards)
						{
							RE4581 RE = o as RE4581;
							if (RE != null)
							{
								OS.WriteLine(string.Format(H3(
									Resources.EightRelayOutputExpansionBoards4581AddressX), 
									RE.Id));
								// Unlike the other output lists, this header uses the singular
								// ControlExpression resource.
								HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpression + "</P>", 
									"<P>" + ResManager.INSTDOC_Others + "</P>", 
									RE.Outputs);
							}
						}
					}

					if (CU.GetNumberOfGFBP4583() > 0)
					{
						foreach(EBLObject o in CU.ExpansionBoards)
						{
							GFBP4583 GFBP = o as GFBP4583;
							if (GFBP != null)
							{
								// The 4583 heading is the formatted resource on its own, without
								// an H3 wrapper.
								OS.WriteLine(string.Format(
									ResManager.INSTDOC_4583AddressX,
									GFBP.Id));
								// For this board the outputs come before the inputs, the reverse
								// of the order used by the I/O units on the loops.
								HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpression + "</P>", 
									"<P>" + ResManager.INSTDOC_Others + "</P>", 
									GFBP.Outputs);
								HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", 
									GFBP.Inputs);
							}
						}
					}
					OS.WriteLine(H2(ResManager.INSTDOC_IOMatrixBoards));
					// These counters are never reset between loops. Once a loop has a board of a
					// given type, later loops also go through their detail pass for that type.
					// Each detail pass still filters on BoardType, so no wrong rows result.
					int index4582 = 0;
					int indexFC = 0;
					int indexZC = 0;
					int nIOMatrixBoards = 0;
					// Counts boards over every loop first, so "none exist" is written once per
					// control unit instead of once for each empty loop.
					foreach (Loop L in CU.Loops)
					{
						nIOMatrixBoards += L.IOMatrixBoards.Count;
					}
					if (nIOMatrixBoards == 0)
					{
						// Written as plain text, without paragraph tags.
						OS.WriteLine(ResManager.INSTDOC_NoIOMatrixBoardsExistInTheSystem);
					}
					else
					{
						foreach(Loop L in CU.Loops)
						{
							// Once any loop of the unit has boards, every loop gets its heading
							// and a summary table, including a loop with no boards, whose table
							// then has only the header row.
							OS.WriteLine("<H4>" + L.Name + "</H4>");
							OS.WriteLine("<H3>" +
								Resources.INSTDOC_Summary + "</H3>");
							OS.WriteLine("<TABLE>");
							OS.WriteLine("<TR>" + 
								"<TH>" + ResManager.INSTDOC_Address + "</TH>" + 
								"<TH>" + ResManager.INSTDOC_Type + "</TH>" +
								"<TH>" + ResManager.INSTDOC_Name + "</TH>" + 
								"<TH>" + ResManager.INSTDOC_LEDTestOnInput15 + "</TH>" +
								"</TR>");
							foreach(IOMatrixBoard IO in L.IOMatrixBoards)
							{
								// A board type other than the three listed gets no summary row and
								// no detail section.
								if (IO.BoardType == 
									IOMatrixBoard.eBoardType.Generic)
								{
									OS.WriteLine("<TR>" + 
										"<TD>" + IO.Id + "</TD>" +
										"<TD>" + ResManager.INSTDOC_Generic
										+ "</TD>" + 
										"<TD>" + IO.Name + "</TD>" +
										"<TD>" + HTMLYesNo(IO.LEDTestOnLastInput) + "</TD>" +
										"</TR>");
									index4582++;
								}
								else if (IO.BoardType == IOMatrixBoard.eBoardType.FanControl)
								{
									OS.WriteLine("<TR>" + 
										"<TD>" + IO.Id + "</TD>" +
										"<TD>" + ResManager.INSTDOC_FanControl + "</TD>" + 
										"<TD>" + IO.Name + "</TD>" +
										"<TD>" + HTMLYesNo(IO.LEDTestOnLastInput) + "</TD>" +
										"</TR>");
									indexFC++;
								}
								else if (IO.BoardType == IOMatrixBoard.eBoardType.ZoneControl)
								{
									OS.WriteLine("<TR>" + 
										"<TD>" + IO.Id + "</TD>" + 
										"<TD>" + ResManager.INSTDOC_ZoneControl + "</TD>" +
										"<TD>" + IO.Name + "</TD>" +
										"<TD>" + HTMLYesNo(IO.LEDTestOnLastInput) + "</TD>" +
										"</TR>");
									indexZC++;
								}
							}
							OS.WriteLine("</TABLE>");
							// Generic boards are written in a second pass after the summary table
							// closes. That way every detail heading follows the complete summary.
							if (index4582 > 0)
							{
								foreach(IOMatrixBoard IO in L.IOMatrixBoards)
								{
									if (IO.BoardType 
										== IOMatrixBoard.eBoardType.Generic)
									{
										OS.WriteLine("<H3>" + string.Format(
											ResManager.INSTDOC_4582AddressX,	
											IO.Id) + "</H3>");
										// The Generic branch uses 'as' casts, so a Device that is
										// not an IOMatrixBoardGeneric fails when Inputs is read.
										// The Items collections go to the list writers, which copy
										// them.
										HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>",
											(IO.Device as IOMatrixBoardGeneric).Inputs.Items);
										HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
											"<P>" + ResManager.INSTDOC_Others + "</P>", 
											(IO.Device as IOMatrixBoardGeneric).Outputs.Items);
									}
								}
							}
							if (indexFC > 0)
							{
								foreach(IOMatrixBoard IO in L.IOMatrixBoards)
								{
									if (IO.BoardType 
										== IOMatrixBoard.eBoardType.FanControl)
									{
										// A direct cast is used here, so a FanControl board whose
										// Device is not an IOMatrixBoardFanControl throws
										// InvalidCastException.
										IOMatrixBoardFanControl fc = 
											(IOMatrixBoardFanControl)IO.Device;
										OS.WriteLine("<H3>" + string.Format(
											ResManager.INSTDOC_4582AddressX,	
											IO.Id) + "</H3>");
										// An empty fan control list gets a sentence instead of a
										// table.
										if (fc.FanControls.Count > 0)
										{
											OS.WriteLine("<TABLE><TR>" + 
												"<TH>" + ResManager.INSTDOC_Name + 
												"</TH>" + "<TH>" + 
												ResManager.INSTDOC_Number + 
												"</TH>" + 
												"</TR>");
											foreach(FanControl output in 
												fc.FanControls.Items)
											{
												OS.WriteLine("<TR><TD>" + 
													output.Name + 
													"</TD><TD>" + output.Id + 
													"</TD></TR>");
											}
											OS.WriteLine("</TABLE>");
										}
										else
										{
											OS.WriteLine("<P>" +
												ResManager.INSTDOC_NoFanControls + 
												"</P>");
										}
									}
								}
							}
							if (indexZC > 0)
							{
								foreach(IOMatrixBoard IO in L.IOMatrixBoards)
								{
									if (IO.BoardType 
										== IOMatrixBoard.eBoardType.ZoneControl)
									{
										IOMatrixBoardZoneControl zc = 
											(IOMatrixBoardZoneControl)IO.Device;
										OS.WriteLine("<H3>" + string.Format(
											ResManager.INSTDOC_4582AddressX,	
											IO.Id) + "</H3>");
										OS.WriteLine("<TABLE><TR>");
										// A zone-control board is shown as a fixed 16 columns.
										// zc.Zones must hold at least 16 entries.
										for(int j = 0; j < 16; j++)
										{
											// The header numbers come from j, so the columns are
											// labelled 0 to 15 through INSTDOC_ZoneX.
											OS.WriteLine("<TH>" + string.Format(
												ResManager.INSTDOC_ZoneX, 
												j) + "</TH>");
										}
										OS.WriteLine("</TR><TR>");
										for(int j = 0; j < 16; j++)
										{
											OS.WriteLine("<TD>");
											// Zone 0 counts as unassigned and leaves the cell
											// empty. Any other zone is shown as a ZoneAddress with
											// address 0.
											if (zc.Zones[j] != 0)
											{
												OS.WriteLine(
													new ZoneAddress(zc.Zones[j],0).ToString());
											}
											OS.WriteLine("</TD>");
										}
										OS.WriteLine("</TR></TABLE>");
									}
								}
							}
						}
					}
				}

				OS.WriteLine(H2(
					Resources.InterlockingCombinations));
				// With no combinations a sentence replaces the table. Otherwise there is one row
				// per combination, in list order.
				if (CU.InterlockingCombinations.Count > 0)
				{
					OS.WriteLine("<TABLE>");
					OS.WriteLine(
						TR(TH(Resources.AreaPoint) + 
						TH(Resources.GENERAL_Name) +
						TH(Resources.INSTDOC_Input) +
						TH(Resources.INSTDOC_Output) +
						TH(Resources.InterlockingLatchedOutput) +
						TH(Resources.FAULTLISTVIEW_Fault) +
						TH(Resources.InterlockingFaultDetectionTime) +
						TH(Resources.InterlockingBuzzer) +
						TH(Resources.GENERAL_Text)));
					foreach(InterlockingCombination ic in CU.InterlockingCombinations)
					{
						OS.WriteLine(
						TR(HTMLDocumentInterlockingCombination(ic)));
					}
					OS.WriteLine("</TABLE>");
				}
				else 
				{
					OS.WriteLine(P(
						Resources.NoInterlockingCombinationsExistOnTheControlUnit));
				}
			}
			// The footer ends the document that OS.Start opened.
			OS.End(Application.Instance.ReportFooter);
		}

		/// <summary>
		/// Documents one loop or repeater through ILoop: a summary of all its units, then one block
		/// for each unit type in a fixed order. Each block first asks GetNumberOfLoopUnits for a
		/// type number and then picks units by class, so the number and the class must refer to the
		/// same units; otherwise the block writes its headings with no rows. Some blocks use raw
		/// markup and others use the writer's Table, TableRow and End helpers.
		/// </summary>
		private void HTMLDocumentLoop(HTMLStreamWriter OS, ILoop L)
		{
			OS.H4(L.Name);
			// A loop with no units gets only its name heading and no summary table.
			if (L.LoopUnits.Count != 0)
			{
				OS.H5(ResManager.INSTDOC_Summary);
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_Type,
					Resources.GENERAL_Name,
					Resources.SequenceNumber,
					Resources.SerialNumber);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					string SNS = string.Empty;
					string SNG = string.Empty;
					// Only short-circuit isolators have a sequence number. For other units the
					// cell stays empty, and the serial number cell is empty when there is none.
					if (LU is IShortCircuitIsolator)
					{
						SNS = ((IShortCircuitIsolator)LU).SequenceNumber.ToString();
					}
					if (LU.SerialNumber != null)
					{
						SNG = LU.SerialNumber.ToString();
					}
					// Id is passed to TableRow as it is, and the type text comes from
					// LoopUnit.LoopUnitTypeToLoopUnitString.
					OS.TableRow(LU.Id, LoopUnit.LoopUnitTypeToLoopUnitString(LU.Type), 
						LU.Name, SNS, SNG);
				}
				OS.End();
			}
			// Each block below runs only when the loop has units of that type number. The table
			// heading is therefore left out when no such units exist.
			if (L.GetNumberOfLoopUnits(112) > 0)
			{
				// Detector blocks like this one write two tables: alarm point settings per unit,
				// then algorithm settings per unit, with the unit's id in the first cell of both.
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4401i)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					OPT4401i OPT = LU as OPT4401i;
					if (OPT != null)
					{
						OS.WriteLine(TR(TD(OPT.Id.ToString()) +
							HTMLDocumentAlarmPoint(OPT.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName4401i)));
				OS.WriteLine("<TABLE>");
				// The algorithm header resource is written without added tr tags, unlike the alarm
				// point header above.
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					OPT4401i OPT = LU as OPT4401i;
					if (OPT != null)
					{
						OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" +
							HTMLDocumentAlgorithmData(OPT.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(121) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName5401i)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					OPT5401i OPT = LU as OPT5401i;
					if (OPT != null)
					{
						OS.WriteLine(TR(TD(OPT.Id.ToString()) +
							HTMLDocumentAlarmPoint(OPT.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName5401i)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					OPT5401i OPT = LU as OPT5401i;
					if (OPT != null)
					{
						OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" +
							HTMLDocumentAlgorithmData(OPT.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(96) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4400i)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_TableHeader4400AlarmPointInformation);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					AMD4400i AMD = LU as AMD4400i;
					if (AMD != null)
					{
						// 4400i rows add a seventh cell after the alarm point cells: the smoke
						// detector disable time channel, on which ToString is called, so it must
						// be set. The table uses its own header resource.
						OS.WriteLine(TR(TD(
							AMD.Id.ToString()) +
							HTMLDocumentAlarmPoint(AMD.AlarmPoint) + 
							TD(AMD.SmokeDetectorDisableTimeChannel.ToString())));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName4400i)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					AMD4400i AMD = LU as AMD4400i;
					if (AMD != null)
					{
						OS.WriteLine("<TR><TD>" + AMD.Id + "</TD>" +
							HTMLDocumentAlgorithmData(AMD.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(79) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4401)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					// This block uses 'is' followed by a cast instead of 'as'; the rows come out
					// the same.
					if (LU is OPT4401)
					{
						OPT4401 OPT = (OPT4401)LU;
						OS.WriteLine(TR(TD(OPT.Id.ToString()) +
							HTMLDocumentAlarmPoint(OPT.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName4401)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is OPT4401)
					{
						OPT4401 OPT = (OPT4401)LU;
						OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" +
							HTMLDocumentAlgorithmData(OPT.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(78) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4400)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_TableHeader4400AlarmPointInformation);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is AMD4400)
					{
						AMD4400 AMD = (AMD4400)LU;
						OS.WriteLine(TR(TD(
							AMD.Id.ToString()) +
							HTMLDocumentAlarmPoint(AMD.AlarmPoint) + 
							TD(AMD.SmokeDetectorDisableTimeChannel.ToString())));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName4400)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is AMD4400)
					{
						AMD4400 AMD = (AMD4400)LU;
						OS.WriteLine("<TR><TD>" + AMD.Id + "</TD>" +
							HTMLDocumentAlgorithmData(AMD.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(2) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4301)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is OPT4301)
					{
						OPT4301 OPT = (OPT4301)LU;
						OS.WriteLine(TR(TD(OPT.Id.ToString()) +
							HTMLDocumentAlarmPoint(OPT.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName4301)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is OPT4301)
					{
						OPT4301 OPT = (OPT4301)LU;
						// These rows are built with TR and TD. The cells match the ones that the
						// raw '<TR><TD>' form gives for the other detectors.
						OS.WriteLine(TR(TD(OPT.Id.ToString()) +
							HTMLDocumentAlgorithmData(OPT.AlgorithmData)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(4) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4300)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is AMD4300)
					{
						AMD4300 AMD = (AMD4300)LU;
						OS.WriteLine(TR(TD(AMD.Id.ToString()) +
							HTMLDocumentAlarmPoint(AMD.SmokeAlarmPoint)));
						// A second alarm point means the unit also has a heat part. It gets an
						// extra row with the same id plus a heat suffix.
						if (AMD.GetAlarmPoints().Length >1)
						{
							OS.WriteLine(TR(TD(AMD.Id.ToString() + " " + Resources.HeatParanthesis) +
							HTMLDocumentAlarmPoint(AMD.HeatAlarmPoint)));
						}
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName4300)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is AMD4300)
					{
						AMD4300 AMD = (AMD4300)LU;
						OS.WriteLine(TR(TD(AMD.Id.ToString()) +
							HTMLDocumentAlgorithmData(AMD.SmokeAlgorithmData)));
						// Same test as in the alarm point table above, so the algorithm rows match
						// those rows one for one.
						if (AMD.GetAlarmPoints().Length >1)
						{
							OS.WriteLine(TR(TD(AMD.Id.ToString() + " " + Resources.HeatParanthesis) +
							HTMLDocumentAlgorithmData(AMD.HeatAlgorithmData)));
						}
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(3) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName3308)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is AHD3308)
					{
						AHD3308 AHD = (AHD3308)LU;
						OS.WriteLine(TR(TD(AHD.Id.ToString()) +
							HTMLDocumentAlarmPoint(AHD.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName3308)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					if (LU is AHD3308)
					{
						AHD3308 AHD = (AHD3308)LU;
						OS.WriteLine(TR(TD(AHD.Id.ToString()) +
							HTMLDocumentAlgorithmData(AHD.AlgorithmData)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(72) > 0)
			{
				// This table uses the writer's helpers and shows three values per unit.
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName4433));
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_ZoneAddress,
					Resources.INSTDOC_AlertAnnunciationTimeChannel);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					MCP4433 MCP = LU as MCP4433;
					if (MCP != null)
					{
						// The zone address is rebuilt from the zone and address stored on the
						// alarm point.
						OS.TableRow(MCP.Id,
							new ZoneAddress(MCP.AlarmPoint.Zone, MCP.AlarmPoint.Address),
							MCP.AlarmPoint.AlertAnnunciationTimeChannel);
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(5) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName3333)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					TR(TH(Resources.GENERAL_TechnicalAddress) +
					TH(Resources.GENERAL_ZoneAddress) + 
					TH(Resources.INSTDOC_AlertAnnunciationTimeChannel)));
				foreach (LoopUnit LU in L.LoopUnits)
				{
					MCP3333 MCP = LU as MCP3333;
					if (MCP != null)
					{
						// The id cell plus the two cells from HTMLDocumentAlarmPointMCP3333 fill
						// the three headers written just above.
						OS.WriteLine(TR(TD(MCP.Id.ToString()) +
							HTMLDocumentAlarmPointMCP3333(MCP.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(12) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4370));
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_Name,
					Resources.SequenceNumber);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					SCI4370 SCI = LU as SCI4370;
					if (SCI != null)
					{
						// Passing an object array gives the same row as separate arguments, and
						// SequenceNumber is handed over without formatting.
						OS.TableRow(new object[]{SCI.Id, SCI.Name, SCI.SequenceNumber});
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(91) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4415));
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_Name,
					Resources.SequenceNumber);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					SCI4415 SCI = LU as SCI4415;
					if (SCI != null)
					{
						OS.TableRow(new object[]{SCI.Id, SCI.Name, SCI.SequenceNumber});
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(88) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4585)));
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_Name,
					Resources.SequenceNumber);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					Repeater4585 RE = LU as Repeater4585;
					if (RE != null)
					{
						// Repeaters have no sequence number, so that cell stays empty.
						OS.TableRow(RE.Id, RE.Name, "");
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(115) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4460)));
				foreach (LoopUnit LU in L.LoopUnits)
				{
					IO4460 IO = LU as IO4460;
					if (IO != null)
					{
						// The id and name line is written without paragraph or emphasis tags,
						// unlike the board helpers.
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							IO.Id, IO.Name));
						// The sequence number is written as its own paragraph after the id line,
						// followed by the unit's outputs.
						OS.Para(Resources.SequenceNumber + ": " + IO.SequenceNumber);
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + Resources.INSTDOC_Others + "</P>", 
							IO.GetOutputs());
					}
				}
			}
			if (L.GetNumberOfLoopUnits(87) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4471)));
				foreach (LoopUnit LU in L.LoopUnits)
				{
					SU1WithSCI4471 SU = LU as SU1WithSCI4471;
					if (SU != null)
					{
						// Laid out the same way as the 4460 block: id line, sequence number,
						// outputs.
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							SU.Id, SU.Name));
						OS.Para(Resources.SequenceNumber + ": " + SU.SequenceNumber);
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + Resources.INSTDOC_Others + "</P>", 
							SU.GetOutputs());
					}
				}
			}
			if (L.GetNumberOfLoopUnits(95) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4466));
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_Name,
					Resources.SequenceNumber);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is PowerSupplyWithIsolator4466)
					{
						// The cast is needed only to reach SequenceNumber, since Id and Name come
						// from LoopUnit.
						OS.TableRow(new object[]{LU.Id, LU.Name, ((PowerSupplyWithIsolator4466)LU).SequenceNumber});
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(9) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName3366));
				OS.Table(Resources.GENERAL_TechnicalAddress,
					Resources.GENERAL_Name);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is EPS3366)
					{
						// EPS3366 units show only address and name; this table has no sequence
						// number column.
						OS.TableRow(LU.Id, LU.Name);
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(94) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4464)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					SU24464 SU = LU as SU24464;
					if (SU != null)
					{
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							SU.Id, SU.Name));
						// The input list header here uses the singular INSTDOC_Input resource,
						// while the other sections use INSTDOC_Inputs.
						HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Input + "</P>",
							SU.GetInputs());
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + Resources.INSTDOC_Others + "</P>", 
							SU.Outputs);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(8) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName3364)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is SU23364)
					{
						SU23364 SU = (SU23364)LU;
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							SU.Id, SU.Name));
						// SU23364 units list only outputs.
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + Resources.INSTDOC_Others + "</P>", 
							SU.Outputs);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(6) > 0)
			{
				OS.WriteLine(H6(Resources.INSTDOC_IO3361Units));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is MIO3361)
					{
						// Each 3361 unit goes through HTMLDocumentIO3361, which includes the
						// short-circuit column.
						HTMLDocumentIO3361(OS, (MIO3361)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(97) > 0)
			{
				OS.WriteLine(H6(Resources.INSTDOC_IO4461Units));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					MIO4461 MIO = LU as MIO4461;
					if (MIO != null)
					{
						HTMLDocumentIO4461(OS, (MIO4461)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(100) > 0)
			{
				// The heading is the default name on its own, not passed through
				// INSTDOC_LoopUnitsTitle.
				OS.WriteLine(H6(Resources.DefaultName4462));
				foreach (LoopUnit LU in L.LoopUnits)
				{
					IOUnit4462 io = LU as IOUnit4462;
					if (io != null)
					{
						HTMLDocumentIO4462(OS, io);
					}
				}
			}
			// Dalrinor I/O and key LED units are written in this fixed type order for each loop,
			// whatever order they have in the loop.
			DocumentDalrinorIOUnitBase(104, OS, L);
			DocumentDalrinorIOUnitBase(103, OS, L);
			DocumentDalrinorIOUnitBase(102, OS, L);
			DocumentDalrinorIOUnitBase(101, OS, L);
            DocumentDalrinorKeyLEDUnit(105, OS, L);
            DocumentDalrinorKeyLEDUnit(106, OS, L);
            DocumentDalrinorKeyLEDUnit(107, OS, L);
            DocumentDalrinorKeyLEDUnit(108, OS, L);
			if (L.GetNumberOfLoopUnits(28) > 0)
			{
				// Wired AAF units are written here, between the Dalrinor units and the sounders.
				// Wireless ones come further down through the same helper.
				OS.WriteLine(H6(ResManager.INSTDOC_AAFUnits));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					AlarmAcknowledgeFacilityControl AAF = LU as AlarmAcknowledgeFacilityControl;
					if (AAF != null)
					{
						HTMLDocumentAAFC(OS, AAF);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(90) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4482));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is VisualAlarmDeviceWithSiren4482)
					{
						HTMLDocument4482(OS, (VisualAlarmDeviceWithSiren4482)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(10) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName3377)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is ASI3377)
					{
						HTMLDocumentASI3377(OS, (ASI3377)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(77) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4477));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is ASI4477)
					{
						HTMLDocumentASI4477(OS, (ASI4477)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(93) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4487));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is SirenWithIsolator4487)
					{
						HTMLDocumentSirenWithIsolator4487(OS, (SirenWithIsolator4487)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(11) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName3378)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is ASB3378)
					{
						HTMLDocumentASB3378(OS, (ASB3378)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(81) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName3379)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is ASB3379)
					{
						HTMLDocumentASB3379(OS, (ASB3379)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(99) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4479)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is ASB4479)
					{
						HTMLDocumentASB4479(OS, (ASB4479)LU);
					}
				}
			}
			
			if (L.GetNumberOfLoopUnits(30) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultNameWirelessBaseStation));
				// Base stations show only address and name.
				OS.Table(Resources.GENERAL_TechnicalAddress, Resources.GENERAL_Name);
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is AddressableBaseStationForWirelessUnits4610)
					{
						OS.TableRow(LU.Id, LU.Name);
					}
				}
				OS.End();
			}
			if (L.GetNumberOfLoopUnits(31) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultNameWirelessSmokeDetector)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					WirelessPhotoelectricSmokeDetector4601 WPSD = LU as WirelessPhotoelectricSmokeDetector4601;
					if (WPSD != null)
					{
						// Wireless detectors and call points use the same alarm point row as wired
						// detectors, and no algorithm table follows.
						OS.WriteLine(TR(TD(WPSD.Id.ToString()) +
							HTMLDocumentAlarmPoint(WPSD.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(111) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultNameWirelessManualCallPoint)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					WirelessMCP4614 WMCP = LU as WirelessMCP4614;
					if (WMCP != null)
					{
						OS.WriteLine(TR(TD(WMCP.Id.ToString()) +
							HTMLDocumentAlarmPoint(WMCP.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(113) > 0)
			{
				OS.WriteLine(H6(Resources.INSTDOC_WirelessLAAUUnits));
				foreach (LoopUnit LU in L.LoopUnits)
				{
					WirelessAlarmAcknowledgeFacilityControl WAAFC = LU as WirelessAlarmAcknowledgeFacilityControl;
					if (WAAFC != null)
					{
						// The wireless unit goes through the same interface-based helper as the
						// wired AAF units, so both produce identical tables.
						HTMLDocumentAAFC(OS, WAAFC);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(89) > 0)
			{
				OS.H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultName4480));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is VisualAlarmDevice4480)
					{
						HTMLDocument4480(OS, (VisualAlarmDevice4480)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(70) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.INSTDOC_HeaderAddressableBeaconUnits)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					AddressableBeacon4380 AB = LU as AddressableBeacon4380;
					if (AB != null)
					{
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							AB.Id, AB.Name));
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + ResManager.INSTDOC_Others + "</P>", 
							AB.Outputs);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(114) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle,
					Resources.DefaultName4381)));
				OS.WriteLine("<TABLE>");
				// One row per 4381 unit, with six cells taken from its id, its sequence number and
				// its first output.
				OS.WriteLine("<tr><th>" + Resources.GENERAL_TechnicalNumber + "</th><th>"
					+ Resources.GENERAL_SCISequenceNo + "</th><th>"
					+ Resources.INSTDOC_ControlExpression + "</th><th>" + Resources.INSTDOC_Type
					+ "</th><th>" + Resources.INSTDOC_Logic + "</th><th>"
					+ Resources.INSTDOC_OutputSignal + "</th></tr>");
				foreach(LoopUnit LU in L.LoopUnits)
				{
					VisualAlarmDevice4381 VAD = LU as VisualAlarmDevice4381;
					if (VAD != null)
					{
						string logic = string.Empty;
						// Only the first output drives this row, so a 4381 must have at least one
						// output.
						if (VAD.Outputs[0].Activation)
						{
							logic = ResManager.OUTPUT_NormallyOpen;
						}
						else
						{
							logic = ResManager.OUTPUT_NormallyClosed;
						}	
						OS.WriteLine("<tr><td>" + VAD.Id + "</td>"
							+ "<td>" + VAD.SequenceNumber + "</td>"
							+ "<td>" + VAD.Outputs[0].ControlExpression + "</td>"
							+ "<td>" + VAD.Outputs[0].OutputTypeDescription + "</td>"
							+ "<td>" + logic + "</td>"
							+ "<td>" + VAD.Outputs[0].SignalPeriod + "</td></tr>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(82) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle,
					Resources.INSTDOC_HeaderEnhancedLightIndicatorUnits)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					EnhancedLightIndicator4383 ELI = LU as EnhancedLightIndicator4383;
					if (ELI != null)
					{
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							ELI.Id, ELI.Name));
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + ResManager.INSTDOC_Others + "</P>", 
							ELI.Outputs);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(116) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle,
					Resources.INSTDOC_HeaderVAD4483Units)));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					VAD4483 VAD = LU as VAD4483;
					if (VAD != null)
					{
						OS.WriteLine(string.Format(Resources.INSTDOC_IdNamePattern, 
							VAD.Id, VAD.Name));
						HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", 
							"<P>" + ResManager.INSTDOC_Others + "</P>", 
							VAD.Outputs);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(27) > 0)
			{
				OS.WriteLine(H6(ResManager.INSTDOC_MIOFanControlUnits));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is MIO3361ForFanControl)
					{
						HTMLDocumentIO3361FC(OS, (MIO3361ForFanControl)LU);
					}
				}
			}
			if (L.GetNumberOfLoopUnits(110) > 0)
			{
				OS.WriteLine(H6(Resources.INSTDOC_IO4461FanControlUnits));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					MIO4461ForFanControl MIO = 
						LU as MIO4461ForFanControl;
					if (MIO != null)
					{
						HTMLDocumentIO4461FC(OS, MIO);
					}
				}
			} 
			if (L.GetNumberOfLoopUnits(83) > 0)
			{
				OS.WriteLine(H6(string.Format(
					Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultNameAspectLazeer)));
				OS.WriteLine("<TABLE>");
				// The header resource is a format string filled with four column names. Each row
				// below is the id, the six alarm point cells, then four cells from
				// SpecificInformation.
				OS.WriteLine(
					string.Format(Resources.INSTDOC_TableHeaderAspectLazeer,
					Resources.DetectionType, Resources.AlternativeType, 
					Resources.AlternativeTypeTimeChannel, Resources.DisableTime));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					AspectLazeer AL = LU as AspectLazeer;
					if (AL != null)
					{
						OS.WriteLine("<TR><TD>" + AL.Id + "</TD>" +
							HTMLDocumentAlarmPoint(AL.AlarmPoint) +
							string.Format("<TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD>",
							AL.SpecificInformation.DetectionType,
							AL.SpecificInformation.AlternativeType,
							AL.SpecificInformation.AlternativeTypeTimeChannel,
							AL.SpecificInformation.DisableTime) + "</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(84) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultNameAspectNitroGrizzle)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					string.Format(Resources.INSTDOC_TableHeaderAspectLazeer,
					Resources.DetectionType, Resources.AlternativeType,
					Resources.AlternativeTypeTimeChannel, Resources.DisableTime));
				foreach(LoopUnit LU in L.LoopUnits)
				{
					AspectNitroGrizzle ANG = LU as AspectNitroGrizzle;
					if (ANG != null)
					{
						// A NitroGrizzle has two alarm points. The first row carries the id and
						// the disable time. The second row leaves both cells empty so it reads as
						// a continuation.
						OS.WriteLine("<TR><TD>" + ANG.Id + "</TD>" +
							HTMLDocumentAlarmPoint(ANG.GetAlarmPoints()[0]) +
							string.Format("<TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD>",
							string.Empty,
							string.Empty,
							string.Empty,
							ANG.DisableTime) + "</TR>");
						OS.WriteLine("<TR><TD>" + string.Empty + "</TD>" +
							HTMLDocumentAlarmPoint(ANG.GetAlarmPoints()[1]) +
							string.Format("<TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD>",
							string.Empty,
							string.Empty,
							string.Empty,
							string.Empty) + "</TR>");
						
						// Technical warning rows for the first two inputs follow inside the same
						// table, under their own header row. A trigger that is not a
						// TechnicalWarning gets a row of blank cells.
						OS.TableHeader(
							new object[]{Resources.GENERAL_TechnicalWarning,
											Resources.ShowOnMainScreen, 
											Resources.Latched, 
											Resources.InterlockingBuzzer});
						// ANG.Inputs must hold at least two entries, and GetAlarmPoints must
						// return at least two, since both indexes are read directly.
						TechnicalWarning TW = 
							ANG.Inputs[0].Trigger as TechnicalWarning;
						if (TW != null)
						{
							OS.TableRow(new object[] 
								{TW.Text, HTMLYesNo(TW.DisplayOnMainScreen), 
								HTMLYesNo(TW.Latched), HTMLYesNo(TW.Buzzer)});
						}
						else
						{
							OS.TableRow(new object[] {string.Empty, string.Empty, 
								string.Empty, string.Empty});
						}
						TW = ANG.Inputs[1].Trigger as TechnicalWarning;
						if (TW != null)
						{
							OS.TableRow(new object[] 
								{TW.Text, HTMLYesNo(TW.DisplayOnMainScreen), 
								HTMLYesNo(TW.Latched), HTMLYesNo(TW.Buzzer)});
						}
						else
						{
							OS.TableRow(new object[] {string.Empty, string.Empty, 
								string.Empty, string.Empty});
						}
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(86) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitsTitle, 
					Resources.DefaultNameExitLight)));
				OS.WriteLine("<TABLE>");
				// Type appears twice in this header, once for the light model and once for the
				// output type.
				OS.WriteLine(
					"<tr><th>" + Resources.GENERAL_TechnicalNumber + "</th><th>"
					+ Resources.INSTDOC_Type + "</th><th>" + Resources.GENERAL_TechnicalWarning
					+ "</th><th>" + Resources.INSTDOC_ControlExpression + "</th><th>"
					+ Resources.INSTDOC_Type + "</th><th>" + Resources.INSTDOC_Logic
					+ "</th><th>" + Resources.INSTDOC_OutputSignal + "</th></tr>");
				foreach(LoopUnit LU in L.LoopUnits)
				{
					if (LU is ExitLight)
					{
						ExitLight ELight = (ExitLight)LU;
						string modelDescr = string.Empty;
						string logic = string.Empty;
						// Logic, control expression, type and signal period all come from the
						// first output, and the technical warning comes from the first input. Both
						// collections must be non-empty.
						if (ELight.Outputs[0].Activation)
						{
							logic = ResManager.OUTPUT_NormallyOpen;
						}
							else
						{
							logic = ResManager.OUTPUT_NormallyClosed;
						}	
						// If the light type is not one of the listed ones, modelDescr stays empty
						// and the type cell is left blank.
						switch (ELight.LightType)
						{
							case ExitLightType.ExitLight:
								modelDescr = Resources.ExitLight;
								break;
							case ExitLightType.ExitLightMXE:
								modelDescr = Resources.ExitLightMXE;
								break;
							case ExitLightType.ExitLightMXER:
								modelDescr = Resources.ExitLightMXER;
								break;
							case ExitLightType.EmergencyLightMXEM:
								modelDescr = Resources.EmergencyLight;
								break;
							case ExitLightType.EmergencyLightMXL:
								modelDescr = Resources.EmergencyLightMXL;
								break;
						}
						// The technical warning cell is the Name of the first input's trigger,
						// which is read without a null check.
						OS.WriteLine("<tr><td>" + ELight.Id + "</td>"
							+ "<td>" + modelDescr + "</td>"
							+ "<td>" + ELight.Inputs[0].Trigger.Name + "</td>"
							+ "<td>" + ELight.Outputs[0].ControlExpression
							+ "</td>"
							+ "<td>" + ELight.Outputs[0].OutputTypeDescription + "</td>"
							+ "<td>" + logic + "</td>"
							+ "<td>" + ELight.Outputs[0].SignalPeriod + "</td></tr>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(85) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle,  
					Resources.DefaultName4402)));
				OS.WriteLine("<TABLE>");
				// The extra header cell is appended after the shared header resource, to match the
				// CO flag cell added at the end of each row.
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"<th>" + Resources.SmokeOnlyRequiresCO + "</th></tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					MultiDetectorWithCO4402 CO = LU as MultiDetectorWithCO4402;
					if (CO != null)
					{
						OS.WriteLine(TR(TD(CO.Id.ToString()) +
							HTMLDocumentAlarmPoint(CO.AlarmPoint) + "<TD>" +
							HTMLYesNo(CO.SmokeOnlyRequireCO) + "</TD>"));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(1) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName2821)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					ZI12821 ZI = LU as ZI12821;
					if (ZI != null)
					{
						OS.WriteLine(TR(TD(ZI.Id.ToString()) +
							HTMLDocumentAlarmPoint(ZI.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(75) > 0)
			{
				OS.WriteLine(H6(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName2300)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					ION2300 ION = LU as ION2300;
					if (ION != null)
					{
						OS.WriteLine(TR(TD(ION.Id.ToString()) +
							HTMLDocumentAlarmPoint(ION.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, 
					Resources.DefaultName2300)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					ION2300 ION = LU as ION2300;
					if (ION != null)
					{
						OS.WriteLine("<TR><TD>" + ION.Id + "</TD>" +
							HTMLDocumentAlgorithmData(ION.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(76) > 0)
			{
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName2304)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					OPT2304 OPT = LU as OPT2304;
					if (OPT != null)
					{
						OS.WriteLine(TR(TD(OPT.Id.ToString()) +
							HTMLDocumentAlarmPoint(OPT.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
				OS.WriteLine(H6(
					string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle,
					Resources.DefaultName2304)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine(
					Resources.INSTDOC_AlgorithmTableHeader);
				foreach (LoopUnit LU in L.LoopUnits)
				{
					OPT2304 OPT = LU as OPT2304;
					if (OPT != null)
					{
						OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" +
							HTMLDocumentAlgorithmData(OPT.AlgorithmData) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
            if (L.GetNumberOfLoopUnits(74) > 0)
            {
                OS.WriteLine(H6(string.Format(
                    Resources.INSTDOC_LoopUnitAlarmPointTitle,
                    Resources.DefaultName2340_2341)));
                OS.WriteLine("<TABLE>");
                OS.WriteLine("<tr>"
                    + Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation +
                    "</tr>");
                foreach (LoopUnit LU in L.LoopUnits)
                {
                    // This block writes only the alarm point table; no algorithm table follows for
                    // these units, nor for the two blocks after it.
                    AHD2340_2341 AHD = LU as AHD2340_2341;
                    if (AHD != null)
                    {
                        OS.WriteLine(TR(TD(AHD.Id.ToString()) +
                            HTMLDocumentAlarmPoint(AHD.AlarmPoint)));
                    }
                }
                OS.WriteLine("</TABLE>");
            }
            if (L.GetNumberOfLoopUnits(80) > 0)
			{
				OS.WriteLine(H6(string.Format(
					Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName2330)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					ADB2330 ADB = LU as ADB2330;
					if (ADB != null)
					{
						OS.WriteLine(TR(TD(ADB.Id.ToString()) +
							HTMLDocumentAlarmPoint(ADB.AlarmPoint)));
					}
				}
				OS.WriteLine("</TABLE>");
			}
			if (L.GetNumberOfLoopUnits(73) > 0)
			{
				OS.WriteLine(H6(string.Format(
					Resources.INSTDOC_LoopUnitAlarmPointTitle, 
					Resources.DefaultName2333)));
				OS.WriteLine("<TABLE>");
				OS.WriteLine("<tr>"
					+ Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation + 
					"</tr>");
				foreach (LoopUnit LU in L.LoopUnits)
				{
					MCP2333 MCP = LU as MCP2333;
					if (MCP != null)
					{
						OS.WriteLine("<TR><TD>" + MCP.Id + "</TD>" +
							HTMLDocumentAlarmPoint(MCP.AlarmPoint) +
							"</TR>");
					}
				}
				OS.WriteLine("</TABLE>");
			}
		}
		#region XSU Stuff

		/// <summary>
		/// Writes one heading, then one section for each unit of the given type number. The heading
		/// is Dalrinor.IOUnitBase.GetDefaultName followed by a literal ' units' suffix instead of a
		/// resource. Units are selected by exact type number, and within the block they keep their
		/// order in L.LoopUnits.
		/// </summary>
		private void DocumentDalrinorIOUnitBase(uint type,
			HTMLStreamWriter OS, ILoop L)
		{
			if (L.GetNumberOfLoopUnits(type) > 0)
			{
				OS.WriteLine(H6(Dalrinor.IOUnitBase.GetDefaultName(type) + 
					" units"));
				foreach (LoopUnit lu in L.LoopUnits)
				{
					// Picks units by their exact type number and casts directly. Every unit of
					// that type must derive from Dalrinor.IOUnitBase, or the cast throws.
					if (lu.Type == type)
					{
                        HTMLDocumentDalrinorIOUnitBase(OS, (Dalrinor.IOUnitBase)lu);
					}
				}
			}
		}

        /// <summary>
        /// Key LED counterpart of DocumentDalrinorIOUnitBase. The same type-number selection and
        /// heading rule apply, and the inputs go through the key input list.
        /// </summary>
        private void DocumentDalrinorKeyLEDUnit(uint type,
            HTMLStreamWriter OS, ILoop L)
        {
            if (L.GetNumberOfLoopUnits(type) > 0)
            {
                OS.WriteLine(H6(Dalrinor.KeyLEDUnit.GetDefaultName(type) +
                    " units"));
                foreach (LoopUnit lu in L.LoopUnits)
                {
                    // Same as above: every unit of that type must be a Dalrinor.KeyLEDUnit for this
                    // cast to succeed.
                    if (lu.Type == type)
                    {
                        HTMLDocumentDalrinorKeyLEDUnit(OS, (Dalrinor.KeyLEDUnit)lu);
                    }
                }
            }
        }

		#endregion

		/// <summary>
		/// Writes one table for one internal time channel: a header with a day column and five
		/// period columns, then one row per day from Monday to Sunday and a final NH row. Each row
		/// opens with the day name, gets its interval cells from HTMLDocumentTimeChannelInterval
		/// and is closed here.
		/// </summary>
		private void HTMLDocumentInternalTimeChannel(HTMLStreamWriter OS,
			InternalTimeChannel TC)
		{
			OS.WriteLine("<p>" + string.Format(
				Resources.INSTDOC_IdNamePattern, 
				TC.Id, TC.Name) + "</p>");
			OS.WriteLine("<table>");
			OS.WriteLine(string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th>"
				+ "<th>{3}</th><th>{4}</th><th>{5}</th></tr>",
				Resources.INSTDOC_Day,
				Resources.INSTDOC_Period1,
				Resources.INSTDOC_Period2,
				Resources.INSTDOC_Period3,
				Resources.INSTDOC_Period4,
				Resources.INSTDOC_Period5));
			// The day cell and the row end are written with Write, while the interval cells use
			// WriteLine; the mix only changes line breaks in the file.
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Monday));
			HTMLDocumentTimeChannelInterval(OS, TC.MondayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Tuesday));
			HTMLDocumentTimeChannelInterval(OS, TC.TuesdayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Wednesday));
			HTMLDocumentTimeChannelInterval(OS, TC.WednesdayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Thursday));
			HTMLDocumentTimeChannelInterval(OS, TC.ThursdayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Friday));
			HTMLDocumentTimeChannelInterval(OS, TC.FridayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Saturday));
			HTMLDocumentTimeChannelInterval(OS, TC.SaturdayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_Sunday));
			HTMLDocumentTimeChannelInterval(OS, TC.SundayIntervals);
			OS.Write("</tr>");
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_NH));
			HTMLDocumentTimeChannelInterval(OS, TC.NHIntervals);
			OS.Write("</tr>");
			OS.Write("</table>");
		}

		private void HTMLDocumentTimeChannelInterval(HTMLStreamWriter OS,
			List<Interval> Intervals)
		{
			// i is declared outside the loop so the padding loop below can continue from where the
			// filled cells ended.
			int i = 0;
			for (i = 0; i < Intervals.Count; i++)
			{
				// Each interval fills one cell with its own ToString, in list order.
				OS.WriteLine(string.Format("<td>{0}</td>", Intervals[i].ToString()));
			}
			// Pads each day row with empty cells up to MaxInternalTimeChannelIntervals. Rows with
			// fewer intervals then line up under the period headers. Example: two intervals with a
			// maximum of five gives two filled cells and three empty ones. If Intervals.Count
			// already reaches the maximum, no padding is written.
			for (; i < _Document.Constants.MaxInternalTimeChannelIntervals; i++)
			{
				OS.WriteLine("<td></td>");
			}
		}

        #endregion
	}
}
