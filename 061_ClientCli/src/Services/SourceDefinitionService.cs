/*
 * Gives access to source definitions and data source providers through the wall server WebAPI
 * calls exposed by IServiceExecutionWrapper. IProviderNameTranslationService converts between
 * SourceDefinitionType values and provider names. The listing methods turn the fetched data into
 * newline-separated text for display. The lookup methods return a single source definition, either
 * by id or by provider together with an alias or input. GetSourceDefinitionAsync turns a
 * NotFoundException into a null result, so callers test for null instead of catching.
 * IsFileBasedProvider is a pure check on the source type and makes no service call.
 */
using Client.Cli.Exceptions;
using Client.Cli.Infrastructure;
using Client.Cli.WebAPI.WallServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Client.Cli.Services
{
    using Client.Cli.WebAPI.WallServer;

    /// <summary>
    /// Service for accessing WebAPI methods related to Sources.
    /// </summary>
    /// <seealso cref="Client.Cli.Services.ISourceDefinitionService" />
    public class SourceDefinitionService : ISourceDefinitionService
    {
        /// <summary>
        /// Used in both directions: ToProviderName for text output and ToSourceDefinitionType when
        /// resolving a provider name given by the user.
        /// </summary>
        private readonly IProviderNameTranslationService providerTranslationService;
        private readonly IServiceExecutionWrapper serviceExecutionWrapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SourceDefinitionService" /> class.
        /// </summary>
        /// <param name="providerTranslationService">The provider translation service.</param>
        /// <param name="serviceExecutionWrapper">The service execution wrapper.</param>
        public SourceDefinitionService(IProviderNameTranslationService providerTranslationService, IServiceExecutionWrapper serviceExecutionWrapper)
        {
            this.providerTranslationService = providerTranslationService;
            this.serviceExecutionWrapper = serviceExecutionWrapper;
        }

        /// <summary>
        /// Gets all sources asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<List<SourceDefinitionDto>> GetAllSourcesAsync()
        {
            return await this.serviceExecutionWrapper.GetSourcesDefinitionsAsync();
        }

        /// <summary>
        /// Gets the available data source providers asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetProvidersAsTextAsync()
        {
            var providers = await serviceExecutionWrapper.GetProvidersAsync();
            
            // Each provider is translated to its display name and put on its own line with no
            // trailing newline; an empty provider list gives an empty string.
            return string.Join(Environment.NewLine, providers
                .Select(x => providerTranslationService.ToProviderName(x)));
        }

        /// <summary>
        /// Gets the sources asynchronous.
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetSourcesAsTextAsync()
        {
            // Reuses GetAllSourcesAsync, so the text lists exactly the sources the wrapper
            // returns, in the same order, one AppendLine per source.
            var sourceDefinitions = await this.GetAllSourcesAsync();

            var builder = new StringBuilder();

            foreach (var s in sourceDefinitions)
            {
                var provider = providerTranslationService.ToProviderName(s.SourceDefinitionType);

                int identAsInt32;

                // Numeric identities are shown one higher, so identity "0" prints as Input='1' and
                // "4" as Input='5'; non-numeric identities are printed unchanged by the branch
                // below.
                if (int.TryParse(s.Identity, out identAsInt32))
                {
                    builder.AppendLine($"{"Alias="}{@"'"}{s.Name}{@"', "}{"Provider="}{"'"}{provider}{@"', "}{"Input="}{"'"}{identAsInt32 + 1}{"'" }");
                }
                else
                {
                    builder.AppendLine("Alias='" + s.Name + "', Provider='" + provider + "', Input='" + s.Identity + "'");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Determines whether the specified SourceDefinitionType is a file-based provider.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the specified SourceDefinitionType source is file based; otherwise, <c>false</c>.
        /// </returns>
        public bool IsFileBasedProvider(SourceDefinitionType sourceType)
        {
            // Only the five listed types count as file based; every other SourceDefinitionType
            // value returns false.
            switch (sourceType)
            {
                case SourceDefinitionType.PowerPointDocumentContentAsPng:
                case SourceDefinitionType.PdfDocumentContentAsPng:
                case SourceDefinitionType.ImageContentFullDirectory:
                case SourceDefinitionType.ImageContentSlideshow:
                case SourceDefinitionType.VideoSourceDefinition:
                    {
                        return true;
                    }

                default:
                    {
                        return false;
                    }
            }
        }

        public async Task<SourceDefinitionDto> GetSourceDefinitionAsync(Guid sourceDefinitionId)
        {
            try
            {
                // Only NotFoundException is turned into null; any other exception from the wrapper
                // reaches the caller.
                return await serviceExecutionWrapper.GetSourcesDefinitionByIdAsync(sourceDefinitionId);
            }
            catch (NotFoundException)
            {
                return null;
            }
        }

        public async Task<SourceDefinitionDto> GetSourceDefinitionFromProviderAndInputAsync(string identity, string provider)
        {
            var resolvedProvider = providerTranslationService.ToSourceDefinitionType(provider);

            var sources = await GetAllSourcesAsync();

            // An alias match wins: the first source with the resolved type whose Name equals the
            // identity, ignoring case, is returned. Identity is compared the same way only when no
            // name matches, and null comes back when neither matches.
            return sources.Find(s => s.SourceDefinitionType == resolvedProvider && s.Name.Equals(identity, StringComparison.InvariantCultureIgnoreCase)) ??
                         sources.Find(s => s.SourceDefinitionType == resolvedProvider && s.Identity.Equals(identity, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
