/*
 * Contract for registering parameterless Action callbacks to be run at shutdown.
 */
using System;

namespace Server.Provider.Utility.Interfaces;

public interface IShutdownActionRegistration {
	void RegisterShutdownAction (Action shutdownAction);
}
