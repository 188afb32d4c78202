/*
 * Replaces OSD variable names in text with values computed from a source instance, using a
 * name-to-function table supplied through Initialise, and strips any known variable names still
 * left. Initialise must be called before PerformVariableSubstitution, which otherwise throws
 * NotInitialisedException; RemoveAllRemainingKnownVariables works from the fixed OsdVariableNames
 * list and needs no initialisation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;

namespace Server.Provider.Utility.Services
{
    public class OsdVariableSubstitutionService<T> : IOsdVariableSubstitutionService<T>
    {
        /// <summary>
        /// Null until Initialise; the caller's dictionary reference is kept as given.
        /// </summary>
        private Dictionary<string, Func<T, string>> conversionOperations;

        public void Initialise(Dictionary<string, Func<T, string>> variableConversionOperations)
        {
            ValueGuard.ThrowIfNull(variableConversionOperations, nameof(variableConversionOperations));
            this.conversionOperations = variableConversionOperations;
        }

        public async Task<string> PerformVariableSubstitution(string originalText, T sourceInstance)
        {
            ValueGuard.ThrowIfNull(originalText, nameof(originalText));

            if (this.conversionOperations == null)
            {
                throw new NotInitialisedException();
            }

            string substitutedText = originalText;
            // The loop runs on a thread-pool thread; keys are handled in dictionary order, each
            // key's function is called only when that key occurs in the current text, and later
            // keys see text already substituted.
            await Task.Run(() =>
            {
                foreach (var variableConversionOperation in this.conversionOperations)
                {
                    if (substitutedText.Contains(variableConversionOperation.Key))
                    {
                        // replace the variable with the corresponding now-known value.
                        string valueToSubstitute = variableConversionOperation.Value(sourceInstance);
                        // Every occurrence is replaced; for example with {Name} mapped to "Cam 1",
                        // "{Name} - {Name}" becomes "Cam 1 - Cam 1".
                        substitutedText = substitutedText.Replace(variableConversionOperation.Key, valueToSubstitute);
                    }
                }
            });

            return substitutedText;
        }

        /// <inheritdoc />
        public string RemoveAllRemainingKnownVariables(string originalText)
        {
            ValueGuard.ThrowIfNull(originalText, nameof(originalText));

            string modifiedText = originalText;

            var replacementStrings = new List<string>(OsdVariableNames.OsdVariables);

            foreach (var variableForRemoval in replacementStrings)
            {
                if (modifiedText.Contains(variableForRemoval))
                {
                    modifiedText = modifiedText.Replace(variableForRemoval, string.Empty);
                }
            }

            return modifiedText;
        }
    }
}
