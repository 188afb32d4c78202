/*
 * Do-nothing IUserSettings: Get always returns the type's default value, and Set discards whatever
 * it is given.
 */
using Core.Utility.Interfaces;

namespace Core.Utility.Settings
{
    public class FakeSettings : IUserSettings
    {
        public TValue Get<TValue>(string key)
        {
            return default;
        }

        public void Set<TValue>(string key, TValue value)
        {
        }
    }
}
