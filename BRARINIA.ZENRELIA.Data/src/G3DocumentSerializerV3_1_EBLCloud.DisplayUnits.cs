/*
 * Reads and writes the display-unit section of a line-based text document. Each block opens with a
 * "START <TAG>" line, holds "KEY value" lines and closes with an END line recognised by CheckEnd.
 * ReadDisplayUnits dispatches on the tag after START to the matching reader, then sets Parent and
 * adds the result to the collection. Each reader pulls token arrays from NextLine and fills a
 * fresh object key by key. A nested START block is handed to a sub-reader on the same line stream,
 * which consumes it before the outer loop resumes. WriteDisplayUnits picks a writer by runtime
 * type, and each nested block is written one tab deeper.
 */
using System;
using System.Windows.Forms;
using System.Linq;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
	{
		/// <summary>
		/// Reads the body of a DISPLAYUNIT5054_V2_11 block, from the line after its START up to its
		/// END line. Keys that are not listed here are ignored.
		/// </summary>
		private DisplayUnit5054_V2_11 ReadDisplayUnit5054_V2_11()
		{
			// Starts from an empty name, zeros, false and the current control unit, so any key
			// that is absent from the file keeps these values.
			var result = new DisplayUnit5054_V2_11(string.Empty, 0, _CurrentControlUnit, 0, false);

			// Scratch values for Assign, reused across keys of the same value type.
			uint uiValue = 0;
			int intValue = 0;
			bool boolValue = false;
			string strValue = string.Empty;

			string[] S = NextLine();
			// Reading stops at end of input (null), at an empty token array, or at the matching
			// END line, whichever comes first.
			while (S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNIT5054_V2_11"))
			{
				if (S[0] == "NAME")
				{
					Assign(ref strValue, S);
					result.Name = strValue;
				}
				else if (S[0] == "ID")
				{
					Assign(ref uiValue, S);
					result.Id = uiValue;
				}
				else if (S[0] == "TYPE")
				{
					Assign(ref intValue, S);
					result.Type = intValue;
				}
				else if (S[0] == "BUZZERDISABLED")
				{
					Assign(ref boolValue, S);
					result.BuzzerDisabled = boolValue;
				}
				else if (S[0] == "EXTERNALPS")
				{
					Assign(ref boolValue, S);
					result.ExternalPowerSupply = boolValue;
				}
				else if (S[0] == "USEDHCP")
				{
					Assign(ref boolValue, S);
					result.UseDHCP = boolValue;
				}

				// The network keys sit outside the else-if chain. Because every key is distinct,
				// at most one branch still runs per line.
				if (S[0] == "DEVICENAME")
				{
					Assign(ref strValue, S);
					result.DeviceName = strValue;
				}
				if (S[0] == "IPADDRESS")
				{
					Assign(ref strValue, S);
					result.IPAddress = strValue;
				}
				if (S[0] == "NETMASK")
				{
					Assign(ref strValue, S);
					result.Netmask = strValue;
				}
				if (S[0] == "GATEWAY")
				{
					Assign(ref strValue, S);
					result.Gateway = strValue;
				}
				if (S[0] == "SERVERIP")
				{
					Assign(ref strValue, S);
					result.ServerIPAddress = strValue;
				}
				if (S[0] == "SERVERPORT")
				{
					// ServerPort is kept as text here, whereas the general control panel reader
					// parses its port into an int.
					Assign(ref strValue, S);
					result.ServerPort = strValue;
				}

				// A nested block is read to its own END by the sub-reader, so the NextLine below
				// resumes after that block.
				if (S[0] == "START")
				{
					if (S[1] == "RS485SELECTORS")
					{
						ReadRS485UnitSelectors(result.SelectiveAlarmPresentationIntervals);
					}
					else if (S[1] == "TEXTS")
					{
						ReadRS485UnitTexts(result.Texts);
					}
				}

				S = NextLine();
			}

			return result;
		}

		/// <summary>
		/// Mirrors ReadDisplayUnit5054GeneralControlPanel. The SERVERIP and SERVERPORT values come
		/// from EBLServiceSettings rather than from fields of the panel itself.
		/// </summary>
		private void WriteDisplayUnit5054GeneralControlPanel(DisplayUnit5054GeneralControlPanel DU, string Indent)
		{
			WL(Indent + "START DISPLAYUNIT5054GENERALCONTROLPANEL");

			WL(Indent + "\tNAME " + DU.Name);
			WL(Indent + "\tID " + DU.Id.ToString());
			WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
			WL(Indent + "\tCC " + DU.ChangeCounter.ToString());
			WL(Indent + "\tHEADER " + DU.Header);
			WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
			WL(Indent + "\tDEVICENAME " + DU.DeviceName);
			WL(Indent + "\tIPADDRESS " + DU.IPAddress);
			WL(Indent + "\tNETMASK " + DU.Netmask);
			WL(Indent + "\tGATEWAY " + DU.Gateway);
			WL(Indent + "\tSERVERIP " + DU.EBLServiceSettings.HostName);
			WL(Indent + "\tSERVERPORT " + DU.EBLServiceSettings.Port.ToString());

			WriteSubPanelCollection(DU.SubPanels, Indent + "\t");

			WL(Indent + "END DISPLAYUNIT5054GENERALCONTROLPANEL");
		}

		/// <summary>
		/// Writes each subpanel in collection order inside one SUBPANELS block, which ReadSubPanels
		/// reads back in that order.
		/// </summary>
		private void WriteSubPanelCollection(DU5054SubPanelCollection subPanels, string Indent)
		{
			WL(Indent + "START SUBPANELS");

			foreach (var sp in subPanels.Items)
			{
				WriteSubPanel(sp, Indent + "\t");
			}

			WL(Indent + "END SUBPANELS");
		}

		/// <summary>
		/// Splits at the first Environment.NewLine only, so the result has one or two elements.
		/// With NewLine as "\r\n", "A\r\nB\r\nC" gives {"A", "B\r\nC"}, and a string with no
		/// newline gives a single element.
		/// </summary>
		private string[] Split(string s)
		{
			int i = s.IndexOf(Environment.NewLine);
			if (i >= 0)
			{ 
				string e1 = s.Substring(0, i);
				string e2 = s.Substring(i + Environment.NewLine.Length);
				return new string[] { e1, e2 };
			}

			return new string[] { s };
		}

		private void WriteSubPanel(DU5054SubPanel sp, string Indent)
		{
			WL(Indent + "START SUBPANEL");

			WL(Indent + "\tTYPE " + sp.Type.ToString());
			// Split always returns at least one element, so TEXT is always written. TEXT2 appears
			// only for a multi-line text, and ReadSubPanel rejoins the two parts with NewLine.
			var text = Split(sp.CustomText);
			if (text.Length >= 1)
			{
				WL(Indent + "\tTEXT " + text[0]);
			}
			if (text.Length >= 2)
			{
				WL(Indent + "\tTEXT2 " + text[1]);
			}
			WL(Indent + "\tHEADER " + sp.Header);


			// Only these types get a nested block. Any other type writes just TYPE, the text lines
			// and HEADER. VoiceAlarm and Input both write SubPanelInput.
			switch (sp.Type)
			{
				case eSubPanel.FanControl:
					WriteFanControl(sp.SubPanelFanControl, Indent + "\t");
					break;

				case eSubPanel.VoiceAlarm:
				case eSubPanel.Input:
					WriteInput(sp.SubPanelInput, Indent + "\t");
					break;
				case eSubPanel.OutputGroup:
					WriteOutputGroupSubPanel(sp, Indent + "\t");
					break;
			}

			WL(Indent + "END SUBPANEL");
		}

		/// <summary>
		/// The four lines must stay in this order, because ReadSubPanel reads them by position
		/// rather than by key. The group is stored by name, and the name is empty when no group is
		/// linked.
		/// </summary>
		private void WriteOutputGroupSubPanel(DU5054SubPanel sp, string indent)
		{
			WL(indent + "START SUBPANELOUTPUTGROUP");
			WL(indent + "\tNAME " + sp.Name);
			WL(indent + "\tGROUP " + (sp.SubPanelOutputGroup != null ? sp.SubPanelOutputGroup.Name : string.Empty));
			WL(indent + string.Format("\tINV {0}", sp.InvestigationTime));
			WL(indent + string.Format("\tACK {0}", sp.AcknowledgeTime));
			WL(indent + "END SUBPANELOUTPUTGROUP");
		}

		/// <summary>
		/// Reads a DISPLAYUNIT5054GENERALCONTROLPANEL block. Unlike the other readers, it takes no
		/// constructor arguments.
		/// </summary>
		private DisplayUnit5054GeneralControlPanel ReadDisplayUnit5054GeneralControlPanel()
		{
			var result = new DisplayUnit5054GeneralControlPanel();

			uint uiValue = 0;
			int intValue = 0;
			bool boolValue = false;
            // intValue is shared by CC and SERVERPORT. Each use overwrites it before the result is
            // stored.
            string strValue = string.Empty;
            
			string[] S = NextLine();
			while (S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNIT5054GENERALCONTROLPANEL"))
			{
				if (S[0] == "NAME")
				{
					Assign(ref strValue, S);
					result.Name = strValue;

				}
				if (S[0] == "HEADER")
				{
					Assign(ref strValue, S);
					result.Header = strValue;
				}
				else if (S[0] == "ID")
				{
					Assign(ref uiValue, S);
					result.Id = uiValue;
				}
				else if (S[0] == "EXTERNALPS")
				{
					Assign(ref boolValue, S);
					result.ExternalPowerSupply = boolValue;
				}
				else if (S[0] == "CC")
				{
					Assign(ref intValue, S);
					result.ChangeCounter = intValue;
				}
				else if (S[0] == "USEDHCP")
				{
					Assign(ref boolValue, S);
					result.UseDHCP = boolValue;
				}

                if (S[0] == "DEVICENAME")
				{
					Assign(ref strValue, S);
					result.DeviceName = strValue;
				}
				if (S[0] == "IPADDRESS")
				{
					Assign(ref strValue, S);
					result.IPAddress = strValue;
				}
				if (S[0] == "NETMASK")
				{
					Assign(ref strValue, S);
					result.Netmask = strValue;
				}
				if (S[0] == "GATEWAY")
				{
					Assign(ref strValue, S);
					result.Gateway = strValue;
				}
				if (S[0] == "SERVERIP")
				{
					Assign(ref strValue, S);
					result.EBLServiceSettings.HostName = strValue;
				}
				if (S[0] == "SERVERPORT")
				{
					// The port is parsed as an int, matching the writer's Port.ToString(), and
					// stored in EBLServiceSettings together with the host name.
					Assign(ref intValue, S);
					result.EBLServiceSettings.Port = intValue;
				}

				if (S[0] == "START")
				{
					// Only SUBPANELS is handled as a nested block here.
					if (S[1] == "SUBPANELS")
						ReadSubPanels(result);
				}

				S = NextLine();
			}

			return result;
		}

		/// <summary>
		/// Collects every SUBPANEL block up to END SUBPANELS. Each subpanel's Parent is set to the
		/// panel before it is added.
		/// </summary>
		private void ReadSubPanels(DisplayUnit5054GeneralControlPanel du)
		{
			string[] S = NextLine();
			while (S != null && S.Length != 0 && !CheckEnd(S, "SUBPANELS"))
			{
				if (S[0] == "START" && S[1] == "SUBPANEL")
				{
					DU5054SubPanel sp = ReadSubPanel();
					sp.Parent = du;
					du.SubPanels.Add(sp);
				}

				S = NextLine();
			}
		}

		/// <summary>
		/// Reads one SUBPANEL block. The nested START that follows TYPE decides which object is
		/// attached as SubPanelObject.
		/// </summary>
		private DU5054SubPanel ReadSubPanel()
		{
			var result = new DU5054SubPanel();

			string[] S = NextLine();
			while (S != null && S.Length != 0 && !CheckEnd(S, "SUBPANEL"))
			{
				if (S[0] == "TYPE")
				{
					// Enum.Parse is case-sensitive here (ignoreCase false). A name that is not
					// defined in eSubPanel throws ArgumentException.
					result.Type = (eSubPanel)Enum.Parse(typeof(eSubPanel), S[1], false);
				}
				else if (S[0] == "TEXT")
				{
					string v = "";
					Assign(ref v, S);
					result.CustomText = v;
				}
				else if (S[0] == "TEXT2")
				{
					string v = "";
					Assign(ref v, S);
					// Appends after a NewLine, so TEXT must come before TEXT2, which is the order
					// WriteSubPanel uses.
					result.CustomText = result.CustomText + Environment.NewLine + v;
				}
				else if (S[0] == "HEADER")
				{
					string v = "";
					Assign(ref v, S);
					result.Header = v;
				}

				else if (S[0] == "START")
				{
					if (S[1] == "FANCONTROL")
					{
						// The fan control is linked to this subpanel and is also added to the
						// document's FanControls.
						var fc = ReadFanControl(SR);
						fc.Parent = result;
						result.SubPanelObject = fc;
						_Doc.FanControls.Add(fc);
					}
					else if (S[1] == "INPUT")
					{
						// Parent is set before ReadInput fills the input.
						Input input = new Input() { Parent = result };
						ReadInput(input, true);
						result.SubPanelObject = input;
					}
					else if (S[1] == "SUBPANELOUTPUTGROUP")
					{
						// Reads the next four lines by position: name, group, INV and ACK, in the
						// order WriteOutputGroupSubPanel writes them. Their keys are not compared.
						// The name is taken only when its line carries a value after the key.
						S = NextLine();
						if (S.Length > 1)
						{
							string name = "";
							Assign(ref name, S);
							result.Name = name;
						}
						S = NextLine();
						string groupName = "";
						Assign(ref groupName, S);
						// The group is resolved by name against _Doc.OutputGroups. The first match
						// wins when names repeat, and no match leaves SubPanelObject null.
						result.SubPanelObject = _Doc.OutputGroups.FirstOrDefault(x => x.Name == groupName);
						S = NextLine();
						// uint.Parse throws on text that is not numeric or on a negative value.
						result.InvestigationTime = uint.Parse(S[1]);
						S = NextLine();
						result.AcknowledgeTime = uint.Parse(S[1]);
					}
				}

				S = NextLine();
			}

			return result;
		}

		/// <summary>
		/// Writes the same key set that ReadDisplayUnit5054_V2_11 reads. ServerPort is written as
		/// stored text.
		/// </summary>
		private void WriteDisplayUnit5054_V2_11(DisplayUnit5054_V2_11 DU, string Indent)
		{
			WL(Indent + "START DISPLAYUNIT5054_V2_11");

			WL(Indent + "\tNAME " + DU.Name);
			WL(Indent + "\tID " + DU.Id.ToString());
			WL(Indent + "\tTYPE " + DU.Type.ToString());
			WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
			WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
			WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
			WL(Indent + "\tDEVICENAME " + DU.DeviceName);
			WL(Indent + "\tIPADDRESS " + DU.IPAddress);
			WL(Indent + "\tNETMASK " + DU.Netmask);
			WL(Indent + "\tGATEWAY " + DU.Gateway);
			WL(Indent + "\tSERVERIP " + DU.ServerIPAddress);
			WL(Indent + "\tSERVERPORT " + DU.ServerPort);

			WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			WriteRS485Texts(DU.Texts, Indent + "\t");

			WL(Indent + "END DISPLAYUNIT5054_V2_11");
		}

		/// <summary>
		/// Same layout as the V2_11 reader plus the IS5054 key. It stops at END DISPLAYUNIT5054
		/// instead.
		/// </summary>
		private DisplayUnit5054 ReadDisplayUnit5054()
		{
			var result = new DisplayUnit5054(string.Empty, 0, _CurrentControlUnit, 0, false);

			uint uiValue = 0;
			int intValue = 0;
			bool boolValue = false;
			string strValue = string.Empty;
            
			string[] S = NextLine();
			while (S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNIT5054"))
			{
				if (S[0] == "NAME")
				{
					Assign(ref strValue, S);
					result.Name = strValue;
				}
				else if (S[0] == "ID")
				{
					Assign(ref uiValue, S);
					result.Id = uiValue;
				}
				else if (S[0] == "TYPE")
				{
					Assign(ref intValue, S);
					result.Type = intValue;
				}
				else if (S[0] == "BUZZERDISABLED")
				{
					Assign(ref boolValue, S);
					result.BuzzerDisabled = boolValue;
				}
				else if (S[0] == "EXTERNALPS")
				{
					Assign(ref boolValue, S);
					result.ExternalPowerSupply = boolValue;
				}
				else if (S[0] == "IS5054")
				{
					Assign(ref boolValue, S);
					result.Is5054 = boolValue;
				}
				else if (S[0] == "USEDHCP")
				{
					Assign(ref boolValue, S);
					result.UseDHCP = boolValue;
				}

				if (S[0] == "DEVICENAME")
				{
					Assign(ref strValue, S);
					result.DeviceName = strValue;
				}
				if (S[0] == "IPADDRESS")
				{
					Assign(ref strValue, S);
					result.IPAddress = strValue;
				}
				if (S[0] == "NETMASK")
				{
					Assign(ref strValue, S);
					result.Netmask = strValue;
				}
				if (S[0] == "GATEWAY")
				{
					Assign(ref strValue, S);
					result.Gateway = strValue;
				}
				if (S[0] == "SERVERIP")
				{
					Assign(ref strValue, S);
					result.ServerIPAddress = strValue;
				}
				if (S[0] == "SERVERPORT")
				{
					Assign(ref strValue, S);
					result.ServerPort = strValue;
				}
				if (S[0] == "START")
				{
					if (S[1] == "RS485SELECTORS")
					{
						ReadRS485UnitSelectors(result.SelectiveAlarmPresentationIntervals);
					}
					else if (S[1] == "TEXTS")
					{
						ReadRS485UnitTexts(result.Texts);
					}
				}

				S = NextLine();
			}

			return result;
		}

		/// <summary>
		/// The tag after START picks the reader. Each reader consumes its own block through END, so
		/// this loop next sees the following sibling line.
		/// </summary>
		private void ReadDisplayUnits(DisplayUnitCollection L)
		{
			string[] S = NextLine();
			while (S != null && S.Length != 0 && !CheckEnd(S, "DISPLAYUNITS"))
			{
				if (S[0] == "START")
				{
					if (S[1] == "DISPLAYUNIT")
					{
						var du = ReadDisplayUnit();
						du.Parent = L;
						L.Add(du);
					}
					else if (S[1] == "DISPLAYUNIT5054")
					{
						var du = ReadDisplayUnit5054();
						du.Parent = L;
						L.Add(du);
					}
					else if (S[1] == "DISPLAYUNIT5054_V2_11")
					{
						var du = ReadDisplayUnit5054_V2_11();
						du.Parent = L;
						L.Add(du);
					}
					else if (S[1] == "DISPLAYUNIT5054GENERALCONTROLPANEL")
					{
						var du = ReadDisplayUnit5054GeneralControlPanel();
						du.Parent = L;
						L.Add(du);

						// Each subpanel that carries an input is passed, together with this
						// serializer, to _Doc.AddSerializing.
						foreach (var sp in du.SubPanels.Items)
						{
							if (sp.SubPanelInput != null)
							{
								_Doc.AddSerializing(this, sp.SubPanelInput);
							}
						}
					}

				}

				S = NextLine();
			}
		}

		/// <summary>
		/// The printer setting is written only for Type 0, and the two count lines only for Type 5.
		/// Other types write neither.
		/// </summary>
		private void WriteDisplayUnit(DisplayUnit DU, string Indent)
		{
			WL(Indent + "START DISPLAYUNIT");

			WL(Indent + "\tNAME " + DU.Name);
			WL(Indent + "\tID " + DU.Id.ToString());
			WL(Indent + "\tTYPE " + DU.Type.ToString());
			WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
			WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
			WL(Indent + "\tIS5054 " + DU.Is5054.ToString());

			if (DU.Type == 0)
				WL(Indent + "\tFBPPRINTER " + DU.FBPPrinter.ToString());
			if (DU.Type == 5)
			{
				WL(Indent + "\tNUMBEROFFATKY " + DU.NoOfGermanFATKY.ToString());
				WL(Indent + "\tNUMBEROFFATS " + DU.NoOfGermanFATS.ToString());
			}

			WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			WriteRS485Texts(DU.Texts, Indent + "\t");

			WL(Indent + "END DISPLAYUNIT");
		}

		private void WriteDisplayUnit5054(DisplayUnit5054 DU, string Indent)
		{
			WL(Indent + "START DISPLAYUNIT5054");

			WL(Indent + "\tNAME " + DU.Name);
			WL(Indent + "\tID " + DU.Id.ToString());
			WL(Indent + "\tTYPE " + DU.Type.ToString());
			WL(Indent + "\tBUZZERDISABLED " + DU.BuzzerDisabled.ToString());
			WL(Indent + "\tEXTERNALPS " + DU.ExternalPowerSupply.ToString());
			WL(Indent + "\tIS5054 " + DU.Is5054.ToString());
			WL(Indent + "\tUSEDHCP " + DU.UseDHCP.ToString());
			WL(Indent + "\tDEVICENAME " + DU.DeviceName);
			WL(Indent + "\tIPADDRESS " + DU.IPAddress);
			WL(Indent + "\tNETMASK " + DU.Netmask);
			WL(Indent + "\tGATEWAY " + DU.Gateway);
			WL(Indent + "\tSERVERIP " + DU.ServerIPAddress);
			WL(Indent + "\tSERVERPORT " + DU.ServerPort);

			WriteRS485UnitSelectors(DU.SelectiveAlarmPresentationIntervals, Indent + "\t");
			WriteRS485Texts(DU.Texts, Indent + "\t");

			WL(Indent + "END DISPLAYUNIT5054");
		}

		/// <summary>
		/// Tests the types in a fixed order: general control panel, V2_11, 5054, and otherwise
		/// falls back to WriteDisplayUnit. The first successful cast decides the block tag that
		/// ReadDisplayUnits later sees.
		/// </summary>
		private void WriteDisplayUnits(DisplayUnitCollection L, string Indent)
		{
			WL(Indent + "START DISPLAYUNITS");

			foreach (DisplayUnit du in L)
			{
				var generalControlPanel = du as DisplayUnit5054GeneralControlPanel;
				if(generalControlPanel != null)
				{
					WriteDisplayUnit5054GeneralControlPanel(generalControlPanel, Indent + "\t");

				}
				else
				{
					var du_V2_11 = du as DisplayUnit5054_V2_11;
					if (du_V2_11 != null)
					{
						WriteDisplayUnit5054_V2_11(du_V2_11, Indent + "\t");

					}
					else
					{

						var du5054 = du as DisplayUnit5054;
						if (du5054 != null)
						{
							WriteDisplayUnit5054(du5054, Indent + "\t");
						}
						else
						{
							WriteDisplayUnit(du, Indent + "\t");
						}
					}
				}
			}

			WL(Indent + "END DISPLAYUNITS");
		}

		/// <summary>
		/// Writes the version string as a single line of its own.
		/// </summary>
		void WriteVersion()
		{
			WL(DocumentVersionString);
		}
		/// <summary>
		/// Writes the document type taken from _Doc as a single line.
		/// </summary>
		void WriteDocumentType()
		{
			WL(_Doc.DocumentType);
		}
		/// <summary>
		/// Writes the site identifier taken from _Doc as a single line.
		/// </summary>
		void WriteSiteIdentifier()
		{
			WL(_Doc.SiteIdentifier);
		}

		/// <summary>
		/// The parameter is a block tag, not a line. Lines are discarded until CheckEnd reports the
		/// END for that tag, and unlike the readers, this loop has no null or empty-line check.
		/// </summary>
		private void SkipToEND(string S)
		{
			string[] s = NextLine();
			while (!CheckEnd(s, S))
				s = NextLine();
		}

	}
}
