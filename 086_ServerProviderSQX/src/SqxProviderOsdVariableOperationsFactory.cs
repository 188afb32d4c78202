/*
 * Maps on-screen-display variable names to functions that turn an SQX source instance into the
 * display text for that variable. One dictionary serves both public methods: one exposes its keys,
 * the other the whole table. Refresh rate and both resolution values are read through
 * PerformProviderOperation, so an SQX component or argument error shows as an empty string rather
 * than stopping the display. The name comes straight from the source definition, and the source
 * value is the definition's URI.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NativeAPIs.ManagedSqx;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;
using Server.Provider.SQX.Models;
using Core.Utility;

namespace Server.Provider.SQX
{
    public class SqxProviderOsdVariableOperationsFactory : IProviderOsdVariableOperationsFactory<ISqxSourceInstance>
    {
        /// <summary>
        /// The keys are the variable names callers can substitute; each value is given the instance
        /// and returns its display string.
        /// </summary>
        private readonly Dictionary<string, Func<ISqxSourceInstance, string>> variableSubstitutionOperations = new Dictionary<string, Func<ISqxSourceInstance, string>>
        {
            { OsdVariableNames.RefreshRate, GetOsdRefreshRate },
            { OsdVariableNames.Name, instance => instance.SourceDefinition.Name },
            { OsdVariableNames.Source, GetOsdSource },
            { OsdVariableNames.HorizontalResolution, GetOsdHorizontalResolution },
            { OsdVariableNames.VerticalResolution, GetOsdVerticalResolution }
        };

        public IReadOnlyList<string> GetSupportedOperationNames()
        {
            // Builds a new list of the keys each call, so changes to the returned list do not
            // touch the table.
            return variableSubstitutionOperations.Select(x => x.Key).ToList();
        }

        public Dictionary<string, Func<ISqxSourceInstance, string>> GetSupportedOperations()
        {
            // Returns the field itself, not a copy, so entries a caller adds or removes change
            // this factory's table.
            return variableSubstitutionOperations;
        }

        private static string GetOsdSource(ISqxSourceInstance instance)
        {
            // The cast yields null when the definition is not an SQX definition.
            var sourceDefinition = instance.SourceDefinition as ISqxSourceDefinition;
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            if (sourceDefinition == null)
            {
                return null;
            }

            // AbsoluteUri gives the full URI string, including scheme and host.
            return sourceDefinition.Uri.AbsoluteUri;
        }

        private static string GetOsdRefreshRate(ISqxSourceInstance instance)
        {
            return PerformProviderOperation(() => SqxProviderSourcePropertyFactory.GetStreamRefreshRate(instance).ToString());
        }

        private static string GetOsdHorizontalResolution(ISqxSourceInstance instance)
        {
            // Width and height each call GetStreamSize on their own, so the stream is queried once
            // per variable.
            return PerformProviderOperation(() => SqxProviderSourcePropertyFactory.GetStreamSize(instance).Width.ToString());
        }

        private static string GetOsdVerticalResolution(ISqxSourceInstance instance)
        {
            return PerformProviderOperation(() => SqxProviderSourcePropertyFactory.GetStreamSize(instance).Height.ToString());
        }

        /// <summary>
        /// Only SqxComponentException and ArgumentException are swallowed; any other exception
        /// reaches the caller. For example, if GetStreamSize throws SqxComponentException, the
        /// horizontal resolution variable becomes "".
        /// </summary>
        private static string PerformProviderOperation(Func<string> action)
        {
            try
            {
                return action.Invoke();
            }
            catch (Exception ex) when (ex is SqxComponentException  || ex is ArgumentException)
            {
                return String.Empty;
            }
        }
    }
}
