using System.Collections.Generic;
using System.IO.Abstractions;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Infrastructure.File;
using Core.Infrastructure.Hashing;
using Core.Infrastructure.Internals;
using Core.Utility.Abstractions;
using Core.Utility.Filesystem;
using Core.Windows.FileSystem;

namespace Core.Utility
{
    /// <summary>
    /// Installs the services of Core.Utility, with the file system and the services of the Core.Infrastructure
    /// namespaces, which the convention does not reach. Each file system notification, observer and timer has its
    /// own state, so those are created anew on every resolve.
    /// </summary>
    public class CoreUtilityWindsorInstaller : BaseWindsorInstaller<CoreUtilityWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;

        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IFileSystemNotification), typeof(FileSystemNotification)),
            new RegistrationPair(typeof(IFileSystemNotificationObserver), typeof(FileSystemNotificationObserver)),
            new RegistrationPair(typeof(ITimerProxy), typeof(TimerProxy)),
        };

        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<IFileUtility>().Instance(FileUtility.Instance));
            container.Register(Component.For<IFileSystem>().ImplementedBy<FileSystem>());
            container.Register(Component.For<IHashingService>().ImplementedBy<HashingService>());
            container.Register(Component.For<IWpfUiThreadService>().ImplementedBy<WpfUiThreadService>());
        }
    }
}
