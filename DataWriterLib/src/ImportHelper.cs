/*
 * Writes an EnvSample to the database. Import can first rebuild the sample from an XML file. It
 * then detaches the encoding template's root chip action, saves the template, relinks and saves
 * the root. Last, as the flags allow, it saves the data templates with their tasks, and the crypto
 * operations.
 */
using DataWriterLib.Chip;

namespace DataWriterLib
{
	using System.IO;
	using System.Linq;
	using System.Runtime.Serialization;
	using System.Xml;

	public static class ImportHelper
	{
		/// <summary>
		/// Starts from an empty sample with advanced set, so the whole sample comes from xmlfile;
		/// that sample has no reconfigures, so the XML is deserialized unchanged.
		/// </summary>
		public static void Import(string xmlfile, bool withDataTemplate = true, bool withCryptoOperation = true)
		{
			var sample = new EnvSample();
			Import(xmlfile, withDataTemplate, withCryptoOperation, true, ref sample);
		}

		/// <summary>
		/// With advanced false, xmlfile is not read and the caller's sample is saved as given.
		/// </summary>
		public static void Import(string xmlfile, bool withDataTemplate, bool withCryptoOperation, bool advanced, ref EnvSample sample)
		{
			if (advanced)
				LoadAdvancedImport(xmlfile, ref sample);

			EncodingTemplate template = sample.EncodingTemplate;
			RootChipAction root = template.Root;

			//remove links between template.root and root
			template.Root = null;
			// Falls back to the template's first object; the as cast yields null if that object is
			// not a RootChipAction.
			if (root == null)
			{
				root = template.Objects.FirstOrDefault() as RootChipAction;
			}

			EncodingTemplate.ChangeChipObjectOwner(root, null);

			//save changes
			template.DbLayer.SaveToDB(false);

			//relink template and root
			EncodingTemplate.ChangeChipObjectOwner(root, template);
			template.Root = root;
			template.Root.DbLayer.SaveToDB(false);

			if (withDataTemplate)
			{
				foreach (DataTemplate DataTemplate in sample.DataTemplates)
				{
					DataTemplate.DbLayer.SaveToDB(false);
					DataTemplate.DbLayer.SaveChildrensToDB();

					if (DataTemplate.Tasks != null)
					{
						foreach (EncodingTask task in DataTemplate.Tasks)
						{
							task.DbLayer.SaveToDB(false);
							task.DbLayer.SaveChildrensToDB();
						}
					}
				}
			}
			if (withCryptoOperation)
			{
				foreach (DataWriter.Crypto.CryptoOperation CryptoOperation in sample.CryptoOperations)
				{
					((DataWriter.DbLayer.DWObject<DataWriter.Crypto.CryptoOperation>)CryptoOperation).DbLayer.SaveToDB(false);
				}
			}
		}

		/// <summary>
		/// Import with update
		/// </summary>
		public static void ImportUpdate(string xmlfile, EncodingTemplate template, bool withDataTemplate = true, bool withCryptoOperation = true)
		{
			var sample = new EnvSample();
			ImportUpdate(xmlfile, template, withDataTemplate, withCryptoOperation, false, ref sample);
		}


		public static void ImportUpdate(string xmlfile, EncodingTemplate template, bool withDataTemplate, bool withCryptoOperation, bool advanced, ref EnvSample sample)
		{
			if (advanced)
				LoadAdvancedImport(xmlfile, ref sample);

			throw new System.NotImplementedException();
		}

		private static void LoadAdvancedImport(string xmlfile, ref EnvSample sample)
		{
			var doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(xmlfile);
			XmlNode node = doc.FirstChild.NextSibling;//skip </xml> declaration
			// The reconfigure list comes from the sample passed in, which is then replaced by the
			// deserialized one, so the caller's field values drive the edit. An XPath that matches
			// nothing is skipped.
			foreach (EnvSample.EnvSampleReconfigure reconfigure in sample.Reconfigures)
			{
				XmlNode appnode = node.SelectSingleNode(reconfigure.XPath);
				if (appnode != null)
				{
					if (!string.IsNullOrWhiteSpace(reconfigure.XPath2))
					{
						if (appnode.Value != null)
						{
							var doc2 = new XmlDocument();
							doc2.XmlResolver = null;
							doc2.LoadXml(appnode.Value);
							// XPath2 is evaluated from the nested document's first child, and the
							// re-serialized nested XML is written back as the outer node's value.
							XmlNode fieldnode = doc2.FirstChild.SelectSingleNode(reconfigure.XPath2);
							if (fieldnode != null)
							{
								fieldnode.Value = reconfigure.Field.Value;
								appnode.Value = doc2.OuterXml;
							}
						}
					}
					else
						appnode.Value = reconfigure.Field.Value;
				}
			}

			XmlReader reader = XmlReader.Create(new StringReader(doc.OuterXml));
			var dataContractSerializer = new DataContractSerializer(typeof(EnvSample), null, int.MaxValue, false, true, null, new PluginsDataContractResolver());
			// The edited document is re-read from its string form, with object references
			// preserved and types resolved by PluginsDataContractResolver; sample becomes null if
			// the root is not an EnvSample.
			sample = dataContractSerializer.ReadObject(reader) as EnvSample;
		}
	}
}
