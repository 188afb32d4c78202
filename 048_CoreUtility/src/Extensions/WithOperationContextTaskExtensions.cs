/*
 * Lets code await a task and then resume with the WCF OperationContext that was current when the
 * await began. The extension methods wrap a Task or Task<TResult> in an awaiter object, and that
 * object is itself awaitable because GetAwaiter returns the same instance. The awaiter captures
 * OperationContext.Current when created and again when OnCompleted schedules the continuation. It
 * writes the saved value back into OperationContext.Current inside GetResult, which runs on the
 * resuming thread just before the awaited value or exception is delivered.
 */
namespace Core.Utility.Extensions
{
    using System;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;
    using System.Threading.Tasks;

    public static class WithOperationContextTaskExtensions
    {
        /// <summary>
        /// configureAwait is passed to Task.ConfigureAwait. With false, the continuation may skip
        /// the captured synchronization context, but the operation context is still restored.
        /// </summary>
        public static ContinueOnOperationContextAwaiter<TResult>
          WithOperationContext<TResult>(this Task<TResult> @this, bool configureAwait = true)
        {
            return new ContinueOnOperationContextAwaiter<TResult>(@this, configureAwait);
        }

        public static ContinueOnOperationContextAwaiter WithOperationContext(
            this Task @this, bool configureAwait = true)
        {
            return new ContinueOnOperationContextAwaiter(@this, configureAwait);
        }

        public class ContinueOnOperationContextAwaiter : INotifyCompletion
        {
            private readonly ConfiguredTaskAwaitable.ConfiguredTaskAwaiter awaiter;
            /// <summary>
            /// Captured at construction so that, when the task is already complete and await skips
            /// OnCompleted and calls GetResult at once, the awaiting code's context is still
            /// restored.
            /// </summary>
            private OperationContext operationContext = OperationContext.Current;

            public ContinueOnOperationContextAwaiter(Task task, bool continueOnCapturedContext = true)
            {
                if (task == null)
                {
                    throw new ArgumentNullException("task");
                }

                // A null task is rejected above, before ConfigureAwait is called on it.
                this.awaiter = task.ConfigureAwait(continueOnCapturedContext).GetAwaiter();
            }

            public bool IsCompleted
            {
                get { return this.awaiter.IsCompleted; }
            }

            /// <summary>
            /// Returning this is what makes the awaiter object itself a valid target for await.
            /// </summary>
            public ContinueOnOperationContextAwaiter GetAwaiter()
            {
                return this;
            }

            public void OnCompleted(Action continuation)
            {
                // Recaptures the context at the moment the continuation is scheduled, overwriting
                // the value taken at construction.
                this.operationContext = OperationContext.Current;
                this.awaiter.OnCompleted(continuation);
            }

            public void GetResult()
            {
                // The context is restored before GetResult, so the code after the await sees it
                // even when GetResult rethrows the task's exception.
                OperationContext.Current = this.operationContext;
                this.awaiter.GetResult();
            }
        }

        /// <summary>
        /// Works the same way as the non-generic awaiter, except GetResult returns the task's
        /// result after restoring the context.
        /// </summary>
        public class ContinueOnOperationContextAwaiter<TResult> : INotifyCompletion
        {
            private readonly ConfiguredTaskAwaitable<TResult>.ConfiguredTaskAwaiter awaiter;
            private OperationContext operationContext = OperationContext.Current;

            public ContinueOnOperationContextAwaiter(
                Task<TResult> task,
                bool continueOnCapturedContext = true)
            {
                if (task == null)
                {
                    throw new ArgumentNullException("task");
                }

                this.awaiter = task.ConfigureAwait(continueOnCapturedContext).GetAwaiter();
            }

            public bool IsCompleted
            {
                get
                {
                    return this.awaiter.IsCompleted;
                }
            }

            public ContinueOnOperationContextAwaiter<TResult> GetAwaiter()
            {
                return this;
            }

            public void OnCompleted(Action continuation)
            {
                this.operationContext = OperationContext.Current;
                this.awaiter.OnCompleted(continuation);
            }

            public TResult GetResult()
            {
                // The context is set first, so both the returned result and any rethrown exception
                // reach code that already has the restored context.
                OperationContext.Current = this.operationContext;
                return this.awaiter.GetResult();
            }
        }
    }
}
