/*
 * Owns the RavenDB document store that the data services use. The constructor reads the database
 * port from configuration. InitialiseAsync builds the store, routes known model types into shared
 * collections, adjusts JSON deserialisation and then probes the server. Services read Store and
 * open sessions on it, so InitialiseAsync has to finish first. When the server cannot be reached,
 * the user sees an error box and startup is aborted with an exception.
 */
namespace Server.Data.Services
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Windows;

    using Core.Utility;
    using Core.Utility.Exceptions;
    using Core.Utility.Interfaces;
    using Diagnostics.Logging;

    using global::Server.Domain.Models.Layouts;

    using global::Shared.Data.Models.GlobalConfig;

    using JetBrains.Annotations;

    using Newtonsoft.Json;

    using Raven.Client.Documents;
    using Raven.Client.Documents.Conventions;
    using Raven.Client.ServerWide.Operations;

    using Shared.Data.Interfaces;
    using Shared.Data.Models.Assets;

    using AppSettings = Core.Utility.AppSettings;

    using global::Shared.Sources.Models;

    using global::Shared.Data.Models.Sources;

    using global::Shared.Templates.Models;

    internal sealed class DocumentStoreHolder : IDocumentStoreHolder
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;

        /// <summary>
        /// Local RavenDB port, read once in the constructor; 19820 is the default passed to
        /// GetSetting.
        /// </summary>
        private readonly int configDatabasePort;

        /// <summary>
        /// Maps a model type to its collection name. SetupDatabaseTypeMappings fills it, and the
        /// FindCollectionName convention reads it whenever Raven needs a collection for a type.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<Type, string> typeMapping = new System.Collections.Generic.Dictionary<Type, string>();

        public DocumentStoreHolder(IConfig config,IMessageBoxWrapper messageBoxWrapper)
        {
            this.messageBoxWrapper = messageBoxWrapper;
            this.configDatabasePort = config.GetSetting(AppSettings.ConfigDatabasePort, 19820);
        }

        /// <summary>
        /// Null until InitialiseAsync assigns it, and it stays assigned even if the connection
        /// probe then fails.
        /// </summary>
        public IDocumentStore Store { get; private set; }

        public async Task InitialiseAsync()
        {
            // Dictionary.Add throws on a repeated key, so a second InitialiseAsync call on the
            // same holder throws here; the method is meant to run once.
            this.SetupDatabaseTypeMappings();

            this.Store = new DocumentStore
                        {
                            Urls = new[] { $"http://127.0.0.1:{this.configDatabasePort}" },
                            Database = "WallData"
                        };

            // Mapped types share collections: for example, BannerData and FavouriteData both land
            // in Assets. An unmapped type gets Raven's default collection name.
            this.Store.Conventions.FindCollectionName = type =>
                                                        {
                                                            this.typeMapping.TryGetValue(type, out var name);

                                                            return name ?? DocumentConventions.DefaultGetCollectionName(type);
                                                        };

            // With Replace, Json.NET creates fresh collections and objects on load instead of
            // adding to those a model's constructor already created, so default entries are not
            // duplicated.
            this.Store.Conventions.CustomizeJsonSerializer += serializer =>
                                                              {
                                                                  serializer.ObjectCreationHandling = ObjectCreationHandling.Replace;
                                                              };

            // Conventions must be configured before this call, because RavenDB freezes them once
            // the store is initialised.
            this.Store.Initialize();

            try
            {
                // The first request sent to the server, so an unreachable server shows up here.
                var buildNumber = await this.Store.Maintenance.Server.SendAsync(new GetBuildNumberOperation());

                NativeDiagnostics.Log($"RavenDB Document Store initialised, Build Number: {buildNumber.FullVersion}");
            }
            catch (Exception e) when (e is HttpRequestException || e is System.Net.WebException)
            {
                // Only HTTP and web exceptions are caught; anything else propagates unchanged. The
                // inner exception's text is added on its own line when there is one.
                var errorMessage = $@"Error connecting to database{Environment.NewLine}{e.Message}{(e.InnerException != null ? $"{Environment.NewLine}{e.InnerException.Message}" : string.Empty )}";
                messageBoxWrapper.Show(errorMessage, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

                // Thrown after the user dismisses the box, so the caller can stop application
                // startup.
                throw new AbortApplicationStartupException("Error connecting to RavenDB");
            }

        }

        private void SetupDatabaseTypeMappings()
        {
            this.typeMapping.Add(typeof(BannerData), "Assets");
            this.typeMapping.Add(typeof(FavouriteData), "Assets");
            this.typeMapping.Add(typeof(LayoutData), "Layouts");
            this.typeMapping.Add(typeof(TemplateData), "Templates");
            this.typeMapping.Add(typeof(GlobalMediaConfig), "GlobalConfigs");
            this.typeMapping.Add(typeof(GlobalWallConfig), "GlobalConfigs");
            this.typeMapping.Add(typeof(AccProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(ApplicationProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(ImageProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(MsWordProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(PdfProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(QuantProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(RgbProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(SqxProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(VncProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(WebProviderConfig), "ProviderConfigurations");
            this.typeMapping.Add(typeof(AccSource), "Sources");
            this.typeMapping.Add(typeof(ApplicationSource), "Sources");
            this.typeMapping.Add(typeof(ImageSource), "Sources");
            this.typeMapping.Add(typeof(MsWordSource), "Sources");
            this.typeMapping.Add(typeof(PdfSource), "Sources");
            this.typeMapping.Add(typeof(QuantSource), "Sources");
            this.typeMapping.Add(typeof(RgbChildSource), "Sources");
            this.typeMapping.Add(typeof(RgbSource), "Sources");
            this.typeMapping.Add(typeof(SqxSource), "Sources");
            this.typeMapping.Add(typeof(SqxChildSource), "Sources");
            this.typeMapping.Add(typeof(VncSource), "Sources");
            this.typeMapping.Add(typeof(WebSource), "Sources");
        }
    }
}
