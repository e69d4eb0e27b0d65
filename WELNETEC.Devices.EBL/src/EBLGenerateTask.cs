/*
 * Turns a fire-alarm system description, parsed from export text stored on the device root node,
 * into a tree of generate tasks and then into database nodes. The constructor reads the root and
 * generate settings, imports the system, and adds system-wide folders. It then walks each selected
 * control unit through the Read methods, which add tasks parent-first and set each task's name and
 * label. The base class later calls CreateNode and SavePPageData for each task; these reuse or
 * create nodes, give them unique sibling names, and write their property pages. HandleUnusedNodes
 * marks leftover nodes deleted only under the control units being regenerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WELNETEC.DataAccessLayer;
using WELNETEC.Devices.EBL.Import;
using WELNETEC.Support;
using Solrovia.Unison.Abstractions.Enums;

namespace WELNETEC.Devices.EBL
{
	/// <summary>
	/// Builds on the generic NodeGenerateTask. All work starts in the constructor, so the fields
	/// below must be filled before the first AddTask or Read call.
	/// </summary>
	internal class EBLGenerateTask : NodeGenerateTask<EBLDevice, EBLGenerateData>
	{
		#region Structures and member variables

		/// <summary>
		/// Chooses the label scheme: TechId builds dotted labels from the parent's label,
		/// AlarmPoint builds zone-address labels, and None clears labels on nodes.
		/// </summary>
		private LabelFormat m_eLabelFormat;
		/// <summary>
		/// When set, zones get a three-digit label and keep the HasLabel flag, whatever the general
		/// label format is.
		/// </summary>
		private bool m_bZoneLabel;
		/// <summary>
		/// Selects the name templates that carry the technical number over those that leave it out.
		/// </summary>
		private bool m_bTechNumberInName;

		/// <summary>
		/// Parsed system built from the root's export text; it is the source of every task the Read
		/// methods add.
		/// </summary>
		private Import.EBL512System m_pSystem;

		/// <summary>
		/// Ids of the control units chosen for this run, read from the generate parameters; it both
		/// filters which units are read and which unused nodes get deleted.
		/// </summary>
		private List<int> m_pUnitList;
		/// <summary>
		/// Per parent node, a cache from child name to child node, filled lazily by NameExist and
		/// extended by SetQualifiedName so that names given in this run count as taken.
		/// </summary>
		private Dictionary<Node, Dictionary<string, Node>> m_pQualifiedNames;

		/// <summary>
		/// Per parent task, the keys already used by its children, each key being item id plus node
		/// type id times 1000.
		/// </summary>
		private Dictionary<EBLGenerateData, List<int>> m_pUniqueIds;

		/// <summary>
		/// Makes each child's item id unique among siblings of the same node type before handing
		/// the task to the base class. Tasks with no item, such as folders, skip this and go
		/// straight to the base. The stored item's Id is overwritten, so later code that reads
		/// Item.Id (labels, tech ids, designer groups) sees the adjusted value.
		/// </summary>
		public override EBLGenerateData AddTask(EBLGenerateData pParentTask, EBLGenerateData pTask)
		{
			if (pTask != null && pTask.Item != null)
			{
				// The first child of a parent creates that parent's key list.
				if (!m_pUniqueIds.ContainsKey(pParentTask))
				{
					m_pUniqueIds.Add(pParentTask, new List<int>());
				}

				int iId = pTask.Item.Id;
				int i = 0;

				// Probes upward from the item's own id for at most 101 tries. Example: siblings of
				// type 7 already hold ids 5 and 6, so keys 7005 and 7006 are taken; a new type-7
				// item with id 5 is moved on to 7.
				while (i++ <= 100)
				{
					if (!m_pUniqueIds[pParentTask].Contains(iId + (pTask.NodeType.NodeTypeID * 1000)))
					{
						break;
					}

					iId++;
				}

				pTask.Item.Id = iId;

				m_pUniqueIds[pParentTask].Add(iId + (pTask.NodeType.NodeTypeID * 1000)); // Add with offset to allow same ID for different NodeType (100 loop 0 + 100 zone 0 ) 
			}

			return base.AddTask(pParentTask, pTask);
		}

		#endregion
		/// <summary>
		/// The order matters: the caches must exist before AddTask, and the settings and imported
		/// system must be loaded before any task is named or labelled.
		/// </summary>
		public EBLGenerateTask(EBLDevice pDevice, MethodCallData<EBLMethod> pData) :
			base(pDevice, pData)
		{
			m_pQualifiedNames = new Dictionary<Node, Dictionary<string, Node>>();
			m_pUniqueIds = new Dictionary<EBLGenerateData, List<int>>();

		    // Tasks with no parent node are created under this node (see CreateNode).
		    RootParentNode = pData.Node;

			PPageData<GenerateParams> pData2 = pData.GetPropertyPageData<GenerateParams>(MainDB);
			// The selected control unit ids are stored as a serialized string of an int list.
			m_pUnitList = SerializationTools.DeserializeString<List<int>>((string)pData2[GenerateParams.ControlUnits]);
			
			PPageData<RootProperties> pRootData = pDevice.RootNode.GetPropertyPageData<RootProperties>(MainDB);
			string strData = (string)pRootData[RootProperties.ExportFileData];
			m_eLabelFormat = (LabelFormat)pRootData[RootProperties.LabelFormat];
			m_bZoneLabel = (bool)pRootData[RootProperties.UseZoneLabels];
			m_bTechNumberInName = (bool)pRootData[RootProperties.AddTechNrToName];
			// Imports the whole system from the stored text; only the units listed in m_pUnitList
			// are turned into tasks below.
			m_pSystem = EBLImport.ImportFromText(strData);
		    // Adds six system-level folders with no item, so AddTask skips the id handling. Each
		    // is named from its node type description and the system name.
		    var dropFolder = AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.FireAlarmTransmitter), null, false));
            dropFolder.Name = String.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_FireAlarmTransmitter, m_pSystem.Name);

            dropFolder = AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.FaultAlarmTransmitter), null, false));
            dropFolder.Name = String.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_FaultAlarmTransmitter, m_pSystem.Name);

            dropFolder = AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeAlarmDevice), null, false));
            dropFolder.Name = String.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeAlarmDevice, m_pSystem.Name);
            
            dropFolder = AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeControl), null, false));
            dropFolder.Name = String.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeControl, m_pSystem.Name);

            dropFolder = AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeExtinguisher), null, false));
            dropFolder.Name = String.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeExtinguisher, m_pSystem.Name);
            
            dropFolder = AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeVentilation), null, false));
            dropFolder.Name = String.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeVentilation, m_pSystem.Name);
            

			// Control units not selected are skipped entirely, and their existing nodes are also
			// left alone by HandleUnusedNodes.
			foreach (ControlUnit pControlUnit in m_pSystem.ControlUnits)
			{
				if (m_pUnitList.Contains(pControlUnit.Id))
				{
					ReadControlUnit(pControlUnit);
				}
			}
		}

		#region Name checking
		/// <summary>
		/// Returns true when another child of the node's parent already has the name, compared
		/// case-insensitively. Example: "Zone 1" clashes with an existing "ZONE 1". The node's own
		/// entry never counts as a clash, so keeping a node's current name is allowed.
		/// </summary>
		private bool NameExist(Node pNode, String strName)
		{
			// On the first check under a parent, the cache is seeded with the names of the
			// parent's children that are not deleted.
			if (!m_pQualifiedNames.ContainsKey(pNode.Parent))
			{
				m_pQualifiedNames.Add(pNode.Parent, new Dictionary<string, Node>());
				foreach (var x in pNode.Parent.ChildNodes.NotDeleted())
				{
					m_pQualifiedNames[pNode.Parent].Add(x.Name, x);
				}
			}

			foreach (var x in m_pQualifiedNames[pNode.Parent])
			{
				if (x.Key.ToUpper() == strName.ToUpper() && x.Value != pNode)
				{
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// Gives the node a name unique among its siblings. If the wanted name is taken and a tech
		/// id is given, it first tries "Name (id)". It then tries "Name(1)" to "Name(98)", appends
		/// a new GUID on the 99th try, and throws on the 100th. Example: "Zone 5" is taken and the
		/// tech id is 5, so it tries "Zone 5 (5)"; if that is also taken, it tries "Zone 5(1)".
		/// </summary>
		private void SetQualifiedName(Node pNode, String strName, int iDefaultId = -1)
		{
			String strNewName = strName;
			int i = 0;

			// Folder types pass the default -1, so they never get the "(id)" form.
			if (iDefaultId > -1 && NameExist(pNode, strNewName))
			{
				strNewName = String.Format(@"{0} ({1})", strName, iDefaultId);
			}

			// This loop always calls NameExist at least once, which creates the parent's cache
			// entry used by the indexer after it.
			while (NameExist(pNode, strNewName))
			{
				if (++i == 100)
				{
					throw (new Exception(String.Format("SetQualifiedName Failed for EBL/G3 name {0}", strName)));
				}
				else if (i == 99)
				{
					strNewName = strName + Guid.NewGuid().ToString();
				}
				else
				{
					// Numbered retries build on the original name, not on the "(id)" form.
					strNewName = String.Format("{0}({1})", strName, i);
				}
			}

			pNode.Name = strNewName;

			// Records the chosen name so later siblings in the same run see it as taken; an
			// existing entry for that name is kept.
			if (!m_pQualifiedNames[pNode.Parent].ContainsKey(pNode.Name))
			{
				m_pQualifiedNames[pNode.Parent].Add(pNode.Name, pNode);
			}	
		}
		#endregion

		/// <summary>
		/// Nodes the run did not produce are flagged deleted only when they sit under one of the
		/// selected control units. Nodes under other units, or not under a unit found by the
		/// device, stay as they are.
		/// </summary>
		protected override void HandleUnusedNodes(IEnumerable<Node> pUnusedNodes)
		{
			foreach (Node pNode in pUnusedNodes)
			{
				Node pCu = Device.TryGetControlUnitNodeFromChildNode(pNode);
				bool isDeleted = false;

				foreach (int unit in m_pUnitList)
				{
					if (pCu == Device.FindControlUnit(unit))
					{
						isDeleted = true;
						break;
					}
				}

				if (isDeleted)
				{
					pNode.NodeFlags |= NodeFlags.IsDeleted;
				}
			}

		    // Flag changes are written once, after the whole loop.
		    MainDB.SubmitChanges();
		}

		/// <summary>
		/// Either reuses an existing non-deleted node of the task's type under the parent or
		/// creates a new one, then applies name, flags, label and designer group. The way an
		/// existing node is matched depends on the node type.
		/// </summary>
		protected override Node CreateNode(EBLGenerateData pTask)
		{
			Node pParentNode = pTask.ParentNode;
			if(pParentNode == null) pParentNode = RootParentNode;
			Node pNode;

			EBLNodeType eType = Device.GetNodeTypeEnum(pTask.NodeType);

			// Find existing node
			int iNodeTechId = -1;

			// Folder-like types appear at most once per parent and are matched by type alone.
			// Zones are matched by the TechId property against the zone id, and all other types
			// against the item id.
			switch (eType)
			{
			case EBLNodeType.DeviceTypeAlarmDevice:
			case EBLNodeType.DeviceTypeControl:
			case EBLNodeType.DeviceTypeExtinguisher:
			case EBLNodeType.DeviceTypeVentilation:
			case EBLNodeType.ZoneFolder:
			case EBLNodeType.InterlockingFolder:
			case EBLNodeType.ExpansionBoardFolder:
			case EBLNodeType.FireBrigadePanel_Folder_Ch0:
			case EBLNodeType.DeviceTypeInterlockings:
			case EBLNodeType.AlertAnnunciationActive:
			case EBLNodeType.FireAlarmTransmitter:
			case EBLNodeType.FaultAlarmTransmitter:
			case EBLNodeType.FireBrigadePanel_Folder_Ch1:
				pNode = Device.FindChildrenByTypes(pParentNode, false, eType).NotDeleted().FirstOrDefault();
				if (pNode != null)
				{
					// Assigning the flag, rather than OR-ing it in, drops every other flag a
					// reused folder had, including IsDeleted.
					pNode.NodeFlags = NodeFlags.IsTemplateObject; // Clear NodeFlags
				}
				break;
			case EBLNodeType.VoltageOutput:
				// Sounder outputs share the VoltageOutput node type; one without a name gets a
				// default name built from the resource text and its id.
				iNodeTechId = pTask.Item.Id;
				if (pTask.Item is SounderOutput && pTask.Name == null)
				{
					pTask.Name = String.Format(@"{0} {1}", Properties.Resources.S_SounderOutput, pTask.Item.Id);
				}

				pNode = Device.FindNodesByPPageData(pParentNode, false,
					(Enum)IdProperties.TechId, iNodeTechId, eType)
					.NotDeleted()
					.FirstOrDefault();
				break;

			case EBLNodeType.Zone:
				iNodeTechId = pTask.ZoneId;
				pNode = Device.FindNodesByPPageData(pParentNode, false,
					(Enum)IdProperties.TechId, iNodeTechId, eType)
					.NotDeleted()
					.FirstOrDefault();
				break;

			default:
				iNodeTechId = pTask.Item.Id;
				pNode = Device.FindNodesByPPageData(pParentNode, false,
					(Enum)IdProperties.TechId, iNodeTechId, eType)
					.NotDeleted()
					.FirstOrDefault();
				break;

			}

			// When no match is found, the base class creates a new node.
			if (pNode == null)
			{
				Device.DebugLog("Creating node: " + pTask.Name + " (" + pTask.NodeType.Name + ")", DebugLevel.Verbose);
				// Create New Node
				pNode = base.CreateNode(pTask);
			}
			else
			{
				Device.DebugLog("Updating node: " + pTask.Name + " (" + pTask.NodeType.Name + ")", DebugLevel.Verbose);
			}

			if (pNode.Name != pTask.Name)
			{
				Device.DebugLog(
					String.Format(@"Renaming node ""{0}"" to ""{1}""",
					pNode.Name, pTask.Name),
					DebugLevel.Verbose);
			}

			// Folders keep the default id of -1, while items pass their tech id as the fallback
			// suffix for a name clash.
			SetQualifiedName(pNode, pTask.Name, iNodeTechId);

			pNode.NodeFlags |= NodeFlags.ExcludeFromParentHideFlags;

			// The task's label is copied only when some label format is active; otherwise the
			// node's label flag is cleared.
			if (m_eLabelFormat != LabelFormat.None)
			{
				pNode.Label = pTask.Label;
				pNode.NodeFlags |= NodeFlags.HasLabel;
			}
			else
			{
				pNode.NodeFlags &= ~NodeFlags.HasLabel;
			}
			
			pNode.DesignerGroup = GetDesignerGroupString(pTask);

			// Switches on the node's own type id. Zones then get their label flag from the
			// zone-label setting, which can switch it back on or off after the general rule above.
			switch ((EBLNodeType)pNode.NodeType.NodeTypeID)
			{
			case EBLNodeType.LoopUnitOPT_2210_Master:
			case EBLNodeType.LoopUnitOPT_2304:
			case EBLNodeType.LoopUnitOPT_4401_4301_3304:
			case EBLNodeType.LoopUnitION_2210_Master:
			case EBLNodeType.LoopUnitION_2300:
			case EBLNodeType.LoopUnitAHD_2340_2341:
			case EBLNodeType.LoopUnitAHD_3308:
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
			case EBLNodeType.LoopUnitMCP_2333:
			case EBLNodeType.LoopUnitMCP_3333:
			case EBLNodeType.LoopUnitIO_3361:
			case EBLNodeType.LoopUnitIO_3361_4461_FAN:
			case EBLNodeType.LoopUnitDU_2235:
			case EBLNodeType.LoopUnitRU4_2265:
			case EBLNodeType.LoopUnitSU4_2262:
			case EBLNodeType.LoopUnitSCI_4313_4370_2370:
			case EBLNodeType.LoopUnitUPI_2276:
			case EBLNodeType.LoopUnitZI1_2821_2226:
			case EBLNodeType.LoopUnitADB_2330_Master:
			case EBLNodeType.LoopUnitASI_3377:
			case EBLNodeType.LoopUnitASB_3378_3379:
			case EBLNodeType.LoopUnitAOU_4464_4364_3364:
			case EBLNodeType.LoopUnitEPS_3366:
			case EBLNodeType.LoopUnitAUT_Sensor:
			case EBLNodeType.LoopUnitAUT_ZI:
			case EBLNodeType.LoopUnitAUT_MCP:
			case EBLNodeType.LoopUnitAAFC:
			case EBLNodeType.LoopUnitADB_2330_Slave:
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
			case EBLNodeType.LoopUnitOPT_2210_Slave:
			case EBLNodeType.LoopUnitION_2210_Slave:
			case EBLNodeType.LoopUnitWireLessLAAU_4645:
			case EBLNodeType.LoopUnitGeneralDetector:
			case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
			case EBLNodeType.LoopUnitWirelessBaseStation:
			case EBLNodeType.LoopUnitWirelessSmokeDetector:
			case EBLNodeType.LoopUnitMCPWithIsolator4433:
			case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
			case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
			case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
			case EBLNodeType.LoopUnitASB_4479:
			case EBLNodeType.LoopUnitIO_4461:
			case EBLNodeType.LoopUnitWirelessManualCallPoint:
			case EBLNodeType.LoopUnitRepeater4585:
			case EBLNodeType.LoopUnitEPS_4466:
			case EBLNodeType.LoopUnitVisualAlarmDevice4381:
			case EBLNodeType.LoopUnitIO_4460:
				if (m_eLabelFormat == LabelFormat.None)
				{
					pNode.NodeFlags &= ~NodeFlags.HasLabel;
				}
				break;
			case EBLNodeType.Zone:
				if (m_bZoneLabel)
				{
					pNode.NodeFlags |= NodeFlags.HasLabel;
				}
				else
				{
					pNode.NodeFlags &= ~NodeFlags.HasLabel;
				}
				break;
			}

			return pNode;
		}

		/// <summary>
		/// Builds the designer-group string from the node type and the item or zone id. "{0,3}"
		/// right-aligns the number with spaces to width 3, and "{0:000}" pads it with zeros. Fixed
		/// offsets put each kind in its own number range: device folders 1–4, inputs 10+, outputs
		/// 30+, zone folder 50, control-unit loops 90+, boards 100+, interlockings 200+, IO matrix
		/// boards 300+. Examples: an input with id 2 gives " 12", and zone 7 gives "007".
		/// </summary>
		private string GetDesignerGroupString(EBLGenerateData pTask)
		{
			string strId = @"";
			switch (Device.GetNodeTypeEnum(pTask.NodeType))
			{
			case EBLNodeType.ControlUnit:
				// Control units use width 2, so unit 3 gives " 3".
				strId = String.Format(@"{0,2}", pTask.Item.Id);
				break;
			case EBLNodeType.DeviceTypeAlarmDevice:
				strId = String.Format(@"{0,3}", 1);
				break;
			case EBLNodeType.DeviceTypeControl:
				strId = String.Format(@"{0,3}", 2);
				break;
			case EBLNodeType.DeviceTypeExtinguisher:
				strId = String.Format(@"{0,3}", 3);
				break;
			case EBLNodeType.DeviceTypeVentilation:
				strId = String.Format(@"{0,3}", 4);
				break;
			case EBLNodeType.Input:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 10);
				break;
			case EBLNodeType.RelayOutput:
			case EBLNodeType.VoltageOutput:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 30);
				break;
			case EBLNodeType.Zone:
				strId = String.Format(@"{0:000}", pTask.ZoneId);
				break;
			case EBLNodeType.ZoneFolder:
				strId = String.Format(@"{0,3}", 50);
				break;
			case EBLNodeType.LoopAUT:
				strId = String.Format(@"{0,3}", pTask.Item.Id);
				break;
			case EBLNodeType.LoopDET8:
				strId = String.Format(@"{0,3}", pTask.Item.Id);
				break;
			case EBLNodeType.LoopInput:
				strId = String.Format(@"{0,3}", pTask.Item.Id);
				break;
			case EBLNodeType.LoopNMast:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 90);
				break;
			case EBLNodeType.IOMatrixBoard:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 300);
				break;
			case EBLNodeType.FanControl:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.ExpBoardBS4_1584:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.ExpBoardDET8_1580:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.ExpBoardFBP_1582:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.ExpBoardFBP_1587:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.ExpBoardGFBP_1583:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.ExpBoardRE8_1581:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.DisplayUnit:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 100);
				break;
			case EBLNodeType.Interlocking:
				strId = String.Format(@"{0,3}", pTask.Item.Id + 200);
				break;
			case EBLNodeType.LoopUnitAUT_Sensor:
			case EBLNodeType.LoopUnitAUT_ZI:
			case EBLNodeType.LoopUnitAUT_MCP:
				strId = String.Format(@"{0:000}", pTask.Item.Id);
				break;
			default:
				// Types with no item, such as the system-level folders, end with an empty group
				// string.
				if (pTask.Item != null)
				{
					strId = String.Format(@"{0:000}", pTask.Item.Id);
				}
				break;
			}
			return strId;
		}

		/// <summary>
		/// Writes the type-specific property page for the task's node before the base class saves
		/// the rest. Zone and point default to -1, so a unit or input with no alarm point stores
		/// "-1:-1". Folder and root types only reach the base call, and any other type not listed
		/// throws.
		/// </summary>
		protected override void SavePPageData(EBLGenerateData pTask)
		{
			int zone = -1;
			int point = -1;

			switch (Device.GetNodeTypeEnum(pTask.NodeType))
			{
			case EBLNodeType.Zone:
				{
					PPageData<IdProperties> pPage = pTask.Node.GetPropertyPageData<IdProperties>(MainDB);
					// Zones store their zone id as the tech id, which is the value CreateNode
					// later matches on.
					pPage[IdProperties.TechId] = pTask.ZoneId;
					pPage.Save();
					break;
				}
			case EBLNodeType.LoopNMast:
			case EBLNodeType.LoopAUT:
			case EBLNodeType.FanControl:
				{
					PPageData<IdProperties> pPage = pTask.Node.GetPropertyPageData<IdProperties>(MainDB);
					pPage[IdProperties.TechId] = pTask.Item.Id;
					pPage.Save();
					break;
				}
			case EBLNodeType.ControlUnit:
				{
					ControlUnit pUnit = (ControlUnit)pTask.Item;
					PPageData<IdTypeProperties> pPage = pTask.Node.GetPropertyPageData<IdTypeProperties>(MainDB);
					pPage[IdTypeProperties.TechId] = pUnit.Id;
					pPage[IdTypeProperties.Type] = pUnit.Type;
					pPage.Save();
					break;
				}
			case EBLNodeType.ExpBoardDET8_1580:
			case EBLNodeType.ExpBoardRE8_1581:
			case EBLNodeType.ExpBoardFBP_1582:
			case EBLNodeType.ExpBoardGFBP_1583:
			case EBLNodeType.ExpBoardFBP_1587:
			case EBLNodeType.ExpBoardBS4_1584:
				{
					ExpansionBoard pBoard = (ExpansionBoard)pTask.Item;
					PPageData<IdTypeProperties> pPage = pTask.Node.GetPropertyPageData<IdTypeProperties>(MainDB);
					pPage[IdTypeProperties.TechId] = pBoard.Id;
					pPage[IdTypeProperties.Type] = (int)pBoard.Type;
					pPage.Save();
					break;
				}
			case EBLNodeType.LoopUnitOPT_2210_Master:
			case EBLNodeType.LoopUnitOPT_2304:
			case EBLNodeType.LoopUnitOPT_4401_4301_3304:
			case EBLNodeType.LoopUnitION_2210_Master:
			case EBLNodeType.LoopUnitION_2300:
			case EBLNodeType.LoopUnitAHD_2340_2341:
			case EBLNodeType.LoopUnitAHD_3308:
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
			case EBLNodeType.LoopUnitMCP_2333:
			case EBLNodeType.LoopUnitMCP_3333:
			case EBLNodeType.LoopUnitIO_3361:
			case EBLNodeType.LoopUnitIO_3361_4461_FAN:
			case EBLNodeType.LoopUnitDU_2235:
			case EBLNodeType.LoopUnitRU4_2265:
			case EBLNodeType.LoopUnitSU4_2262:
			case EBLNodeType.LoopUnitSCI_4313_4370_2370:
			case EBLNodeType.LoopUnitUPI_2276:
			case EBLNodeType.LoopUnitZI1_2821_2226:
			case EBLNodeType.LoopUnitADB_2330_Master:
			case EBLNodeType.LoopUnitASI_3377:
			case EBLNodeType.LoopUnitASB_3378_3379:
			case EBLNodeType.LoopUnitAOU_4464_4364_3364:
			case EBLNodeType.LoopUnitEPS_3366:
			case EBLNodeType.LoopUnitAUT_Sensor:
			case EBLNodeType.LoopUnitAUT_ZI:
			case EBLNodeType.LoopUnitAUT_MCP:
			case EBLNodeType.LoopUnitAAFC:
			case EBLNodeType.LoopUnitWireLessLAAU_4645:
			case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
            case EBLNodeType.LoopUnitMCPWithIsolator4433:
			case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
			case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
			case EBLNodeType.LoopUnitASB_4479:
			case EBLNodeType.LoopUnitIO_4461:
			case EBLNodeType.LoopUnitWirelessManualCallPoint:
		    case EBLNodeType.LoopUnitRepeater4585:
			case EBLNodeType.LoopUnitEPS_4466:
			case EBLNodeType.LoopUnitVisualAlarmDevice4381:
			case EBLNodeType.LoopUnitIO_4460:
			case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
				{
					LoopUnit pUnit = (LoopUnit)pTask.Item;
					PPageData<LoopUnitProperties> pPage = pTask.Node.GetPropertyPageData<LoopUnitProperties>(MainDB);
					pPage[LoopUnitProperties.TechId] = pUnit.Id;
					pPage[LoopUnitProperties.Type] = (int)pUnit.Type;
					pPage[LoopUnitProperties.EBLNetVersion] = 1000;


					// Master units take zone and point from their first alarm point.
					if (pUnit.AlarmPoints.Count > 0)
					{
						zone = pUnit.AlarmPoints[0].Zone;
						point = pUnit.AlarmPoints[0].Address;
					}

					pPage[LoopUnitProperties.Zone] = zone;
					pPage[LoopUnitProperties.Point] = point;
					pPage[LoopUnitProperties.ZonePoint] = String.Format("{0}:{1}", zone, point);
					pPage.Save();
					break;
				}
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
			case EBLNodeType.LoopUnitADB_2330_Slave:
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
			case EBLNodeType.LoopUnitOPT_2210_Slave:
			case EBLNodeType.LoopUnitION_2210_Slave:
				{
					LoopUnit pUnit = (LoopUnit)pTask.Item;
					PPageData<LoopUnitProperties> pPage = pTask.Node.GetPropertyPageData<LoopUnitProperties>(MainDB);
					pPage[LoopUnitProperties.TechId] = pUnit.Id;
					pPage[LoopUnitProperties.Type] = (int)pUnit.Type;
					pPage[LoopUnitProperties.EBLNetVersion] = 1000;

					// Slave units reuse the same loop unit item but take the second alarm point;
					// with fewer than two they keep -1.
					if (pUnit.AlarmPoints.Count > 1)
					{
						zone = pUnit.AlarmPoints[1].Zone;
						point = pUnit.AlarmPoints[1].Address;
					}

					pPage[LoopUnitProperties.Zone] = zone;
					pPage[LoopUnitProperties.Point] = point;
					pPage[LoopUnitProperties.ZonePoint] = String.Format("{0}:{1}", zone, point);
					pPage.Save();
					break;
				}
			case EBLNodeType.Interlocking:
				{
					InterlockingCombination pInterlocking = (InterlockingCombination)pTask.Item;
					PPageData<InterlockingProperties> pPage = pTask.Node.GetPropertyPageData<InterlockingProperties>(MainDB);
					pPage[InterlockingProperties.TechId] = pInterlocking.Id;
					pPage[InterlockingProperties.Zone] = pInterlocking.Area;
					pPage[InterlockingProperties.Point] = pInterlocking.Point;
					pPage[InterlockingProperties.ZonePoint] = String.Format("{0}:{1}", pInterlocking.Area, pInterlocking.Point);
					pPage.Save();
					break;
				}
			case EBLNodeType.IOMatrixBoard:
				{
					IOMatrixBoard pMatrix = (IOMatrixBoard)pTask.Item;
					PPageData<IdTypeProperties> pPage = pTask.Node.GetPropertyPageData<IdTypeProperties>(MainDB);
					pPage[IdTypeProperties.TechId] = pMatrix.Id;
					pPage[IdTypeProperties.Type] = (int)pMatrix.Type;
					pPage.Save();
					break;
				}
			case EBLNodeType.DisplayUnit:
				{
					FBP1587Unit pFbp = (FBP1587Unit)pTask.Item;
					PPageData<DisplayUnitProperties> pPage = pTask.Node.GetPropertyPageData<DisplayUnitProperties>(MainDB);
					pPage[DisplayUnitProperties.TechId] = pFbp.Id;
					pPage[DisplayUnitProperties.Type] = (int)pFbp.Type;
					pPage[DisplayUnitProperties.EBLNetRevision] = 0;
					pPage.Save();
					break;
				}
			case EBLNodeType.RelayOutput:
				{
					RelayOutput pRelay = (RelayOutput)pTask.Item;
					PPageData<IdTypeProperties> pPage = pTask.Node.GetPropertyPageData<IdTypeProperties>(MainDB);
					pPage[IdTypeProperties.TechId] = pRelay.Id;
					pPage[IdTypeProperties.Type] = (int)pRelay.Type;
					pPage.Save();
					break;
				}
			case EBLNodeType.LoopDET8:
			case EBLNodeType.LoopInput:
			case EBLNodeType.Input:
				{
					Input pInput = (Input)pTask.Item;
					PPageData<InputProperties> pPage = pTask.Node.GetPropertyPageData<InputProperties>(MainDB);
					pPage[InputProperties.TechId] = pTask.Item.Id;
					pPage[InputProperties.ExternalFaultId] = pInput.ExternalFaultId;
					pPage[InputProperties.Type] = (int)pInput.Type;

					// A pre-warning wins over the alarm point. An input with neither that is a
					// key-cabinet alarm stores zone 1000 with the key cabinet's control unit id as
					// the point.
					if (pInput.PreWarning != null)
					{
						zone = pInput.PreWarning.Zone;
						point = pInput.PreWarning.Address;
					}
					else if (pInput.AlarmPoint != null)
					{
						zone = pInput.AlarmPoint.Zone;
						point = pInput.AlarmPoint.Address;
					}
					else if (pInput.Type == EBLInputType.KeyCabinetAlarm)
					{
						zone = 1000;
						point = pInput.KeyCabinetControlUnitId;
					}

					pPage[InputProperties.Zone] = zone;
					pPage[InputProperties.Point] = point;
					pPage[InputProperties.ZonePoint] = String.Format("{0}:{1}", zone, point);
					pPage.Save();
					break;
				}
			case EBLNodeType.VoltageOutput:
				{
					VoltageOutput pOutput = (VoltageOutput)pTask.Item;
					PPageData<VoltageOutputProperties> pPage = pTask.Node.GetPropertyPageData<VoltageOutputProperties>(MainDB);
					pPage[VoltageOutputProperties.TechId] = pOutput.Id;
					pPage[VoltageOutputProperties.Type] = (int)pOutput.Type;
					pPage[VoltageOutputProperties.Supervised] = pOutput.Supervised;
					pPage[VoltageOutputProperties.EBLNetRevision] = 1;
					pPage.Save();
					break;
				}
			default:
				throw(new Exception("Unhandled NodeType in SavePPageData!"));
			case EBLNodeType.Root:
			case EBLNodeType.AlarmPoint:
			case EBLNodeType.ZoneFolder:
			case EBLNodeType.DeviceTypeControl:
			case EBLNodeType.DeviceTypeAlarmDevice:
			case EBLNodeType.DeviceTypeExtinguisher:
			case EBLNodeType.DeviceTypeVentilation:
			case EBLNodeType.DeviceTypeInterlockings:
			case EBLNodeType.AlertAnnunciationActive:
            case EBLNodeType.FireAlarmTransmitter:
            case EBLNodeType.FaultAlarmTransmitter:
				break;
			}

			base.SavePPageData(pTask);
		}
		#region Read ControlUnit
		/// <summary>
		/// Adds each zone referenced by an input's pre-warning or alarm point that is not already
		/// in the list. The list keeps the order in which zones are first seen.
		/// </summary>
		private void CollectZones(List<Input> pInputs, List<int> pZones)
		{
			foreach (Input pInput in pInputs)
			{
				if (pInput.PreWarning != null && !pZones.Contains(pInput.PreWarning.Zone))
				{
					pZones.Add(pInput.PreWarning.Zone);
				}
				if (pInput.AlarmPoint != null && !pZones.Contains(pInput.AlarmPoint.Zone))
				{
					pZones.Add(pInput.AlarmPoint.Zone);
				}
			}
		}

		/// <summary>
		/// Gathers zones from every alarm point and every input of each unit on the loop.
		/// </summary>
		private void CollectZones(Loop pLoop, List<int> pZones)
		{
			foreach (LoopUnit pUnit in pLoop.LoopUnits)
			{
				foreach (AlarmPoint pPoint in pUnit.AlarmPoints)
				{
					if (!pZones.Contains(pPoint.Zone))
					{
						pZones.Add(pPoint.Zone);
					}
				}
				CollectZones(pUnit.Inputs, pZones);
			}
		}

		/// <summary>
		/// Returns the distinct zones used anywhere under the control unit. It reads unit alarm
		/// points first, then unit inputs, loops, expansion boards (their inputs, then loops) and
		/// IO matrix inputs. This order sets the order in which zone tasks are added.
		/// </summary>
		private List<int> GetAllZones(ControlUnit pControlUnit)
		{
			List<int> pZones = new List<int>();

			foreach (AlarmPoint pPoint in pControlUnit.AlarmPoints)
			{
				if (!pZones.Contains(pPoint.Zone))
				{
					pZones.Add(pPoint.Zone);
				}
			}

			CollectZones(pControlUnit.Inputs, pZones);
			foreach (Loop pLoop in pControlUnit.Loops)
			{
				CollectZones(pLoop, pZones);
			}
			foreach (ExpansionBoard pBoard in pControlUnit.ExpansionBoards)
			{
				CollectZones(pBoard.Inputs, pZones);
				foreach (Loop pLoop in pBoard.Loops)
				{
					CollectZones(pLoop, pZones);
				}
			}
			foreach (IOMatrixBoard pMatrix in pControlUnit.IOMatrixBoards)
			{
				CollectZones(pMatrix.Inputs, pZones);
			}

			return pZones;
		}

		/// <summary>
		/// Adds the control unit task and its whole subtree. The unit's label must be set before
		/// any child is read, because TechId labels are built by prefixing the parent's label.
		/// </summary>
		private void ReadControlUnit(ControlUnit pControlUnit)
		{
			// Calls the base AddTask directly, with no parent task, so the unit's id is not
			// deduplicated.
			EBLGenerateData pControlUnitData = base.AddTask(new EBLGenerateData(Device.GetNodeType(EBLNodeType.ControlUnit), pControlUnit));
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				// Example: unit id 3 gives the label "CU03".
				pControlUnitData.Label = String.Format("CU{0:00}", pControlUnitData.Item.Id);
			}

			// Each device-type folder is named from its type description and the control unit
			// task's name.
			AddTask(pControlUnitData, new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeAlarmDevice))).Name = String.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeAlarmDevice, pControlUnitData.Name);
            AddTask(pControlUnitData, new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeControl))).Name = String.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeControl, pControlUnitData.Name);
            AddTask(pControlUnitData, new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeExtinguisher))).Name = String.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeExtinguisher, pControlUnitData.Name);
            AddTask(pControlUnitData, new EBLGenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeVentilation))).Name = String.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeVentilation, pControlUnitData.Name);

			EBLGenerateData pZoneFolder = AddTask(pControlUnitData, new EBLGenerateData(Device.GetNodeType(EBLNodeType.ZoneFolder)));
			pZoneFolder.Name = Properties.Resources.N_ZonesFolder_Name;

			// One zone task is added per distinct zone. Its ZoneId drives node matching, the tech
			// id and the designer group.
			foreach (int iZone in GetAllZones(pControlUnit))
			{
				EBLGenerateData pZoneData = AddTask(pZoneFolder, new EBLGenerateData(Device.GetNodeType(EBLNodeType.Zone)));
				pZoneData.ZoneId = iZone;
				pZoneData.Name = String.Format(Properties.Resources.TemplateZone, iZone);

				if (m_bZoneLabel)
				{
					// Example: zone 12 gets the label "012".
					pZoneData.Label = String.Format("{0:000}", iZone);
				}
			}

			foreach (Input pInput in pControlUnit.Inputs)
			{
				ReadInput(pInput, pControlUnitData);
			}
			foreach (RelayOutput pOutput in pControlUnit.RelayOuputs)
			{
				ReadRelayOuput(pOutput, pControlUnitData);
			}
			foreach (VoltageOutput pOutput in pControlUnit.VoltageOutputs)
			{
				ReadVoltageOutput(pOutput, pControlUnitData);
			}
			foreach (InterlockingCombination pInterlocking in pControlUnit.InterlockingCombinations)
			{
				ReadInterlocking(pInterlocking, pControlUnitData);
			}
			// IO matrix boards are nested under the loop whose id matches their Loop field. A
			// board whose Loop matches none of the unit's loops gets no task.
			foreach (Loop pLoop in pControlUnit.Loops)
			{
				EBLGenerateData pLoopData = ReadLoop(pLoop, pControlUnitData);
				foreach (IOMatrixBoard pMatrix in pControlUnit.IOMatrixBoards)
				{
					if (pMatrix.Loop == pLoop.Id)
					{
						ReadIOMatrixBoard(pMatrix, pLoopData);
					}
				}
			}
			foreach (ExpansionBoard pBoard in pControlUnit.ExpansionBoards)
			{
				ReadExpansionBoard(pBoard, pControlUnitData);
			}
		}
		/// <summary>
		/// Loops directly on a control unit use the LoopNMast type; loops on any other parent, such
		/// as an expansion board, use LoopAUT.
		/// </summary>
		private EBLGenerateData ReadLoop(Loop pLoop, EBLGenerateData pParent)
		{
			EBLNodeType eType = (Device.GetNodeTypeEnum(pParent.NodeType) == EBLNodeType.ControlUnit ?
				EBLNodeType.LoopNMast : EBLNodeType.LoopAUT);
			EBLGenerateData pLoopData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(eType), pLoop));

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				// Example: parent label "CU01" and loop 2 give "CU01.COM2".
				pLoopData.Label = String.Format("{0}.COM{1}", pParent.Label, pLoop.Id);
			}

			foreach (LoopUnit pUnit in pLoop.LoopUnits)
			{
				ReadLoopUnit(pUnit, pLoopData);
			}

			return pLoopData;
		}
		/// <summary>
		/// Maps the board type to a node type and converts the board id to its address with
		/// EBLConvert. An unknown type throws before any task is added. The address goes into the
		/// name, "Board : address", and into the labels.
		/// </summary>
		private void ReadExpansionBoard(ExpansionBoard pBoard, EBLGenerateData pParent)
		{
			EBLNodeType eType;

			int iRealAddr = pBoard.Id;

			switch (pBoard.Type)
			{
			case ExpansionBoardType.BS4_1584:
				eType = EBLNodeType.ExpBoardBS4_1584;
				iRealAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardBS4_1584, pBoard.Id);
				break;
			case ExpansionBoardType.DET8_1580:
				eType = EBLNodeType.ExpBoardDET8_1580;
				iRealAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardDET8_1580, pBoard.Id);
				break;
			case ExpansionBoardType.FBP_1582:
				eType = EBLNodeType.ExpBoardFBP_1582;
				iRealAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardFBP_1582, pBoard.Id);

				break;
			case ExpansionBoardType.FBP_1587:
				eType = EBLNodeType.ExpBoardFBP_1587;
				iRealAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardFBP_1587, pBoard.Id);
				break;
			case ExpansionBoardType.GFBP_1583:
				eType = EBLNodeType.ExpBoardGFBP_1583;
				iRealAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardGFBP_1583, pBoard.Id);
				break;
			case ExpansionBoardType.RE8_1581:
				eType = EBLNodeType.ExpBoardRE8_1581;
				iRealAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardRE8_1581, pBoard.Id);
				break;
			default:
				throw(new Exception("Unhandled ExpansionBoard Type!"));
			}

			EBLGenerateData pBoardData = new EBLGenerateData(Device.GetNodeType(eType), pBoard);
			pBoardData.Name = String.Format(@"{0} : {1}", pBoard.Name, iRealAddr);

			EBLGenerateData pParentData = AddTask(pParent, pBoardData);
			// DET8, RE8 and both FBP boards get TechId labels from the parent's label. BS4 and
			// GFBP boards keep whatever label the task already has.
			switch (pBoard.Type)
			{
			case ExpansionBoardType.DET8_1580:
				if (m_eLabelFormat == LabelFormat.TechId)
				{
					pParentData.Label = String.Format("{0}.DET{1}", pParent.Label, iRealAddr);
				}
				break;
			case ExpansionBoardType.RE8_1581:
				if (m_eLabelFormat == LabelFormat.TechId)
				{
					pParentData.Label = String.Format("{0}.RE{1}", pParent.Label, iRealAddr);
				}
				break;
			case ExpansionBoardType.FBP_1582:
				if (m_eLabelFormat == LabelFormat.TechId)
				{
					pParentData.Label = String.Format("{0}.FBP1582{1}", pParent.Label, iRealAddr);
				}
				break;
			case ExpansionBoardType.FBP_1587:
				if (m_eLabelFormat == LabelFormat.TechId)
				{
					pParentData.Label = String.Format("{0}.FBP{1}", pParent.Label, iRealAddr);
				}
				break;
			}

			// The board's label is set above before its children are read, so their TechId labels
			// can build on it.
			foreach (Input pInput in pBoard.Inputs)
			{
				ReadInput(pInput, pParentData);
			}
			foreach (RelayOutput pOutput in pBoard.RelayOutputs)
			{
				ReadRelayOuput(pOutput, pParentData);
			}
			foreach (Loop pLoop in pBoard.Loops)
			{
				ReadLoop(pLoop, pParentData);
			}
			foreach (FBP1587Unit pFBP in pBoard.FBP1587Units)
			{
				ReadFBP1587(pFBP, pParentData);
			}
		}

		private void ReadFBP1587(FBP1587Unit pFBP, EBLGenerateData pParent)
		{
			EBLGenerateData pUnit = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(EBLNodeType.DisplayUnit), pFBP, true));
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				// The label prefix comes from the task's ParentData, which is the board passed in
				// as the parent.
				pUnit.Label = String.Format("{0}.DU{1}", pUnit.ParentData.Label, pFBP.Id);
			}
		}

		/// <summary>
		/// Adds an input task and builds its name and label. Input 0 on an IO loop unit becomes a
		/// LoopInput, every input on a DET8 board becomes a LoopDET8, and all others are plain
		/// Inputs. The name comes from the first case that applies: pre-warning, alarm point,
		/// external fault, key cabinet; otherwise it is left as set.
		/// </summary>
		private void ReadInput(Input pInput, EBLGenerateData pParent)
		{
			EBLNodeType eSelectedType = EBLNodeType.Input;

			switch (Device.GetNodeTypeEnum(pParent.NodeType))
			{
			case EBLNodeType.LoopUnitIO_3361:
			case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
			case EBLNodeType.LoopUnitIO_4461:
			case EBLNodeType.LoopUnitIO_4460:
				if (pInput.Id == 0)
				{
					eSelectedType = EBLNodeType.LoopInput;
				}
				break;
			case EBLNodeType.ExpBoardDET8_1580:
				eSelectedType = EBLNodeType.LoopDET8;
				break;
			}

			EBLGenerateData pInputData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(eSelectedType), pInput));

			if (m_eLabelFormat != LabelFormat.None)
			{
				// With any label format active the label starts empty, so an input that gets no
				// label below has an empty one.
				pInputData.Label = String.Empty;
			}

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				// Example: parent label "CU01" and input 3 give "CU01.I3".
				pInputData.Label = String.Format("{0}.I{1}", pParent.Label, pInput.Id);
			}

			if (pInput.PreWarning != null)
			{
				string strPreWarning = Properties.Resources.E_AlarmPrewarning;
				if (m_bTechNumberInName)
				{
					// In tech-number mode the event text gets a trailing ", " and the template
					// also takes the input id. The other template takes no tech number.
					strPreWarning = String.Format(@"{0}, ", strPreWarning);
					pInputData.Name = String.Format(
						Properties.Resources.TemplateAlarmPoint,
						pInput.PreWarning.Zone,
						pInput.PreWarning.Address,
						pInput.Name,
						strPreWarning,
						pInput.Id);
				}
				else
				{
					pInputData.Name = String.Format(
						Properties.Resources.TemplateAlarmPointNoTechNr,
						pInput.PreWarning.Zone,
						pInput.PreWarning.Address,
						pInput.Name,
						strPreWarning);
				}

				if (m_eLabelFormat == LabelFormat.AlarmPoint)
				{
					// Example: zone 12 and address 3 give "012-03".
					pInputData.Label = String.Format("{0:000}-{1:00}",
						pInput.PreWarning.Zone,
						pInput.PreWarning.Address);
				}
			}
			else if (pInput.AlarmPoint != null)
			{
				string strEventText;

				// An alarm point with empty text falls back to the general-fire text.
				if (pInput.AlarmPoint.Text == string.Empty)
				{
					strEventText = Properties.Resources.E_GeneralFire;
				}
				else
				{
					strEventText = pInput.AlarmPoint.Text;
				}

				if (m_bTechNumberInName)
				{
					strEventText = String.Format(@"{0}, ", strEventText);
					pInputData.Name = String.Format(
						Properties.Resources.TemplateAlarmPoint,
						pInput.AlarmPoint.Zone,
						pInput.AlarmPoint.Address,
						pInput.Name,
						strEventText,
						pInput.Id);
				}
				else
				{
					pInputData.Name = String.Format(
						Properties.Resources.TemplateAlarmPointNoTechNr,
						pInput.AlarmPoint.Zone,
						pInput.AlarmPoint.Address,
						pInput.Name,
						strEventText);
				}
				if (m_eLabelFormat == LabelFormat.AlarmPoint)
				{
					pInputData.Label = String.Format("{0:000}-{1:00}",
						pInput.AlarmPoint.Zone,
						pInput.AlarmPoint.Address);
				}
			}
			else if (pInput.Type == EBLInputType.ExternalFault)
			{ // External fault
				pInputData.Name = String.Format(
					Properties.Resources.TemplateExternalError,
					pInput.Name,
					pInput.ExternalFaultId,
					pInput.ExternalFaultText);
			}
			else if (pInput.Type == EBLInputType.KeyCabinetAlarm)
			{ // Key cabinet
				string strName = String.Format(@"{0}, ", pInput.Name);
				// A key cabinet with an empty name uses the resource text instead.
				if (pInput.Name == string.Empty)
				{
					strName = String.Format(@"{0}, ", Properties.Resources.E_KeyCabinet);
				}

				string strNodeName = String.Format(
																Properties.Resources.TemplateKeycabinet,
																strName,
																pInput.KeyCabinetControlUnitId,
																pInput.Id);
				pInputData.Name = strNodeName;
			}
		}

		private void ReadRelayOuput(RelayOutput pOutput, EBLGenerateData pParent)
		{
			EBLGenerateData pData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(EBLNodeType.RelayOutput), pOutput));
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				// Uses Item.Id after AddTask, so the label shows the deduplicated id.
				pData.Label = String.Format("{0}.R{1}", pParent.Label, pData.Item.Id);
			}
		}
		private void ReadVoltageOutput(VoltageOutput pOutput, EBLGenerateData pParent)
		{
			EBLGenerateData pData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(EBLNodeType.VoltageOutput), pOutput));

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				pData.Label = String.Format("{0}.S{1}", pParent.Label, pData.Item.Id);
			}

			// For outputs directly on a control unit, this second assignment replaces the label
			// above and numbers the output two lower. Example: id 3 under "CU01" gives "CU01.S1".
			if (Device.GetNodeTypeEnum(pParent.NodeType) == EBLNodeType.ControlUnit && m_eLabelFormat == LabelFormat.TechId)
			{
				pData.Label = String.Format("{0}.S{1}", pParent.Label, (pData.Item.Id - 2));
			}
		}
		private void ReadInterlocking(InterlockingCombination pInterlocking, EBLGenerateData pParent)
		{
			EBLGenerateData pData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(EBLNodeType.Interlocking), pInterlocking));
			// Interlockings are named "name, text".
			pData.Name = String.Format("{0}, {1}", pInterlocking.Name, pInterlocking.Text);
		}
		/// <summary>
		/// The IO matrix task comes before its inputs, relays and fan controls, and its TechId
		/// label "parent.IO{id}" is set before they are read.
		/// </summary>
		private void ReadIOMatrixBoard(IOMatrixBoard pIOMatrix, EBLGenerateData pParent)
		{
			EBLGenerateData pIOMatrixData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(EBLNodeType.IOMatrixBoard), pIOMatrix, true));

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				pIOMatrixData.Label = String.Format("{0}.IO{1}", pParent.Label, pIOMatrix.Id);
			}

			foreach (Input pInput in pIOMatrix.Inputs)
			{
				ReadInput(pInput, pIOMatrixData);
			}
			foreach (RelayOutput pOutput in pIOMatrix.RelayOutputs)
			{
				ReadRelayOuput(pOutput, pIOMatrixData);
			}
			foreach (FanControl pOutput in pIOMatrix.FanControls)
			{
				ReadFanControl(pOutput, pIOMatrixData);
			}
		}
		private void ReadFanControl(FanControl pFanControl, EBLGenerateData pParent)
		{
			AddTask(pParent, new EBLGenerateData(Device.GetNodeType(EBLNodeType.FanControl), pFanControl, true));
		}

		/// <summary>
		/// Returns the slave node type paired with a master loop-unit type. The AMD master throws
		/// here because its slave type depends on how many alarm points the unit has, so
		/// ReadLoopUnit handles it on its own. Any other type throws.
		/// </summary>
		private EBLNodeType GetSlaveForEBLNodeMasterType(EBLNodeType eNodeType)
		{
			switch (eNodeType)
			{
			case EBLNodeType.LoopUnitION_2210_Master:
				return EBLNodeType.LoopUnitION_2210_Slave;
			case EBLNodeType.LoopUnitADB_2330_Master:
				return EBLNodeType.LoopUnitADB_2330_Slave;
			case EBLNodeType.LoopUnitOPT_2210_Master:
				return EBLNodeType.LoopUnitOPT_2210_Slave;
			case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
				throw(new Exception(@"LoopUnitAMD_4400_4300_3316_Master has two slaves"));
			default:
				throw(new Exception(String.Format(@"Unknown EBLNodeType slave for master {0}", eNodeType)));
			}
		}
		/// <summary>
		/// Maps the imported loop-unit type to a node type, throwing on an unknown type. It then
		/// adds the unit task, names and labels it from its first alarm point, adds any slave task,
		/// and reads its inputs and outputs.
		/// </summary>
		private void ReadLoopUnit(LoopUnit pUnit, EBLGenerateData pParent)
		{
			EBLNodeType eType;

			switch (pUnit.Type)
			{
			case LoopUnitType.AAFC:
				eType = EBLNodeType.LoopUnitAAFC;
				break;
			case LoopUnitType.ADB_2330:
				eType = EBLNodeType.LoopUnitADB_2330_Master;
				break;
			case LoopUnitType.AHD_2340:
				eType = EBLNodeType.LoopUnitAHD_2340_2341;
				break;
			case LoopUnitType.AHD_3308:
				eType = EBLNodeType.LoopUnitAHD_3308;
				break;
			case LoopUnitType.AMD_3316:
				eType = EBLNodeType.LoopUnitAMD_4400_4300_3316_Master;
				break;
			case LoopUnitType.AOU_3364:
				eType = EBLNodeType.LoopUnitAOU_4464_4364_3364;
				break;
			case LoopUnitType.ASB_3378:
				eType = EBLNodeType.LoopUnitASB_3378_3379;
				break;
			case LoopUnitType.ASI_3377:
				eType = EBLNodeType.LoopUnitASI_3377;
				break;
			case LoopUnitType.AUT_MCP:
				eType = EBLNodeType.LoopUnitAUT_MCP;
				break;
			case LoopUnitType.AUT_SENSOR:
				eType = EBLNodeType.LoopUnitAUT_Sensor;
				break;
			case LoopUnitType.AUT_ZI:
				eType = EBLNodeType.LoopUnitAUT_ZI;
				break;
			case LoopUnitType.DU_2235:
				eType = EBLNodeType.LoopUnitDU_2235;
				break;
			case LoopUnitType.EPS_3366:
				eType = EBLNodeType.LoopUnitEPS_3366;
				break;
			case LoopUnitType.IO_3361:
				eType = EBLNodeType.LoopUnitIO_3361;
				break;
			case LoopUnitType.IO_3361_FAN:
				eType = EBLNodeType.LoopUnitIO_3361_4461_FAN;
				break;
			case LoopUnitType.ION_2210:
				eType = EBLNodeType.LoopUnitION_2210_Master;
				break;
			case LoopUnitType.ION_2300:
				eType = EBLNodeType.LoopUnitION_2300;
				break;
			case LoopUnitType.MCP_2333:
				eType = EBLNodeType.LoopUnitMCP_2333;
				break;
			case LoopUnitType.MCP_3333:
				eType = EBLNodeType.LoopUnitMCP_3333;
				break;
			case LoopUnitType.OPT_2210:
				eType = EBLNodeType.LoopUnitOPT_2210_Master;
				break;
			case LoopUnitType.OPT_2304:
				eType = EBLNodeType.LoopUnitOPT_2304;
				break;
			case LoopUnitType.OPT_3304:
				eType = EBLNodeType.LoopUnitOPT_4401_4301_3304;
				break;
			case LoopUnitType.RU4_2265:
				eType = EBLNodeType.LoopUnitRU4_2265;
				break;
			case LoopUnitType.SCI_2370:
				eType = EBLNodeType.LoopUnitSCI_4313_4370_2370;
				break;
			case LoopUnitType.SU4_2262:
				eType = EBLNodeType.LoopUnitSU4_2262;
				break;
			case LoopUnitType.UPI_2276:
				eType = EBLNodeType.LoopUnitUPI_2276;
				break;
			case LoopUnitType.ZI1_2226:
				eType = EBLNodeType.LoopUnitZI1_2821_2226;
				break;
			case LoopUnitType.BEACON_4380_4480:
				eType = EBLNodeType.LoopUnitAddressableBeacon4380_4480;
				break;
			case LoopUnitType.BEACON_4482:
				eType = EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482;
				break;
			case LoopUnitType.ENHANCCED_LIGHT_INDICATOR4383:
				eType = EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418;
				break;
			case LoopUnitType.VOLT_OUT_PUT_4471:
				eType = EBLNodeType.LoopUnit_AddressableVoltageOutput_4471;
				break;
			default:
				throw(new Exception(@"Unhandled LoopUnit Type!"));
			}

			
			EBLGenerateData pUnitData = AddTask(pParent, new EBLGenerateData(Device.GetNodeType(eType), pUnit));

			if (pUnit.AlarmPoints.Count > 0)
			{
				AlarmPoint pAlarmPoint = pUnit.AlarmPoints[0];
				string strEventText = pAlarmPoint.Text;

				// In tech-number mode, non-empty event text gets a trailing ", "; empty text stays
				// empty, so no stray separator appears.
				if (m_bTechNumberInName)
				{
					if (pAlarmPoint.Text != String.Empty)
					{
						strEventText = String.Format(@"{0}, ", pAlarmPoint.Text);
					}

					pUnitData.Name = String.Format(
						Properties.Resources.TemplateAlarmPoint,
						pAlarmPoint.Zone,
						pAlarmPoint.Address,
						pUnit.Name,
						strEventText,
						pUnit.TechNumber);
				}
				else
				{
					pUnitData.Name = String.Format(
						Properties.Resources.TemplateAlarmPointNoTechNr,
						pAlarmPoint.Zone,
						pAlarmPoint.Address,
						pUnit.Name,
						strEventText);
				}

				if (m_eLabelFormat == LabelFormat.AlarmPoint)
				{
					pUnitData.Label = String.Format("{0:000}-{1:00}", pAlarmPoint.Zone, pAlarmPoint.Address);
				}
				else if (m_eLabelFormat == LabelFormat.TechId)
				{
					// In TechId mode loop units take their own tech number as the label, not a
					// parent-prefixed one.
					pUnitData.Label = pUnit.TechNumber;
				}
			}
			else
			{
				// Units with no alarm point are named from the unit name alone, or from the name
				// and tech number.
				if (m_bTechNumberInName)
				{
					pUnitData.Name = String.Format(Properties.Resources.TemplateLoopUnitTechOnly, pUnit.Name, pUnit.TechNumber);
				}
				else
				{
					pUnitData.Name = pUnit.Name;
				}

				if (m_eLabelFormat == LabelFormat.TechId)
				{
					pUnitData.Label = pUnit.TechNumber;
				}
			}

			// An AMD master always gets one slave task that reuses the same loop-unit item. With a
			// second alarm point it is an active slave named from that point; otherwise it is a
			// disabled slave named like a unit with no alarm point.
			if (eType == EBLNodeType.LoopUnitAMD_4400_4300_3316_Master)
			{
				EBLGenerateData pSlaveData;
				if (pUnit.AlarmPoints.Count > 1)
				{
					pSlaveData = AddTask(pUnitData, new EBLGenerateData(Device.GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave), pUnit));

					AlarmPoint pAlarmPoint2 = pUnit.AlarmPoints[1];
					string strEventText2 = pAlarmPoint2.Text;
					if (m_bTechNumberInName)
					{
						strEventText2 = pAlarmPoint2.Text == string.Empty ? string.Empty : String.Format(@"{0}, ", pAlarmPoint2.Text);
						pSlaveData.Name = String.Format(
							Properties.Resources.TemplateAlarmPoint,
							pAlarmPoint2.Zone,
							pAlarmPoint2.Address,
							pUnit.Name,
							strEventText2,
							pUnit.TechNumber);
					}
					else
					{
						pSlaveData.Name = String.Format(
							Properties.Resources.TemplateAlarmPointNoTechNr,
							pAlarmPoint2.Zone,
							pAlarmPoint2.Address,
							pUnit.Name,
							strEventText2);
					}

					if (m_eLabelFormat == LabelFormat.AlarmPoint)
					{
						pSlaveData.Label = String.Format("{0:000}-{1:00}", pAlarmPoint2.Zone, pAlarmPoint2.Address);
					}
					else if (m_eLabelFormat == LabelFormat.TechId)
					{
						// Example: tech number "1.005" gives the slave label "1.005.HD".
						pSlaveData.Label = String.Format(@"{0}.HD", pUnit.TechNumber);
					}
				}
				else
				{
					pSlaveData = AddTask(
						pUnitData, 
						new EBLGenerateData(
							Device.GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled), 
							pUnit));

					if (m_bTechNumberInName)
					{
						pSlaveData.Name = String.Format(Properties.Resources.TemplateLoopUnitTechOnly, pUnit.Name, pUnit.TechNumber);
					}
					else
					{
						pSlaveData.Name = pUnit.Name;
					}
				}
			}

			// The OPT, ION and ADB masters get a slave only when a second alarm point exists. The
			// AMD master is not in this switch, so it never reaches the throwing branch of
			// GetSlaveForEBLNodeMasterType.
			switch (eType)
			{
			case EBLNodeType.LoopUnitOPT_2210_Master:
			case EBLNodeType.LoopUnitION_2210_Master:
			case EBLNodeType.LoopUnitADB_2330_Master:
				if (pUnit.AlarmPoints.Count > 1)
				{ // Slave
					EBLGenerateData pSlaveData = AddTask(pUnitData, new EBLGenerateData(
						Device.GetNodeType(GetSlaveForEBLNodeMasterType(eType)), pUnit));

					AlarmPoint pAlarmPoint2 = pUnit.AlarmPoints[1];
					string strEventText2 = pAlarmPoint2.Text;
					if (m_bTechNumberInName)
					{
						strEventText2 = pAlarmPoint2.Text == string.Empty ? string.Empty : String.Format(@"{0}, ", pAlarmPoint2.Text);
						pSlaveData.Name = String.Format(
							Properties.Resources.TemplateAlarmPoint,
							pAlarmPoint2.Zone,
							pAlarmPoint2.Address,
							pUnit.Name,
							strEventText2,
							pUnit.TechNumber);
					}
					else
					{
						pSlaveData.Name = String.Format(
							Properties.Resources.TemplateAlarmPointNoTechNr,
							pAlarmPoint2.Zone,
							pAlarmPoint2.Address,
							pUnit.Name,
							strEventText2);
					}

					if (m_eLabelFormat == LabelFormat.AlarmPoint)
					{
						pSlaveData.Label = String.Format("{0:000}-{1:00}", pAlarmPoint2.Zone, pAlarmPoint2.Address);
					}
					else if (m_eLabelFormat == LabelFormat.TechId)
					{
						// These slaves get the label "{tech number}.I0".
						pSlaveData.Label = String.Format("{0}.I0", pUnit.TechNumber);
					}
				}

				break;
			}

			foreach (Input pInput in pUnit.Inputs)
			{
				ReadInput(pInput, pUnitData);
			}
			foreach (RelayOutput pOutput in pUnit.RelayOutputs)
			{
				ReadRelayOuput(pOutput, pUnitData);
			}
			foreach (VoltageOutput pOutput in pUnit.VoltageOutputs)
			{
				ReadVoltageOutput(pOutput, pUnitData);
			}
			// Sounder outputs go through the voltage-output path, so they become VoltageOutput
			// nodes. CreateNode gives an unnamed one its default sounder name.
			foreach (SounderOutput pOutput in pUnit.SounderOutputs)
			{
				ReadVoltageOutput(pOutput, pUnitData);
			}
		}
		#endregion
	}
}
