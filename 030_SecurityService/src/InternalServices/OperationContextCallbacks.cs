/*
 * Keeps a list of client callback channels and pushes a database-update notification to them.
 * AddOperationContextCallbacks registers the caller's channel from the current operation context
 * and also switches notifications on. RemoveOperationContextCallbacks unregisters that channel the
 * same way. Nothing is sent while EnableCallbacks is false. Clients are notified in parallel, and
 * a client whose callback throws is treated as dead and dropped from the list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utility;
using SecurityInfrastructure.Operations;
using SecurityInfrastructure.Service;

namespace Security.Service.InternalServices
{
    public class OperationContextCallbacks : IOperationContextCallbacks
    {
        private readonly ICurrentSecurityOperationContext currentOperationContext;

        private readonly List<ISecurityServiceCallbacks> clientCallbacks;

        public OperationContextCallbacks(ICurrentSecurityOperationContext currentOperationContext)
        {
            ValueGuard.ThrowIfNull(currentOperationContext, nameof(currentOperationContext));
            this.currentOperationContext = currentOperationContext;
            clientCallbacks = new List<ISecurityServiceCallbacks>();
        }

        public bool EnableCallbacks { get; set; }

        public void AddOperationContextCallbacks()
        {
            EnableCallbacks = true;
            ISecurityServiceCallbacks callbacks = currentOperationContext.GetCurrentCallbackChannel();
            if (callbacks != null)
            {
                // When the context yields no channel, nothing is registered, but notifications
                // stay enabled.
                Add(callbacks);
            }
        }

        public void Remove(ISecurityServiceCallbacks client)
        {
            clientCallbacks.Remove(client);
        }

        public void Add(ISecurityServiceCallbacks serviceCallbacks)
        {
            // There is no duplicate check: a channel added twice is notified twice, and Remove
            // drops only one occurrence.
            clientCallbacks.Add(serviceCallbacks);
        }

        public void RemoveOperationContextCallbacks()
        {
            ISecurityServiceCallbacks callbacks = currentOperationContext.GetCurrentCallbackChannel();
            if (callbacks != null)
            {
                Remove(callbacks);
            }
        }

        public void DatabaseUpdateCallback()
        {
            Callback();
        }

        private void PerformDatabaseUpdateCallback(ISecurityServiceCallbacks callbacks)
        {
            callbacks.DatabaseUpdateCallback();
        }

        private void Callback(bool excludeCurrentClient = false)
        {
            if (!EnableCallbacks)
            {
                return;
            }

            var deadClients = new ConcurrentBag<ISecurityServiceCallbacks>();
            // With excludeCurrentClient, the caller's own channel is skipped by reference
            // comparison; otherwise currentClient is null and no client is skipped.
            ISecurityServiceCallbacks currentClient = excludeCurrentClient ? currentOperationContext.GetCurrentCallbackChannel() : null;
            Parallel.ForEach(clientCallbacks, client =>
            {
                if (currentClient == client)
                {
                    return;
                }
                try
                {
                    PerformDatabaseUpdateCallback(client);
                }
                catch (Exception)
                {
                    deadClients.Add(client);
                }
            });

            // Dead clients are gathered in a thread-safe bag and removed only after the parallel
            // loop ends, since removing from the list while it is being enumerated would throw.
            foreach (ISecurityServiceCallbacks deadClient in deadClients)
            {
                clientCallbacks.Remove(deadClient);
            }
        }
    }
}
