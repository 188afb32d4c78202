using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Administration.Service.Migrations;
using Administration.Service.Utility;
using Administration.Service.Wcf;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.ModelBuilder.Inspectors;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Utility;
using Diagnostics.Logging;
using Shared.Branding.Infrastructure;

namespace Administration.Service.Tests
{
    /// <summary>
    /// The administration service as its program runs it: a domain of its own whose entry assembly is the program, and whose
    /// configuration points the document store, and Mono's registry, at a folder the test makes. Jobs pass in as non-capturing delegates.
    /// </summary>
    public sealed class ServiceDomain : IDisposable
    {
        private readonly AppDomain domain;

        public ServiceDomain()
        {
            this.Folder = Path.Combine(Path.GetTempPath(), "AdministrationServiceTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.Folder);

            // Mono keeps the registry in files; the program's domain, which first touches it, keeps it in the test's folder.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(this.Folder, "Registry"));

            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var ownConfig = Path.Combine(baseDirectory, "Administration.Service.Tests.dll.config");
            var config = File.Exists(ownConfig) ? XDocument.Load(ownConfig) : new XDocument(new XElement("configuration"));
            config.Root.Elements("appSettings").Remove();
            config.Root.AddFirst(new XElement("appSettings", new XElement("add", new XAttribute("key", "RavenDataDirectory"), new XAttribute("value", Path.Combine(this.Folder, "RavenData")))));
            var configPath = Path.Combine(this.Folder, "Administration.Service.exe.config");
            config.Save(configPath);

            this.domain = AppDomain.CreateDomain("AdministrationService", null, new AppDomainSetup { ApplicationBase = baseDirectory, ConfigurationFile = configPath });
            this.Program = (Runner)this.domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            this.HelpExitCode = this.Program.Run(out var help, "help");
            this.HelpText = help;
        }

        public string Folder { get; }

        public Runner Program { get; }

        public int HelpExitCode { get; }

        public string HelpText { get; }

        public void Dispose()
        {
            AppDomain.Unload(this.domain);
            Directory.Delete(this.Folder, true);
        }

        public sealed class Runner : MarshalByRefObject
        {
            private IWindsorContainer container;

            public int Run(out string output, params string[] args)
            {
                var console = new StringWriter();
                Console.SetOut(console);
                var exitCode = AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Administration.Service.exe"), args);
                output = console.ToString();
                return exitCode;
            }

            /// <summary>Runs a job on the services as the program's Bootstrapper installs them.</summary>
            public object Call(Func<IWindsorContainer, object> job)
            {
                if (this.container == null)
                {
                    this.container = new WindsorContainer();
                    this.container.AddFacility<TypedFactoryFacility>();
                    this.container.Kernel.Resolver.AddSubResolver(new ArrayResolver(this.container.Kernel, true));
                    var properties = this.container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();
                    this.container.Kernel.ComponentModelBuilder.RemoveContributor(properties);
                    this.container.Install(
                        new AdminsServiceWindsorInstaller(),
                        new AdminServiceMigrationsWindsorInstaller(),
                        new AdminServiceUtilityWindsorInstaller(),
                        new AdminServiceWcfWindsorInstaller(),
                        new SharedBrandingWindsorInstaller(),
                        new CoreUtilityWindsorInstaller(),
                        new DiagnosticsLogWindsorInstaller());
                    this.container.Resolve<IBrandingBootstrapper>().Initialise(true);
                }

                return job(this.container);
            }

            public override object InitializeLifetimeService() => null;
        }
    }
}
