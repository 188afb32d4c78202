/*
 * Runs delegates under read, write or upgradable-read locking, returning their results where they
 * have one.
 */
using System;

namespace Server.Provider.SQX.Audio
{
	public interface IReaderWriterLockSlim
	{
		T Read<T>(Func<T> readAction);
		void Write(Action writeAction);
		T Write<T>(Func<T> writeAction);
		void UpgradableRead(Action upgradableReadAction);
		T UpgradableRead<T>(Func<T> upgradableReadAction);
	}
}
