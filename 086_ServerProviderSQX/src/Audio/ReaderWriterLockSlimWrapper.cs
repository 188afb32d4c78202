/*
 * Wraps a single ReaderWriterLockSlim so callers pass a delegate instead of pairing enter and exit
 * calls themselves. Each method takes a read, write or upgradeable-read lock, runs the delegate,
 * and releases the lock in a finally block even when the delegate throws.
 */
namespace Server.Provider.SQX.Audio
{
    using System;
    using System.Threading;
    using global::Core.Utility;
 
    public class ReaderWriterLockSlimWrapper : IReaderWriterLockSlim
    {
        private readonly ReaderWriterLockSlim synchronisationObject;
 
        public ReaderWriterLockSlimWrapper()
        {
            // NoRecursion makes the same thread re-entering a lock it already holds throw. Going
            // from an upgradeable read to a write lock is still allowed, and the session manager
            // relies on that when it removes sessions inside UpgradableRead.
            synchronisationObject = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        }
 
        public T Read<T>(Func<T> readAction)
        {
            ValueGuard.ThrowIfNull(readAction, "readAction");
 
            // The lock is entered before the try, so a failed acquire never reaches the finally
            // and never releases a lock it does not hold.
            synchronisationObject.EnterReadLock();
            try
            {
                return readAction();
            }
            finally
            {
                synchronisationObject.ExitReadLock();
            }
        }
 
        public void Write(Action writeAction)
        {
            ValueGuard.ThrowIfNull(writeAction, "writeAction");
 
            synchronisationObject.EnterWriteLock();
            try
            {
                writeAction();
            }
            finally
            {
                synchronisationObject.ExitWriteLock();
            }
        }
 
        public T Write<T>(Func<T> writeAction)
        {
            ValueGuard.ThrowIfNull(writeAction, "writeAction");
 
            synchronisationObject.EnterWriteLock();
            try
            {
                return writeAction();
            }
            finally
            {
                synchronisationObject.ExitWriteLock();
            }
        }
 
        public void UpgradableRead(Action upgradableReadAction)
        {
            ValueGuard.ThrowIfNull(upgradableReadAction, "upgradableReadAction");
 
            // Only one thread at a time can hold the upgradeable lock, while plain readers run
            // alongside it. Inside it the delegate may call Write to take the exclusive lock.
            synchronisationObject.EnterUpgradeableReadLock();
            try
            {
                upgradableReadAction();
            }
            finally
            {
                synchronisationObject.ExitUpgradeableReadLock();
            }
        }
 
        public T UpgradableRead<T>(Func<T> upgradableReadAction)
        {
            ValueGuard.ThrowIfNull(upgradableReadAction, "upgradableReadAction");
 
            synchronisationObject.EnterUpgradeableReadLock();
            try
            {
                return upgradableReadAction();
            }
            finally
            {
                synchronisationObject.ExitUpgradeableReadLock();
            }
        }
    }
}
