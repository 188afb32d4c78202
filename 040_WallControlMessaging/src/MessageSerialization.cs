using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using WallControlMessaging.Messages;

namespace WallControlMessaging
{
	/// <summary>
	/// Serialization class for Wall Control messages.  
	/// This class based on .NET's XmlSerializer. In our test, compared with other XML object serializers, 
	/// .NET's XmlSerializer is the lightweight and the fastest one for message serializing/deserializing 
	/// (much much faster than NewtonSoft.Json.Linq.XmlNodeConverter).
	/// </summary>
    public class MessageSerialization : IMessageSerialization 
	{
		/// <summary>
		/// Gets namespaces that make the serializer write no namespace declarations.
		/// </summary>
		private static XmlSerializerNamespaces RemoveNamespace
		{
			get
			{
				var namespaces = new XmlSerializerNamespaces();
				namespaces.Add(string.Empty, string.Empty);
				return namespaces;
			}
		}

		/// <summary>
		/// Serialize the input object to XML string.
		/// </summary>
		/// <param name="value">Input object to serialize.</param>
		/// <returns>Serialized XML string.</returns>
		public string Serialize<T>(T value) where T: Messages.WallControlMessage 
		{
			if (value == null) 
			{
				throw new ArgumentNullException("value");
			}

			// *** Use .NET's serialization to serialize the input object ***
			XmlSerializer xmlserializer = new XmlSerializer(typeof(T));
			using (var stringWriter = new Utf8StringWriter())
			{
				var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false };
				var writer = XmlWriter.Create(stringWriter, settings);
				xmlserializer.Serialize(writer, Convert.ChangeType(value, value.GetType()), RemoveNamespace);
				string serialized_xml_str = CorrectEncoding(stringWriter.ToString());
				return serialized_xml_str;
			}
		}

		/// <summary>
		/// Deserialize the input XML string to C# object.
		/// </summary>
		/// <param name="value">Input XML string to deserialize.</param>
		/// <returns>Deserialized C# object.</returns>
		public T Deserialize<T>(string value) where T: WallControlMessage
		{
			if (value == null) 
			{
				throw new ArgumentNullException("value");
			}
			// *** Use .NET's serialization to deserialize the input XML string ***
			XmlSerializer xmlserializer = new XmlSerializer(typeof(T));
			using (StringReader stringReader = new StringReader(value))
			{
				try
				{
					var deserialized_obj = (T)xmlserializer.Deserialize(stringReader);

					// Validate deserialized object
					deserialized_obj.Validate();

					return deserialized_obj;
				}
				catch
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Attempts to deserialize a message to the specified type.
		/// </summary>
		/// <typeparam name="T">Message type.</typeparam>
		/// <param name="inputXml">Input XML.</param>
		/// <param name="value">Output value.</param>
		/// <returns>A value indicating whether the message was deserialized successfully.</returns>
		public bool TryDeserialize<T>(string inputXml, out T value) where T: WallControlMessage
		{
			try
			{
				value = this.Deserialize<T>(inputXml);
				return value != null;
			}
			catch
			{
				value = null;
				return false;
			}
		}
    
		/// <summary>
		/// Attempts to serialize the specified message.
		/// </summary>
		/// <typeparam name="T">Message type.</typeparam>
		/// <param name="model">Model to serialize.</param>
		/// <param name="xmlValue">Output value.</param>
		/// <returns>A value indicating whether the message was serialized successfully.</returns>
		public bool TrySerialize<T>(T model, out string xmlValue) where T: WallControlMessage
		{
			try
			{
				xmlValue = this.Serialize<T>(model);
				return !String.IsNullOrEmpty(xmlValue);
			}
			catch 
			{
				xmlValue = null;
				return false;
			}
		}

		/// <summary>
		/// .NET XmlSerializer seems to count special chars for encoding when writing the output XML string so that 
		/// when XML string has 2 special chars ">", it shows "&gt;&gt;" and this causes invalid XML in the app
		/// processing the message. Check this bug on MSDN: XmlSerializer generates invalid data:
		/// https://social.msdn.microsoft.com/Forums/vstudio/en-US/c7db7873-3365-4613-a4f7-61fd8cd96da0/xmlserializer-generates-invalid-data?forum=netfxbcl
		/// This function is only for fixing EncodeXml problem of XmlSerializer only. 
		/// </summary>
		/// <param name="inputXml">XML string to clean up.</param>
		/// <returns>The fixed XML.</returns>
		private static string CorrectEncoding(string inputXml)
		{
			var settings = new XmlWriterSettings
				{
					Indent = true,
					IndentChars = "\t",
					OmitXmlDeclaration = true,
					ConformanceLevel = ConformanceLevel.Fragment,
					Encoding = Encoding.UTF8
				};
			using (var writer = new Utf8StringWriter())
			{
				writer.WriteLine(inputXml);
				XmlWriter.Create(writer, settings).Flush();
				return writer.ToString();
			}
		}

		/// <summary>
		/// Serializable replacement for a three-item tuple.
		/// </summary>
		public class SerializableTuple<T1, T2, T3>
		{
			public T1 Item1 { get; set; }

			public T2 Item2 { get; set; }

			public T3 Item3 { get; set; }

			public SerializableTuple()
			{
			}

			public SerializableTuple(T1 t1, T2 t2, T3 t3)
			{
				Item1 = t1;
				Item2 = t2;
				Item3 = t3;
			}

			public static implicit operator Tuple<T1, T2, T3>(SerializableTuple<T1, T2, T3> st)
			{
				return Tuple.Create(st.Item1, st.Item2, st.Item3);
			}

			public static implicit operator SerializableTuple<T1, T2, T3>(Tuple<T1, T2, T3> t)
			{
				return new SerializableTuple<T1, T2, T3> { Item1 = t.Item1, Item2 = t.Item2, Item3 = t.Item3 };
			}
		}

		/// <summary>
		/// Serializable replacement for a two-item tuple.
		/// </summary>
		public class SerializableTuple<T1, T2>
		{
			public T1 Item1 { get; set; }

			public T2 Item2 { get; set; }

			public SerializableTuple()
			{
			}

			public SerializableTuple(T1 t1, T2 t2)
			{
				Item1 = t1;
				Item2 = t2;
			}

			public static implicit operator Tuple<T1, T2>(SerializableTuple<T1, T2> st)
			{
				return Tuple.Create(st.Item1, st.Item2);
			}

			public static implicit operator SerializableTuple<T1, T2>(Tuple<T1, T2> t)
			{
				return new SerializableTuple<T1, T2> { Item1 = t.Item1, Item2 = t.Item2 };
			}

			public void Deconstruct(out T1 item1, out T2 item2)
			{
				item1 = Item1;
				item2 = Item2;
			}
		}
    }
}
