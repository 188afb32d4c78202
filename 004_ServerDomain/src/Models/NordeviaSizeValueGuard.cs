/*
 * Extension guard that throws ArgumentEmptyException, labelled with the given name, when a
 * NordeviaSize is empty.
 */
using System.Diagnostics;
using JetBrains.Annotations;
using Remotion.Linq.Utilities;

namespace Server.Domain.Models
{
    public static class NordeviaSizeValueGuard
    {
        [DebuggerStepThrough]
        public static void ThrowIfEmpty([NotNull] this NordeviaSize value, [CanBeNull] string name)
        {
            if (value.IsEmpty)
                throw new ArgumentEmptyException(name);
        }
    }
}
