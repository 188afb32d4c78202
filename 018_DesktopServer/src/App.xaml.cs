/*
 * Starts the WPF application by building a Castle Windsor container and running every project's
 * installer against it. It then initialises language support and stream-server registration, and
 * hands the container and the command-line arguments to the resolved bootstrapper. The same
 * bootstrapper instance is kept in a field so exit can run its shutdown. Before any of this, the
 * constructor forces a static initialisation inside WPF's pen-input internals. Startup also hooks
 * an assembly resolver that loads Xceed toolkit assemblies from a fixed sub-folder of the
 * application directory.
 */
namespace DesktopServer
{
  using System;
  using System.IO;
  using System.Linq;
  using System.Reflection;
  using System.Windows;
  using System.Windows.Media.Animation;

  using Castle.Facilities.TypedFactory;
  using Castle.MicroKernel.ModelBuilder.Inspectors;
  using Castle.MicroKernel.Registration;
  using Castle.MicroKernel.Resolvers.SpecializedResolvers;
  using Castle.Windsor;

  using Collaboration.Service;

  using Core;
  using global::Core.Language;
  using global::Core.Utility;

  using Data;

  using DesktopServer.Infrastructure.Interfaces;
  using Diagnostics.Logging;
  using DiagSuite;

  using DisplayControl;

  using Domain;

  using Security;

  using ServiceReference;

  using NativeAPIs.SolletroDesktopEasy;
  using NativeAPIs.RGBEasy;

  using Shared.Branding.Infrastructure;
  using Shared.Licensing;
  using Shared.Sources;
  using Shared.Data;
  using Shared.Native;
  using Shared.Templates;

  using Sources;

  using SQXStreamServer.Services;

  using WebAPI;

  public partial class App
  {
    private IBootstrapper bootstrapper;

    /// <summary>
    /// Created once in OnStartup and holds every registration the installers add.
    /// </summary>
    private static WindsorContainer container;

    protected override async void OnStartup(StartupEventArgs e)
    {
      // The resolver below searches a relative folder path, so the working directory is pinned to
      // the executable's folder first; started from another directory, that search would look in
      // the wrong place.
      Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

      // Hooked before any installer runs, so toolkit types pulled in during registration or
      // resolution can already be found.
      AppDomain.CurrentDomain.AssemblyResolve += ExtendedWpfToolkitResolver;

      container = new WindsorContainer();
      container.AddFacility<TypedFactoryFacility>();
      // Lets constructors that take an array of a service receive every registered implementation.
      container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel));

      // Single() throws unless the kernel holds exactly one such inspector. Removing it stops
      // Windsor from filling public settable properties, so components get their dependencies only
      // through constructors.
      var inspector = container.Kernel.ComponentModelBuilder.Contributors.OfType<PropertiesDependenciesModelInspector>().Single();

      container.Kernel.ComponentModelBuilder.RemoveContributor(inspector);
      // Installer order is registration order, and Windsor resolves the first registration of a
      // service by default.
      container.Install(new WindsorInstaller(),
                        new CoreWindsorInstaller(),
                        new CoreLanguageWindsorInstaller(),
                        new CoreUtilityWindsorInstaller(),
                        new DataWindsorInstaller(),
                        new ServiceReferenceWindsorInstaller(),
                        new DomainWindsorInstaller(),
                        new SecurityWindsorInstaller(),
                        new CollaborationWindsorInstaller(),
                        new DisplayControlWindsorInstaller(),
                        new DiagSuiteWindsorInstaller(),
                        new SharedSourcesWindsorInstaller(),
                        new SharedBrandingWindsorInstaller(),
                        new SourcesWindsorInstaller(),
                        new WebApiWindsorInstaller(),
                        new SharedTemplatesWindsorInstaller(),
                        new SharedLicensingWindsorInstaller(),
                        new SolletroDesktopWindsorInstaller(),
                        new SharedDataWindsorInstaller(),
                        new DiagnosticsLogWindsorInstaller(),
                        new SharedNativeWindsorInstaller(),
                        new RgbEasyWindsorInstaller()
                       );

      // Both calls resolve from the container, so they must come after all installers and before
      // the bootstrapper starts.
      container.Resolve<ILanguageInitialisation>().Initialise();
      container.Resolve<ISqxStreamServerRegistration>().Initialize(container.Kernel);
      
      try
      {
        // Stored in the field because OnExit calls PerformShutdownAsync on this same instance.
        this.bootstrapper = container.Resolve<IBootstrapper>();
        await this.bootstrapper.GoAsync(container, e.Args);
      }
      catch (Exception)
      {
        throw;
      }
    }

    protected override async void OnExit(ExitEventArgs e)
    {
      await bootstrapper.PerformShutdownAsync();
    }
    
    public App()
    {
      // Runs in the constructor so it happens before startup code or any window touches WPF.
      PreventPimcManagerDeadlock();
    }

    /// <summary>
    /// Looks up an internal pen-input type by name and reads one of its private static fields.
    /// Reading a static field through reflection runs that type's static initialisation now, on the
    /// thread constructing the App. If the type or field is absent the method returns quietly, and
    /// any exception is swallowed so startup continues. The value read is not used.
    /// </summary>
    private static void PreventPimcManagerDeadlock()
    {
      try
      {
        var t = typeof(Timeline).Assembly.GetType("MS.Win32.Penimc.UnsafeNativeMethods", throwOnError: false, ignoreCase: true);

        if (t == null)
        {
          return;
        }

        var fi = t.GetField("_pimcManager", BindingFlags.Static | BindingFlags.NonPublic);

        if (fi == null)
        {
          return;
        }

        // ReSharper disable once UnusedVariable
        var pimcManager = fi.GetValue(null);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Handles only requests whose name contains "xceed.wpf" in any letter case; all other names
    /// get null and are left to the runtime's normal handling.
    /// </summary>
    internal static Assembly ExtendedWpfToolkitResolver(object sender, ResolveEventArgs args)
    {
      if (!args.Name.ToLower().Contains("xceed.wpf"))
      {
        return null;
      }

      // An assembly with the identical full name that is already loaded is reused instead of being
      // loaded a second time.
      var existingAssembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.FullName == args.Name);

      if (existingAssembly != null)
      {
        return existingAssembly;
      }

      var assemblyName = new AssemblyName(args.Name);

      // Serializer and satellite-resource lookups return null, so the absence of these optional
      // assemblies never reaches the throw at the end.
      if (assemblyName.Name.EndsWith(".xmlserializers", StringComparison.OrdinalIgnoreCase))
      {
        return null;
      }

      if (assemblyName.Name.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
      {
        return null;
      }

      string path = null;

      try
      {
        // Enumerates DLLs in the toolkit folder, relative to the current directory, and picks the
        // first whose simple assembly name matches the request ignoring case; version and culture
        // are not compared. Files that are not .NET assemblies are skipped, and any other read
        // failure is wrapped with the file path.
        path = new[] { "*.dll" }
          .SelectMany(g => Directory.EnumerateFiles(@".\Extended.Wpf.Toolkit.3.5.0", g))
          .FirstOrDefault(f =>
          {
            try
            {
              return assemblyName.Name.Equals(AssemblyName.GetAssemblyName(f).Name, StringComparison.OrdinalIgnoreCase);
            }
            catch (BadImageFormatException)
            {
              return false;
            }
            catch (Exception x)
            {
              throw new ApplicationException($"Error loading assembly {f}", x);
            }
          });
      }
      catch (Exception e) when (e is DirectoryNotFoundException || e is PathTooLongException)
      {
        throw new ApplicationException("Unable to load from Extended.Wpf.Toolkit.3.5.0 sub-directory");
      }

      if (path != null)
      {
        return Assembly.LoadFrom(path);
      }

      // Unlike the early exits, a toolkit assembly that cannot be found throws instead of
      // returning null.
      throw new ApplicationException($"Assembly {args.Name} not found");
    }
  }
}
