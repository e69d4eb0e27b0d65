/*
 * Turns an in-memory IDocument describing a fire alarm installation into one HTML 4.01 page of
 * tables and writes it to a stream the caller supplies. Both IDocumentSerializer Write methods
 * lead to the public HTMLDocument method. It walks the system settings, time channels, alarm
 * points and then each control unit, and sends every fragment through a single HTMLStreamWriter.
 * Some private helpers return row fragments as strings, such as alarm point, algorithm, output and
 * interlocking cells. Others write whole tables, such as input lists, output lists and per-unit
 * sections, and the overloads that take arrays or generic lists copy into an ArrayList and
 * delegate. The only state kept between calls is the stored document and output stream, so
 * Document has to be assigned before Write() or HTMLDocument runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;

using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Types;

using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3HTMLSerializer : Component, IDocumentSerializer
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The document every generation step reads. It is set by the Document property or by
		/// Write(Doc, S), and HTMLDocument reads it in every section. Because Write(Doc, S) also
		/// stores its argument here, a later parameterless Write() renders that same document.
		/// </summary>
		private IDocument _Document;
		/// <summary>
		/// Read only by the parameterless Write(). Write(Doc, S) and direct HTMLDocument calls take
		/// their stream as an argument and leave this field as it was, so assigning OutputStream
		/// does not affect them.
		/// </summary>
		private System.IO.Stream _OutputStream;

		/// <summary>
		/// Parameterless constructor for use outside a designer container. Only the designer
		/// container is created here. Document and OutputStream start as null and must be assigned
		/// before writing.
		/// </summary>
		public G3HTMLSerializer()
		{
			// This call is required by the Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Adding the component to the given container lets that container dispose it together with
		/// its other components. The container argument must not be null, because Add is called on
		/// it before InitializeComponent.
		/// </summary>
		public G3HTMLSerializer(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region Interface implementation
		/// <summary>
		/// Part of IDocumentSerializer. The setter stores the value without any check, so null is
		/// accepted here and only shows up as a failure when HTMLDocument first reads a member of
		/// the document.
		/// </summary>
		public IDocument Document
		{
			get
			{
				return (_Document);
			}
			set
			{
				_Document = value;
			}
		}

		/// <summary>
		/// Part of IDocumentSerializer. The serializer never opens, closes or disposes this stream.
		/// It only hands it to HTMLDocument when the parameterless Write() is used.
		/// </summary>
		public Stream OutputStream
		{
			get
			{
				return (_OutputStream);
			}
			set
			{
				_OutputStream = value;
			}
		}
		
		/// <summary>
		/// Uses the Document and OutputStream properties, which must both be set before this call.
		/// </summary>
		public void Write()
		{
			// Nothing is caught here: any exception from the document model or from writing to the
			// stream reaches the caller, and the stream may then hold a partial page.
			HTMLDocument(_OutputStream);
		}

		/// <summary>
		/// Replaces the stored document but not OutputStream. The given stream is used only for
		/// this call.
		/// </summary>
		public void Write(IDocument Doc, Stream S)
		{
			// The document is stored before generation because every helper reads _Document rather
			// than taking the document as a parameter. The stored OutputStream is left unchanged,
			// and S is used only for this call.
			_Document = Doc;
			HTMLDocument(S);
		}
		#endregion

		#region HTML Document Generation
      /// <summary>
      /// Returns the ten data cells of one interlocking combination, without the row tags. The
      /// caller in HTMLDocument adds a begin-row string from resources in front and the shared
      /// separator string after it.
      /// </summary>
      private string HTMLDocumentInterlockingCombination(BRARINIA.ZENRELIA.Data.Units.InterlockingCombination I)
		{
         // The ten placeholders map one-to-one onto the ten arguments below. Reordering either
         // side moves every later value under the wrong column header, because the header row
         // comes from a fixed resource.
         string Pattern = "<td>{0:00}/{1:00}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td>";
			// Area and Point are padded to two digits. For example, area 3 and point 7 give
			// "03/07".
			return (string.Format(Pattern
				,I.Area
				,I.Point
				,I.Name
				,((null!=I.SelectedInput)?(I.SelectedInput.Name):string.Empty)
				,((null!=I.SelectedOutput)?(I.SelectedOutput.Name):string.Empty)
				,HTMLYesNo(I.LatchingOutput)
				,HTMLYesNo(I.Fault)
				,I.FaultDetectionTime
				,HTMLYesNo(I.ActivateBuzzer)
				,I.Text));
		}

		/// <summary>
		/// Returns six cells: the zone address, quiet alarm, delayed, and three time channels. A
		/// null time channel gives an empty cell so the column count stays the same.
		/// </summary>
		private string HTMLDocumentAlarmPoint(BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP)
		{
         // Built by concatenation and returned without TR tags, so each caller opens the row with
         // its own Id cell and closes it in its own way. AP itself must not be null, since
         // ToString and the flags are read from it directly.
         return "<td>" + AP.ToString() + "</td><td>" + HTMLYesNo(AP.QuietAlarm) + "</td><td>" + HTMLYesNo(AP.Delayed) + "</td><td>" + ((null == AP.AlertAnnunciationTimeChannel)?string.Empty:AP.AlertAnnunciationTimeChannel.ToString()) + "</td><td>" + ((null == AP.DisableTimeChannel)?string.Empty:AP.DisableTimeChannel.ToString()) + "</td><td>" + ((null == AP.TwoUnitDependentTimeChannel)?string.Empty:AP.TwoUnitDependentTimeChannel.ToString()) + "</td>";
		}
    
      /// <summary>
      /// This is the reduced form for MCP3333 units: only the zone address and the alert
      /// annunciation time channel.
      /// </summary>
      private string HTMLDocumentAlarmPointMCP3333(BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP)
      {
         // Gives two cells instead of six. This count has to match the MCP3333 header row that
         // HTMLDocument reads from the older string table before calling this method.
         return "<TD>" + AP.ToString() + "</TD><TD>" + ((null == AP.AlertAnnunciationTimeChannel)?string.Empty:AP.AlertAnnunciationTimeChannel.ToString()) + "</TD>";
      }

		/// <summary>
		/// Builds the six cells of one defined DET4580 line: zone, delayed, alert annunciation
		/// channel, two-unit-dependent channel, disable channel and alarm on short circuit. The
		/// short-circuit flag belongs to the line, not to the alarm point, so the caller passes it
		/// separately.
		/// </summary>
		private string HTMLDocumentZoneLineAlarmPoint(BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint AP, bool fAlarmAtShortCircuit)
		{
         // The zone is padded to three digits, so zone 5 gives "005". The {2:00} format has no
         // effect because the argument is already a string.
         string Pattern = "<td>{0:000}</td><td>{1}</td><td>{2:00}</td><td>{3}</td><td>{4}</td><td>{5}</td>";
			// AlertAnnunciationTimeChannel and DisableTimeChannel are dereferenced with ToString()
			// without a null check, so both must be set on every line that reaches here.
			// TwoUnitDependentTimeChannel is passed as an object, and string.Format writes an
			// empty cell for a null argument.
			return (string.Format(Pattern
				,AP.Zone
				,HTMLYesNo(AP.Delayed)
				,AP.AlertAnnunciationTimeChannel.ToString()
				,AP.TwoUnitDependentTimeChannel
				,AP.DisableTimeChannel.ToString()
				,HTMLYesNo(fAlarmAtShortCircuit)));
		}

		/// <summary>
		/// Returns n empty cells, and an empty string when n is 0 or less.
		/// </summary>
		private string HTMLEmptyColumns(int n)
		{
			StringBuilder Result = new StringBuilder();

			// For example, n = 3 appends the empty cell three times and gives a 27-character
			// string. A negative n never enters the loop, so it behaves like 0.
			for(int i=0;i<n;i++)
			{
				Result.Append("<TD></TD>");
			}

			return(Result.ToString());
		}

		/// <summary>
		/// Always returns four cells. Plain algorithm data has no learning mode, so its last cell
		/// is left empty so that both kinds line up under the same header.
		/// </summary>
		private string HTMLDocumentAlgorithmData(BRARINIA.ZENRELIA.Data.Units.AlgorithmData AD)
		{
			// The branch depends on the runtime type. Only AdvancedAlgorithmData has LearningMode,
			// so the cast inside this branch cannot fail.
			if(AD is BRARINIA.ZENRELIA.Data.Units.AdvancedAlgorithmData)
			{
            string Pattern = "<TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD>";
				// In both branches RegularAlgorithm, AlternativeAlgorithm and
				// AlternativeAlgorithmTimeChannel are dereferenced with ToString(), so none of
				// them may be null for either kind of algorithm data.
				return(
					string.Format(Pattern
						,AD.RegularAlgorithm.ToString()
						,AD.AlternativeAlgorithm.ToString()
						,AD.AlternativeAlgorithmTimeChannel.ToString()
						,HTMLYesNo(((BRARINIA.ZENRELIA.Data.Units.AdvancedAlgorithmData)AD).LearningMode)));
			}
			else
			{
            // The fourth TD is a literal empty cell with no placeholder, so this format string
            // takes only the three arguments passed below.
            string Pattern = "<TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD></TD>";
				return(
					string.Format(Pattern
						,AD.RegularAlgorithm.ToString()
						,AD.AlternativeAlgorithm.ToString()
						,AD.AlternativeAlgorithmTimeChannel.ToString()));
			}
		}

		/// <summary>
		/// Lays out five cells: name, Id, output type description, the given logic text and signal
		/// period. The typed overloads below only choose the logic text and then call this one.
		/// SignalPeriod must be non-null because ToString() is called on it.
		/// </summary>
		private string HTMLDocumentOutput(BRARINIA.ZENRELIA.Data.Units.Output O, string ActivationDescr)
		{
         string Pattern = "<TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD>";
			return(
				string.Format(Pattern
					,O.Name
					,O.Id
					,O.OutputTypeDescription
					,ActivationDescr
					,O.SignalPeriod.ToString()));
		}

		/// <summary>
		/// The overload is chosen by the compiler from the static type of the argument. A value
		/// typed only as Output cannot reach this method or the RelayOutput one, and must call the
		/// two-argument form with its own logic text.
		/// </summary>
		private string HTMLDocumentOutput(BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput O)
		{
         // For supervised voltage outputs, a true Activation reads as normally low resistance.
         if(O.Activation)return(HTMLDocumentOutput(O, ResManager.OUTPUT_NormallyLowResistance));
         return(HTMLDocumentOutput(O, ResManager.OUTPUT_NormallyHighResistance));
		}

		private string HTMLDocumentOutput(BRARINIA.ZENRELIA.Data.Units.RelayOutput O)
		{
         // For relays, a true Activation reads as normally open.
         if(O.Activation)return(HTMLDocumentOutput(O, ResManager.OUTPUT_NormallyOpen));
			return(HTMLDocumentOutput(O, ResManager.OUTPUT_NormallyClosed));
		}

      /// <summary>
      /// Writes the property table for one control unit right after the unit's H2 heading. Each row
      /// pairs a label from Resources with the unit's value, and booleans go through HTMLYesNo so
      /// they read as the Yes or No resource.
      /// </summary>
      private void HTMLDocumentControlUnitSummary(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.ControlUnit cu)
      {
         OS.WriteLine("<H3>" + Resources.INSTDOC_Miscellaneous + "</H3>");
         OS.WriteLine("<TABLE>");
         OS.WriteLine("<TR><TH>" + Resources.INSTDOC_Property + "</TH><TH>" + Resources.INSTDOC_Value + "</TH></TR>");
         OS.WriteLine("<TR><TD>" + Resources.GENERAL_ControlUnitNumber + "</TD><TD>" + cu.Id + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + Resources.GENERAL_Name + "</TD><TD>" + cu.Name + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + Resources.MMIBoard + "</TD><TD>" + HTMLYesNo(cu.MMI) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + Resources.Printer + "</TD><TD>" + HTMLYesNo(cu.Printer) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + Resources.ConfiguredNumberOfAlarmPoints + "</TD><TD>" + cu.NumberOfProgrammedLoopUnits + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + Resources.SuppressBuzzerDuringFault + "</TD><TD>" + HTMLYesNo(cu.SuppressBuzzerDuringFault) + "</TD></TR>");
         // Any '&' in the resource text is removed before it goes into the HTML.
         OS.WriteLine("<TR><TD>" + Resources.UsePrewarning.Replace("&", string.Empty) + "</TD><TD>" + HTMLYesNo(cu.UsePreWarning) + "</TD></TR>");
         OS.WriteLine("</TABLE>");
      }

      /// <summary>
      /// Each entry is concatenated straight into its cell, so the cell shows the entry's
      /// ToString() result, or nothing when the entry is null. The first column shows the one-based
      /// loop index i, not a value from the entry.
      /// </summary>
      private void HTMLDocumentTwoZoneDependency(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.EBLSystem system)
		{
         OS.WriteLine("<H2>" + Resources.INSTDOC_HeaderTwoZoneDependency + "</H2>");
         OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + Resources.GENERAL_NumberShort + "</TH><TH>" + Resources.GENERAL_Zones + "</TH></TR>");
         // Exactly 10 two-zone dependency rows are printed, numbered 1 to 10. TwoZoneDependencies
         // must hold at least 10 entries.
         for(int i=1; i<=10; i++) OS.WriteLine("   <TR><TD>" + i.ToString() + "</TD><TD>" + system.TwoZoneDependencies[i-1] + "</TD></TR>");
         OS.WriteLine("</TABLE>");
		}

		/// <summary>
		/// Writes one table row per input, with 9 cells in the same order as the header. Each
		/// trigger kind fills only the columns that apply to it, and every other cell is left as an
		/// empty string so the row width stays fixed.
		/// </summary>
		private void HTMLDocumentInputList(HTMLStreamWriter OS, string Header, ArrayList Inputs)
		{
			// Header is written as-is before the table. The control unit caller passes an empty
			// string and writes its own H3 heading first, while expansion and matrix board callers
			// pass a P element.
			OS.WriteLine(Header);
			OS.WriteLine("<TABLE>");
         // Column order is input, type, logic, zone address, text or external time channel or
         // external fault, two-unit dependent, disable channel, alert annunciation channel and
         // supervised. Every Pattern in the branches below must fill exactly these nine positions
         // in this order.
         OS.WriteLine("   <TR><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Input + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Type + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Logic + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_ZoneAddress + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_TextExtTimechannelExtFault + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_TwoUnitDependent + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_DisableTimeChannel + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_AlertAnnunciationTimeChannel + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Supervised + "</TH></TR>");
         // The counter is incremented but not read in this overload.
         int i=0;
			// The foreach casts each ArrayList element to Input, so the list must hold only Input
			// objects. Any other element throws InvalidCastException partway through the table.
			foreach(BRARINIA.ZENRELIA.Data.Units.Input I in Inputs)
			{
            // Activation true is shown as normally open and false as normally closed, using the
            // INPUT_ resource texts. Outputs apply the same rule with separate OUTPUT_ texts.
            string Activation = (!I.Activation)?BRARINIA.ZENRELIA.DotNetResources.ResManager.INPUT_NormallyClosed:BRARINIA.ZENRELIA.DotNetResources.ResManager.INPUT_NormallyOpen;

				string Supervised = string.Empty;
				// Only SupervisedInput carries a Supervised flag. For any other input the last
				// cell stays empty rather than showing No, so an empty cell means the input has no
				// supervision setting at all.
				if(I is BRARINIA.ZENRELIA.Data.Units.SupervisedInput)
				{
					BRARINIA.ZENRELIA.Data.Units.SupervisedInput III = (BRARINIA.ZENRELIA.Data.Units.SupervisedInput)I;
					Supervised = HTMLYesNo(III.Supervised);
				}

				// Branching is on Type.Id rather than on the trigger's runtime type. The trigger
				// object is assumed to match the id.
				if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExternalTimeChannelInput)
				{
					// The trigger is cast with 'as', so a trigger of another type gives null here
					// and the property access below throws.
					BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel ETC = I.Trigger as BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,ETC.Name
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExternalProgrammableTextFaultInput)
				{
					// As with ETC above, EF must come out non-null. The fifth cell joins EF's Id,
					// padded to two digits, with its text. For example, Id 4 and text Door give
					// "[04] Door".
					BRARINIA.ZENRELIA.Data.Units.ExternalFault EF = I.Trigger as BRARINIA.ZENRELIA.Data.Units.ExternalFault;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,string.Format("[{0:00}] {1}", EF.Id, EF.Text)
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeGeneralFireInput)
				{
					// General fire inputs fill every column. AP's ToString() gives the zone
					// address, followed by FreeText and the Dependent flag. Both time channels are
					// passed as objects, so a null channel becomes an empty cell instead of
					// throwing.
					BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP = I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,AP
						,AP.FreeText
						,HTMLYesNo(AP.Dependent)
						,AP.DisableTimeChannel
						,AP.AlertAnnunciationTimeChannel
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeZoneLineInput)
				{
					// Zone-line inputs use the same columns as general fire inputs but read them
					// from a ZoneLineAlarmPoint. This nine-column variant has no short-circuit
					// column, so that flag is not shown here.
					BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint ZLAP = I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,ZLAP
						,ZLAP.FreeText
						,HTMLYesNo(ZLAP.Dependent)
						,ZLAP.DisableTimeChannel
						,ZLAP.AlertAnnunciationTimeChannel
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExtinguishingAlarmInput)
				{
					// In this variant extinguishing alarm inputs show only name, type, logic and
					// supervision. The twelve-column variant also fills in the zone address for
					// them.
					BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP = I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else
				{
               // Any type id not matched above falls through to this sparse row. An input of an
               // unlisted kind still gets a row of full width instead of being skipped.
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				i++;
			}
			OS.WriteLine("</TABLE>");
		}

		/// <summary>
		/// Every yes/no cell in the document is rendered through this method: false maps to the No
		/// resource and true to Yes. Changing either resource changes every such cell at once.
		/// </summary>
		private string HTMLYesNo(bool f)
		{
			if(!f)return(ResManager.INSTDOC_No);
			return(ResManager.INSTDOC_Yes);
		}

		/// <summary>
		/// This variant adds the delay, alarm-on-short-circuit and used-as-MCP columns for inputs
		/// that carry a per-input short-circuit flag, such as MIO3361 inputs. Every row must fill
		/// all 12 cells so the columns stay aligned with the header.
		/// </summary>
		private void HTMLDocumentInputList(HTMLStreamWriter OS, string Header, ArrayList Inputs, bool[] AlarmAtShortCircuit)
		{
			// Same header handling as the nine-column overload. HTMLDocumentIO3361 passes the
			// unit's own AlarmAtShortCircuit array, paired by position with its Inputs.
			OS.WriteLine(Header);
			OS.WriteLine("<TABLE>");
         // Twelve headers. Compared with the nine-column table, a delayed column sits after the
         // zone address, and the alert annunciation channel comes before the two-unit-dependent
         // and disable channels. The patterns below follow this order.
         OS.WriteLine("   <TR><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Input + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Type + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Logic + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_ZoneAddress + "</TH><TH>" + BRARINIA.ZENRELIA.Resources.GENERAL_Delayed + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_TextExtTimechannelExtFault + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_AlertAnnunciationTimeChannel + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_TwoUnitDependent + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_DisableTimeChannel + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_AlarmWhenShortCircuit + "</TH><TH>" + BRARINIA.ZENRELIA.Resources.INSTDOC_HeaderUsedAsMCP + "</TH><TH>" + BRARINIA.ZENRELIA.DotNetResources.ResManager.INSTDOC_Supervised + "</TH></TR>");
			// The counter moves on for every input, not only for zone-line inputs, so that it
			// stays in step with the AlarmAtShortCircuit array.
			int i=0;
			foreach(BRARINIA.ZENRELIA.Data.Units.Input I in Inputs)
			{
            string Activation = (!I.Activation)?BRARINIA.ZENRELIA.DotNetResources.ResManager.INPUT_NormallyClosed:BRARINIA.ZENRELIA.DotNetResources.ResManager.INPUT_NormallyOpen;

				string Supervised = string.Empty;
				if(I is BRARINIA.ZENRELIA.Data.Units.SupervisedInput)
				{
					BRARINIA.ZENRELIA.Data.Units.SupervisedInput III = (BRARINIA.ZENRELIA.Data.Units.SupervisedInput)I;
					Supervised = HTMLYesNo(III.Supervised);
				}

				if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExternalTimeChannelInput)
				{
					BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel ETC = I.Trigger as BRARINIA.ZENRELIA.Data.Units.ExternalTimeChannel;
               // ETC.Name moves to the sixth cell (index 5) here, because the delayed column is
               // inserted before the text column.
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD><TD>{9}</TD><TD>{10}</TD><TD>{11}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,string.Empty
						,ETC.Name
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExternalProgrammableTextFaultInput)
				{
					BRARINIA.ZENRELIA.Data.Units.ExternalFault EF = I.Trigger as BRARINIA.ZENRELIA.Data.Units.ExternalFault;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD><TD>{9}</TD><TD>{10}</TD><TD>{11}</TD></TR>";
					// Unlike the nine-column variant, this cell shows only EF.Text, without the
					// bracketed two-digit number in front.
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,string.Empty
						,EF.Text
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeGeneralFireInput)
				{
					BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP = I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD><TD>{9}</TD><TD>{10}</TD><TD>{11}</TD></TR>";
					// General fire inputs here fill only the zone address and free text. The
					// delayed, time channel, dependency, short-circuit and MCP columns are left
					// blank.
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,AP
						,string.Empty
						,AP.FreeText
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeZoneLineInput)
				{
					BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint ZLAP = I.Trigger as BRARINIA.ZENRELIA.Data.Units.ZoneLineAlarmPoint;
					string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD><TD>{9}</TD><TD>{10}</TD><TD>{11}</TD></TR>";
					// This is the only branch that reads AlarmAtShortCircuit. It indexes by the
					// input's position in Inputs, so the array needs an entry at the position of
					// every zone-line input, or the index throws IndexOutOfRangeException. The MCP
					// cell shows Yes exactly when AlarmSource equals eAlarmSource.MCP.
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,ZLAP
						,HTMLYesNo(ZLAP.Delayed)
						,ZLAP.FreeText
						,ZLAP.AlertAnnunciationTimeChannel
						,ZLAP.TwoUnitDependentTimeChannel
						,ZLAP.DisableTimeChannel
						,HTMLYesNo(AlarmAtShortCircuit[i])
						,HTMLYesNo(ZLAP.AlarmSource == eAlarmSource.MCP) // Used as MCP
						,Supervised);
					OS.WriteLine(InputData);
				}
				else if(I.Type.Id == BRARINIA.ZENRELIA.Data.Units.Input.TypeExtinguishingAlarmInput)
				{
					BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP = I.Trigger as BRARINIA.ZENRELIA.Data.Units.AlarmPoint;
					// Extinguishing alarm inputs add the zone address in this variant. Every other
					// data column is blank apart from supervision.
					string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD><TD>{9}</TD><TD>{10}</TD><TD>{11}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,AP
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				else
				{
               // Fallback row for any other type id, keeping all twelve cells so the table stays
               // rectangular.
               string Pattern = "   <TR><TD>{0}</TD><TD>{1}</TD><TD>{2}</TD><TD>{3}</TD><TD>{4}</TD><TD>{5}</TD><TD>{6}</TD><TD>{7}</TD><TD>{8}</TD><TD>{9}</TD><TD>{10}</TD><TD>{11}</TD></TR>";
					string InputData = string.Format(Pattern
						,I.Name
						,I.TypeDescription
						,Activation
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,string.Empty
						,Supervised);
					OS.WriteLine(InputData);
				}
				i++;
			}
			OS.WriteLine("</TABLE>");
		}

		/// <summary>
		/// The array and List overloads copy into an ArrayList and delegate, so the layout stays in
		/// a single place.
		/// </summary>
		private void HTMLDocumentInputList(HTMLStreamWriter OS, string Header, BRARINIA.ZENRELIA.Data.Units.Input[] Inputs)
		{
			// AddRange copies the element references into a new ArrayList, so the caller's array
			// is not changed. A null array makes AddRange throw ArgumentNullException before
			// anything is written.
			ArrayList A = new ArrayList();
			A.AddRange(Inputs);
			HTMLDocumentInputList(OS, Header, A);
		}

		private void HTMLDocumentInputList(HTMLStreamWriter OS, string Header, List<BRARINIA.ZENRELIA.Data.Units.Input> Inputs)
		{
			// Same copy-and-delegate step for List<Input>. The compiler picks this overload from
			// the static type of the caller's argument.
			ArrayList A = new ArrayList();
			A.AddRange(Inputs);
			HTMLDocumentInputList(OS, Header, A);
		}

		private void HTMLDocumentInputList(HTMLStreamWriter OS, string Header, BRARINIA.ZENRELIA.Data.Units.Input[] Inputs, bool[] AlarmAtShortCircuit)
		{
			// The copy keeps the same element order as the array, which is what keeps each input
			// lined up with its AlarmAtShortCircuit entry in the twelve-column overload.
			ArrayList A = new ArrayList();
			A.AddRange(Inputs);
			HTMLDocumentInputList(OS, Header, A, AlarmAtShortCircuit);
		}

		private void HTMLDocumentIO3361(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.MIO3361 M)
		{
         // The unit heading fills the IdNamePattern resource with the unit's Id as argument 0 and
         // its Name as argument 1.
         OS.WriteLine("<P><EM>" + string.Format(ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			// Inputs go through the twelve-column variant because this unit supplies per-input
			// short-circuit flags. Its outputs then get the usual pair of control-expression and
			// detail tables.
			HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", M.Inputs, M.AlarmAtShortCircuit);
			HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs);
		}

		private void HTMLDocumentIO3361FC(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.MIO3361ForFanControl M)
		{
			// Fan-control units get a one-row settings table of seven cells between the heading
			// and the output tables.
			OS.WriteLine("<P><EM>" + string.Format(ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
			OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_FanControl + "</TH><TH>" + ResManager.INSTDOC_Supervised + "</TH><TH>" + ResManager.INSTDOC_LatchedOutput + "</TH><TH>" + Resources.INSTDOC_LatchedOutputStopRelay + "</TH><TH>" + ResManager.INSTDOC_EnhancedFanControl + "</TH><TH>" + ResManager.INSTDOC_FaultDetectionTimeSeconds + "</TH><TH>" + ResManager.INSTDOC_Logic + "</TH></TR>");
         // A null FanControl gives an empty first cell. In the last cell, Activation true reads as
         // normally stopped and false as normally running, which is the fan wording rather than
         // the open or closed wording used for outputs.
         OS.WriteLine("   <TR><TD>" + ((null == M.FanControl)?string.Empty:M.FanControl.Name) + "</TD><TD>" + HTMLYesNo(M.InputSupervised) + "</TD><TD>" + HTMLYesNo(M.OutputLatched) + "</TD><TD>" + HTMLYesNo(M.OutputStopRelayLatched) + "</TD><TD>" + HTMLYesNo(M.EnhancedFanControl) + "</TD><TD>" + M.FaultDetectionTime.ToString() + "</TD><TD>" + (M.Activation ? ResManager.OUTPUT_RadioButtonNormallyStopped : ResManager.OUTPUT_RadioButtonNormallyRunning) + "</TD></TR></TABLE>");
			if(M.EnhancedFanControl)
			{
				HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs);
			}
			else
			{
				// Without enhanced fan control only the first output is listed, so Outputs must
				// hold at least one element here.
				HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", new BRARINIA.ZENRELIA.Data.Units.Output[]{M.Outputs[0]});
			}
		}

		/// <summary>
		/// Zone 0 means no address is set, so it is shown as an empty cell.
		/// </summary>
		private string HTMLDocumentZoneAddress(ZoneAddress ZA)
		{
			// Only Zone is checked, so an address with zone 0 and a nonzero point is also shown as
			// empty.
			if(0 == ZA.Zone)return(string.Empty);
			return(ZA.ToString());
		}

		private void HTMLDocumentAAFC(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl M)
		{
         // Writes the heading, then a one-row table. Its second cell stacks the zone addresses
         // with BR between them, so ZoneAddresses needs at least five entries.
         OS.WriteLine("<P><EM>" + string.Format(ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
         OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_AAFZone + "</TH><TH>" + ResManager.INSTDOC_ZoneAddresses + "</TH></TR>");
         // Exactly five zone address slots are printed, one per line, and unused slots show up
         // blank.
         OS.WriteLine("   <TR><TD>" + M.AAFCZone + "</TD><TD>" + HTMLDocumentZoneAddress(M.ZoneAddresses[0]) + "<BR>" + HTMLDocumentZoneAddress(M.ZoneAddresses[1]) + "<BR>" + HTMLDocumentZoneAddress(M.ZoneAddresses[2]) + "<BR>" + HTMLDocumentZoneAddress(M.ZoneAddresses[3]) + "<BR>" + HTMLDocumentZoneAddress(M.ZoneAddresses[4]) + "</TD></TR></TABLE>");
		}

      /// <summary>
      /// Maps a sound type to its localised text. Any value outside the three known kinds falls
      /// back to a fixed English string instead of throwing.
      /// </summary>
      private string SoundTypeToString(eSoundType soundtype)
      {
         // Each of the three sounder unit writers calls this three times, in high, medium and low
         // priority order, to build the sound type column.
         switch (soundtype)
         {
            case eSoundType.SOUND_TYPE_ALTERNATING: return BRARINIA.ZENRELIA.Resources.SoundTypeAlternating;
            case eSoundType.SOUND_TYPE_INTERMITTENT: return BRARINIA.ZENRELIA.Resources.SoundTypeIntermittent;
            case eSoundType.SOUND_TYPE_STEADY: return BRARINIA.ZENRELIA.Resources.SoundTypeSteady;
            default: return "Unknown soundtype";
         }
      }

		/// <summary>
		/// Sounder units share one layout: a heading from IdNamePattern, then
		/// HTMLDocumentSounderOutputList with the three sound type names.
		/// </summary>
		private void HTMLDocumentASI3377(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.ASI3377 M)
		{
         OS.WriteLine("<P><EM>" + string.Format(ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
         HTMLDocumentSounderOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs, new string[] { SoundTypeToString(M.HighPrioritySoundType), SoundTypeToString(M.MediumPrioritySoundType), SoundTypeToString(M.LowPrioritySoundType) });
      }

		/// <summary>
		/// Same layout as HTMLDocumentASI3377, read from an ASI4477 instead.
		/// </summary>
		private void HTMLDocumentASI4477(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.ASI4477 M)
		{
         OS.WriteLine("<P><EM>" + string.Format(ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
         HTMLDocumentSounderOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs, new string[] { SoundTypeToString(M.HighPrioritySoundType), SoundTypeToString(M.MediumPrioritySoundType), SoundTypeToString(M.LowPrioritySoundType) });
		}

		/// <summary>
		/// Same layout as the ASI writers, read from an ASB3378.
		/// </summary>
		private void HTMLDocumentASB3378(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.ASB3378 M)
		{
         OS.WriteLine("<P><EM>" + string.Format(ResManager.INSTDOC_IdNamePattern, M.Id, M.Name) + "</EM></P>");
         HTMLDocumentSounderOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", M.Outputs, new string[] { SoundTypeToString(M.HighPrioritySoundType), SoundTypeToString(M.MediumPrioritySoundType), SoundTypeToString(M.LowPrioritySoundType) });
		}

		/// <summary>
		/// Writes two tables: first each output's control expression, then its type, logic, signal
		/// period and supervision. Supervision is filled in only for supervised voltage outputs.
		/// </summary>
		private void HTMLDocumentOutputList(HTMLStreamWriter OS, string HeaderControlExpression, string HeaderOthers, ArrayList Outputs)
		{
			// Both tables go through Outputs in the same order, so an output's control-expression
			// row and its detail row sit at the same position in their tables.
			OS.WriteLine(HeaderControlExpression);
			OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" + ResManager.INSTDOC_ControlExpression + "</TH></TR>");
			// The foreach casts each element to Output, so an ArrayList holding anything else
			// throws InvalidCastException while the first table is being written.
			foreach(BRARINIA.ZENRELIA.Data.Units.Output O in Outputs)
			{
				OS.WriteLine("   <TR><TD>" + O.Name + "</TD><TD>" + O.ControlExpression + "</TD></TR>");
			}
			OS.WriteLine("</TABLE>");
			OS.WriteLine(HeaderOthers);
			OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" + ResManager.INSTDOC_Type + "</TH><TH>" + ResManager.INSTDOC_Logic + "</TH><TH>" + ResManager.INSTDOC_OutputSignal + "</TH><TH>" + ResManager.INSTDOC_Supervised + "</TH></TR>");
			foreach(BRARINIA.ZENRELIA.Data.Units.Output O in Outputs)
			{
				string Supervised = string.Empty;
				if(O is BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput)
				{
					BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput OO = (BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput)O;
					Supervised = HTMLYesNo(OO.Supervised);
				}

            // Outputs use the OUTPUT_ resource texts, separate from the INPUT_ texts used for
            // inputs, with Activation true meaning normally open.
            string Activation = string.Empty;
            if (O.Activation)
            {
               Activation = BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyOpen;
            }
            else
            {
               Activation = BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyClosed;
            }

				// SignalPeriod is concatenated rather than formatted with ToString(), so a null
				// signal period gives an empty cell here instead of throwing.
				OS.Write("<TR><TD>" + O.Name + "</TD><TD>" + O.OutputTypeDescription + "</TD><TD>" + Activation + "</TD><TD>" + O.SignalPeriod + "</TD><TD>" + Supervised + "</TD></TR>");
			}
			OS.Write("</TABLE>");
		}

		private void HTMLDocumentOutputList(HTMLStreamWriter OS, string HeaderControlExpression, string HeaderOthers, BRARINIA.ZENRELIA.Data.Units.Output[] Outputs)
		{
			// Lets callers pass the Outputs arrays of loop units and expansion boards directly. A
			// null array throws ArgumentNullException in AddRange.
			ArrayList A = new ArrayList();
			A.AddRange(Outputs);
			HTMLDocumentOutputList(OS, HeaderControlExpression, HeaderOthers, A);
		}

		private void HTMLDocumentOutputList(HTMLStreamWriter OS, string HeaderControlExpression, string HeaderOthers, List<BRARINIA.ZENRELIA.Data.Units.Output> Outputs)
		{
			ArrayList A = new ArrayList();
			A.AddRange(Outputs);
			HTMLDocumentOutputList(OS, HeaderControlExpression, HeaderOthers, A);
		}

		/// <summary>
		/// Array entry point for the sounder layout, used by the ASI and ASB writers. It copies
		/// into an ArrayList like the other overloads.
		/// </summary>
		private void HTMLDocumentSounderOutputList(HTMLStreamWriter OS, string HeaderControlExpression, string HeaderOthers, BRARINIA.ZENRELIA.Data.Units.Output[] Outputs, string[] soundtypes)
		{
         ArrayList A = new ArrayList();
         A.AddRange(Outputs);
         HTMLDocumentSounderOutputList(OS, HeaderControlExpression, HeaderOthers, A, soundtypes);
      }

      /// <summary>
      /// The same two tables as HTMLDocumentOutputList, with one extra sound type column between
      /// signal period and supervision.
      /// </summary>
      private void HTMLDocumentSounderOutputList(HTMLStreamWriter OS, string HeaderControlExpression, string HeaderOthers, ArrayList Outputs, string[] soundtypes)
      {
         OS.WriteLine(HeaderControlExpression);
         OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" + ResManager.INSTDOC_ControlExpression + "</TH></TR>");
         foreach (BRARINIA.ZENRELIA.Data.Units.Output O in Outputs)
         {
            OS.WriteLine("   <TR><TD>" + O.Name + "</TD><TD>" + O.ControlExpression + "</TD></TR>");
         }
         OS.WriteLine("</TABLE>");
         OS.WriteLine(HeaderOthers);
         OS.WriteLine("<TABLE>");
         OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Output + "</TH><TH>" + ResManager.INSTDOC_Type + "</TH><TH>" + ResManager.INSTDOC_Logic + "</TH><TH>" + ResManager.INSTDOC_OutputSignal + "</TH><TH>" + Resources.SoundType + "</TH><TH>" + ResManager.INSTDOC_Supervised + "</TH></TR>");
         // i goes up once per output in the detail loop only, so output n in Outputs reads
         // soundtypes[n].
         int i = 0;
         foreach (BRARINIA.ZENRELIA.Data.Units.Output O in Outputs)
         {
            string Supervised = string.Empty;
            if (O is BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput)
            {
               BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput OO = (BRARINIA.ZENRELIA.Data.Units.SupervisedVoltageOutput)O;
               Supervised = HTMLYesNo(OO.Supervised);
            }

            string Activation = string.Empty;
            if (O.Activation)
            {
               Activation = BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyOpen;
            }
            else
            {
               Activation = BRARINIA.ZENRELIA.DotNetResources.ResManager.OUTPUT_NormallyClosed;
            }

            // The soundtypes array is indexed in step with Outputs. The callers pass three entries
            // (high, medium and low priority), so each sounder unit must have no more than three
            // outputs, and they must be in that priority order.
            OS.Write("<TR><TD>" + O.Name + "</TD><TD>" + O.OutputTypeDescription + "</TD><TD>" + Activation + "</TD><TD>" + O.SignalPeriod + "</TD><TD>" + soundtypes[i++] + "</TD><TD>" + Supervised + "</TD></TR>");
         }
         OS.Write("</TABLE>");
      }
      #endregion

		#region Produce HTML Document
		/// <summary>
		/// Writes the whole document in a fixed order: head and style, system settings, time
		/// channels, alarm points, two-zone dependency, then per control unit its summary, I/O,
		/// loops, expansion boards, matrix boards and interlocking combinations, and finally the
		/// footer. The stream is flushed but not closed, so the caller keeps ownership of it.
		/// </summary>
		public void HTMLDocument(Stream S)
		{
         // One writer wraps the caller's stream for the whole page. Every helper gets this same
         // writer, so the order of the output follows the order of the calls below.
         HTMLStreamWriter OS = new HTMLStreamWriter(S);
		   // The head has a fixed form: doctype, a site-identifier meta tag from the document, a
		   // charset meta tag, the title and an inline style sheet.
		   OS.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\"\t\"http://www.w3.org/tr/html4/strict.dtd\">");
		   OS.WriteLine("<HTML>");
		   OS.WriteLine("<HEAD>");
			// The document must be set first, through the Document property or Write(Doc, S).
			// Otherwise this line throws.
			OS.WriteLine(string.Format("<meta name=\"site-identifier\" content=\"{0}\" />",this._Document.SiteIdentifier));
			// Declares UTF-8 inside the page. Nothing in this method picks an encoding, so this
			// has to agree with how HTMLStreamWriter encodes the text.
			OS.WriteLine("<meta content=\"text/html; charset=utf-8\" http-equiv=\"Content-Type\" />");
		   OS.WriteLine("<TITLE>" + _Document.Title + "</TITLE>");
		   // The style sheet styles tag selectors, so every table, th and td in the page picks up
		   // these rules. Because th uses text-transform capitalize, resource header text is shown
		   // with initial capitals whatever its case in the resource.
		   OS.WriteLine("         <style type=\"text/css\">");
		   OS.WriteLine("            body {");
		   OS.WriteLine("               font-family: Arial;");
         OS.WriteLine("               font-size: x-small;");
		   OS.WriteLine("            }");
		   OS.WriteLine("            h1");
		   OS.WriteLine("            {");
		   OS.WriteLine("               font-size: medium;");
		   OS.WriteLine("            }");
		   OS.WriteLine("            h2");
		   OS.WriteLine("            {");
		   OS.WriteLine("               font-size: small;");
         OS.WriteLine("            }");
         OS.WriteLine("            h3");
         OS.WriteLine("            {");
         OS.WriteLine("               font-style: italic;");
		   OS.WriteLine("            }");
		   OS.WriteLine("            table");
		   OS.WriteLine("            {");
		   OS.WriteLine("               border-right: black 1pt solid;");
		   OS.WriteLine("               table-layout: auto;");
		   OS.WriteLine("               border-top: black 1pt solid;");
		   OS.WriteLine("               border-left: black 1pt solid;");
		   OS.WriteLine("               cursor: text;");
		   OS.WriteLine("               color: black;");
		   OS.WriteLine("               border-bottom: black 1pt solid;");
		   OS.WriteLine("               border-collapse: collapse;");
		   OS.WriteLine("               background-color: white;");
		   OS.WriteLine("            }");
		   OS.WriteLine("            th");
		   OS.WriteLine("            {");
		   OS.WriteLine("               padding-right: 2pt;");
		   OS.WriteLine("               padding-left: 2pt;");
		   OS.WriteLine("               text-transform: capitalize;");
		   OS.WriteLine("               background-color: silver;");
		   OS.WriteLine("               text-align: center;");
		   OS.WriteLine("            }");
		   OS.WriteLine("            td");
		   OS.WriteLine("            {");
		   OS.WriteLine("               font-family: Arial, 'Courier New';");
		   OS.WriteLine("               padding-left: 5pt;");
		   OS.WriteLine("               padding-right: 5pt;");
		   OS.WriteLine("            }");
		   // The footer paragraphs below use the SMALLPARA class. INNERTABLE repeats the table
		   // border rules as a class that any element can use.
		   OS.WriteLine("            .SMALLPARA");
		   OS.WriteLine("            {");
		   OS.WriteLine("               font-family: Arial;");
		   OS.WriteLine("               font-style: italic;");
         OS.WriteLine("               font-size: xx-small;");
		   OS.WriteLine("            }");
		   OS.WriteLine("            .INNERTABLE {");
		   OS.WriteLine("               border-right: black 1pt solid;");
		   OS.WriteLine("               table-layout: auto;");
		   OS.WriteLine("               border-top: black 1pt solid;");
		   OS.WriteLine("               border-left: black 1pt solid;");
		   OS.WriteLine("               cursor: text;");
		   OS.WriteLine("               color: black;");
		   OS.WriteLine("               border-bottom: black 1pt solid;");
		   OS.WriteLine("               border-collapse: collapse;");
		   OS.WriteLine("               background-color: white;");
		   OS.WriteLine("            }");
		   OS.WriteLine("         </style>");
		   OS.WriteLine("</HEAD>");
		   OS.WriteLine("<BODY>");
		   // The main title resource and the document title are joined directly, so any space or
		   // separator between them has to come from the resource text.
		   OS.WriteLine("<H1>" + ResManager.INSTDOC_MainTitle + _Document.Title + "</H1>");
      
         // First body section: system-wide settings read from FireAlarmSystem, as a property and
         // value table.
         OS.WriteLine("<H3>" + ResManager.INSTDOC_Miscellaneous + "</H3>");
         OS.WriteLine("<TABLE>");
         OS.WriteLine("<TR><TH>" + ResManager.INSTDOC_Property + "</TH><TH>" + ResManager.INSTDOC_Value + "</TH></TR>");
         // Times and counts in this table are concatenated through their default ToString, with no
         // unit, padding or culture-specific format added.
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_Name + "</TD><TD>" + this._Document.FireAlarmSystem.Name + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_UserDefinableText + "</TD><TD>" + _Document.FireAlarmSystem.UserDefinableText + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlertAnnunciationInvTime + "</TD><TD>" + _Document.FireAlarmSystem.AlertAnnunciationInvestigationTime + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlertAnnunciationAckTime + "</TD><TD>" + _Document.FireAlarmSystem.AlertAnnunciationAcknowledgementTime + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_NumberOfZones + "</TD><TD>" + _Document.FireAlarmSystem.NumberOfAlertAnnunciationZones + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_MultipleAlarmsAllowedwithinSameZone + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AAFInvTime + "</TD><TD>" + _Document.FireAlarmSystem.AAFInvestigationTime + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AAFAckTime + "</TD><TD>" + _Document.FireAlarmSystem.AAFAcknowledgeTime + "</TD></TR>");
         // A value outside the listed cases writes no row at all.
         switch (_Document.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch)
         {
            case eRoutingEquipmentDoorBehaviour.None:
               OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DisableRoutingEqByDoorSwitch + "</TD><TD>" + ResManager.INSTDOC_None + "</TD></TR>");
               break;
            case eRoutingEquipmentDoorBehaviour.AnyControlUnitDoor:
               OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DisableRoutingEqByDoorSwitch + "</TD><TD>" + ResManager.INSTDOC_AnyControlUnitDoor + "</TD></TR>");
               break;
            case eRoutingEquipmentDoorBehaviour.AnyDoor:
               OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DisableRoutingEqByDoorSwitch + "</TD><TD>" + ResManager.INSTDOC_AnyDoor + "</TD></TR>");
               break;
         }
         // The reset method follows the same rule as the door switch setting above: each of the
         // three known values writes one row, and any other value writes none.
         switch (_Document.FireAlarmSystem.AlarmResetMethod)
         {
            case eAlarmResetMethod.ALL:
               OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmResetMethod + "</TD><TD>" + ResManager.INSTDOC_AlarmResetMethodAll + "</TD></TR>");
               break;
            case eAlarmResetMethod.SINGLE:
               OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmResetMethod + "</TD><TD>" + ResManager.INSTDOC_AlarmResetMethodSingle + "</TD></TR>");
               break;
            case eAlarmResetMethod.SINGLEAUTODISABLE:
               OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmResetMethod + "</TD><TD>" + ResManager.INSTDOC_AlarmResetMethodSingleAutoDisable + "</TD></TR>");
               break;
         }
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_AlarmDelayTimeSeconds + "</TD><TD>" + _Document.FireAlarmSystem.AlarmPointDelayTime + "</TD></TR>");
         // A time is shown only when door closing by time is active. Otherwise the row is labelled
         // as not used.
         if (_Document.FireAlarmSystem.DoorClosingByTimeActive)
         {
            // HH:mm gives 24-hour hours and minutes. For example, a time of half past six in the
            // evening prints as 18:30.
            OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DoorClosingTime + "</TD><TD>" + _Document.FireAlarmSystem.DoorClosingTime.ToString("HH:mm") + "</TD></TR>");
         }
         else
         {
            // The label changes as well as the value, so the not-used row shows the
            // DoorClosingByTimeActive label instead of the DoorClosingTime label.
            OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_DoorClosingByTimeActive + "</TD><TD>" + ResManager.INSTDOC_NotUsed + "</TD></TR>");
         }
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_FaultLatching + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.LatchFaults) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_GlobalResetOfFanControlOutputs + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.GlobalResetOfFanControlOutputs) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_UseDaylightSaving + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.UseDayLightSaving) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_SilenceSwitchDisablesAlarmDevices + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_SilenceBuzzerByDoorSwitch + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.SilenceBuzzerWithDoorSwitch) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_FlashLEDOnMCP + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.FlashLEDOn3333) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_RedundantTLON + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.RedundantTLON) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_UseEnhancedDisablement + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.UseEnhancedDisablement) + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_MainPowerLossFaultDelayTime + "</TD><TD>" + _Document.FireAlarmSystem.MainPowerLossFaultDelayTime + "</TD></TR>");
         OS.WriteLine("<TR><TD>" + ResManager.INSTDOC_FulfillsEN54 + "</TD><TD>" + HTMLYesNo(_Document.FireAlarmSystem.FulfillsEN54_2) + "</TD></TR>");
         OS.WriteLine("</TABLE>");

         // HTMLDocumentTimeChannels  
         OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.SYSTEM_TIMECHANNELS_SECTION));
         // The section heading and the header row come from the older string table, while the body
         // rows are built here. The seven cells per row must match that stored header row.
         OS.WriteLine("<TABLE>");
         OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.TIMECHANNELS_HEADER_ROW));
         foreach (BRARINIA.ZENRELIA.Data.Units.OutputSignalPeriod TC in _Document.OutputSignalPeriods)
         {
            // Seven cells per output signal period, in fixed order: Id, name, type description,
            // pulse length, pulse off, delay and deactivation.
            OS.WriteLine("<TR><TD>" + TC.Id + "</TD><TD>" + TC.Name + "</TD><TD>" + TC.TypeDescription + "</TD><TD>" + TC.PulseLength.ToString() + "</TD><TD>" + TC.PulseOff.ToString() + "</TD><TD>" + TC.DelayTime.ToString() + "</TD><TD>" + TC.DeActivation.ToString() + "</TD></TR>");
         }
         OS.WriteLine("</TABLE>");

         // HTMLDocumentInternalTimeChannels
         OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.INTERNALTIMECHANNELS_SECTION));

         // Each internal time channel gets its own heading paragraph and weekday table from the
         // static helper.
         foreach (BRARINIA.ZENRELIA.Data.Units.InternalTimeChannel TC in _Document.InternalTimeChannels)
         {
            HTMLDocumentInternalTimeChannel(OS, TC);
         }

         // HTMLDocumentAlarmPoints
         {
            // AlarmPoints is read once into a local. The Length check dereferences it, so the
            // document has to return an array, which may be empty but not null.
            BRARINIA.ZENRELIA.Data.Units.AlarmPoint[] APs = _Document.AlarmPoints;
            OS.WriteLine("<h2>" + Resources.GENERAL_Alarmpoints + "</h2>");
            // An empty alarm point list prints a notice instead of an empty table.
            if (APs.Length == 0)
            {
               OS.WriteLine("<p>" + Resources.INSTDOC_NoAlarmPointsExistInTheSystem + "</p>");
            }
            else
            {
               OS.WriteLine("<table>");
               // These six headers match the six cells returned by HTMLDocumentAlarmPoint, in the
               // same order.
               OS.WriteLine(string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th></tr>"
                  , Resources.INSTDOC_ZoneAddress,
                  Resources.GENERAL_QuietAlarm,
                  Resources.GENERAL_Delayed,
                  Resources.GENERAL_AlertAnnunciationByTimeChannel,
                  Resources.GENERAL_DisableByTimeChannel,
                  Resources.GENERAL_DependentTC)
                  );
               foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPoint AP in APs)
               {
                  // Rows here are wrapped in plain tr tags, unlike the per-loop tables, which
                  // close their rows with a resource separator string.
                  OS.WriteLine("<tr>" + HTMLDocumentAlarmPoint(AP) + "</tr>");
               }
               OS.WriteLine("</table>");
            }
         }

         //	HTMLDocumentTwoZoneDependency   
         HTMLDocumentTwoZoneDependency(OS, _Document.FireAlarmSystem);

         //  ControlUnitItems         
         foreach (BRARINIA.ZENRELIA.Data.Units.ControlUnit cu in _Document.ControlUnits)
         {
            // Everything from here to the interlocking combinations repeats for each control unit
            // in the order of ControlUnits, with the unit's name as an H2 heading.
            OS.WriteLine("<H2>" + cu.Name + "</H2>");
            HTMLDocumentControlUnitSummary(OS, cu);

            //  Overall Inputs
            OS.WriteLine("<H3>" + ResManager.INSTDOC_Inputs + "</H3>");
            // An empty header is passed because the H3 written just above already titles this
            // table.
            HTMLDocumentInputList(OS, string.Empty, cu.Inputs);

            //  Voltage outputs
            OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.OVERALLVOLTAGEOUTPUTS_SECTION));
            // Voltage and relay outputs share the two-table output layout. Their section headings
            // come from the older string table.
            HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", cu.VoltageOutputs);

            // Relay Outputs
            OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.OVERALLRELAYOUTPUTS_SECTION));
            HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", cu.RelayOutputs);

            OS.WriteLine("<H3>" + ResManager.INSTDOC_SelectiveAlarmPresentationHeader + "</H3>");
            // Collects the selected control units into one comma-separated paragraph instead of a
            // table.
            StringBuilder SAP = new StringBuilder();
            // The list is sorted in place, which changes the control unit's own collection, not a
            // copy.
            cu.SelectiveAlarmPresentationControlUnits.Sort();
            foreach (BRARINIA.ZENRELIA.Data.Units.AlarmPresentationSelectedControlUnit sapscu in cu.SelectiveAlarmPresentationControlUnits)
            {
               // The ids are joined with ", " and each is padded to two digits. For example, ids
               // 1, 4 and 12 give "01, 04, 12".
               if (SAP.ToString() == string.Empty)
               {
                  SAP.AppendFormat("{0:00}", sapscu.ContainedEBLObject.Id);
               }
               else
               {
                  SAP.AppendFormat(", {0:00}", sapscu.ContainedEBLObject.Id);
               }
            }
            // When no units are selected, SAP stays empty and the label resource is formatted with
            // an empty string, so the paragraph still appears.
            OS.WriteLine("<P>" + string.Format(ResManager.INSTDOC_SelectiveAlarmPresentationLabel, SAP.ToString()) + "</P>");

				// Each loop gets an H4 heading, then one section for each unit kind present on it.
				// Each section scans LoopUnits again with a runtime type test, so units appear in
				// loop order inside every section.
				OS.WriteLine("<H3>" + ResManager.INSTDOC_Loops + "</H3>");
            foreach (BRARINIA.ZENRELIA.Data.Units.Loop L in cu.Loops)
            {
               OS.WriteLine("<H4>" + L.Name + "</H4>");

               // The summary table is skipped for a loop with no units. In each row a resource
               // separator splits the Id, the type text from LoopUnitTypeToLoopUnitString and the
               // name into cells.
               if (L.LoopUnits.Count != 0)
               {
                  OS.WriteLine("<H5>" + ResManager.INSTDOC_Summary + "</H5>");
                  OS.WriteLine("<TABLE>"); 
						OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_HEADER_ROW));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     OS.WriteLine("<TR><TD>" + lu.Id + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR) + BRARINIA.ZENRELIA.Data.Units.LoopUnit.LoopUnitTypeToLoopUnitString(lu.Type) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR) + lu.Name + "</TD></TR>");
                  }
                  OS.WriteLine("</TABLE>");
               }

               // The per-kind counter only decides whether the section is written. The rows
               // themselves are chosen by the AMD4300 type test, one or two rows for each such
               // unit.
               if (L.NumberOf4300 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName4300));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AMD4300)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AMD4300 AMD = (BRARINIA.ZENRELIA.Data.Units.AMD4300)lu;
							   // Each row starts with the unit's Id cell, adds the six alarm point
							   // cells and is closed by the shared resource separator.
							   OS.WriteLine("<TR><TD>" + AMD.Id + "</TD>" + HTMLDocumentAlarmPoint(AMD.SmokeAlarmPoint) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                        // A 4300 with more than one alarm point gets a second row for its heat
                        // part.
                        if(AMD.GetAlarmPoints().Length > 1)
							      OS.WriteLine("<TR><TD>" + AMD.Id + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_MULTIPLE_AP_COLUMN_SEPARATOR) + HTMLDocumentAlarmPoint(AMD.HeatAlarmPoint) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>");

						// The algorithm table lists the same units again with four algorithm cells
						// each: smoke data first, then heat data for units that report more than
						// one alarm point.
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, Resources.DefaultName4300));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_AlgorithmTableHeader);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AMD4300)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AMD4300 AMD = (BRARINIA.ZENRELIA.Data.Units.AMD4300)lu;
							   OS.WriteLine("<TR><TD>" + AMD.Id + "</TD>" + HTMLDocumentAlgorithmData(AMD.SmokeAlgorithmData) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                        if(AMD.GetAlarmPoints().Length > 1)
							      OS.WriteLine("<TR><TD>" + AMD.Id + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_MULTIPLE_AP_COLUMN_SEPARATOR) + HTMLDocumentAlgorithmData(AMD.HeatAlgorithmData) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // OPT4301 follows the same two-table pattern, with exactly one alarm point row and
               // one algorithm row per unit.
               if(L.NumberOf4301 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName4301));
                  OS.WriteLine("<TABLE>");
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.OPT4301)
                     {
                        BRARINIA.ZENRELIA.Data.Units.OPT4301 OPT = (BRARINIA.ZENRELIA.Data.Units.OPT4301)lu;
							   OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" + HTMLDocumentAlarmPoint(OPT.AlarmPoint) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>");

						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, Resources.DefaultName4301));
                  OS.WriteLine("<TABLE>");
                  OS.WriteLine(Resources.INSTDOC_AlgorithmTableHeader);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.OPT4301)
                     {
                        BRARINIA.ZENRELIA.Data.Units.OPT4301 OPT = (BRARINIA.ZENRELIA.Data.Units.OPT4301)lu;
							   OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" + HTMLDocumentAlgorithmData(OPT.AlgorithmData) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // AHD3308 units get an alarm point table like the others, then an algorithm table
               // that uses its own header pair from the older string table.
               if(L.NumberOf3308 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName3308));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AHD3308)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AHD3308 AHD = (BRARINIA.ZENRELIA.Data.Units.AHD3308)lu;
							   OS.WriteLine("<TR><TD>" + AHD.Id + "</TD>" + HTMLDocumentAlarmPoint(AHD.AlarmPoint) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>"); 

                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_AHD3308_TABLE_HEADER));
                  OS.WriteLine("<TABLE>");
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AHD3308)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AHD3308 AHD = (BRARINIA.ZENRELIA.Data.Units.AHD3308)lu;
							   OS.WriteLine("<TR><TD>" + AHD.Id + "</TD>" + HTMLDocumentAlgorithmData(AHD.AlgorithmData) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // MCP3333 units get only the reduced two-cell alarm point row and no algorithm
               // table.
               if(L.NumberOf3333 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName3333));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_MCP3333_TABLE_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.MCP3333)
                     {
                        BRARINIA.ZENRELIA.Data.Units.MCP3333 MCP = (BRARINIA.ZENRELIA.Data.Units.MCP3333)lu;
							   OS.WriteLine("<TR><TD>" + MCP.Id + "</TD>" + HTMLDocumentAlarmPointMCP3333(MCP.AlarmPoint) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>"); 
               }

               // SCI4370 rows show the Id and SequenceNumber, split into cells by the summary
               // separator resource.
               if(L.NumberOf4370 > 0)
               {
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.SCI4370_TABLE_HEADER));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.SCI4370_TABLE_COLUMN_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.SCI4370)
                     {
                        BRARINIA.ZENRELIA.Data.Units.SCI4370 SCI = (BRARINIA.ZENRELIA.Data.Units.SCI4370)lu;
                        OS.WriteLine("<TR><TD>" + SCI.Id + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR) + SCI.SequenceNumber + "</TD></TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>"); 
               }

               // EPS3366 rows carry only the unit's Id, under the header row from the older string
               // table.
               if(L.NumberOf3366 > 0)
               {
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.EPS3366_TABLE_HEADER));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.EPS3366_TABLE_COLUMN_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.EPS3366)
                     {
                        BRARINIA.ZENRELIA.Data.Units.EPS3366 EPS = (BRARINIA.ZENRELIA.Data.Units.EPS3366)lu;
                        OS.WriteLine("<TR><TD>" + EPS.Id + "</TD></TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>"); 
               }

               // Each SU23364 unit gets a title formatted with its Id and Name, then its own pair
               // of output tables, not a shared table for the loop.
               if(L.NumberOf3364 > 0)
               {
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.SU23364_TABLE_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.SU23364)
                     {
                        BRARINIA.ZENRELIA.Data.Units.SU23364 SU = (BRARINIA.ZENRELIA.Data.Units.SU23364)lu;

                        OS.WriteLine(string.Format(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_OUTPUT_TABLE_TITLE), SU.Id, SU.Name));
                        HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", SU.Outputs);
                     }
                  }
               }

               // MIO3361 units go through HTMLDocumentIO3361, which uses the twelve-column input
               // table with the short-circuit flags.
               if (L.NumberOf3361 > 0)
               {
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.MIO3361_TABLE_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.MIO3361)
                     {
                        BRARINIA.ZENRELIA.Data.Units.MIO3361 MIO = (BRARINIA.ZENRELIA.Data.Units.MIO3361)lu;
                        HTMLDocumentIO3361(OS, MIO);
                     }
                  }
               }

               // MIO3361FC
               if(L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.IOUnit3361ForFanControl) > 0)
               {
                  // For fan-control units the section is gated by GetNumberOfLoopUnits with a type
                  // constant from LoopUnit rather than by a NumberOf property. The rows are still
                  // chosen by the runtime type test.
                  OS.WriteLine(ResManager.INSTDOC_MIOFanControlUnits);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.MIO3361ForFanControl)
                     {
                        BRARINIA.ZENRELIA.Data.Units.MIO3361ForFanControl MIO = (BRARINIA.ZENRELIA.Data.Units.MIO3361ForFanControl)lu;
                        HTMLDocumentIO3361FC(OS, MIO);
                     }
                  }
               }

               // AAFC
               if(L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.IOUnitAAFC) > 0)
               {
                  // Each AAFC unit gets its heading and zone address table through
                  // HTMLDocumentAAFC.
                  OS.WriteLine(ResManager.INSTDOC_AAFUnits);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl AAFC = (BRARINIA.ZENRELIA.Data.Units.AlarmAcknowledgeFacilityControl)lu;
                        HTMLDocumentAAFC(OS, AAFC);
                     }
                  }
               }

               // ASI3377 sounders get a section heading from the older string table, then one
               // output block per unit with the sound type column.
               if(L.NumberOf3377 > 0)
               {
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.ASI3377_TABLE_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.ASI3377)
                     {
                        BRARINIA.ZENRELIA.Data.Units.ASI3377 ASI = (BRARINIA.ZENRELIA.Data.Units.ASI3377)lu;
                        HTMLDocumentASI3377(OS, ASI);
                     }
                  }
               }

               // ASB3378 sounders follow the same pattern as ASI3377 under their own heading.
               if(L.NumberOf3378 > 0)
               {
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.ASB3378_TABLE_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.ASB3378)
                     {
                        BRARINIA.ZENRELIA.Data.Units.ASB3378 ASB = (BRARINIA.ZENRELIA.Data.Units.ASB3378)lu;
                        HTMLDocumentASB3378(OS, ASB);
                     }
                  }
               }

               // Section 30
               if (L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.WirelessBaseStation) > 0)
               {
                  // Base stations reuse the EPS3366 column header row and list only each unit's
                  // Id.
                  OS.WriteLine("<H3>" + ResManager.DefaultNameWirelessBaseStation + "</H3>");
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.EPS3366_TABLE_COLUMN_HEADER));
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AddressableBaseStationForWirelessUnits4610)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AddressableBaseStationForWirelessUnits4610 ABSW = (BRARINIA.ZENRELIA.Data.Units.AddressableBaseStationForWirelessUnits4610)lu;
                        OS.WriteLine("<TR><TD>" + ABSW.Id + "</TD></TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>"); 
               }

               // Section 31
               if (L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.WirelessSmokeDetector) > 0)
               {
                  // Wireless smoke detectors use the common alarm point header and the six-cell
                  // alarm point row.
                  OS.WriteLine("<H3>" + ResManager.DefaultNameWirelessSmokeDetector + "</H3>");
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601)
                     {
                        BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601 APSD = (BRARINIA.ZENRELIA.Data.Units.WirelessPhotoelectricSmokeDetector4601)lu;
                        OS.WriteLine("<TR><TD>" + APSD.Id + "</TD>" + HTMLDocumentAlarmPoint(APSD.AlarmPoint) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                     }
                  }
                  OS.WriteLine("</TABLE>"); 
               }

               // Section 70
               if (L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.AddressableBeacon4380) > 0)
               {
                  // Each beacon gets a title with its Id and Name and its own pair of output
                  // tables, the same way as SU23364 units.
                  OS.WriteLine("<H3>" + ResManager.INSTDOC_HeaderAddressableBeaconUnits + "</H3>");
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AddressableBeacon4380)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AddressableBeacon4380 AB380 = (BRARINIA.ZENRELIA.Data.Units.AddressableBeacon4380)lu;

                        OS.WriteLine(string.Format(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_OUTPUT_TABLE_TITLE), AB380.Id, AB380.Name));
                        HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", AB380.Outputs);
                     }
                  }
               }

               // Section 82
               if(L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.EnhancedLightIndicator4383) > 0)
               {
                  // Enhanced light indicators are written the same way as beacons, under a heading
                  // from Resources.
                  OS.WriteLine("<H3>" + Resources.INSTDOC_HeaderEnhancedLightIndicatorUnits + "</H3>");
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.EnhancedLightIndicator4383)
                     {
                        BRARINIA.ZENRELIA.Data.Units.EnhancedLightIndicator4383 AL383 = (BRARINIA.ZENRELIA.Data.Units.EnhancedLightIndicator4383)lu;

                        OS.WriteLine(string.Format(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_OUTPUT_TABLE_TITLE), AL383.Id, AL383.Name));
                        HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", AL383.Outputs);
                     }
                  }
               }

               // From this section on, rows are closed with a literal TR end tag instead of the
               // resource separator string.
               if(L.NumberOf4401 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName4401));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.OPT4401)
                     {
                        BRARINIA.ZENRELIA.Data.Units.OPT4401 OPT4401 = (BRARINIA.ZENRELIA.Data.Units.OPT4401)lu;
                        OS.WriteLine("<TR><TD>" + OPT4401.Id + "</TD>" + HTMLDocumentAlarmPoint(OPT4401.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");

						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, Resources.DefaultName4401));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_AlgorithmTableHeader);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.OPT4401)
                     {
                        BRARINIA.ZENRELIA.Data.Units.OPT4401 OPT4401 = (BRARINIA.ZENRELIA.Data.Units.OPT4401)lu;
                        OS.WriteLine("<TR><TD>" + OPT4401.Id + "</TD>" + HTMLDocumentAlgorithmData(OPT4401.AlgorithmData) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               if(L.NumberOf4400 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName4400));
                  OS.WriteLine("<TABLE>"); 
                  // AMD4400 has its own header, which leaves room for a seventh cell holding
                  // SmokeDetectorDisableTimeChannel after the six alarm point cells.
                  OS.WriteLine(Resources.INSTDOC_TableHeader4400AlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AMD4400)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AMD4400 AMD4400 = (BRARINIA.ZENRELIA.Data.Units.AMD4400)lu;
                        OS.WriteLine("<TR><TD>" + AMD4400.Id + "</TD>" + HTMLDocumentAlarmPoint(AMD4400.AlarmPoint) + "<TD>" + AMD4400.SmokeDetectorDisableTimeChannel.ToString() + "</TH></TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");

						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, Resources.DefaultName4400));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_AlgorithmTableHeader);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AMD4400)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AMD4400 AMD4400 = (BRARINIA.ZENRELIA.Data.Units.AMD4400)lu;
                        OS.WriteLine("<TR><TD>" + AMD4400.Id + "</TD>" + HTMLDocumentAlgorithmData(AMD4400.AlgorithmData) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // ZI12821 units get only an alarm point table, with no algorithm table.
               if(L.NumberOf2821 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName2821));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.ZI12821)
                     {
                        BRARINIA.ZENRELIA.Data.Units.ZI12821 ZI2821 = (BRARINIA.ZENRELIA.Data.Units.ZI12821)lu;
                        OS.WriteLine("<TR><TD>" + ZI2821.Id + "</TD>" + HTMLDocumentAlarmPoint(ZI2821.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // ION2300 units get the alarm point and algorithm table pair, closed with literal
               // TR end tags.
               if(L.NumberOf2300 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName2300));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.ION2300)
                     {
                        BRARINIA.ZENRELIA.Data.Units.ION2300 APU = (BRARINIA.ZENRELIA.Data.Units.ION2300)lu;
                        OS.WriteLine("<TR><TD>" + APU.Id + "</TD>" + HTMLDocumentAlarmPoint(APU.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");

						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, Resources.DefaultName2300));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_AlgorithmTableHeader);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.ION2300)
                     {
                        BRARINIA.ZENRELIA.Data.Units.ION2300 ION = (BRARINIA.ZENRELIA.Data.Units.ION2300)lu;
                        OS.WriteLine("<TR><TD>" + ION.Id + "</TD>" + HTMLDocumentAlgorithmData(ION.AlgorithmData) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // OPT2304 units follow the same two-table pattern as ION2300.
               if(L.NumberOf2304 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName2304));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.OPT2304)
                     {
                        BRARINIA.ZENRELIA.Data.Units.OPT2304 OPT = (BRARINIA.ZENRELIA.Data.Units.OPT2304)lu;
                        OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" + HTMLDocumentAlarmPoint(OPT.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");

						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlgorithmTitle, Resources.DefaultName2304));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_AlgorithmTableHeader);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.OPT2304)
                     {
                        BRARINIA.ZENRELIA.Data.Units.OPT2304 OPT = (BRARINIA.ZENRELIA.Data.Units.OPT2304)lu;
                        OS.WriteLine("<TR><TD>" + OPT.Id + "</TD>" + HTMLDocumentAlgorithmData(OPT.AlgorithmData) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // This heat detector section is gated by a LoopUnit type constant and lists alarm
               // points only.
               if(L.GetNumberOfLoopUnits(BRARINIA.ZENRELIA.Data.Units.LoopUnit.HeatDetector2340_2341) > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName2340_2341));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.AHD2340_2341)
                     {
                        BRARINIA.ZENRELIA.Data.Units.AHD2340_2341 AHD = (BRARINIA.ZENRELIA.Data.Units.AHD2340_2341)lu;
                        OS.WriteLine("<TR><TD>" + AHD.Id + "</TD>" + HTMLDocumentAlarmPoint(AHD.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // ADB2330 units list alarm points only.
               if(L.NumberOf2330 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName2330));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.ADB2330)
                     {
                        BRARINIA.ZENRELIA.Data.Units.ADB2330 ADB = (BRARINIA.ZENRELIA.Data.Units.ADB2330)lu;
                        OS.WriteLine("<TR><TD>" + ADB.Id + "</TD>" + HTMLDocumentAlarmPoint(ADB.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }

               // MCP2333 units use the full six-cell alarm point row, unlike MCP3333, which uses
               // the reduced two-cell form.
               if(L.NumberOf2333 > 0)
               {
						OS.WriteLine(string.Format(Resources.INSTDOC_LoopUnitAlarmPointTitle, Resources.DefaultName2333));
                  OS.WriteLine("<TABLE>"); 
                  OS.WriteLine(Resources.INSTDOC_TableHeaderLoopUnitAlarmPointInformation);
                  foreach (BRARINIA.ZENRELIA.Data.Units.LoopUnit lu in L.LoopUnits)
                  {
                     if (lu is BRARINIA.ZENRELIA.Data.Units.MCP2333)
                     {
                        BRARINIA.ZENRELIA.Data.Units.MCP2333 MCP = (BRARINIA.ZENRELIA.Data.Units.MCP2333)lu;
                        OS.WriteLine("<TR><TD>" + MCP.Id + "</TD>" + HTMLDocumentAlarmPoint(MCP.AlarmPoint) + "</TR>");
                     }
                  }
                  OS.WriteLine("</TABLE>");
               }
            }

            //  OverallExpansionBoards
            OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.OVERALLEXPANSIONBOARDS_SECTION));
            // An empty board list prints a notice instead of a table.
            if (cu.ExpansionBoards.Count == 0)
            {
               OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.NO_EXPANSION_BOARDS_EXIST));
            }
            else
            {
               OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_HEADER));
               OS.WriteLine("<TABLE>");
               OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_COLUMN_HEADER));
               foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject EBO in cu.ExpansionBoards)
               {
                  // Each board kind writes its type cell through a different separator resource,
                  // except GFBP4583, whose type cell is the literal 4583. Boards of any other kind
                  // get no summary row.
                  if (EBO is BRARINIA.ZENRELIA.Data.Units.DET4580)
                  {
                     OS.WriteLine("<TR><TD>" + EBO.Id + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR_SINGLE) + EBO.Name + "</TD></TR>");
                  }
                  else if (EBO is BRARINIA.ZENRELIA.Data.Units.RE4581)
                  {
                     OS.WriteLine("<TR><TD>" + EBO.Id + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_COLUMN_SEPARATOR_SINGLE_B) + EBO.Name + "</TD></TR>");
                  }
                  else if (EBO is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
                  {
                     OS.WriteLine("<TR><TD>" + EBO.Id + "</TD><TD>4583</TD><TD>" + EBO.Name + "</TD></TR>");
                  }
               }
               OS.WriteLine("</TABLE>");
            }

            //  OverallExpansionBoards.Section 4580
            if(cu.GetNumberOfDET4580() > 0)
            {
               // One properties table per DET4580 board, titled with a resource formatted with the
               // board's Id.
               foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject EPD in cu.ExpansionBoards)
               {
                  if (EPD is BRARINIA.ZENRELIA.Data.Units.DET4580)
                  {
                     BRARINIA.ZENRELIA.Data.Units.DET4580 DET = (BRARINIA.ZENRELIA.Data.Units.DET4580)EPD;
                     OS.WriteLine(string.Format(Resource.OldResManager.GetString(InstDocTextIdentifiers.EXPDEVICE_4580_PROPERTIES_TABLE_HEADER), DET.Id));
                     OS.WriteLine("<TABLE>"); 
                     // Eight header cells: input and type, then the six cells that
                     // HTMLDocumentZoneLineAlarmPoint returns for a defined line.
                     OS.WriteLine("   <TR><TH>" + ResManager.INSTDOC_Input + "</TH><TH>" + ResManager.INSTDOC_Type + "</TH><TH>" + ResManager.INSTDOC_ZoneAddress + "</TH><TH>" + Resources.GENERAL_Delayed + "</TH><TH>" + ResManager.INSTDOC_AlertAnnunciationTimeChannel + "</TH><TH>" + ResManager.INSTDOC_TwoUnitDependent + "</TH><TH>" + ResManager.INSTDOC_DisableTimeChannel + "</TH><TH>" + ResManager.INSTDOC_AlarmWhenShortCircuit + "</TH></TR>");
                     // A DET4580 board is always printed with 8 lines, indexes 0 to 7, whether or
                     // not they are used. DETLines must therefore hold at least 8 entries.
                     for (int i = 0; i < 8; i++)
                     {
                        // The row-start resource is formatted with the line index i, so the lines
                        // are labelled 0 to 7.
                        OS.Write(string.Format(Resource.OldResManager.GetString(InstDocTextIdentifiers.EXPDEVICE_4580_PROPERTIES_ROW_DATA), i));
                        // The line type chooses the type cell: None is shown as not defined, AI as
                        // alarm, and every other value as control.
                        if (DET.DETLines[i].LineType == eDETLineType.None)
                        {
                           OS.Write(Resource.OldResManager.GetString(InstDocTextIdentifiers.EXPDEVICE_4580_PROPERTIES_LINE_TYPE_NOT_DEFINED));
                        }
                        else if (DET.DETLines[i].LineType == eDETLineType.AI)
                        {
                           OS.Write(Resource.OldResManager.GetString(InstDocTextIdentifiers.EXPDEVICE_4580_PROPERTIES_LINE_TYPE_ALARM));
                        }
                        else
                        {
                           OS.Write(Resource.OldResManager.GetString(InstDocTextIdentifiers.EXPDEVICE_4580_PROPERTIES_LINE_TYPE_CONTROL));
                        }
                        // Unused lines are padded with 6 empty cells so the row still has as many
                        // cells as the header. The used lines emit the 6 zone-line cells instead.
                        if (DET.DETLines[i].LineType == eDETLineType.None)
                        {
                           OS.WriteLine(HTMLEmptyColumns(6) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
                        }
                        else
                        {
                           // Defined lines close the row with a literal TR end tag, while
                           // undefined lines use the resource separator.
                           OS.WriteLine(HTMLDocumentZoneLineAlarmPoint(DET.DETLines[i].DETAlarmPoint, DET.DETLines[i].AlarmWhenShortCircuit) + "</TR>");
                        }
                     }
                     OS.WriteLine("</TABLE>");
                  }
               }
            }

            // Each RE4581 board gets an output block titled through a resource formatted with the
            // board's Id.
            if(cu.GetNumberOfRE4581() > 0)
            {
               foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject EO in cu.ExpansionBoards)
               {
                  if (EO is BRARINIA.ZENRELIA.Data.Units.RE4581)
                  {
                     BRARINIA.ZENRELIA.Data.Units.RE4581 RE4581 = (BRARINIA.ZENRELIA.Data.Units.RE4581)EO;
                     OS.WriteLine(string.Format(Resource.OldResManager.GetString(InstDocTextIdentifiers.EXPDEVICE_4601_OUTPUT_TABLE_TITLE), RE4581.Id));
                     HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpression + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", RE4581.Outputs);
                  }
               }
            }

            // GFBP4583 boards list their outputs first and their inputs second, the inputs in the
            // nine-column layout.
            if(cu.GetNumberOfGFBP4583() > 0)
            {
               foreach (BRARINIA.ZENRELIA.Data.Units.EBLObject EO in cu.ExpansionBoards)
               {
                  if (EO is BRARINIA.ZENRELIA.Data.Units.GFBP4583)
                  {
                     BRARINIA.ZENRELIA.Data.Units.GFBP4583 GFBP = (BRARINIA.ZENRELIA.Data.Units.GFBP4583)EO;
                     OS.WriteLine(string.Format(ResManager.INSTDOC_4583AddressX, GFBP.Id));
                     HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpression + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", GFBP.Outputs);
                     HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", GFBP.Inputs);
                  }
               }
            }

            //  Overall IO Matrix Boards		
            OS.WriteLine("<H2>" + ResManager.INSTDOC_IOMatrixBoards + "</H2>");

            // These counters are declared per control unit and keep adding up across every loop of
            // that unit, so they only gate the detail sections below.
            int Generic = 0;
            int FanControl = 0;
            int ZoneControl = 0;
            int BoardCount = 0;

            // BoardCount adds up matrix boards over all loops of this control unit before anything
            // is written, to choose between the single notice and the per-loop tables.
            foreach(BRARINIA.ZENRELIA.Data.Units.Loop LX in cu.Loops)
            {
               BoardCount += LX.IOMatrixBoards.Count;
            }

            // Loop headings and tables are written only when at least one loop in the unit has a
            // matrix board. In that case every loop gets a heading, even one with no boards.
            if(0 == BoardCount)
            {
               OS.WriteLine(ResManager.INSTDOC_NoIOMatrixBoardsExistInTheSystem);
            }
            else
            {
               foreach(BRARINIA.ZENRELIA.Data.Units.Loop LX in cu.Loops)
               {
                  // Each loop writes its heading, a summary table of its boards, then detail
                  // sections for each board kind.
                  OS.WriteLine("<H4>" + LX.Name + "</H4>");
						OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_SUMMARY_TABLE_HEADER));
                  OS.WriteLine("<TABLE>");
                  OS.WriteLine("<TR><TH>" + ResManager.INSTDOC_Address + "</TH><TH>" + ResManager.INSTDOC_Type + "</TH><TH>" + ResManager.INSTDOC_Name + "</TH><TH>" + ResManager.INSTDOC_LEDTestOnInput15 + "</TH></TR>");
                  foreach(BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard B in LX.IOMatrixBoards)
                  {
                     // A board whose BoardType is none of the three kinds gets no summary row and
                     // no detail section.
                     if (B.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.Generic)
                     {
                        OS.WriteLine("<TR><TD>" + B.Id + "</TD><TD>" + ResManager.INSTDOC_Generic + "</TD><TD>" + B.Name + "</TD><TD>" + HTMLYesNo(B.LEDTestOnLastInput) + "</TD></TR>");
                        Generic++;
                     }
                     else if (B.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.FanControl)
                     {
                        OS.WriteLine("<TR><TD>" + B.Id + "</TD><TD>" + ResManager.INSTDOC_FanControl + "</TD><TD>" + B.Name + "</TD><TD>" + HTMLYesNo(B.LEDTestOnLastInput) + "</TD></TR>");
                        FanControl++;
                     }
                     else if (B.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.ZoneControl)
                     {
                        OS.WriteLine("<TR><TD>" + B.Id + "</TD><TD>" + ResManager.INSTDOC_ZoneControl + "</TD><TD>" + B.Name + "</TD><TD>" + HTMLYesNo(B.LEDTestOnLastInput) + "</TD></TR>");
                        ZoneControl++;
                     }
                  }
                  OS.WriteLine("</TABLE>");

                  if (Generic > 0)
                  {
                     foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard B in LX.IOMatrixBoards)
                     {
                        if (B.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.Generic)
                        {
                           // B.Device is cast directly, so a board whose BoardType is Generic must
                           // carry an IOMatrixBoardGeneric device, or the cast throws
                           // InvalidCastException.
                           BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardGeneric BG = (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardGeneric)B.Device;
                           OS.WriteLine("<H3>" + string.Format(ResManager.INSTDOC_4582AddressX, B.Id) + "</H3>");
                           // Generic boards reuse the nine-column input table and the two-table
                           // output layout.
                           HTMLDocumentInputList(OS, "<P>" + ResManager.INSTDOC_Inputs + "</P>", BG.Inputs.Items);
                           HTMLDocumentOutputList(OS, "<P>" + ResManager.INSTDOC_ControlExpressions + "</P>", "<P>" + ResManager.INSTDOC_Others + "</P>", BG.Outputs.Items);
                        }
                     }
                  }

                  if (FanControl > 0)
                  {
                     foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard B in LX.IOMatrixBoards)
                     {
                        if (B.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.FanControl)
                        {
                           // The same cast rule holds here: a FanControl board must carry an
                           // IOMatrixBoardFanControl device.
                           BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardFanControl BFC = (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardFanControl)B.Device;
                           OS.WriteLine("<H3>" + string.Format(ResManager.INSTDOC_4582AddressX, B.Id) + "</H3>");
                           // A fan control board with no fan controls prints a notice paragraph
                           // instead of an empty table.
                           if (BFC.FanControls.Count > 0)
                           {
                              OS.WriteLine("<TABLE><TR><TH>" + ResManager.INSTDOC_Name + "</TH><TH>" + ResManager.INSTDOC_Number + "</TH></TR>");
                              foreach (BRARINIA.ZENRELIA.Data.Units.FanControl FC in BFC.FanControls.Items)
                              {
                                 OS.WriteLine("<TR><TD>" + FC.Name + "</TD><TD>" + FC.Id + "</TD></TR>");
                              }
                              OS.WriteLine("</TABLE>");
                           }
                           else
                           {
                              OS.WriteLine("<P>" + ResManager.INSTDOC_NoFanControls + "</P>");
                           }
                        }
                     }
                  }

                  if (ZoneControl > 0)
                  {
                     foreach (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard B in LX.IOMatrixBoards)
                     {
                        if (B.BoardType == BRARINIA.ZENRELIA.Data.Units.IOMatrixBoard.eBoardType.ZoneControl)
                        {
                           // A ZoneControl board must carry an IOMatrixBoardZoneControl device,
                           // and its Zones must hold at least 16 entries.
                           BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardZoneControl BZC = (BRARINIA.ZENRELIA.Data.Units.IOMatrixBoardZoneControl)B.Device;
                           OS.WriteLine("<H3>" + string.Format(ResManager.INSTDOC_4582AddressX, B.Id) + "</H3>");
                           OS.WriteLine("<TABLE><TR>");
                           // Zone column headers are numbered from 0, matching the index used in
                           // the data row below, so the first column reads as zone 0 rather than
                           // zone 1.
                           for (int w = 0; w < 16; w++)
                           {
                              OS.WriteLine("<TH>" + string.Format(ResManager.INSTDOC_ZoneX, w) + "</TH>");
                           }
                           OS.WriteLine("</TR><TR>");
                           // Each zone control board lists exactly 16 zone slots, from index 0 to
                           // 15. A zero entry leaves its cell blank, and any other value is shown
                           // as a ZoneAddress with point 0.
                           for (int z = 0; z < 16; z++)
                           {
                              OS.WriteLine("<TD>");
                              if (BZC.Zones[z] != 0)
                              {
                                 OS.WriteLine(new ZoneAddress(BZC.Zones[z], 0).ToString());
                              }
                              OS.WriteLine("</TH>");
                           }
                           OS.WriteLine("</TR></TABLE>");
                        }
                     }
                  }
               }
            }

            // Interlocking combinations end each control unit's part: a heading, then either a
            // table or a notice when the unit has none.
            OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.HEADER_INTERLOCKING_COMBINATIONS));
            if (cu.InterlockingCombinations.Count > 0)
            {
               OS.WriteLine("<TABLE>");
               OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.INTERLOCKING_COMBINATIONS_TABLE_HEADER_ROW));
               foreach (BRARINIA.ZENRELIA.Data.Units.InterlockingCombination IComb in cu.InterlockingCombinations)
               {
                  // Each row opens with a begin tag from resources, then the ten cells from
                  // HTMLDocumentInterlockingCombination, then the shared separator.
                  OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.INTERLOCKING_COMBINATIONS_TABLE_ROW_BEGIN_TAG) + HTMLDocumentInterlockingCombination(IComb) + Resource.OldResManager.GetString(InstDocTextIdentifiers.LOOPUNIT_ALRAM_POINT_TABLE_DATA_COLUMN_SEPARATOR));
               }
               OS.WriteLine("</TABLE>"); 
            }
            else
            {
               OS.WriteLine(Resource.OldResManager.GetString(InstDocTextIdentifiers.NO_INTERLOCKING_COMBINATIONS_EXIST));
            }
         }

         // Write footer
         OS.WriteLine("<HR>");

         // The footer is two paragraphs in the SMALLPARA style from the head, which makes them
         // italic and very small. The first holds Application.Instance.Title and the time the page
         // was generated.
         OS.WriteLine("   <p class=\"SMALLPARA\">");
         // The timestamp uses the current culture's short date and time formats.
         OS.WriteLine(string.Format(Resources.REPORT_FooterRow1,Application.Instance.Title,DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString()) + "</p>");
         OS.WriteLine("   <p class=\"SMALLPARA\">");
         OS.WriteLine("<a href=\"http://www.vendor.example\">Contoso Alarm Systems</a>");
         OS.WriteLine("</p>");
         OS.WriteLine("<HR>");

         //  HTML END
         OS.WriteLine("</BODY>");
         OS.WriteLine("</HTML>");
         OS.Flush();
		}

		/// <summary>
		/// Writes one table per internal time channel, with one row per weekday followed by the NH
		/// row.
		/// </summary>
		private static void HTMLDocumentInternalTimeChannel(HTMLStreamWriter OS, BRARINIA.ZENRELIA.Data.Units.InternalTimeChannel TC)
		{
			// The channel's Id and Name fill the IdNamePattern resource as arguments 0 and 1,
			// above the channel's table.
			OS.WriteLine("<p>" + string.Format(Resources.INSTDOC_IdNamePattern, TC.Id, TC.Name) + "</p>");
			OS.WriteLine("<table>");
			// One day column plus five period columns. HTMLDocumentTimeChannelInterval pads each
			// row only up to MaxInternalTimeChannelIntervals, so rows line up with this header
			// when that constant is five.
			OS.WriteLine(
				string.Format("<tr><th>{0}</th><th>{1}</th><th>{2}</th><th>{3}</th><th>{4}</th><th>{5}</th></tr>"
				,Resources.INSTDOC_Day
				,Resources.INSTDOC_Period1
				,Resources.INSTDOC_Period2
				,Resources.INSTDOC_Period3
				,Resources.INSTDOC_Period4
				,Resources.INSTDOC_Period5));

			// Each day row is written in three parts, the day cell, the interval cells and the
			// closing tag, all through the same writer, so they form a single row.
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

			// The NH row comes last and is filled from NHIntervals in the same way as the weekday
			// rows.
			OS.Write(string.Format("<tr><td>{0}</td>", Resources.INSTDOC_NH));
			HTMLDocumentTimeChannelInterval(OS, TC.NHIntervals);
			OS.Write("</tr>");

			OS.Write("</table>");
		}

		private static void HTMLDocumentTimeChannelInterval(HTMLStreamWriter OS, List<BRARINIA.ZENRELIA.Types.Interval> Intervals)
		{
			// cp is declared outside both loops because the padding loop carries on from where the
			// data loop stopped. For example, with 2 intervals and a maximum of 5, the first loop
			// writes cells 0 and 1 and the second writes 3 empty cells.
			int cp;

			for(cp = 0; cp < Intervals.Count; cp++)
			{
            // Each Interval's own ToString supplies the cell text, so the time format shown
            // depends on Interval, not on this method.
            OS.WriteLine(string.Format("<td>{0}</td>", Intervals[cp].ToString()));
			}
			// Every weekday row is padded with empty cells up to MaxInternalTimeChannelIntervals,
			// so all rows match the header. If there are more intervals than that, none are padded
			// and the row comes out wider than the header.
			for(;cp < Constants.Instance.MaxInternalTimeChannelIntervals;cp++)
			{
				OS.WriteLine("<td></td>");
			}
		}
		#endregion
	}
}
