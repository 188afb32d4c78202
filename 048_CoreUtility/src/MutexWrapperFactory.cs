/*
 * Creates MutexWrapper instances behind IMutexWrapperFactory, so callers get their mutexes through
 * an interface that can be replaced.
 */
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public class MutexWrapperFactory : IMutexWrapperFactory
    {
        public IMutexWrapper Create(bool initiallyOwned, string name)
        {
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            return new MutexWrapper(initiallyOwned, name);
        }

        public IMutexWrapper Create(bool initiallyOwned, string name, out bool newMutexCreated)
        {
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            return new MutexWrapper(initiallyOwned, name, out newMutexCreated);
        }

        public IMutexWrapper OpenExisting(string name)
        {
            // Only null is checked here, so an empty name reaches Mutex.OpenExisting; a name with
            // no existing mutex also makes that call throw.
            ValueGuard.ThrowIfNull(name, nameof(name));

            var mutex = new MutexWrapper();
            mutex.OpenExisting(name);
            return mutex;
        }
    }
}
