/*
 * Lists the service-to-implementation pairs that the CLI's dependency container is filled with at
 * startup. A handful of helper services each sit under their own interface, and a long set of
 * request definitions are all registered under the single IRequestDefinition service. The
 * installer only supplies data; the generic base installer decides how each pair is turned into a
 * registration. Program.Main installs it together with CoreUtilityWindsorInstaller after adding an
 * array sub-resolver, so a component asking for an IRequestDefinition array can receive the
 * definitions listed here. Adding a command therefore means adding one pair to the list below.
 */
using System.Collections.Generic;
using Client.Cli.Definitions;
using Client.Cli.Definitions.Authentication;
using Client.Cli.Definitions.Banners;
using Client.Cli.Definitions.Close;
using Client.Cli.Definitions.ColouredBorder;
using Client.Cli.Definitions.Connection;
using Client.Cli.Definitions.Delete;
using Client.Cli.Definitions.DisplayControl;
using Client.Cli.Definitions.Favourite;
using Client.Cli.Definitions.Frame;
using Client.Cli.Definitions.Get;
using Client.Cli.Definitions.Open;
using Client.Cli.Definitions.OSD;
using Client.Cli.Definitions.Set;
using Client.Cli.Definitions.Source;
using Client.Cli.Definitions.Wall;
using Client.Cli.Services;
using Core.Utility;


namespace Client.Cli
{
    /// <summary>
    /// Holds no logic of its own: it passes its own type as the generic argument of
    /// BaseWindsorInstaller and shapes the base only through the two overridden properties below.
    /// Program.Main creates it directly with new and passes it to container.Install, so it has to
    /// keep a parameterless constructor.
    /// </summary>
    public class CliWindsorInstaller : BaseWindsorInstaller<CliWindsorInstaller>
    {
        /// <summary>
        /// Overridden to true, a setting the base installer reads. The request definitions are
        /// spread over several child namespaces of Client.Cli.Definitions, such as Banners, OSD,
        /// Wall and Favourite, as the using directives show. What the flag changes is decided by
        /// the base class rather than by this file, so check the base before setting it to false.
        /// </summary>
        protected override bool IncludeSubNamespaces { get; set; } = true;

        /// <summary>
        /// Each RegistrationPair takes the service type first and the implementation type second;
        /// swapping them would ask the container to build an interface. The first six pairs map one
        /// interface to one class each. Every later pair shares IRequestDefinition as its service,
        /// so the container ends up holding many components for one service, and they are gathered
        /// as a collection through the array resolver that Program.Main adds before installing. The
        /// list is built once per installer instance by a collection initializer.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            //Services
            new RegistrationPair(typeof(IEnvironmentService),typeof(EnvironmentService)),
            new RegistrationPair(typeof(IProviderNameTranslationService),typeof(ProviderNameTranslationService)),
            new RegistrationPair(typeof(ISourcePropertyDefinitionService),typeof(SourcePropertyDefinitionService)),
            new RegistrationPair(typeof(IWindowResolutionService), typeof(WindowResolutionService)),
            new RegistrationPair(typeof(ILayoutResolutionService), typeof(LayoutResolutionService)),
            new RegistrationPair(typeof(IRequestDefinitionService), typeof(RequestDefinitionService)),


            //RequestDefinitions
            new RegistrationPair(typeof(IRequestDefinition), typeof(AuthenticationCredentialDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(CloseAllWindowsRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(CloseWindowRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(ConnectionDesktopDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(ConnectionWallDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(DeleteExistingSourceRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(DeleteLayoutDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetWallPowerLevel)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetWallPowerState)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetWallPowerLevel)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetWallPowerState)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetEchoDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetExampleDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetExitCodesDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetHelpDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetInputsDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetLayoutsDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetLicenseDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetOpenWindowsDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetProvidersDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(OpenLayoutDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(OpenWindowRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetMoveOrResizeWindowRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetNewSourceRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetSaveLayoutDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetSourceCropping)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetWindowPropertyRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SwitchSourceRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetWallState)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetStartAllWall)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetStartWall)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetStopAllWalls)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetStopWall)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(ScheduleDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(ApplyOsdTextDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(RemoveOsdDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetOsdFontsDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetOsdVariableDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(RemoveBorderDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(BorderStatusDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(ApplyBorderDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetWindowFrameStatusDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetWindowFrameSettingDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetWallFrameStatusDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetWallFrameSettingDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetDefaultLayoutDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetStreamStatusDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetSourceStreamingStatus)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(DeleteBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(AddBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetOpenBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(OpenBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(MoveBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(CloseBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SwitchBannerRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SetCarouselRunningRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(DeleteFavouriteRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(SaveFavouriteRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(GetFavouritesRequestDefinition)),
            new RegistrationPair(typeof(IRequestDefinition), typeof(OpenFavouriteRequestDefinition)),
        };
    }
}
