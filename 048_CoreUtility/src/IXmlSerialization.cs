/*
 * Contract for XML serialization of classes with a parameterless constructor, in both throwing and
 * Try forms.
 */
namespace Core.Utility
{
	public interface IXmlSerialization
	{
		bool TryDeserialize<T>(string inputXml, out T value) where T : class, new();
		bool TrySerialize<T>(T model, out string xmlValue) where T : class, new();
		T Deserialize<T>(string value) where T : class, new();
		string Serialize<T>(T value) where T : class, new();
	}
}
