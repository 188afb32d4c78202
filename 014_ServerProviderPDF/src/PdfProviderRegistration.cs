/*
 * Adds the PDF provider to the Castle kernel as an ICommandDispatcher named after its class, and
 * registers its source property factory. The class is exported through MEF as an
 * IProviderRegistration so it can be discovered.
 */
using System.ComponentModel.Composition;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.PDF.Models;
using Server.Provider.Utility;
using Server.Provider.Utility.Interfaces;

namespace Server.Provider.PDF
{
    [Export(typeof(IProviderRegistration))]
 
    public class PdfProviderRegistration : IProviderRegistration
    {
        public void Initialize(IKernel container)
        {
            container.Register(Component.For<ICommandDispatcher>()
                .ImplementedBy<PdfProvider>()
                .Named(typeof(PdfProvider).Name));

            container.Register(Component.For<IProviderSourcePropertyFactory<IPdfSourceDefinition, IPdfSourceInstance>>()
                .ImplementedBy<PdfProviderSourcePropertyFactory>());
        }
    }
}
