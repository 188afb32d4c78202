/*
 * Lets a host that collects exported INativeAPIRegistration instances find this assembly. When
 * Initialize is called, it registers the banner factory and the managed banner wrapper with the
 * Castle kernel.
 */
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;

using NativeAPIs.BannersEasy.Factories;
using NativeAPIs.BannersManaged;
using NativeAPIs.Shared;

using System.ComponentModel.Composition;

namespace NativeAPIs.BannersEasy
{
    [Export(typeof(INativeAPIRegistration))]
    public class BannersEasyRegistration : INativeAPIRegistration
    {
        /// <summary>
        /// Each call to Register binds one interface to its concrete class, and later resolutions
        /// use these bindings.
        /// </summary>
        public void Initialize(IKernel container)
        {
            container.Register(
                    Component.For<IBannersFactory>().ImplementedBy<BannersFactory>());

            container.Register(
                    Component.For<IManagedBanners>().ImplementedBy<ManagedBanners>());
        }
    }
}
