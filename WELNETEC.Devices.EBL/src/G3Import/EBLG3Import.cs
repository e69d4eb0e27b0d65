/*
 * Turns a WinG3 project, given as raw bytes or as an already parsed document, into an
 * ImpEBL512System tree. Bytes are wrapped in a memory stream and read through an EBL client's
 * ReadDocument. The resulting document goes to a private ImportRoot, whose ReadRoot builds the
 * system object and whose AddChild override keeps it as Root. The base SetParam and AddChild
 * throw, so each subclass handles the parameters and children it knows and passes the rest up.
 */
using System;
using BRARINIA.ZENRELIA.IO.EBLClient;
using System.IO;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;

namespace WELNETEC.Devices.EBL.G3Import
{
	public class EBLG3Import
	{
		/// <summary>
		/// Sentinel for numeric fields that an imported object does not fill.
		/// </summary>
		public const int C_NOT_USED = -1;
		public const int C_TechnicalWarningLatchedFlag = -2;

		public EBLObject m_pEBELObj;
		public EBLNetVersions m_EBLNetVersion;

		public EBLG3Import(EBLObject pEBELObj) { m_pEBELObj = pEBELObj; }

		public static ImpEBL512System ImportFromProjFile(byte[] arrProjData)
		{
			// Within this method the client only parses the bytes through ReadDocument and hands
			// back its Document.
			IEBLClient pEblCli = EBLClientFactory.CreateTCPIPEBLClient(eVersion.G3EBL512, "127.0.0.1", 49152);
			MemoryStream pmStrmData = new MemoryStream(arrProjData);
			pEblCli.ReadDocument((Stream)pmStrmData);
			IDocument pG3Doc = pEblCli.Document;

			return ImportFromStream(pG3Doc);
		}

		public static ImpEBL512System ImportFromStream(IDocument pG3Doc)
		{
			ImportRoot pRoot = new ImportRoot();
			pRoot.ReadRoot(pG3Doc);

			if (pRoot.Root == null) throw new Exception("Invalid WinG3 projfile file - no root found");

			return pRoot.Root;
		}

		protected void ReadRoot(IDocument pG3Doc)
		{
			// The system object reads the document's control units itself; ImportRoot.AddChild
			// keeps it as the root.
			AddChild(new ImpEBL512System(pG3Doc));
		}

		protected virtual void SetParam(string strParam, string strValue)
		{
			throw new Exception(string.Format("Unhandled Parameter {0}={1} in {2}", strParam, strValue, GetType().Name));
		}

		protected virtual void AddChild(EBLG3Import pObject)
		{
			throw new Exception(string.Format("Must be overrided"));
		}

		class ImportRoot : EBLG3Import
		{
			public ImpEBL512System Root { get; private set; }

			public ImportRoot() : base(null) { }

			protected override void AddChild(EBLG3Import pObject)
			{
				if (pObject is ImpEBL512System) { Root = pObject as ImpEBL512System; return; }
				base.AddChild(pObject);
			}
		}
	}
}
