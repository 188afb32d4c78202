using System.IO;
using System.Reflection;
using System.ServiceModel;
using Administration.Service.Migrations.Abstraction;
using Administration.Service.Wcf.Interface.Dto;
using Administration.Service.Wcf.Interface.FaultException;
using Administration.Service.Wcf.Interface.Interface;
using Castle.Windsor;
using Microsoft.Win32;
using Raven.Client.Documents;
using Xunit;

namespace Administration.Service.Tests
{
    public class AdministrationServiceTests : IClassFixture<ServiceDomain>
    {
        private readonly ServiceDomain service;

        public AdministrationServiceTests(ServiceDomain service)
        {
            this.service = service;
        }

        [Fact]
        public void HelpListsTheCommands()
        {
            Assert.Equal(0, this.service.HelpExitCode);
            Assert.Contains(" Administration Service Help", this.service.HelpText);
            foreach (var command in new[] { " status - ", " install - ", " uninstall - ", " upgrade - Performs a data migration", " start - ", " stop - " })
            {
                Assert.Contains(command, this.service.HelpText);
            }
        }

        // The first upgrade runs every migration up to the program's version (1.11 turns OpenLastLayoutOnStartup into
        // OpenLayoutOnStartup in the document store) and stamps that version; the second finds nothing left to do.
        [Fact]
        public void UpgradeMigratesTheDocumentStoreOnceAndStampsTheProgramVersion()
        {
            var program = this.service.Program;
            program.Call(c => { c.Resolve<IMigrationService>().RemoveVersionStamp(); return Seed("WallConfigs/1"); });

            Assert.Equal(0, program.Run(out _, "upgrade"));
            program.Call(c => Seed("WallConfigs/2"));
            Assert.Equal(0, program.Run(out _, "upgrade"));

            Assert.Equal("Last", program.Call(c => Load("WallConfigs/1").LayoutSettings.OpenLayoutOnStartup));
            Assert.Null(program.Call(c => Load("WallConfigs/2").LayoutSettings.OpenLayoutOnStartup));
            var version = AssemblyName.GetAssemblyName(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Administration.Service.exe")).Version;
            Assert.Equal(version.ToString(), program.Call(c => Stamp(c)));
        }

        [Fact]
        public void RegistryOperationsCreateSetRemoveAndDeleteTheKey()
        {
            var results = this.service.Program.Call(c =>
            {
                var admin = c.Resolve<IWallControlAdministrationService>();
                var registry = c.Resolve<IWallControlRegistryService>();
                var dto = new RegistryDto { Location = RegistryDto.RegistryLocations.Local, Key = "AdministrationServiceTests", ValueName = "Port", ValueKind = RegistryValueKind.String, Value = "4000" };
                string Read()
                {
                    using (var key = registry.OpenOrCreateKey(dto.Location, dto.Key))
                    {
                        return key.GetValue(dto.ValueName) as string ?? "none";
                    }
                }

                var created = admin.RegistryCreateKey(dto);
                admin.RegistrySetValue(dto);
                var written = Read();
                admin.RegistryRemoveValue(dto);
                return $"{created} {written} {Read()} {admin.RegistryDeleteKey(dto)} {admin.RegistryDeleteKey(dto)}";
            });

            Assert.Equal("True 4000 none True False", results);
        }

        // A rule is named after the application, port type, name and id; a path the installation does not know is a fault.
        [Fact]
        public void FirewallOpensAndClosesTheRuleAndFaultsOnAnUnknownPath()
        {
            var results = this.service.Program.Call(c =>
            {
                var admin = c.Resolve<IWallControlAdministrationService>();
                var telnet = new FirewallDto { Port = 23, PortType = "Telnet", Name = "Telnet", Id = "A8E896EE-14AC-4360-A8E9-B259990D02DE", Path = "Telnet" };
                var opened = $"{admin.FirewallOpenPort(telnet)} {admin.FirewallClosePort(telnet)} {admin.FirewallClosePort(telnet)}";
                try
                {
                    admin.FirewallOpenPort(new FirewallDto { Port = 80, PortType = "Web", Path = "Elsewhere" });
                    return opened;
                }
                catch (FaultException<AdministrationServiceFaultException> e)
                {
                    return opened + " / " + e.Detail.Message;
                }
            });

            Assert.Equal("True True False / Unhandled exception in FirewallOpenPort", results);
        }

        private static object Seed(string id)
        {
            using (var session = new DocumentStore { Database = "WallData" }.Initialize().OpenAsyncSession())
            {
                session.StoreAsync(new WallConfig { Id = id, LayoutSettings = new LayoutSettings { OpenLastLayoutOnStartup = 1 } }).Wait();
                session.SaveChangesAsync().Wait();
            }

            return null;
        }

        private static WallConfig Load(string id)
        {
            using (var session = new DocumentStore { Database = "WallData" }.Initialize().OpenAsyncSession())
            {
                return session.LoadAsync<WallConfig>(id).Result;
            }
        }

        private static object Stamp(IWindsorContainer container)
        {
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(container.Resolve<IMigrationHelper>().InstallKey))
            {
                return key?.GetValue("Version");
            }
        }

        public class WallConfig
        {
            public string Id { get; set; }

            public LayoutSettings LayoutSettings { get; set; }
        }

        public class LayoutSettings
        {
            public int? OpenLastLayoutOnStartup { get; set; }

            public string OpenLayoutOnStartup { get; set; }
        }
    }
}
