/*
 * Contract for data-contract XML serialization of classes with a parameterless constructor, in
 * throwing and Try forms, with an optional DataContractResolver for the throwing forms.
 */
using System.Runtime.Serialization;
namespace Core.Utility
{
	public interface IContractSerialization
	{
		bool TryDeserialize<T>(string inputXml, out T value) where T : class, new();
		bool TrySerialize<T>(T model, out string xmlValue) where T : class, new();
		T Deserialize<T>(string value, DataContractResolver dataContractResolver = null) where T : class, new();
		string Serialize<T>(T value, DataContractResolver dataContractResolver = null) where T : class, new();
	}
}
