/*
 * Defines the language module's Castle Windsor installer, which adds nothing beyond
 * BaseWindsorInstaller parameterised with its own type.
 */
using Castle.Windsor;
using Core.Language.Interface.Language;
using Core.Utility;
using Shared.Branding.Infrastructure;
using Castle.MicroKernel.Registration;

namespace Core.Language
{
    public class CoreLanguageWindsorInstaller : BaseWindsorInstaller<CoreLanguageWindsorInstaller>
    {
        public CoreLanguageWindsorInstaller()
        {
        }
    }
}
