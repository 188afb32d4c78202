/*
 * Supplies the Castle Windsor base installer for the cropping module with a list of
 * contract-to-implementation type pairs, covering the cropping view models, the cropping context
 * and its helper services, and sets the sub-namespace flag to true.
 */
using System.Collections.Generic;
using Client.Cropping.Models;
using Client.Cropping.ViewModels;
using Core.Utility;

namespace Client.Cropping
{
    public class ClientCroppingWindsorInstaller : BaseWindsorInstaller<ClientCroppingWindsorInstaller>
    {
        /// <summary>
        /// Each pair maps a contract type to the type that implements it. DesignModeCropping and
        /// DesignModeSplitting are paired with themselves, so the concrete classes are registered
        /// directly rather than behind an interface.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
             new RegistrationPair(typeof(IMainCropViewModel), typeof(MainCropViewModel)),
            new RegistrationPair(typeof(ICroppingTopToolbarViewModel), typeof(CroppingTopToolbarViewModel)),
            new RegistrationPair(typeof(ISplittingTopToolbarViewModel), typeof(SplittingTopToolbarViewModel)),
            new RegistrationPair(typeof(ICroppingSideToolbarViewModel), typeof(CroppingSideToolbarViewModel)),
            new RegistrationPair(typeof(ISourceRepAreaViewModel), typeof(SourceRepAreaViewModel)),
            new RegistrationPair(typeof(ICroppingStatusViewModel), typeof(CroppingStatusViewModel)),
            new RegistrationPair(typeof(ICroppingSplashViewModel), typeof(CroppingSplashViewModel)),

            new RegistrationPair(typeof(ICroppingContext), typeof(CroppingContext)),
            new RegistrationPair(typeof(IRefreshSnapshotService), typeof(RefreshSnapshotService)),
            new RegistrationPair(typeof(ISnapFieldHelper), typeof(SnapFieldHelper)),
            new RegistrationPair(typeof(DesignModeCropping), typeof(DesignModeCropping)),
            new RegistrationPair(typeof(DesignModeSplitting), typeof(DesignModeSplitting)),
        };
        /// <summary>
        /// Overrides the base installer's flag with true; how the flag is used is decided by the
        /// base class.
        /// </summary>
        protected override bool IncludeSubNamespaces { get; set; } = true;

    }
}
