using System.Linq;
using Core.Utility.Abstractions;
using DesktopServer.Core.Interface.Factories;
using DesktopServer.Domain.Models;
using DongleType = DesktopServer.WebAPI.Interface.Models.Enums.DongleType;
using NativeAPIs.SolletroDesktopEasy;
using Shared.Licensing.Interface;

namespace DesktopServer.Core.Factories
{
    /// <summary>
    /// What the desktop server tells of itself: its licence, the displays of its desktop and its version
    /// </summary>
    public class DesktopServerInformationFactory : IDesktopServerInformationFactory
    {
        private readonly IAssemblyWrapper assemblyWrapper;
        private readonly ILicensing licensing;
        private readonly ISolletroDesktop solletroDesktop;

        public DesktopServerInformationFactory(IAssemblyWrapper assemblyWrapper, ILicensing licensing, ISolletroDesktop solletroDesktop)
        {
            this.assemblyWrapper = assemblyWrapper;
            this.licensing = licensing;
            this.solletroDesktop = solletroDesktop;
        }

        public DesktopServerInformation Create()
        {
            // The Web API's dongle types are the licence's first ones, with the same values
            var dongleType = (int)licensing.GetDongleType();

            return new DesktopServerInformation
            {
                SerialNumber = licensing.GetSerialNumber(),
                LicenseType = dongleType <= (int)DongleType.BasicDongle ? (DongleType)dongleType : DongleType.UnknownDongle,
                IsMultiWallSupported = licensing.IsMultiwallSupported(),
                ServerTopology = new ServerTopology
                {
                    DesktopBounds = solletroDesktop.NordeviaBounds,
                    Screens = solletroDesktop.NordeviaScreens.Select(ToScreen).ToList(),
                    DisplayGroups = solletroDesktop.DisplayGroups.Select(g => new DisplayGroup
                    {
                        Id = g.Guid,
                        Name = g.Name,
                        RelativeDesktopLocation = g.DesktopRectangle,
                        Screens = g.Screens.Select(ToScreen).ToList()
                    }).ToList()
                },
                ServerApplicationVersion = assemblyWrapper.EntryAssemblyVersion
            };
        }

        private static Screen ToScreen(ISolletroScreen screen)
        {
            return new Screen
            {
                BitsPerPixel = screen.BitsPerPixel,
                Order = screen.ScreenOrder,
                RefreshRate = screen.RefreshRate,
                RelativeDesktopLocation = screen.RelativeDesktopLocation,
                RelativeGroupLocation = screen.RelativeGroupLocation,
                ConnectedScreen = new DisplayControlScreen
                {
                    IsDisplayManagementSupported = screen.IsDisplayManagementSupported,
                    IsDisplayManagementConfigured = screen.IsDisplayManagementConfigured,
                    DisplayConnectionString = screen.DisplayConnectionString
                }
            };
        }
    }
}
