/*
 * Holds one importable environment: an encoding template, its data templates and crypto
 * operations, and user-editable fields. Each reconfigure entry ties a field to a node in the
 * serialized XML by XPath, so a value chosen before import is written into that node before the
 * XML is deserialized.
 */
using System;
using System.Collections.Generic;

namespace DataWriterLib
{
	[Serializable()]
	public class EnvSample
	{
		protected List<DataWriter.Crypto.CryptoOperation> cryptoOperations;
		protected List<DataTemplate> dataTemplates;
		protected EncodingTemplate encodingTemplate;

		protected List<EnvSampleField> fields;
		protected List<EnvSampleReconfigure> reconfigures;

		/// <summary>
		/// Lists start empty so callers can enumerate them without null checks; the encoding
		/// template stays null until it is set or deserialized.
		/// </summary>
		public EnvSample()
		{
			DataTemplates = new List<DataTemplate>();
			EncodingTemplate = null;
			cryptoOperations = new List<DataWriter.Crypto.CryptoOperation>();
			Fields = new List<EnvSampleField>();
			Reconfigures = new List<EnvSampleReconfigure>();
		}

		public List<DataTemplate> DataTemplates
		{
			get { return dataTemplates; }
			set { dataTemplates = value; }
		}
		public EncodingTemplate EncodingTemplate
		{
			get { return encodingTemplate; }
			set { encodingTemplate = value; }
		}
		public List<DataWriter.Crypto.CryptoOperation> CryptoOperations
		{
			get { return cryptoOperations; }
			set { cryptoOperations = value; }
		}
		public List<EnvSampleReconfigure> Reconfigures
		{
			get { return reconfigures; }
			set { reconfigures = value; }
		}
		public List<EnvSampleField> Fields
		{
			get { return fields; }
			set { fields = value; }
		}

		[Serializable()]
		public class EnvSampleField
		{
			public EnvSampleField()
			{
				Type = EnvSampleFieldType.String;
			}
			public string Name { get; set; }
			public string Description { get; set; }
			public string Value { get; set; }
			public EnvSampleFieldType Type { get; set; }
		}

		/// <summary>
		/// When XPath2 is blank, the node at XPath gets Field.Value directly; otherwise that node's
		/// value is itself parsed as XML and XPath2 selects the node inside it.
		/// </summary>
		[Serializable()]
		public class EnvSampleReconfigure
		{
			/// <summary>
			/// Xpath à la définition de l'environnement
			/// </summary>
			public string XPath { get; set; }

			/// <summary>
			/// Xpath au champs dynamique
			/// </summary>
			public string XPath2 { get; set; }

			public EnvSampleField Field { get; set; }
		}
	}
}
