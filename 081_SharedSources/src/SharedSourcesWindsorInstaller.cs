/*
 * Registers the source services and source translators with a Castle Windsor container by
 * overriding the base installer's two switches and its RegisterComponents hook. The file watcher
 * service and the translation service each get one implementation. Ten classes are registered
 * against the same ISourceTranslator service, so a consumer that asks Windsor for all translators
 * receives every one of them.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Core.Utility;
using Shared.Sources.Services;
using Shared.Sources.Translators.Sources;

namespace Shared.Sources
{
    public class SharedSourcesWindsorInstaller : BaseWindsorInstaller<SharedSourcesWindsorInstaller>
    {
        protected override bool IncludePrivate { get; set; } = true;

        protected override bool IncludeSubNamespaces { get; set; } = true;

        protected override void RegisterComponents(IWindsorContainer container)
        {
            container.Register(Component.For<ISourceFileWatcherService>().ImplementedBy<SourceFileWatcherService>());

            container.Register(Component.For<ISourceTranslationService>().ImplementedBy<SourceTranslationService>());
            // Windsor names each component after its implementation type by default, so
            // registering the same translator class twice fails. When a single ISourceTranslator
            // is resolved, the first registration here is the default.
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<AccSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<ApplicationSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<ImageSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<MsWordSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<PdfSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<QuantSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<RgbSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<SqxSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<VncSourceTranslator>());
            container.Register(Component.For<ISourceTranslator>().ImplementedBy<WebSourceTranslator>());
        }
    }
}
