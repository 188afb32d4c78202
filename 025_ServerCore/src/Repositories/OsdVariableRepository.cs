/*
 * Builds the list of OSD variable names once, at startup. It merges what each authorised provider
 * reports with the common variables from a shared service. The lock only guards the one-time
 * set-up: it resolves the provider repository and initialises the common-variables service. The
 * awaited loading then runs outside the lock. Names already in the list are skipped. For example,
 * if provider A returns {X, Y} and provider B returns {Y, Z}, the list ends up as X, Y, Z, and
 * only after that are the common variables appended.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility.Extensions;
using NLog;
using Server.Core.Interface.Repositories;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Exceptions;
using Server.Service.WallController.Operations.OSD;

namespace Server.Core.Repositories
{
    public class OsdVariableRepository : IOsdVariableRepository
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The provider repository is obtained through a factory and only resolved inside
        /// Initialise, not in the constructor.
        /// </summary>
        private readonly Func<IProviderRepository> providerRepositoryFunc;
        private readonly IOsdCommonVariablesService osdCommonVariablesService;
        private readonly ObservableCollection<string> variables = new ObservableCollection<string>();
        private readonly object synchronisationObject = new object();
        private IProviderRepository providerRepository;
        private bool initialised;

        public OsdVariableRepository(Func<IProviderRepository> providerRepositoryFunc, IOsdCommonVariablesService osdCommonVariablesService)
        {
            this.providerRepositoryFunc = providerRepositoryFunc;
            this.osdCommonVariablesService = osdCommonVariablesService;
            Variables = new ReadOnlyObservableCollection<string>(variables);
        }

        #region IOsdVariableRepository implementation

        public ReadOnlyObservableCollection<string> Variables { get; }

        public async Task Initialise()
        {
            Logger.Debug("Initialising OsdVariableRepository.");
            // The flag check and the flag set happen under one lock. Only the first caller gets
            // past, and any later or concurrent call throws. The flag is set before the variables
            // are loaded, so a call made while loading is still in progress is rejected too.
            lock (synchronisationObject)
            {
                if (initialised)
                {
                    Logger.Error("Attempt to initialise OsdVariableRepository twice.");
                    throw new ServiceAlreadyInitialisedException();
                }

                this.providerRepository = providerRepositoryFunc.Invoke();
                this.osdCommonVariablesService.Initialise();
                initialised = true;
            }

            foreach (var provider in providerRepository.AuthorisedProviders)
            {
                var supportedOsdVariables = await provider.GetSupportedOsdVariables();
                // A provider that returns null adds nothing and does not stop the other providers
                // from being read.
                if (supportedOsdVariables != null)
                {
                    variables.AddRange(supportedOsdVariables.Where(x => !variables.Contains(x)));
                }
            }

            // Once the provider variables have been loaded, add the common variables.
            var additionalSupportedOsdVariables = await osdCommonVariablesService.GetSupportedOsdVariables();
            variables.AddRange(additionalSupportedOsdVariables.Where(x => !variables.Contains(x)));
        }

        #endregion
    }
}
