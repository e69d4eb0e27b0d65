/*
 * Turns a base64-encoded panel project stored on the root node into a tree of generate tasks, and
 * then into device nodes with property pages. The constructor reads the generate and root settings
 * and decodes the project through an EBL client into an ImpEBL512System model. It then queues
 * system-wide folders and walks each selected control unit through the Read* methods, which add
 * child tasks named and labelled according to the label format and tech-number settings. The
 * overridden CreateNode, SavePPageData and HandleUnusedNodes hooks find or create the matching
 * node, make its name unique among its siblings, and store id, type and zone:point values. Per-run
 * state lives in two dictionaries: ids reserved per parent task and names known per parent node.
 * Both are cleared when the constructor ends.
 */
using System;
using WELNETEC.Threading;
using WELNETEC.DataAccessLayer;
using System.Collections.Generic;
using System.Linq;
using WELNETEC.Devices.EBL.G3Import;
using WELNETEC.Support;
using Solrovia.Unison.Abstractions.Enums;

using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.IO.EBLClient;


namespace WELNETEC.Devices.EBL
{
	/// <summary>
	/// Generate task specialised for EBLDevice nodes, with one EBLG3GenerateData per node that is
	/// to be created or updated.
	/// </summary>
	public class EBLG3GenerateTask : NodeGenerateTask<EBLDevice, EBLG3GenerateData>
	{
		#region Fields

		/// <summary>
		/// Label style read from the root properties. None strips the Label flag in CreateNode,
		/// TechId builds dotted labels from the parent's label, and AlarmPoint uses the
		/// zone-address form "ZZZ-AA".
		/// </summary>
		LabelFormat m_eLabelFormat;
		/// <summary>
		/// When set, zone tasks get a three-digit label and Zone nodes keep the Label flag,
		/// independent of m_eLabelFormat.
		/// </summary>
		bool m_bZoneLabel;
		/// <summary>
		/// Chooses the name templates that also carry the unit's tech number (alarm points, key
		/// cabinets, loop units without alarm points).
		/// </summary>
		bool m_bTechNumberInName;
		/// <summary>
		/// Import model built from the decoded document; it is assigned only when the root holds
		/// non-empty project data.
		/// </summary>
		ImpEBL512System m_pSystem;
		/// <summary>
		/// Ids of the control units chosen in the generate parameters. Only these are read, and
		/// only nodes under these get the export flag in HandleUnusedNodes.
		/// </summary>
		List<int> m_pUnitList;
		/// <summary>
		/// Cache of sibling names: parent node to (name to node). NameExist fills it from the
		/// parent's non-deleted children on first use, and SetQualifiedName adds each name it
		/// assigns.
		/// </summary>
		Dictionary<Node, Dictionary<string, Node>> m_pQualifiedNames = new Dictionary<Node, Dictionary<string, Node>>();
		/// <summary>
		/// Per parent task, the keys already handed out by AddTask, each computed as item id plus
		/// NodeTypeID * 1000, so siblings of one type never receive the same id.
		/// </summary>
		Dictionary<EBLG3GenerateData, List<int>> m_pUniqueIds = new Dictionary<EBLG3GenerateData, List<int>>();
		/// <summary>
		/// Overwritten from the root properties in the constructor. Its numeric value decides
		/// whether the evacuation folders exist, and it is stored on loop unit pages.
		/// </summary>
		private EBLNetVersions m_eEBLNetVersion = EBLNetVersions.EBLNET_G3_2_1;
		#endregion


		#region Task execution

		/// <summary>
		/// Reserves an id for each item-bearing task before handing it to the base class. Folder
		/// tasks, which have a null Item, skip the reservation. Example: item id 3 with NodeTypeID
		/// 12 gives key 12003; if a sibling already holds 12003, the id becomes 4 and the key
		/// 12004.
		/// </summary>
		public override EBLG3GenerateData AddTask(EBLG3GenerateData pParentTask, EBLG3GenerateData pTask)
		{
			if (pTask != null && pTask.Item != null)
			{
				// Each parent task gets its own list, so the same id can appear under different
				// parents.
				if (!m_pUniqueIds.ContainsKey(pParentTask))
					m_pUniqueIds.Add(pParentTask, new List<int>());

				int techId = pTask.Item.Id;
				int tryAmount = 0;
				// Runs at most 101 checks. If every candidate is taken, the loop ends and the last
				// incremented value is used.
				while (tryAmount++ <= 100)
				{
					if (!m_pUniqueIds[pParentTask].Contains(techId + pTask.NodeType.NodeTypeID * 1000))
						break;

					techId++;
				}
				// Writes the chosen id back into the import item, so names, labels, CreateNode
				// lookups and SavePPageData all see the adjusted value.
				pTask.Item.Id = techId;
				// Records the key so later siblings of the same node type move past this id.
				m_pUniqueIds[pParentTask].Add(techId + pTask.NodeType.NodeTypeID * 1000);
			}
			// Callers set Name and Label on the returned task after this call.
			return base.AddTask(pParentTask, pTask);
		}

		/// <summary>
		/// Does all the work during construction. Any exception cancels the task with its message
		/// and is rethrown unchanged, and the finally block empties the per-run caches on success
		/// or failure.
		/// </summary>
		public EBLG3GenerateTask(EBLDevice pDevice, MethodCallData<EBLMethod> pData)
			: base(pDevice, pData)
		{
			try
			{
				// Must be set before tasks are added, because CreateNode falls back to
				// RootParentNode when a task has no parent node.
				RootParentNode = pData.Node;

				// Read the control units of this task
				PPageData<GenerateParams> pPPData = pData.GetPropertyPageData<GenerateParams>(MainDB);
				// The control unit selection is stored as a serialized string and deserialized
				// into a list of ids.
				m_pUnitList = SerializationTools.DeserializeString<List<int>>((string)pPPData[GenerateParams.ControlUnits]);


				PPageData<RootProperties> pRootParams = Device.RootNode.GetPropertyPageData<RootProperties>(MainDB);
				m_eLabelFormat = (LabelFormat)pRootParams[RootProperties.LabelFormat];
				m_bZoneLabel = (bool)pRootParams[RootProperties.UseZoneLabels];
				m_bTechNumberInName = (bool)pRootParams[RootProperties.AddTechNrToName];

				// The version is read before the import, because it steers folder creation and id
				// numbering below.
				m_eEBLNetVersion = (EBLNetVersions)pRootParams[RootProperties.EBLNETVersion];

				if (m_eEBLNetVersion == EBLNetVersions.EBLNET_United_2_7)
				{
					throw new NotSupportedException();
				}

				EBLG3GenerateTask_EBL_NET(pRootParams);
			}
			catch (Exception ex)
			{
				// The task is cancelled first so the base class records the reason; the bare throw
				// keeps the original stack trace.
				CancelTask(ex.Message);
				throw;
			}
			finally
			{
				// Cleared in every case so a failed run leaves no stale names or ids behind.
				m_pQualifiedNames.Clear();
				m_pUniqueIds.Clear();
			}
		}

		/// <summary>
		/// Imports the project and queues the system-level tasks. With an empty project string no
		/// task is queued at all.
		/// </summary>
		private void EBLG3GenerateTask_EBL_NET(PPageData<RootProperties> pRootParams)
		{
			string textSourceFile = (string)pRootParams.GetParam(RootProperties.ProjFileData);
			// Only a non-empty string is decoded; Convert.FromBase64String throws FormatException
			// on invalid data, and the constructor turns that into a cancel.
			if (textSourceFile.Length > 0)
			{
				// Import the source data into a temporary object model
				IEBLClient hClient = EBLClientFactory.CreateTCPIPEBLClient((eVersion)14, "127.0.0.1", 49152);
				// The client is used here only to read the document: ReadDocument fills
				// hClient.Document from the decoded bytes, and the stream is disposed once reading
				// is done.
				using (System.IO.MemoryStream hStream = new System.IO.MemoryStream(Convert.FromBase64String(textSourceFile)))
				{
					hClient.ReadDocument(hStream);
				}
				// The import model wraps the read document, and all Read* methods walk this model
				// instead of the raw document.
				m_pSystem = new ImpEBL512System(hClient.Document);

				// System-wide folders are added without a parent task, and each name combines the
				// folder type's name with the document's FireAlarmSystem value.
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.FireAlarmTransmitter), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_FireAlarmTransmitter, hClient.Document.FireAlarmSystem);
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.FaultAlarmTransmitter), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_FaultAlarmTransmitter, hClient.Document.FireAlarmSystem);
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeAlarmDevice), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeAlarmDevice, hClient.Document.FireAlarmSystem);
				// The evacuation alarm device folder is added only when the version's numeric
				// value is 8 or more. ReadControlUnit applies the same test for its per-unit
				// folder.
				if (m_eEBLNetVersion != EBLNetVersions.EBLNET_United_2_7 && (int)m_eEBLNetVersion >= 8)
					AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeAlarmDeviceForEvacuation, hClient.Document.FireAlarmSystem);
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeControl), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeControl, hClient.Document.FireAlarmSystem);
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeExtinguisher), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeExtinguisher, hClient.Document.FireAlarmSystem);
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeVentilation), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_DeviceTypeVentilation, hClient.Document.FireAlarmSystem);
				AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.AlertAnnunciationActive), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeSystemDescription, Properties.Resources.NT_AlertAnnunciationActive, hClient.Document.FireAlarmSystem);

				// Control units are visited in model order, and units not listed in m_pUnitList
				// are skipped entirely.
				foreach (ImpControlUnit pCU in m_pSystem.ControlUnits)
				{
					if (m_pUnitList.Contains(pCU.Id))
						ReadControlUnit(pCU);
				}
			}
		}

		/// <summary>
		/// Returns true when a sibling of pNode other than pNode itself already holds strName,
		/// ignoring case.
		/// </summary>
		bool NameExist(Node pNode, string strName)
		{
			if (!m_pQualifiedNames.ContainsKey(pNode.Parent))
			{
				m_pQualifiedNames.Add(pNode.Parent, new Dictionary<string, Node>());
				// First call for a parent: the cache is filled from the parent's non-deleted
				// children. Two existing children with exactly the same name make Dictionary.Add
				// throw.
				foreach (Node node in pNode.Parent.ChildNodes.NotDeleted())
				{
					m_pQualifiedNames[pNode.Parent].Add(node.Name, node);
				}
			}
			// Linear scan with upper-cased comparison, so "Zone 1" and "ZONE 1" clash. Skipping
			// pNode itself lets a node keep its current name.
			foreach (KeyValuePair<string, Node> pair in m_pQualifiedNames[pNode.Parent])
			{
				if (pair.Key.ToUpper() == strName.ToUpper() && pair.Value != pNode)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Assigns pNode a name unique among its siblings. A taken name first becomes "Name (id)"
		/// when iDefaultId is 0 or more, then "Name(1)" up to "Name(98)", then the name followed by
		/// a GUID; a 100th clash throws.
		/// </summary>
		void SetQualifiedName(Node pNode, string strName, int iDefaultId = -1)
		{
			string strQualifiedName = strName;

			int count = 0;
			// Example: "Input" is taken and iDefaultId is 5, so the next candidate is "Input (5)".
			// If that is also taken, the loop below tries "Input(1)", which has no space before
			// the bracket.
			if (iDefaultId > -1 && NameExist(pNode, strQualifiedName))
			{
				strQualifiedName = string.Format("{0} ({1})", strName, iDefaultId);
			}
			// Each pass re-checks the new candidate, so a suffixed name that already exists keeps
			// the loop running.
			while (NameExist(pNode, strQualifiedName))
			{
				count++;
				// Count 99 switches to a GUID suffix and loops once more; a clash on count 100
				// aborts the run with an exception.
				if (count == 100)
				{
					throw new Exception(string.Format("SetQualifiedName Failed for EBL/G3 name {0}", strName));
				}
				else if (count == 99)
				{
					strQualifiedName = strName + Guid.NewGuid().ToString();
					continue;
				}
				strQualifiedName = string.Format("{0}({1})", strName, count);
			}

			pNode.Name = strQualifiedName;

			// The parent's cache entry exists at this point because the while condition has
			// already called NameExist. A node's former name stays in the cache, so for the rest
			// of the run it still blocks other siblings.
			if (!m_pQualifiedNames[pNode.Parent].ContainsKey(pNode.Name))
				m_pQualifiedNames[pNode.Parent].Add(pNode.Name, pNode);
		}

		/// <summary>
		/// Marks unused nodes that sit under one of the selected control units with
		/// ExportPropertiesVisible. Other unused nodes are left as they are, and none are deleted
		/// here.
		/// </summary>
		protected override void HandleUnusedNodes(IEnumerable<Node> pUnusedNodes)
		{
			foreach (Node node in pUnusedNodes)
			{
				// The control unit above the node is compared by reference with each selected
				// unit's node.
				Node pParent = Device.TryGetControlUnitNodeFromChildNode(node);
				bool bSelectedUnit = false;
				foreach (int id in m_pUnitList)
				{
					if (pParent == Device.FindControlUnit(id))
					{
						bSelectedUnit = true;
						break;
					}
				}
				// The flag is ORed in, so other flags on the node are kept.
				if (bSelectedUnit)
					node.NodeFlags |= NodeFlags.ExportPropertiesVisible;
			}
			// One submit after the loop persists all flag changes together.
			MainDB.SubmitChanges();
		}

		/// <summary>
		/// Reuses an existing node where one matches, so a repeated generate updates the tree in
		/// place. Folder types match by type alone under the parent, zones by TechId equal to
		/// ZoneId, and all other types by TechId equal to Item.Id.
		/// </summary>
		protected override Node CreateNode(EBLG3GenerateData pTask)
		{
			Node pParent = pTask.ParentNode;
			if (pParent == null)
				pParent = RootParentNode;
			Node pNode;
			EBLNodeType eNodeType = Device.GetNodeTypeEnum(pTask.NodeType);
			int iTypeId = -1;

			// The node type's enum value decides both the lookup key and whether iTypeId stays -1.
			switch (eNodeType)
			{
				case EBLNodeType.ZoneFolder:
				case EBLNodeType.DeviceTypeControl:
				case EBLNodeType.DeviceTypeAlarmDevice:
				case EBLNodeType.DeviceTypeExtinguisher:
				case EBLNodeType.DeviceTypeVentilation:
				case EBLNodeType.InterlockingFolder:
				case EBLNodeType.ExpansionBoardFolder:
				case EBLNodeType.FireBrigadePanel_Folder_Ch0:
				case EBLNodeType.DeviceTypeInterlockings:
				case EBLNodeType.AlertAnnunciationActive:
				case EBLNodeType.FireAlarmTransmitter:
				case EBLNodeType.FaultAlarmTransmitter:
				case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
				case EBLNodeType.FireBrigadePanel_Folder_Ch1:
					{
						// Only the first non-deleted folder of that type is reused. Its flags are
						// overwritten rather than ORed, so flags from earlier runs are dropped
						// before the flags below are applied.
						pNode = Device.FindChildrenByTypes(pParent, false, eNodeType).NotDeleted().FirstOrDefault();
						if (pNode != null)
							pNode.NodeFlags = (NodeFlags)1;
						break;
					}
				case EBLNodeType.Zone:
					{
						// iTypeId is also the suffix SetQualifiedName tries first; folders keep -1
						// and skip that step.
						iTypeId = pTask.ZoneId;
						pNode = Device.FindNodesByPPageData(pParent, false, IdProperties.TechId, iTypeId, eNodeType).NotDeleted().FirstOrDefault();
						break;
					}
				default:
					{
						// This is the id as adjusted by AddTask, which SavePPageData also stores
						// as TechId, so the lookup finds it again on the next run.
						iTypeId = pTask.Item.Id;
						pNode = Device.FindNodesByPPageData(pParent, false, IdProperties.TechId, iTypeId, eNodeType).NotDeleted().FirstOrDefault();
						break;
					}
			}

			// Without a match, the base class creates a new node; the log only records which path
			// was taken.
			if (pNode == null)
			{
				Device.DebugLog(string.Format("Creating node: {0} ({1})", pTask.Name, pTask.NodeType.Name), DebugLevel.Verbose);
				pNode = base.CreateNode(pTask);
			}
			else
			{
				Device.DebugLog(string.Format("Updating node: {0} ({1})", pTask.Name, pTask.NodeType.Name), DebugLevel.Verbose);
			}

			if (pNode.Name != pTask.Name)
			{
				Device.DebugLog(string.Format("Renaming node \"{0}\" to \"{1}\"", pNode.Name, pTask.Name), DebugLevel.Verbose);
			}

			// Passing the tech id lets a clash be resolved as "Name (id)" before falling back to
			// counters.
			SetQualifiedName(pNode, pTask.Name, iTypeId);
            
			// Every node created or updated here is flagged NonUnique.
			pNode.NodeFlags |= NodeFlags.NonUnique;

			// With any label format except None, the task's label is copied and the Label flag
			// set; with None the flag is cleared.
			if (m_eLabelFormat != LabelFormat.None)
           	{
                pNode.Label = pTask.Label;
                pNode.NodeFlags |= NodeFlags.Label;
			}
            else
            {
             	pNode.NodeFlags &= ~NodeFlags.Label;
			}

			pNode.DesignerGroup = GetDesignerGroupString(pTask);

			// Repeats the None check for most types. Zone is the exception: its Label flag follows
			// m_bZoneLabel even when the label format is None.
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
					{
						if (m_eLabelFormat == LabelFormat.None)
							pNode.NodeFlags &= ~(NodeFlags.Label);
						break;
					}
				// A zone task carries a label only when m_bZoneLabel is set (see ReadControlUnit),
				// so the flag and the label stay consistent.
				case EBLNodeType.Zone:
                    {						
						if (m_bZoneLabel)
						{
							pNode.NodeFlags |= NodeFlags.Label;
						}
						else
                        {
							pNode.NodeFlags &= ~(NodeFlags.Label);
						}
						break;
					}
				default:
					{ 
                        if (m_eLabelFormat == LabelFormat.None) 
							pNode.NodeFlags &= ~(NodeFlags.Label);                        
						break;
					}
			}

			return pNode;
		}

		/// <summary>
		/// Builds the DesignerGroup string from the node type and id, and returns an empty string
		/// for unlisted types. Fixed-width padding makes the strings compare in numeric order as
		/// long as values fit the width; for example "  7" precedes " 12".
		/// </summary>
		private string GetDesignerGroupString(EBLG3GenerateData pTask)
		{
			string strGroup = "";
			switch (Device.GetNodeTypeEnum(pTask.NodeType))
			{
				case EBLNodeType.FaultAlarmTransmitter:
					{
						// "{0,3}" right-aligns in three characters: 1 becomes "  1". Wider values
						// such as 1234 are not truncated.
						strGroup = string.Format("{0,3}", 1);
						break;
					}
				case EBLNodeType.FireAlarmTransmitter:
					{
						strGroup = string.Format("{0,3}", 2);
						break;
					}
				case EBLNodeType.DeviceTypeAlarmDevice:
					{
						strGroup = string.Format("{0,3}", 3);
						break;
					}
				case EBLNodeType.DeviceTypeControl:
					{
						strGroup = string.Format("{0,3}", 4);
						break;
					}
				case EBLNodeType.DeviceTypeExtinguisher:
					{
						strGroup = string.Format("{0,3}", 5);
						break;
					}
				case EBLNodeType.DeviceTypeVentilation:
					{
						strGroup = string.Format("{0,3}", 6);
						break;
					}
				case EBLNodeType.DeviceTypeInterlockings:
					{
						strGroup = string.Format("{0,3}", 7);
						break;
					}
				case EBLNodeType.AlertAnnunciationActive:
					{
						strGroup = string.Format("{0,3}", 8);
						break;
					}
				case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
					{
						strGroup = string.Format("{0,3}", 9);
						break;
					}
				// Control units use two characters, so id 3 gives " 3".
				case EBLNodeType.ControlUnit:
					{
						strGroup = string.Format("{0,2}", pTask.Item.Id);
						break;
					}
				case EBLNodeType.Input:
					{
						// Inputs are offset by 10: input id 2 gives " 12". Relay and voltage
						// outputs below use an offset of 30, so id 4 gives " 34".
						strGroup = string.Format("{0,3}", 10 + pTask.Item.Id);
						break;
					}
				case EBLNodeType.RelayOutput:
				case EBLNodeType.VoltageOutput:
					{
						strGroup = string.Format("{0,3}", 30 + pTask.Item.Id);
						break;
					}
				case EBLNodeType.Zone:
					{
						// Zones are zero-padded: zone 7 gives "007".
						strGroup = string.Format("{0:000}", pTask.ZoneId);
						break;
					}
				case EBLNodeType.InterlockingFolder:
					{
						strGroup = string.Format("{0,3}", 51);
						break;
					}
				case EBLNodeType.FireBrigadePanel_Folder_Ch0:
					{
						strGroup = string.Format("{0,3}", 52);
						break;
					}
				case EBLNodeType.FireBrigadePanel_Folder_Ch1:
					{
						strGroup = string.Format("{0,3}", 52);
						break;
					}
				case EBLNodeType.ExpansionBoardFolder:
					{
						strGroup = string.Format("{0,3}", 53);
						break;
					}
				case EBLNodeType.ZoneFolder:
					{
						strGroup = string.Format("{0,3}", 59);
						break;
					}
				// Loops, DET8 and loop inputs use the bare id, LoopNMast adds 90, boards and
				// display units add 100, and interlockings add 200. Both fire brigade panel
				// folders share 52.
				case EBLNodeType.LoopAUT:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id);
						break;
					}
				case EBLNodeType.LoopDET8:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id);
						break;
					}
				case EBLNodeType.LoopInput:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id);
						break;
					}
				// Example: a LoopNMast with id 2 gives " 92".
				case EBLNodeType.LoopNMast:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 90);
						break;
					}
				case EBLNodeType.IOMatrixBoard:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id);
						break;
					}
				case EBLNodeType.FanControl:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoardBS4_1584:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoardDET8_1580:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoardFBP_1582:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoardFBP_1587:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoardGFBP_1583:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoardRE8_1581:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.DisplayUnit:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.ExpBoard8ZONE_4580:
				case EBLNodeType.ExpBoard8REL_4581:
				case EBLNodeType.ExpBoardMatrixIO_4582:
				case EBLNodeType.ExpBoardIO_4583:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 100);
						break;
					}
				case EBLNodeType.Interlocking:
					{
						strGroup = string.Format("{0,3}", pTask.Item.Id + 200);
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
				case EBLNodeType.LoopUnitCODetector4402:
				case EBLNodeType.LoopUnitAspectLazeer:
				case EBLNodeType.LoopUnitAspectNitroGrizzle:
				case EBLNodeType.LoopUnitAspectNitroGrizzle_Slave:
				case EBLNodeType.LoopUnitExitLight_MXE:
				case EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487:
				case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
				case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
				case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
				case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
				case EBLNodeType.LoopUnitASB_4479:
				case EBLNodeType.LoopUnitIO_4461:
				case EBLNodeType.LoopUnitWirelessManualCallPoint:
				case EBLNodeType.LoopUnitRepeater4585:
				case EBLNodeType.LoopUnitEPS_4466:
				case EBLNodeType.LoopUnitExitLight_MXER:
				case EBLNodeType.LoopUnitExitLight_MXL:
				case EBLNodeType.LoopUnitVisualAlarmDevice4381:
				case EBLNodeType.LoopUnitIO_4460:
					{
						// Loop units are zero-padded to three digits: id 12 gives "012".
						strGroup = string.Format("{0:000}", pTask.Item.Id);
						break;
					}
				case EBLNodeType.LoopUnitAUT_Sensor:
				case EBLNodeType.LoopUnitAUT_ZI:
				case EBLNodeType.LoopUnitAUT_MCP:
					{
						// The AUT sensor, ZI and MCP units use two digits: id 5 gives "05".
						strGroup = string.Format("{0:00}", pTask.Item.Id);
						break;
					}
			}
			return strGroup;
		}

		/// <summary>
		/// Writes the type-specific property page for the node behind pTask before the base save
		/// runs. Root, AlarmPoint and folder types write nothing, and any other unlisted type
		/// throws, which aborts the run.
		/// </summary>
		protected override void SavePPageData(EBLG3GenerateData pTask)
		{
			int iZone = -1;
			int iPoint = -1;
			EBLNodeType eNodeType = Device.GetNodeTypeEnum(pTask.NodeType);
			switch (eNodeType)
			{
				case EBLNodeType.Zone:
					{
						// The TechId stored here is the value CreateNode searches for on the next
						// run, so an existing zone node is matched instead of duplicated.
						PPageData<IdProperties> pPPIdProps = pTask.Node.GetPropertyPageData<IdProperties>(MainDB);
						pPPIdProps[IdProperties.TechId] = pTask.ZoneId;
						pPPIdProps.Save();
						break;
					}
				case EBLNodeType.LoopNMast:
				case EBLNodeType.LoopAUT:
				case EBLNodeType.FanControl:
					{
						PPageData<IdProperties> pPPIdProps = pTask.Node.GetPropertyPageData<IdProperties>(MainDB);
						pPPIdProps[IdProperties.TechId] = pTask.Item.Id;
						pPPIdProps.Save();
						break;
					}
				// Control units store their id, a Type of 1 when HasMMI is set and 2 otherwise,
				// and a fixed revision.
				case EBLNodeType.ControlUnit:
					{
						ImpControlUnit pCU = (ImpControlUnit)pTask.Item;
						PPageData<IdTypeVersionProperties> pPPIdTypeVersionProps = pTask.Node.GetPropertyPageData<IdTypeVersionProperties>(MainDB);
						pPPIdTypeVersionProps[IdTypeVersionProperties.TechId] = pCU.Id;

						if (pCU.HasMMI)
						{
							pPPIdTypeVersionProps[IdTypeVersionProperties.Type] = 1;
						}
						else
						{
							pPPIdTypeVersionProps[IdTypeVersionProperties.Type] = 2;
						}

						pPPIdTypeVersionProps[IdTypeVersionProperties.EBLNetRevision] = 1;                        
						pPPIdTypeVersionProps.Save();
						break;
					}
				case EBLNodeType.ExpBoardDET8_1580:
				case EBLNodeType.ExpBoardRE8_1581:
				case EBLNodeType.ExpBoardFBP_1582:
				case EBLNodeType.ExpBoardGFBP_1583:
				case EBLNodeType.ExpBoardFBP_1587:
				case EBLNodeType.ExpBoardBS4_1584:
				case EBLNodeType.ExpBoard8ZONE_4580:
				case EBLNodeType.ExpBoard8REL_4581:
				case EBLNodeType.ExpBoardMatrixIO_4582:
				case EBLNodeType.ExpBoardIO_4583:
					{
						ImpExpansionBoard pBd = (ImpExpansionBoard)pTask.Item;
						PPageData<IdTypeProperties> pPPIdTypeProps = pTask.Node.GetPropertyPageData<IdTypeProperties>(MainDB);
						pPPIdTypeProps[IdTypeProperties.TechId] = pBd.Id;
						pPPIdTypeProps[IdTypeProperties.Type] = (int)pBd.Type;
						pPPIdTypeProps.Save();
						break;
					}
				// The repeater stores its sub-loop number and has no zone or point values.
				case EBLNodeType.LoopUnitRepeater4585:
					{
						ImpLoopUnit pG = (ImpLoopUnit)pTask.Item;
						PPageData<LoopUnitProperties> pPPLUProps = pTask.Node.GetPropertyPageData<LoopUnitProperties>(MainDB);
						pPPLUProps[LoopUnitProperties.TechId] = pG.Id;
						pPPLUProps[LoopUnitProperties.Type] = (int)pG.Type;
						pPPLUProps[LoopUnitProperties.SubLoop] = pG.SubLoop;
						pPPLUProps[LoopUnitProperties.EBLNetVersion] = (int)m_eEBLNetVersion;
						pPPLUProps.Save();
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
				case EBLNodeType.LoopUnitGeneralDetector:
				case EBLNodeType.LoopUnitAddressableBeacon4380_4480:
				case EBLNodeType.LoopUnitWirelessBaseStation:
				case EBLNodeType.LoopUnitWirelessSmokeDetector:
				case EBLNodeType.LoopUnitMCPWithIsolator4433:
				case EBLNodeType.LoopUnitCODetector4402:
				case EBLNodeType.LoopUnitAspectLazeer:
				case EBLNodeType.LoopUnitAspectNitroGrizzle:
				case EBLNodeType.LoopUnitExitLight_MXE:
				case EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487:
				case EBLNodeType.LoopUnit_AddressableVoltageOutput_4471:
				case EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418:
				case EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482:
				case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
				case EBLNodeType.LoopUnitASB_4479:
				case EBLNodeType.LoopUnitIO_4461:
				case EBLNodeType.LoopUnitWirelessManualCallPoint:
				case EBLNodeType.LoopUnitEPS_4466:
				case EBLNodeType.LoopUnitExitLight_MXER:
				case EBLNodeType.LoopUnitExitLight_MXL:
				case EBLNodeType.LoopUnitVisualAlarmDevice4381:
				case EBLNodeType.LoopUnitIO_4460:
					{
						// Master and single units take zone and point from their first alarm
						// point. Example: zone 12 and address 3 give ZonePoint "12:3"; a unit
						// without alarm points stores "-1:-1".
						ImpLoopUnit pG = (ImpLoopUnit)pTask.Item;
						PPageData<LoopUnitProperties> pPPLUProps = pTask.Node.GetPropertyPageData<LoopUnitProperties>(MainDB);
						pPPLUProps[LoopUnitProperties.TechId] = pG.Id;
						pPPLUProps[LoopUnitProperties.Type] = (int)pG.Type;
						pPPLUProps[LoopUnitProperties.EBLNetVersion] = (int)m_eEBLNetVersion;

						if(pG.AlarmPoints.Count > 0)
						{						
							if (eNodeType != EBLNodeType.LoopUnitIO_3361 ||
								eNodeType != EBLNodeType.LoopUnitIO_4460 ||
								eNodeType != EBLNodeType.LoopUnitIO_4461 ||
								eNodeType != EBLNodeType.LoopUnitIO_InputsWithIsolator4462)
							{
								iZone = pG.AlarmPoints[0].Zone;
								iPoint = pG.AlarmPoints[0].Address;
							}
						}
				
						// Zone, Point and ZonePoint are written in every case, so a unit that
						// loses its alarm points is reset to -1.
						pPPLUProps[LoopUnitProperties.Zone] = iZone;
						pPPLUProps[LoopUnitProperties.Point] = iPoint;
						pPPLUProps[LoopUnitProperties.ZonePoint] = string.Format("{0}:{1}", iZone, iPoint);

						pPPLUProps.Save();
						break;
					}
				case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave:
				case EBLNodeType.LoopUnitADB_2330_Slave:
				case EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled:
				case EBLNodeType.LoopUnitOPT_2210_Slave:
				case EBLNodeType.LoopUnitION_2210_Slave:
				case EBLNodeType.LoopUnitAspectNitroGrizzle_Slave:
					{
						ImpLoopUnit pG = (ImpLoopUnit)pTask.Item;
						PPageData<LoopUnitProperties> pPPLUProps = pTask.Node.GetPropertyPageData<LoopUnitProperties>(MainDB);
						pPPLUProps[LoopUnitProperties.TechId] = pG.Id;
						pPPLUProps[LoopUnitProperties.Type] = (int)pG.Type;
						pPPLUProps[LoopUnitProperties.EBLNetVersion] = (int)m_eEBLNetVersion;
						// Slave tasks share the master's ImpLoopUnit, so they read the second
						// alarm point; with fewer than two points they store "-1:-1".
						if (pG.AlarmPoints.Count > 1)
						{
							iZone = pG.AlarmPoints[1].Zone;
							iPoint = pG.AlarmPoints[1].Address;
						}
						pPPLUProps[LoopUnitProperties.Zone] = iZone;
						pPPLUProps[LoopUnitProperties.Point] = iPoint;
						pPPLUProps[LoopUnitProperties.ZonePoint] = string.Format("{0}:{1}", iZone, iPoint);
						pPPLUProps.Save();
						break;
					}
				case EBLNodeType.Interlocking:
					{
						// Interlockings store Area as their zone, so ZonePoint reads "Area:Point".
						ImpInterlockingCombination pIL = (ImpInterlockingCombination)pTask.Item;
						PPageData<InterlockingProperties> pPPIntProps = pTask.Node.GetPropertyPageData<InterlockingProperties>(MainDB);
						pPPIntProps[InterlockingProperties.TechId] = pIL.Id;
						pPPIntProps[InterlockingProperties.Zone] = pIL.Area;
						pPPIntProps[InterlockingProperties.Point] = pIL.Point;
						pPPIntProps[InterlockingProperties.ZonePoint] = string.Format("{0}:{1}", pIL.Area, pIL.Point);
						pPPIntProps.Save();
						break;
					}
				case EBLNodeType.IOMatrixBoard:
					{
						ImpIOMatrixBoard pBd = (ImpIOMatrixBoard)pTask.Item;
						PPageData<IdTypeProperties> pPPIdTypeProps = pTask.Node.GetPropertyPageData<IdTypeProperties>(MainDB);
						pPPIdTypeProps[IdTypeProperties.TechId] = pBd.Id;
						pPPIdTypeProps[IdTypeProperties.Type] = (int)pBd.Type;
						pPPIdTypeProps.Save();
						break;
					}
				case EBLNodeType.DisplayUnit:
					{
						ImpDisplayUnit pBd = (ImpDisplayUnit)pTask.Item;
						PPageData<DisplayUnitProperties> pPPFireBProps = pTask.Node.GetPropertyPageData<DisplayUnitProperties>(MainDB);
                        pPPFireBProps[DisplayUnitProperties.TechId] = pBd.Id;
						pPPFireBProps[DisplayUnitProperties.Type] = (int)pBd.Type;
						pPPFireBProps[DisplayUnitProperties.Channel] = pBd.Channel;
                        pPPFireBProps[DisplayUnitProperties.EBLNetRevision] = 1; 
						pPPFireBProps.Save();
						break;
					}
				case EBLNodeType.RelayOutput:
					{
						ImpRelayOutput pBd = (ImpRelayOutput)pTask.Item;
						PPageData<RelayOutputProperties> pPPIdTypeProps = pTask.Node.GetPropertyPageData<RelayOutputProperties>(MainDB);
                        pPPIdTypeProps[RelayOutputProperties.TechId] = pBd.Id;
						pPPIdTypeProps[RelayOutputProperties.Type] = (int)pBd.Type;
						pPPIdTypeProps[RelayOutputProperties.EBLNetRevision] = 4; 
						pPPIdTypeProps.Save();
						break;
					}
				case EBLNodeType.VoltageOutput:
					{
						ImpVoltageOutput pBd = (ImpVoltageOutput)pTask.Item;
						PPageData<VoltageOutputProperties> pPPIdTypeProps = pTask.Node.GetPropertyPageData<VoltageOutputProperties>(MainDB);
						pPPIdTypeProps[VoltageOutputProperties.TechId] = pBd.Id;
						pPPIdTypeProps[VoltageOutputProperties.Type] = (int)pBd.Type;
						pPPIdTypeProps[VoltageOutputProperties.Supervised] = pBd.Supervised;
						pPPIdTypeProps[VoltageOutputProperties.EBLNetRevision] = 4; 
						pPPIdTypeProps.Save();
						break;
					}
				case EBLNodeType.LoopDET8:
				case EBLNodeType.LoopInput:
				case EBLNodeType.Input:
					{
						ImpInput pInput = (ImpInput)pTask.Item;
						PPageData<InputProperties> pPPInputProps = pTask.Node.GetPropertyPageData<InputProperties>(MainDB);
						pPPInputProps[InputProperties.EBLNetRevision] = 1;
						pPPInputProps[InputProperties.TechId] = pTask.Item.Id;
						pPPInputProps[InputProperties.Type] = (int)pInput.Type;
						// Technical warnings store -2 in ExternalFaultId when latched and -1
						// otherwise, and move the panel's fault id into TechnicalWarningId.
						if (pInput.Type == EBLInputType.TechnicalWarning)
						{
							if (pInput.TechnicalWarningLatched)
								pPPInputProps[InputProperties.ExternalFaultId] = -2; // Place holder for the 'Technical warning ID'
							else
								pPPInputProps[InputProperties.ExternalFaultId] = -1; // No value ("-")
							pPPInputProps[InputProperties.TechnicalWarningId] = pInput.ExternalFaultId;
						}
						else
						{
							// Align Technical warning ID with the configured value on the panel
							int iExternalFaultId = pInput.ExternalFaultId;

							// The shift applies to every version except G3_1_1 and United_2_7.
							// Example: panel id 4 is stored as 5, while -1 stays -1. ReadInput
							// applies the same +1 when it builds external fault names.
							if (m_eEBLNetVersion != EBLNetVersions.EBLNET_G3_1_1 && m_eEBLNetVersion != EBLNetVersions.EBLNET_United_2_7) 
							{
							if (iExternalFaultId > -1)
									iExternalFaultId = iExternalFaultId + 1;
							}
							
							pPPInputProps[InputProperties.ExternalFaultId] = iExternalFaultId;
							pPPInputProps[InputProperties.TechnicalWarningId] = -1; // No value ("-")
						}
						// Zone and point are taken in order of precedence: pre-warning first, then
						// the alarm point, then key cabinet data. Other inputs store "-1:-1".
						if (pInput.PreWarning != null)
						{
							iZone = pInput.PreWarning.apZone;
							iPoint = pInput.PreWarning.apAddress;
						}
						else if (pInput.AlarmPoint != null)
						{
							iZone = pInput.AlarmPoint.Zone;
							iPoint = pInput.AlarmPoint.Address;
						}
						else if (pInput.Type == EBLInputType.KeyCabinetAlarm)
						{
							// Example: a key cabinet on control unit 3 stores ZonePoint "1000:3".
							iZone = 1000;
							iPoint = pInput.KeyCabinetControlUnitId;
						}
						pPPInputProps[InputProperties.Zone] = iZone;
						pPPInputProps[InputProperties.Point] = iPoint;
						pPPInputProps[InputProperties.ZonePoint] = string.Format("{0}:{1}", iZone, iPoint);
						pPPInputProps.Save();
						break;
					}
				case EBLNodeType.Root:
				case EBLNodeType.AlarmPoint:
				case EBLNodeType.ZoneFolder:
				case EBLNodeType.DeviceTypeControl:
				case EBLNodeType.DeviceTypeAlarmDevice:
				case EBLNodeType.DeviceTypeExtinguisher:
				case EBLNodeType.DeviceTypeVentilation:
				case EBLNodeType.InterlockingFolder:
				case EBLNodeType.ExpansionBoardFolder:
				case EBLNodeType.FireBrigadePanel_Folder_Ch0:
				case EBLNodeType.DeviceTypeInterlockings:
				case EBLNodeType.AlertAnnunciationActive:
				case EBLNodeType.FireAlarmTransmitter:
				case EBLNodeType.FaultAlarmTransmitter:
				case EBLNodeType.DeviceTypeAlarmDeviceForEvacuation:
				case EBLNodeType.FireBrigadePanel_Folder_Ch1:
					{
						break;
					}
				// Any node type not covered above stops the run here, so a new node type needs its
				// own case.
				default:
					throw new Exception(string.Format("Unhandled NodeType in SavePPageData!!!! NodeType [{0}]", eNodeType));
			}
			// The base save runs after the type-specific page has been saved.
			base.SavePPageData(pTask);
		}
		#endregion

		#region Member methods

		/// <summary>
		/// Appends each zone from an input's pre-warning and alarm point, skipping zones already in
		/// the list, so the first-seen order is kept.
		/// </summary>
		void CollectZones(List<ImpInput> pInputs, List<int> pZones)
		{
			foreach (ImpInput pInput in pInputs)
			{
				if (pInput.PreWarning != null && !pZones.Contains(pInput.PreWarning.apZone))
					pZones.Add(pInput.PreWarning.apZone);
				if (pInput.AlarmPoint != null && !pZones.Contains(pInput.AlarmPoint.Zone))
					pZones.Add(pInput.AlarmPoint.Zone);
			}
		}

		/// <summary>
		/// Collects zones from each loop unit's alarm points and inputs, and from the alarm points
		/// of its direct sub units. Deeper sub units and sub-unit inputs are not visited.
		/// </summary>
		void CollectZones(ImpLoop pLoop, List<int> pZones)
		{
			foreach (ImpLoopUnit pUnit in pLoop.LoopUnits)
			{
				foreach (ImpAlarmPoint pAP in pUnit.AlarmPoints)
				{
					if (!pZones.Contains(pAP.Zone))
						pZones.Add(pAP.Zone);
				}

				CollectZones(pUnit.Inputs, pZones);
				// Sub units are read one level deep here, whereas ReadLoopUnit recurses through
				// all levels.
				foreach (ImpLoopUnit pSubLoop in pUnit.LoopUnits)
				{
					foreach (ImpAlarmPoint pAP in pSubLoop.AlarmPoints)
					{
						if (!pZones.Contains(pAP.Zone))
							pZones.Add(pAP.Zone);
					}
				}
			}
		}

        /* Get all zones in the entire control unit */
		List<int> GetAllZones(ImpControlUnit pControlUnit)
		{
            // Zones are gathered in a fixed order: the unit's own alarm points, its inputs, its
            // loops, each expansion board's inputs and loops, then IO matrix board inputs. This
            // order becomes the order of the Zone tasks.
            List<int> zoneMasterList = new List<int>();

            foreach (ImpAlarmPoint ap in pControlUnit.AlarmPoints)
			{
				if (!zoneMasterList.Contains(ap.Zone))
					zoneMasterList.Add(ap.Zone);
			}
			// Display units and interlocking combinations are not scanned, so their zones only get
			// folders if another source also uses them.
			CollectZones(pControlUnit.Inputs, zoneMasterList);
			foreach (ImpLoop pLoop in pControlUnit.Loops)
			{
				CollectZones(pLoop, zoneMasterList);
			}

			foreach (ImpExpansionBoard pBd in pControlUnit.ExpansionBoards)
			{
				CollectZones(pBd.Inputs, zoneMasterList);
				foreach (ImpLoop pLoop in pBd.Loops)
				{
					CollectZones(pLoop, zoneMasterList);
				}
			}

			foreach (ImpIOMatrixBoard pBd in pControlUnit.IOMatrixBoards)
			{
				CollectZones(pBd.Inputs, zoneMasterList);
			}
            // The list holds distinct zone numbers, and it is empty when the unit has no alarm
            // points or inputs.
            return zoneMasterList;
		}
        
		/// <summary>
		/// Queues one control unit and everything under it, always in this order: device-type
		/// folders, zones, inputs, outputs, interlockings, loops with their IO matrix boards,
		/// display units, then expansion boards. Labels of later children are built from labels set
		/// earlier, so this order matters in TechId mode.
		/// </summary>
		private void ReadControlUnit(ImpControlUnit pControlUnit)
		{
			EBLG3GenerateData pCU = AddTask(new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.ControlUnit), pControlUnit, false));

			// In TechId mode, id 3 gives "CU03"; child labels such as "CU03.I0" and "CU03.COM1"
			// are built on it.
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				pCU.Label = string.Format("CU{0:00}", pCU.Item.Id);
			}

			// The per-unit device-type folders repeat the system-level set, named with the control
			// unit's name.
			AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeAlarmDevice), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeAlarmDevice, pCU.Name);
			// Uses the same version test as the system-level evacuation folder.
			if (m_eEBLNetVersion != EBLNetVersions.EBLNET_United_2_7 && (int)m_eEBLNetVersion >= 8)
				AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeAlarmDeviceForEvacuation), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeAlarmDeviceForEvacuation, pCU.Name);
			AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeControl), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeControl, pCU.Name);
			AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeExtinguisher), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeExtinguisher, pCU.Name);
			AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DeviceTypeVentilation), null, false)).Name = string.Format(Properties.Resources.S_DeviceTypeDescription, Properties.Resources.NT_DeviceTypeVentilation, pCU.Name);

			// Zones
			EBLG3GenerateData pZonesFolder = AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.ZoneFolder), null, false));
			pZonesFolder.Name = Properties.Resources.N_ZonesFolder_Name;


            // Adds one Zone task per distinct zone. Its Item is null, so AddTask skips id
            // reservation, and CreateNode matches these nodes by ZoneId.
            foreach (int zone in GetAllZones(pControlUnit))
            {                
                EBLG3GenerateData eg3Zone = AddTask(pZonesFolder, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.Zone), null, false));
                // ZoneId is set after AddTask returns. CreateNode, GetDesignerGroupString and
                // SavePPageData all read it later.
                eg3Zone.ZoneId = zone;
                eg3Zone.Name = string.Format(Properties.Resources.TemplateZone, zone);
				if (m_bZoneLabel)
				{
					// Example: zone 7 gets label "007".
					eg3Zone.Label = string.Format("{0:000}", zone);
				}
            }
         
			// Inputs
			foreach (ImpInput pInput in pControlUnit.Inputs)
			{
				ReadInput(pInput, pCU);
			}

			// Outputs
			foreach (ImpRelayOutput pOuput in pControlUnit.RelayOuputs)
			{
				ReadRelayOuput(pOuput, pCU);
			}
			foreach (ImpVoltageOutput pOuput in pControlUnit.VoltageOutputs)
			{
				ReadVoltageOutput(pOuput, pCU);
			}

			// Interlockings
			EBLG3GenerateData pInterlockingFolder = AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.InterlockingFolder), null, false));
			pInterlockingFolder.Name = Properties.Resources.N_InterlockingsFolder_Name;
			foreach (ImpInterlockingCombination pIL in pControlUnit.InterlockingCombinations)
			{
				ReadInterlocking(pIL, pInterlockingFolder);
			}

			// Loops
			foreach (ImpLoop pLoop in pControlUnit.Loops)
			{
				// ReadLoop returns the loop task so that IO matrix boards can be placed under it.
				EBLG3GenerateData pGenLoop = ReadLoop(pLoop, pCU);

				// IOMatrix boards should go in the loops they are assigned to
				foreach (ImpIOMatrixBoard pBd in pControlUnit.IOMatrixBoards)
				{
					// A board whose Loop matches none of the unit's loops is not queued at all.
					if (pBd.Loop == pLoop.Id)
					{
						ReadIOMatrixBoard(pBd, pGenLoop);
					}
				}
			}

			// FireBrigade Panel
			EBLG3GenerateData pFireBrigadePanelFolder = AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.FireBrigadePanel_Folder_Ch0), null, false));
			// The channel 0 folder gets a channel suffix only when channel 1 has display units;
			// otherwise it keeps the plain folder name.
			string cName = (pControlUnit.DisplayUnits1.Count > 0) ? (" " + Properties.Resources.N_FireBrigadePanelsFolder_Channel0) : string.Empty;
			pFireBrigadePanelFolder.Name = Properties.Resources.N_FireBrigadePanelsFolder_Name + cName;
			foreach (ImpDisplayUnit pFBP in pControlUnit.DisplayUnits0)
			{
				ReadDisplayUnit(pFBP, pFireBrigadePanelFolder);
			}

			// A second folder for channel 1 exists only when it has display units.
			if (pControlUnit.DisplayUnits1.Count > 0)
			{
				EBLG3GenerateData pFireBrigadePanelFolder1 = AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.FireBrigadePanel_Folder_Ch1), null, false));
				pFireBrigadePanelFolder1.Name = Properties.Resources.N_FireBrigadePanelsFolder_Channel1_Name;

				foreach (ImpDisplayUnit pFBP in pControlUnit.DisplayUnits1)
				{
					ReadDisplayUnit(pFBP, pFireBrigadePanelFolder1);
				}
			}

			// Expansion boards
			EBLG3GenerateData pExpansionBoardsFolder = AddTask(pCU, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.ExpansionBoardFolder), null, false));
			pExpansionBoardsFolder.Name = Properties.Resources.N_ExpansionBoardsFolder_Name;
			foreach (ImpExpansionBoard pBd in pControlUnit.ExpansionBoards)
			{
				ReadExpansionBoard(pBd, pExpansionBoardsFolder);
			}
		}


		/// <summary>
		/// Queues a loop and its units. A loop directly under a control unit becomes LoopNMast, and
		/// one under any other parent (an expansion board here) becomes LoopAUT.
		/// </summary>
		private EBLG3GenerateData ReadLoop(ImpLoop pLoop, EBLG3GenerateData pParent)
		{
			EBLNodeType eNodeType;
			// The parent's node type, not the loop data, decides which loop type is used.
			if (Device.GetNodeTypeEnum(pParent.NodeType) == EBLNodeType.ControlUnit)
				eNodeType = EBLNodeType.LoopNMast;
			else
				eNodeType = EBLNodeType.LoopAUT;

			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(eNodeType), pLoop, false));
			// Example: parent label "CU03" and loop id 1 give "CU03.COM1".
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				pTask.Label = string.Format("{0}.COM{1}", pParent.Label, pLoop.Id);
			}

			foreach (ImpLoopUnit pUnit in pLoop.LoopUnits)
			{
				ReadLoopUnit(pUnit, pTask);
			}
			return pTask;
		}


		/// <summary>
		/// Maps the board type to a node type and converts the board id into an address with
		/// EBLConvert. It then queues the board, its inputs, voltage outputs, relay outputs and
		/// loops in that order. An unmapped board type throws and cancels the run.
		/// </summary>
		private void ReadExpansionBoard(ImpExpansionBoard pBoard, EBLG3GenerateData pParent)
		{
			EBLNodeType eChildType;
			int techAddr = pBoard.Id;
			switch (pBoard.Type)
			{
				case ExpansionBoardType.BS4_1584:
					eChildType = EBLNodeType.ExpBoardBS4_1584;
					// techAddr appears in the name and the label, while the task keeps pBoard.Id
					// as its item id for lookups and TechId.
					techAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardBS4_1584, pBoard.Id);
					break;
				case ExpansionBoardType.DET8_1580:
					eChildType = EBLNodeType.ExpBoardDET8_1580;
					techAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardDET8_1580, pBoard.Id);
					break;
				case ExpansionBoardType.FBP_1582:
					eChildType = EBLNodeType.ExpBoardFBP_1582;
					techAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardFBP_1582, pBoard.Id);
					break;
				case ExpansionBoardType.FBP_1587:
					eChildType = EBLNodeType.ExpBoardFBP_1587;
					techAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardFBP_1587, pBoard.Id);
					break;
				case ExpansionBoardType.GFBP_1583:
					eChildType = EBLNodeType.ExpBoardGFBP_1583;
					techAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardGFBP_1583, pBoard.Id);
					break;
				case ExpansionBoardType.RE8_1581:
					eChildType = EBLNodeType.ExpBoardRE8_1581;
					techAddr = EBLConvert.GetProtBoardAddress(EBLNodeType.ExpBoardRE8_1581, pBoard.Id);					
					break;
				case ExpansionBoardType.DET8_4580:
					eChildType = EBLNodeType.ExpBoard8ZONE_4580;
					techAddr = EBLConvert.GetProtBoardAddress(eChildType, pBoard.Id);
					break;
				case ExpansionBoardType.RE8_4581:
					eChildType = EBLNodeType.ExpBoard8REL_4581;					
					techAddr = EBLConvert.GetProtBoardAddress(eChildType, pBoard.Id);
					break;
				case ExpansionBoardType.IOMATRIX_4582:
					eChildType = EBLNodeType.ExpBoardMatrixIO_4582;
					techAddr = EBLConvert.GetProtBoardAddress(eChildType, pBoard.Id);
					break;
				case ExpansionBoardType.GFBP_4583:
					eChildType = EBLNodeType.ExpBoardIO_4583;					
					techAddr = EBLConvert.GetProtBoardAddress(eChildType, pBoard.Id);
					break;	
				default:
					throw new Exception("Unhandled ExpansionBoard Type!");

			}
			// The name is set before AddTask so the task is queued with "BoardName : address".
			EBLG3GenerateData eg3ExpBoard = new EBLG3GenerateData(Device.GetNodeType(eChildType), pBoard, false);
			eg3ExpBoard.Name = string.Format("{0} : {1}", pBoard.Name, techAddr);
			EBLG3GenerateData pTask = AddTask(pParent, eg3ExpBoard);
			// Only DET8, RE8 and the 4583 board get TechId labels: the control unit label from
			// Device.GetCULabel, then ".DET", ".RE" or ".IOE" and the converted address.
			switch (pBoard.Type)
			{
				case ExpansionBoardType.DET8_1580:
				case ExpansionBoardType.DET8_4580:
					if (m_eLabelFormat == LabelFormat.TechId)
					{
						pTask.Label = string.Format("{0}.DET{1}", Device.GetCULabel(pTask), techAddr);
					}
					break;
				case ExpansionBoardType.RE8_1581:
				case ExpansionBoardType.RE8_4581:
					if (m_eLabelFormat == LabelFormat.TechId)
					{
						pTask.Label = string.Format("{0}.RE{1}", Device.GetCULabel(pTask), techAddr);
					}
					break;

				case ExpansionBoardType.GFBP_4583:
					if (m_eLabelFormat == LabelFormat.TechId)
					{
						pTask.Label = string.Format("{0}.IOE{1}", Device.GetCULabel(pTask), techAddr);
					}
					break;
				case ExpansionBoardType.IOMATRIX_4582:
					break;
			}

			// Input ids are renumbered to their position (0, 1, 2, …) before ReadInput builds
			// labels such as ".I0". This changes the import model itself.
			int i = 0;
			foreach (ImpInput pInput in pBoard.Inputs)
			{
				if (i != pInput.Id)
					pInput.Id = i;
				ReadInput(pInput, pTask);
				i++;
			}

			foreach (ImpVoltageOutput pOuput in pBoard.VoltageOutputs)
			{
				ReadVoltageOutput(pOuput, pTask);
			}

			foreach (ImpRelayOutput pOuput in pBoard.RelayOutputs)
			{
				ReadRelayOuput(pOuput, pTask);
			}
			// Board loops pass the board task as parent, so ReadLoop gives them the LoopAUT type.
			foreach (ImpLoop pLoop in pBoard.Loops)
			{
				ReadLoop(pLoop, pTask);
			}
		}


		/// <summary>
		/// Queues a display unit under the channel folder it belongs to.
		/// </summary>
		private void ReadDisplayUnit(ImpDisplayUnit pFBP, EBLG3GenerateData pParent)
		{
			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.DisplayUnit), pFBP, true));

			// Example with control unit label "CU03" and display unit id 2: channel 0 gives
			// "CU03.DU2", and channel 1 gives "CU03.CH1.DU2".
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				if (pFBP.Channel == 0)
				{
					pTask.Label = string.Format("{0}.DU{1}", Device.GetCULabel(pParent), pTask.Item.Id);
				}
				else
				{
					pTask.Label = string.Format("{0}.CH{1}.DU{2}", Device.GetCULabel(pParent), pFBP.Channel, pTask.Item.Id);
				}
			}
		}

				
		/// <summary>
		/// Queues one input. The parent type picks the node type and any special label, and the
		/// input's data picks the name, in this order: pre-warning, alarm point, external fault,
		/// technical warning, key cabinet. Inputs matching none of these keep the name the task
		/// already had.
		/// </summary>
		private void ReadInput(ImpInput pInput, EBLG3GenerateData pParent)
		{
			EBLNodeType eChildType = EBLNodeType.Input;
			string strLabel = string.Empty;

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				strLabel = string.Format("{0}.I{1}", pParent.Label, pInput.Id);
			}

			// Input 0 of IO 3361, 4461 and 4460 units, and every input of the 1583 and 4583
			// boards, become LoopInput. DET8 board inputs become LoopDET8, and all others stay
			// Input.
			switch (Device.GetNodeTypeEnum(pParent.NodeType))
			{
				case EBLNodeType.LoopUnitIO_3361:
				case EBLNodeType.LoopUnitIO_4461:
				case EBLNodeType.LoopUnitIO_4460:
					{
						// Only input id 0 switches type; the unit's other inputs stay Input.
						if (pInput.Id == 0)
							eChildType = EBLNodeType.LoopInput;
						break;
					}
				case EBLNodeType.ExpBoardGFBP_1583:
				case EBLNodeType.ExpBoardIO_4583:
					{
						eChildType = EBLNodeType.LoopInput;
						break;
					}
				case EBLNodeType.ExpBoardDET8_1580:
				case EBLNodeType.ExpBoard8ZONE_4580:
					{
						eChildType = EBLNodeType.LoopDET8;
						break;
					}

				// The input of an AMD master is labelled "<parent>.HD" instead of ".I<id>".
				case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
					{
						if (m_eLabelFormat == LabelFormat.TechId)
						{
							strLabel = string.Format("{0}.HD", pParent.Label);
						}
						break;
					}
				// On a 4462 unit, input id 1 is labelled ".I2". ReadLoopUnit renumbers this unit's
				// inputs starting from 1.
				case EBLNodeType.LoopUnitIO_InputsWithIsolator4462:
					{
						if (m_eLabelFormat == LabelFormat.TechId && pInput.Id == 1)
						{
							strLabel = string.Format("{0}.I{1}", pParent.Label, (pInput.Id + 1));
						}
						break;
					}
			}

			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(eChildType), pInput, false));
			// In AlarmPoint mode strLabel is empty, so an input without a pre-warning or alarm
			// point gets an empty label.
			if (m_eLabelFormat != LabelFormat.None)
				pTask.Label = strLabel;


			// A pre-warning takes precedence over the alarm point: its name gets the pre-warning
			// suffix and uses the pre-warning zone and address.
			if (pInput.PreWarning != null)
			{
				string strPre = string.Format("{0}, {1}", pInput.Name, Properties.Resources.E_AlarmPrewarning);
				pTask.Name = GetAlarmPointString(pParent, pInput.PreWarning.apZone, pInput.PreWarning.apAddress, strPre, pInput.Id);
				if (m_eLabelFormat == LabelFormat.AlarmPoint)
				{
					pTask.Label = string.Format("{0:000}-{1:00}", pInput.PreWarning.apZone, pInput.PreWarning.apAddress);
				}
			}
			else if (pInput.AlarmPoint != null)
			{
				// Example in AlarmPoint mode: zone 12 and address 3 give label "012-03".
				pTask.Name = GetAlarmPointString(pParent, pInput.AlarmPoint.Zone, pInput.AlarmPoint.Address, pInput.AlarmPoint.Text, pInput.Id);
				if (m_eLabelFormat == LabelFormat.AlarmPoint)
				{
					pTask.Label = string.Format("{0:000}-{1:00}", pInput.AlarmPoint.Zone, pInput.AlarmPoint.Address);
				}
			}
			else if (pInput.Type == EBLInputType.ExternalFault)
			{						
				// For every version except G3_1_1 and United_2_7, the name shows the panel id plus
				// one, matching the value SavePPageData stores.
				switch (m_eEBLNetVersion)
				{
					case EBLNetVersions.EBLNET_G3_1_1:		//Intentional Fall Through
					case EBLNetVersions.EBLNET_United_2_7:	//Intentional Fall Through						
						{
							pTask.Name = string.Format(Properties.Resources.TemplateExternalError, pInput.Name, pInput.ExternalFaultId, pInput.ExternalFaultText);
							break;
						}
					default:
						{
							pTask.Name = string.Format(Properties.Resources.TemplateExternalError, pInput.Name, pInput.ExternalFaultId + 1, pInput.ExternalFaultText);
							break;
						}
				}
			}
			else if (pInput.Type == EBLInputType.TechnicalWarning)
			{
				// Example: fault id 4 and text "Door" give "#4, Door".
				pTask.Name = string.Format("#{0}, {1}", pInput.ExternalFaultId, pInput.ExternalFaultText);
			}
			else if (pInput.Type == EBLInputType.KeyCabinetAlarm)
			{
				// An empty input name falls back to the key cabinet resource text; either form
				// ends with ", " before the template is applied.
				string strName = string.Format("{0}, ", pInput.Name);
				if (pInput.Name == string.Empty)
				{
					strName = string.Format("{0}, ", Properties.Resources.E_KeyCabinet);
				}
				string strVal;
				// The tech-number template also adds the input id after the cabinet's control unit
				// id.
				if (m_bTechNumberInName)
				{
					strVal = string.Format(Properties.Resources.TemplateKeycabinetTechNr, strName, pInput.KeyCabinetControlUnitId, pInput.Id);
				}
				else
				{
					strVal = string.Format(Properties.Resources.TemplateKeycabinet, strName, pInput.KeyCabinetControlUnitId);
				}
				

				pTask.Name = strVal;
			}
		}

		/// <summary>
		/// Picks one of four templates. An address above 0 includes zone and address, while 0 or
		/// below shows the zone only; m_bTechNumberInName decides whether strTechId is appended.
		/// </summary>
		string GetAlarmPointString(EBLG3GenerateData pNameParent, int iZone, int iAddress, string strNameText, string strTechId)
		{
			string str;
			// An address of 0 therefore gives a zone-only name.
			if (iAddress > 0)
			{
				if (m_bTechNumberInName)
				{
					str = string.Format(Properties.Resources.TemplateAlarmPointZoneAddrTechNr, iZone, iAddress, strNameText, strTechId);
				}
				else
				{
					str = string.Format(Properties.Resources.TemplateAlarmPointZoneAddr, iZone, iAddress, strNameText);
				}
			}
			else
			{
				if (m_bTechNumberInName)
				{
					str = string.Format(Properties.Resources.TemplateAlarmPointZoneTechNr, iZone, strNameText, strTechId);
				}
				else
				{
					str = string.Format(Properties.Resources.TemplateAlarmPointZone, iZone, strNameText);
				}
			}
			return str;
		}

		/// <summary>
		/// Overload for numeric tech ids; the id is formatted as plain decimal text and passed to
		/// the string version.
		/// </summary>
		string GetAlarmPointString(EBLG3GenerateData pNameParent, int iZone, int iAddress, string strNameText, int iTechId)
		{
			return GetAlarmPointString(pNameParent, iZone, iAddress, strNameText, string.Format("{0}", iTechId));
		}


		/// <summary>
		/// Example in TechId mode: parent "CU03" and relay id 1 give "CU03.R1".
		/// </summary>
		private void ReadRelayOuput(ImpRelayOutput pOutput, EBLG3GenerateData pParent)
		{
			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.RelayOutput), pOutput, false));

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				pTask.Label = string.Format("{0}.R{1}", pParent.Label, pTask.Item.Id);
			}
		}

		/// <summary>
		/// Voltage outputs are labelled "&lt;parent&gt;.S&lt;id&gt;", except directly under a
		/// control unit.
		/// </summary>
		private void ReadVoltageOutput(ImpVoltageOutput pOutput, EBLG3GenerateData pParent)
		{
			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.VoltageOutput), pOutput, false));

			if (m_eLabelFormat == LabelFormat.TechId)
			{
				pTask.Label = string.Format("{0}.S{1}", pParent.Label, pTask.Item.Id);
			}

			// Directly under a control unit the label number is the id minus 2. Example: parent
			// "CU03" and id 4 give "CU03.S2".
			if (Device.GetNodeTypeEnum(pParent.NodeType) == EBLNodeType.ControlUnit)
			{
				if (m_eLabelFormat == LabelFormat.TechId)
				{
					pTask.Label = string.Format("{0}.S{1}", pParent.Label, pTask.Item.Id - 2);
				}
			}
		}

		
		/// <summary>
		/// Queues one interlocking combination under the unit's interlocking folder.
		/// </summary>
		private void ReadInterlocking(ImpInterlockingCombination pInterlocking, EBLG3GenerateData pParent)
		{
			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.Interlocking), pInterlocking, false));
			// Example: area 12, point 3, name "Fan" and text "Stop" give "012-03 Fan, Stop".
			pTask.Name = string.Format("{0} {1}, {2}", string.Format("{0:000}-{1:00}", pInterlocking.Area, pInterlocking.Point), pInterlocking.Name, pInterlocking.Text);
		}


		/// <summary>
		/// Queues an IO matrix board under its loop task, followed by its inputs, relay outputs and
		/// fan controls.
		/// </summary>
		private void ReadIOMatrixBoard(ImpIOMatrixBoard pIOMatrix, EBLG3GenerateData pParent)
		{
			EBLG3GenerateData pTask = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.IOMatrixBoard), pIOMatrix, true));
			if (m_eLabelFormat == LabelFormat.TechId)
			{
				// pParent is the loop task, so pParent.Item.Id is the loop id. Example: control
				// unit label "CU03", loop 1 and board 2 give "CU03.1.IOM2".
				pTask.Label = string.Format("{0}.{1}.IOM{2}", Device.GetCULabel(pTask), pParent.Item.Id, pIOMatrix.Id);
			}

			foreach (ImpInput pInput in pIOMatrix.Inputs)
			{
				ReadInput(pInput, pTask);
			}
			foreach (ImpRelayOutput pOuput in pIOMatrix.RelayOutputs)
			{
				ReadRelayOuput(pOuput, pTask);
			}
			foreach (ImpFanControl pFanControl in pIOMatrix.FanControls)
			{
				ReadFanControl(pFanControl, pTask);
			}
		}


		/// <summary>
		/// Fan controls get no name or label here; SavePPageData stores only their TechId.
		/// </summary>
		private void ReadFanControl(ImpFanControl pFanControl, EBLG3GenerateData pParent)
		{
			AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.FanControl), pFanControl, true));
		}

		/// <summary>
		/// Returns the required slave NodeType for certain master loop units.
		/// </summary>
		/// <param name="eNodeType"></param>
		/// <returns></returns>
		private EBLNodeType GetSlaveForEBLNodeMasterType(EBLNodeType eNodeType)
		{
			// ReadLoopUnit calls this only for the OPT 2210, ION 2210 and ADB 2330 masters. The
			// AMD master and the Nitro unit add their slave types directly, so the AMD case throws
			// if it is ever reached.
			switch (eNodeType)
			{
				case EBLNodeType.LoopUnitION_2210_Master:					return EBLNodeType.LoopUnitION_2210_Slave;
				case EBLNodeType.LoopUnitADB_2330_Master:					return EBLNodeType.LoopUnitADB_2330_Slave;
				case EBLNodeType.LoopUnitOPT_2210_Master:					return EBLNodeType.LoopUnitOPT_2210_Slave;
                case EBLNodeType.LoopUnitAspectNitroGrizzle:				return EBLNodeType.LoopUnitAspectNitroGrizzle_Slave;
                case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:			throw new Exception("LoopUnitAMD_4400_4300_3316_Master has two slaves");
				default:
					throw new Exception(string.Format("Unknown EBLNodeType slave for master {0}", eNodeType));
			}
		}

		/// <summary>
		/// Queues one loop unit and its children. It maps the unit's numeric type code to a node
		/// type, names and labels the unit from its first alarm point when there is one, and adds
		/// slave tasks for dual-point units. It then queues inputs, outputs and nested units,
		/// recursing through every level.
		/// </summary>
		private void ReadLoopUnit(ImpLoopUnit pUnit, EBLG3GenerateData pParent)
		{
			EBLNodeType eNodeType = EBLNodeType.LoopUnitGeneralDetector;
            // Several type codes share one node type, and any code not listed becomes
            // LoopUnitGeneralDetector.
            switch (pUnit.Type)
            {
				case 4:
				case 78:
				case 96:    eNodeType = EBLNodeType.LoopUnitAMD_4400_4300_3316_Master; break;
				case 2:
				case 79:
				case 112:   eNodeType = EBLNodeType.LoopUnitOPT_4401_4301_3304; break;
				case 80:    eNodeType = EBLNodeType.LoopUnitADB_2330_Master; break;
				case 3:     eNodeType = EBLNodeType.LoopUnitAHD_3308; break;
				case 5:     eNodeType = EBLNodeType.LoopUnitMCP_3333; break;
				case 6:     eNodeType = EBLNodeType.LoopUnitIO_3361; break;
				case 115:   eNodeType = EBLNodeType.LoopUnitIO_4460; break;
				case 97:    eNodeType = EBLNodeType.LoopUnitIO_4461; break;
				case 27:    eNodeType = EBLNodeType.LoopUnitIO_3361_4461_FAN; break;
				case 7:     eNodeType = EBLNodeType.LoopUnitIO_3361; break;
				case 10:    eNodeType = EBLNodeType.LoopUnitASI_3377; break;
				case 99:    eNodeType = EBLNodeType.LoopUnitASB_4479; break;
				case 11:
				case 81:    eNodeType = EBLNodeType.LoopUnitASB_3378_3379; break;
				case 12:    eNodeType = EBLNodeType.LoopUnitSCI_4313_4370_2370; break;
				case 9:     eNodeType = EBLNodeType.LoopUnitEPS_3366; break;
				case 95:    eNodeType = EBLNodeType.LoopUnitEPS_4466; break;
				case 8:     eNodeType = EBLNodeType.LoopUnitAOU_4464_4364_3364; break;
				case 29:    eNodeType = EBLNodeType.LoopUnitAOU_4464_4364_3364; break;
				case 94:    eNodeType = EBLNodeType.LoopUnitAOU_4464_4364_3364; break;
				case 72:    eNodeType = EBLNodeType.LoopUnitMCPWithIsolator4433; break;
				case 30:    eNodeType = EBLNodeType.LoopUnitWirelessBaseStation; break;
				case 31:    eNodeType = EBLNodeType.LoopUnitWirelessSmokeDetector; break;
				case 113:   eNodeType = EBLNodeType.LoopUnitWireLessLAAU_4645; break;
				case 74:    eNodeType = EBLNodeType.LoopUnitAHD_2340_2341; break;
				case 28:    eNodeType = EBLNodeType.LoopUnitAAFC; break;
				case 73:    eNodeType = EBLNodeType.LoopUnitMCP_2333; break;
				case 75:    eNodeType = EBLNodeType.LoopUnitION_2300; break;
				case 18:    eNodeType = EBLNodeType.LoopUnitAAFC; break;
				case 76:    eNodeType = EBLNodeType.LoopUnitOPT_2304; break;
				case 1:     eNodeType = EBLNodeType.LoopUnitZI1_2821_2226; break;
				case 77:    eNodeType = EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487; break;
				case 85:    eNodeType = EBLNodeType.LoopUnitCODetector4402; break;
				case 83:    eNodeType = EBLNodeType.LoopUnitAspectLazeer; break;
				case 84:    eNodeType = EBLNodeType.LoopUnitAspectNitroGrizzle; break;
				case 86:
					eNodeType = EBLNodeType.LoopUnitExitLight_MXE;
					// Exit lights are refined from the underlying object's LightType. MXER and MXL
					// get their own types, while MXE, MXEE, MXEO, and objects that are not
					// ExitLight, stay LoopUnitExitLight_MXE.
					BRARINIA.ZENRELIA.Data.Units.ExitLight EBLloopUnit = pUnit.m_pEBELObj as BRARINIA.ZENRELIA.Data.Units.ExitLight;
					if (EBLloopUnit != null)
					{
						switch (EBLloopUnit.LightType)
						{
							case ExitLightType.MXE: break;
							case ExitLightType.MXEE: break;
							case ExitLightType.MXEO: break;
							case ExitLightType.MXER: eNodeType = EBLNodeType.LoopUnitExitLight_MXER;	break;
							case ExitLightType.MXL: eNodeType = EBLNodeType.LoopUnitExitLight_MXL;	break;
						}
					}
					break;
				case 70:    eNodeType = EBLNodeType.LoopUnitAddressableBeacon4380_4480; break;
				case 114:   eNodeType = EBLNodeType.LoopUnitVisualAlarmDevice4381; break;
				case 90:    eNodeType = EBLNodeType.LoopUnitAddressableBeaconWithSiren_4482; break;
				case 89:    eNodeType = EBLNodeType.LoopUnitAddressableBeacon4380_4480; break;
				case 82:    eNodeType = EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418; break;
				case 98:    eNodeType = EBLNodeType.LoopUnitEnhancedLightIndicator4383_4418; break;
				case 93:    eNodeType = EBLNodeType.LoopUnitAddressableSirenWithIsolator4477_4487; break;
				case 87:    eNodeType = EBLNodeType.LoopUnit_AddressableVoltageOutput_4471; break;
				case 100:   eNodeType = EBLNodeType.LoopUnitIO_InputsWithIsolator4462; break;
				case 111:   eNodeType = EBLNodeType.LoopUnitWirelessManualCallPoint; break;
				case 88:    eNodeType = EBLNodeType.LoopUnitRepeater4585; break;
				default:
					eNodeType = EBLNodeType.LoopUnitGeneralDetector;
					break;
			}
			EBLG3GenerateData gUnit = AddTask(pParent, new EBLG3GenerateData(Device.GetNodeType(eNodeType), pUnit, false));
			// A null description leaves the task's description unchanged.
			if (pUnit.ValidDescription != null)
				gUnit.Description = pUnit.ValidDescription;
			// Units with alarm points are named from the first point via GetAlarmPointString,
			// using the unit name and TechNumber. The label is either "ZZZ-AA" or the tech number,
			// depending on the label format.
			if (pUnit.AlarmPoints.Count > 0)
			{
				if(eNodeType != EBLNodeType.LoopUnitIO_3361 || eNodeType != EBLNodeType.LoopUnitIO_4461 || eNodeType != EBLNodeType.LoopUnitIO_InputsWithIsolator4462)
				{
					ImpAlarmPoint ap = pUnit.AlarmPoints[0];
					gUnit.Name = this.GetAlarmPointString(pParent, ap.Zone, ap.Address, pUnit.Name, pUnit.TechNumber);
					if (m_eLabelFormat == LabelFormat.AlarmPoint)
					{
						gUnit.Label = string.Format("{0:000}-{1:00}", ap.Zone, ap.Address);
					}
					else if (m_eLabelFormat == LabelFormat.TechId)
					{
						gUnit.Label = pUnit.TechNumber;
					}
				
				}
			}
			else
			{
				// Units without alarm points use the tech-only template or the bare name. Only
				// TechId mode gives them a label, so in AlarmPoint mode their label stays unset.
				if (m_bTechNumberInName)
				{
					gUnit.Name = string.Format(Properties.Resources.TemplateLoopUnitTechOnly, pUnit.Name, pUnit.TechNumber);
				}
				else
				{
					gUnit.Name = pUnit.Name;
				}

				if (m_eLabelFormat == LabelFormat.TechId)
				{
					gUnit.Label = pUnit.TechNumber;
				}
			}

			switch (eNodeType)
			{
				// Slave tasks share pUnit as their Item. AddTask reserves ids per parent task, and
				// the slave's parent is gUnit, so its reservation does not clash with the master's
				// and pUnit.Id stays unchanged.
				case EBLNodeType.LoopUnitAMD_4400_4300_3316_Master:
					{
                        if (pUnit.AlarmPoints.Count > 1)
                        {
                            EBLG3GenerateData slaveTask = AddTask(gUnit, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave), pUnit, false));
                            ImpAlarmPoint ap = pUnit.AlarmPoints[1];
                            // Overwrites pUnit.Name in the import model with the type name plus
                            // the second point's text. The slave's name is built from this new
                            // value, and the master's name was already set above.
                            pUnit.Name = string.Format("{0}, {1}", pUnit.GetTypeName(), ap.Text);

                            slaveTask.Name = GetAlarmPointString(pParent, ap.Zone, ap.Address, pUnit.Name, pUnit.TechNumber); ;
                            if (m_eLabelFormat == LabelFormat.AlarmPoint)
                            {
                                slaveTask.Label = string.Format("{0:000}-{1:00}", ap.Zone, ap.Address);
                            }
                            else if (m_eLabelFormat == LabelFormat.TechId)
                            {
                                // In TechId mode the slave is labelled with the unit's tech number
                                // plus ".HD".
                                slaveTask.Label = pUnit.TechNumber + ".HD";
                            }
                        }
                        else
                        {
                            // An AMD unit with fewer than two alarm points still gets a slave, of
                            // the disabled type, carrying the master's name.
                            EBLG3GenerateData slaveTask = AddTask(gUnit, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.LoopUnitAMD_4400_4300_3316_Slave_Disabled), pUnit, false));                            
                            slaveTask.Name = gUnit.Name;
                        }
						break;
					}
				case EBLNodeType.LoopUnitOPT_2210_Master:
				case EBLNodeType.LoopUnitION_2210_Master:
				case EBLNodeType.LoopUnitADB_2330_Master:				
					{

                        // These masters get a slave only when a second alarm point exists. Their
                        // pUnit.Name is left unchanged, and the slave's TechId label ends in
                        // ".I0".
                        if (pUnit.AlarmPoints.Count > 1)
                        {
                            EBLG3GenerateData slaveTask = AddTask(gUnit, new EBLG3GenerateData(Device.GetNodeType(GetSlaveForEBLNodeMasterType(eNodeType)), pUnit, false));
                            ImpAlarmPoint ap = pUnit.AlarmPoints[1];

                            slaveTask.Name = GetAlarmPointString(pParent, ap.Zone, ap.Address, pUnit.Name, pUnit.TechNumber); ;
                            if (m_eLabelFormat == LabelFormat.AlarmPoint)
                            {
                                slaveTask.Label = string.Format("{0:000}-{1:00}", ap.Zone, ap.Address);
                            }
                            else if (m_eLabelFormat == LabelFormat.TechId)
                            {
                                slaveTask.Label = pUnit.TechNumber + ".I0";
                            }
                        }
						break;
					}
				// Same pattern as the AMD master, but the slave's TechId label ends in ".A2" and
				// no slave is added without a second point.
				case EBLNodeType.LoopUnitAspectNitroGrizzle:
					{
                        if (pUnit.AlarmPoints.Count > 1)
                        {
                            EBLG3GenerateData pSlave = AddTask(gUnit, new EBLG3GenerateData(Device.GetNodeType(EBLNodeType.LoopUnitAspectNitroGrizzle_Slave), pUnit, false));
                            ImpAlarmPoint ap = pUnit.AlarmPoints[1];
                            pUnit.Name = string.Format("{0}, {1}", pUnit.GetTypeName(), ap.Text);

                            pSlave.Name = GetAlarmPointString(pParent, ap.Zone, ap.Address, pUnit.Name, pUnit.TechNumber); ;
                            if (m_eLabelFormat == LabelFormat.AlarmPoint)
                            {
                                pSlave.Label = string.Format("{0:000}-{1:00}", ap.Zone, ap.Address);
                            }
                            else if (m_eLabelFormat == LabelFormat.TechId)
                            {
                                pSlave.Label = string.Format("{0}.A2", pUnit.TechNumber);
                            }
                        }
						break;
					}
			}

			// Only type 97 and type 100 renumber inputs whose id differs from their position; type
			// 97 uses 0-based and type 100 1-based numbers. Example for type 100 with ids 3 and 7:
			// position 0 gives 1, and position 1 gives 2. An id that already equals its position
			// is kept.
			int i = 0;
			foreach (ImpInput pInput in pUnit.Inputs)
			{
				if (i != pInput.Id)
				{
					if (pUnit.Type == 97)
					{
						pInput.Id = i;
					}
					if (pUnit.Type == 100)
					{
						pInput.Id = i + 1;
					}
					
				}
				ReadInput(pInput, gUnit);
				i++;
			}

			foreach (ImpRelayOutput pOuput in pUnit.RelayOutputs)
			{
				ReadRelayOuput(pOuput, gUnit);
			}
			foreach (ImpVoltageOutput pOuput in pUnit.VoltageOutputs)
			{
				ReadVoltageOutput(pOuput, gUnit);
			}
			// Nested units recurse with gUnit as parent, so their names, labels and id
			// reservations are scoped to this unit.
			foreach (ImpLoopUnit pSubLoopUnit in pUnit.LoopUnits)
			{
				ReadLoopUnit(pSubLoopUnit, gUnit);
			}
		}
		#endregion
	}
}
