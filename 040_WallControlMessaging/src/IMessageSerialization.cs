/*
 * Converts wall control messages to and from strings, either directly or through Try forms that
 * return success and pass the result out.
 */
using WallControlMessaging.Messages;

namespace WallControlMessaging
{
    public interface IMessageSerialization
    {
        string Serialize<T>(T value) where T : WallControlMessage;
        T Deserialize<T>(string value) where T : WallControlMessage;
        bool TryDeserialize<T>(string inputXml, out T value) where T : WallControlMessage;
        bool TrySerialize<T>(T model, out string xmlValue) where T : WallControlMessage;
    }
}
