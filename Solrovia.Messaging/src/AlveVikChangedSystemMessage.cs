using System;
using Solrovia.Attributes;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Messaging
{
	/// <summary>
	/// A message which is fired by the configuration service to indicate that object data has been updated.
	/// </summary>
	[Serializable]
	public class AlveVikChangedSystemMessage : SystemMessageBase, IAsn1Wrapper
	{
		#region fields

		/// <summary>
		/// Backing array for Objects. The parameterless constructor starts it empty, but PostAsn1
		/// sets it to null when Bytes is null or empty, so readers must allow for null.
		/// </summary>
		ObjectData[] objectData;
		#endregion

		#region construction
		/// <summary>
		/// Создаёт объект AlveVikChangedSystemMessage
		/// </summary>
		/// <param name="objectId">Id объекта</param>
		/// <param name="siteNumber">Id подсистемы</param>
		/// <param name="logicalId">Логический Id объекта</param>
		/// <param name="objectType">Тип объекта</param>
		/// <param name="objectName">Имя объекта</param>
		/// <param name="deleted">Объект удален</param>
		/// <param name="logicalSourceAddress">Адрес источника сообщения</param>
		public AlveVikChangedSystemMessage(LogicalAddress logicalSourceAddress, long objectId, int siteNumber, long logicalId, string objectType, string objectName, bool deleted)
			: base(logicalSourceAddress, null, DateTime.UtcNow, MessageFormat.None, null)
		{
			// Every constructor sets DoNotLog, so no instance of this message is ever marked for
			// logging.
			DoNotLog = true;
			// A single changed object is wrapped in a one-element array, so consumers always read
			// Objects the same way.
			Objects = new ObjectData[] { new ObjectData(objectId, siteNumber, logicalId, objectType, objectName, deleted)};
		}

		/// <summary>
		/// Создаёт объект AlveVikChangedSystemMessage
		/// </summary>
		/// <param name="logicalSourceAddress">Адрес источника</param>
		/// <param name="objects">Изменённые объекты</param>
		public AlveVikChangedSystemMessage(LogicalAddress logicalSourceAddress, ObjectData[] objects) : base(logicalSourceAddress, null, DateTime.UtcNow, MessageFormat.None, null)
		{
			DoNotLog = true;
			// The caller's array is stored by reference, so later changes to it show through
			// Objects.
			Objects = objects;
		}

        /// <summary>
        /// Создаёт объект AlveVikChangedSystemMessage
        /// </summary>
        public AlveVikChangedSystemMessage()
        {
            DoNotLog = true;
            // An empty array rather than null, so a message built without data reports no changed
            // objects.
            Objects = new ObjectData[0];
        }
		#endregion

		#region implementation

		/// <summary>
		/// Gets the topic.
		/// </summary>
		/// <param name="builder">The builder.</param>
		protected override void GetTopic(System.Text.StringBuilder builder)
		{
			// Base topic parts come first and the class name is appended last, each part ending in
			// ';'.
			base.GetTopic(builder);
			builder.Append("className=AlveVikChangedSystemMessage");
			builder.Append(';');
		}
		#endregion

		#region properties

		#region Objects
		/// <summary>
		/// Changed objects data
		/// </summary>
		[Asn1Ignore]
		public ObjectData[] Objects
		{
			get
			{
				return objectData;
			}
			private set
			{
				objectData = value;
			}
		}
		#endregion

		#region Bytes
		/// <summary>
		/// Добавлен для приведения к ASN1 формату
		/// </summary>
		public byte[] Bytes { get; set; }
		#endregion

		#endregion

		#region Operator

		/// <summary>
		/// Действия до преобразования в ASN1
		/// </summary>
		public void PreAsn1()
		{
			// Objects carries Asn1Ignore, so the changed objects reach ASN.1 only through Bytes.
			// This must run before encoding, or Bytes holds stale or null data.
			Bytes = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectData);
		}

		/// <summary>
		/// Действия после преобразования в ASN1
		/// </summary>
		public void PostAsn1()
		{ 
			// Null or empty bytes give no objects.
			if (Bytes == null || Bytes.Length == 0)
			{
				// Null, not an empty array, which differs from what the parameterless constructor
				// leaves.
				objectData = null;
				return;
			}
			using (var stream = new System.IO.MemoryStream(Bytes))
			{
				// The binder limits deserialised types to ObjectData and ObjectData[]. Any other
				// type in the stream throws SerializationException.
				var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter { Binder = new ObjectDataBinder() };
				objectData = (ObjectData[])formatter.Deserialize(stream);
			}
		}

		private sealed class ObjectDataBinder : System.Runtime.Serialization.SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Matches on the full type name only and ignores the assembly name.
				if (typeName == typeof(ObjectData[]).FullName) return typeof(ObjectData[]);
				if (typeName == typeof(ObjectData).FullName) return typeof(ObjectData);
				throw new System.Runtime.Serialization.SerializationException("Unexpected type: " + typeName);
			}
		}
		#endregion

		/// <summary>
		/// Represents the object which has been changed.
		/// </summary>
		[Serializable]
		public struct ObjectData
		{
			#region construction
			/// <summary>
			/// Constructs an instance of the class.
			/// </summary>
			/// <param name="objectId">Object id of the object</param>
			/// <param name="siteNumber">Site number of object</param>
			/// <param name="logicalId">Logical id of object</param>
			/// <param name="objectType">Type of object</param>
			/// <param name="objectName">Name</param>
			/// <param name="deleted">Flag whether the object has been deleted</param>
			public ObjectData(long objectId, int siteNumber, long logicalId, string objectType, string objectName, bool deleted)
			{
				// Clears every field before the property setters run. In a struct constructor,
				// auto-property setters need the whole struct assigned first.
				this = new ObjectData();
				ObjectId = objectId;
				SiteNumber = siteNumber;
				LogicalId = logicalId;
				ObjectType = objectType;
				ObjectName = objectName;
				Deleted = deleted;
			}

			#endregion

			#region properties

			#region Object Id
			/// <summary>
			/// Gets the object id of the object.
			/// </summary>
			public long ObjectId { get; private set; }
			#endregion

			#region Site Number
			/// <summary>
			/// Gets the site number of the object.
			/// </summary>
			public int SiteNumber { get; private set; }
			#endregion

			#region Logical id
			/// <summary>
			/// Gets the Logical id of the object.
			/// </summary>
			public long LogicalId { get; private set; }
			#endregion

			#region Object type 
			/// <summary>
			/// Gets the type of the object.
			/// </summary>
			public string ObjectType { get; private set; }
			#endregion

			#region Object name
			/// <summary>
			/// Gets the name of the object.
			/// </summary>
			public string ObjectName { get; private set; }
			#endregion

			/// <summary>
			/// Gets the flag whether the object had been deleted
			/// </summary>
			public bool Deleted { get; private set; }

			#endregion

			#region implementation

			/// <summary>
			/// Gets the string representation of the instance.
			/// </summary>
			/// <returns>String representation of the instance.</returns>
			public override string ToString()
			{
				// Site number comes first, for example "3:1001:42:Door:Main:False".
				return string.Format("{0}:{1}:{2}:{3}:{4}:{5}", SiteNumber, ObjectId, LogicalId, ObjectType, ObjectName, Deleted);
			}

			#endregion
		}
	}
}
