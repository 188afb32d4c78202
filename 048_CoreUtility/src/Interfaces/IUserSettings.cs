/*
 * Gets and sets a user setting of any type by string key.
 */
namespace Core.Utility.Interfaces
{
    public interface IUserSettings
    {
        TValue Get<TValue>(string key);

        void Set<TValue>(string key, TValue value);
    }
}
