/*
 * Queues operations, then runs them in order inside one NHibernate session and transaction and
 * reports whether the run committed and whether it changed data. Callers call AddOperation one or
 * more times and then ExecuteOperations. Each execution opens a fresh session and runs every
 * queued operation, because the queue is never cleared. A NonUniqueObjectException is rolled back
 * and reported as a failed result; any other exception is rolled back and rethrown.
 */
using Diagnostics.Logging;
using System;
using System.Collections.Generic;
using Core.Utility;
using FluentNHibernate;
using FluentNHibernate.Conventions;

namespace Security.Data {
    /// <summary>
    /// Immutable result of ExecuteOperations. Success is false without an exception only when a
    /// NonUniqueObjectException was caught.
    /// </summary>
    public class TransactionOperationResult {
        /// <summary>
        /// The bool indicationg if the transaction changed the database.
        /// </summary>
        public bool ResultedInDatabaseChanges { get; }

        /// <summary>
        /// The bool indication if the transaction was a success.
        /// </summary>
        public bool Success { get; }

        public TransactionOperationResult(bool success, bool resultedInDatabaseChanges) {
            Success = success;
            ResultedInDatabaseChanges = resultedInDatabaseChanges;
        }
    }

    public class TransactionWrapper {
        private readonly ISessionSource sessionSource;
        /// <summary>
        /// Kept in the order they were added; nothing removes entries.
        /// </summary>
        private readonly List<OperationDelegate> operations;

        /// <summary>
        /// Every queued operation gets the same session and its open transaction.
        /// </summary>
        public delegate void OperationDelegate(NHibernate.ISession session, NHibernate.ITransaction transaction); 

        public TransactionWrapper(ISessionSource sessionSource) {
            NativeDiagnostics.Log("TransactionWrapper > ctor");
            ValueGuard.ThrowIfNull(sessionSource, nameof(sessionSource));

            this.sessionSource = sessionSource;
            this.operations = new List<OperationDelegate>();
        }
        
        /// <summary>
        /// An operation added after ExecuteOperations has run will run together with all earlier
        /// operations on the next execution.
        /// </summary>
        public void AddOperation(OperationDelegate operation) {
            ValueGuard.ThrowIfNull(operation, nameof(operation));
            NativeDiagnostics.Log("TransactionWrapper > AddOperation - Operation Added");
            this.operations.Add(operation);
        }
        
        public TransactionOperationResult ExecuteOperations() {
            var success = false;

            // An empty queue throws before any session is opened.
            if (operations.IsEmpty()) {
                NativeDiagnostics.Log("TransactionWrapper > ExecuteOperation: Operation is empty");
                throw new InvalidOperationException($"ExecuteOperations");
            }

            var changesWereMade = false;

            using (var session = this.sessionSource.CreateSession()) {
                // FlushMode.Commit keeps pending changes in memory until transaction.Commit, so
                // queries inside the operations do not flush partial work.
                session.FlushMode = NHibernate.FlushMode.Commit;

                using (var transaction = session.BeginTransaction()) {
                    try {
                        foreach (var operation in this.operations) {
                            operation(session, transaction);
                        }

                        // Read before Commit because the commit flush leaves nothing pending; a
                        // true value means at least one insert, update or delete was waiting.
                        changesWereMade = session.IsDirty();

                        transaction.Commit();
                        NativeDiagnostics.Log($"TransactionWrapper > ExecuteOperation: Committed Transaction: Committed > {transaction.WasCommitted}");

                        success = true;
                    }
                    catch (NHibernate.NonUniqueObjectException exception) {
                        NativeDiagnostics.Log("TransactionWrapper::ExecuteOperations\n" + exception);

                        transaction.Rollback();
                        NativeDiagnostics.Log($"TransactionWrapper > ExecuteOperation: Committed Transaction: Committed > {transaction.WasRolledBack}");
                    }
                    catch (Exception e) {
                        NativeDiagnostics.Log("TransactionWrapper > ExecuteOperation: Database TransactionWrapper error: '" + e.Message + "'");

                        transaction.Rollback();
                        NativeDiagnostics.Log($"TransactionWrapper > ExecuteOperation: Committed Transaction: Committed > {transaction.WasRolledBack}");

                        throw;
                    }
                }
            }

            // Success is true only when every operation and Commit finished without throwing.
            return new TransactionOperationResult(success, changesWereMade);
        }
    }
}
