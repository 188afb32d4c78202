/*
 * Keeps shutdown callbacks in registration order and runs each in that order on
 * ExecuteShutdownActions; an exception from one stops the rest.
 */
using System;
using System.Collections.Generic;
using Server.Provider.Utility.Interfaces;

namespace Server.Core.Services
{
    public class ShutdownActionService : IShutdownActionRegistration, IShutdownActionExecutor
    {
        private readonly List<Action> shutdownActions = new List<Action>();

        public void RegisterShutdownAction(Action shutdownAction)
        {
            this.shutdownActions.Add(shutdownAction);
        }

        public void ExecuteShutdownActions()
        {
            foreach (var shutdownAction in this.shutdownActions)
            {
                shutdownAction.Invoke();
            }
        }
    }
}
