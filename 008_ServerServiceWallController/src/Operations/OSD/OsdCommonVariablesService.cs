/*
 * Replaces the time and date OSD variables in text with the current time and date, formatted in
 * the culture read during initialisation. The constructor builds a table from variable name to
 * function, and Initialise hands that table to an OsdVariableSubstitutionService. Initialise must
 * therefore run exactly once before any other public method. Each of those methods checks the
 * initialised flag under the shared lock and throws NotInitialisedException if it is not set.
 */
using Core.Utility.Abstractions;
using Core.Utility.Exceptions;
using Core.Language.Interface.Language;
using NLog;
using Server.Provider.Utility;
using Server.Provider.Utility.Services;
using Server.Service.WallController.Exceptions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.OSD
{
    public class OsdCommonVariablesService : IOsdCommonVariablesService
    {
        private readonly OsdVariableSubstitutionService<string> osdVariableSubstitutionService;
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private readonly object synchronisationObject = new object();
        private readonly ISelectedCultureService selectedCultureService;
        /// <summary>
        /// Keys are the variable names. Each function ignores its string argument and reads
        /// currentCulture only when it is called, so it uses the culture set in Initialise rather
        /// than the null held at construction.
        /// </summary>
        private readonly Dictionary<string, Func<string, string>> variableSubstitutionOperations;

        private bool initialised;
        /// <summary>
        /// Assigned only in Initialise, and null until then.
        /// </summary>
        private CultureInfo currentCulture;

        public OsdCommonVariablesService(IDateTimeAbstraction dateTimeAbstraction, ISelectedCultureService selectedCultureService)
        {
            this.selectedCultureService = selectedCultureService;
            this.osdVariableSubstitutionService = new OsdVariableSubstitutionService<string>();
            this.variableSubstitutionOperations = new Dictionary<string, Func<string, string>>
            {
                {
                    OsdVariableNames.Time,
                    (instance) => { return dateTimeAbstraction.GetCurrentTimeByCulture(currentCulture); }
                },
                {
                    OsdVariableNames.Date,
                    (instance) => { return dateTimeAbstraction.GetCurrentDateByCulture(currentCulture); }
                }
            };
        }

        public void Initialise()
        {
            Logger.Debug("Initialising OsdCommonVariablesService.");

            // Checking and setting the flag under one lock means two concurrent calls cannot both
            // pass; the second throws ServiceAlreadyInitialisedException.
            lock (synchronisationObject)
            {
                if (initialised)
                {
                    Logger.Error("Attempt to initialise OsdCommonVariablesService twice.");
                    throw new ServiceAlreadyInitialisedException();
                }

                currentCulture = selectedCultureService.GetCultureInfo();

                osdVariableSubstitutionService.Initialise(variableSubstitutionOperations);

                // Set last, so if reading the culture or initialising the substitution service
                // throws, the flag stays false.
                initialised = true;
            }
        }

        public async Task<IReadOnlyList<string>> GetSupportedOsdVariables()
        {
            lock (synchronisationObject)
            {
                if (!initialised)
                {
                    Logger.Error("OsdCommonVariablesService called without before initialisation.");
                    throw new NotInitialisedException();
                }
            }

            // Returns the table's keys, the Time and Date names, as a new list. Only the flag
            // check is locked; building the list happens after the lock is released.
            return await Task.FromResult(variableSubstitutionOperations.Select(x => x.Key).ToList());
        }

        public async Task<string> PerformVariableSubstitution(string originalText)
        {
            lock (synchronisationObject)
            {
                if (!initialised)
                {
                    Logger.Error("OsdCommonVariablesService called without before initialisation.");
                    throw new NotInitialisedException();
                }
            }

            // string.Empty is passed as the instance argument, which both table functions ignore.
            return await osdVariableSubstitutionService.PerformVariableSubstitution(originalText, string.Empty);
        }

        public string RemoveAllRemainingKnownVariables(string originalText)
        {
            lock (synchronisationObject)
            {
                if (!initialised)
                {
                    Logger.Error("OsdCommonVariablesService called without before initialisation.");
                    throw new NotInitialisedException();
                }
            }

            return osdVariableSubstitutionService.RemoveAllRemainingKnownVariables(originalText);
        }
    }
}
