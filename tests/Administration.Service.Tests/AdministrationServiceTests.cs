using System.Data.SQLite;
using System.IO;
using System.Linq;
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
        private const string Run32Key = @"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Run";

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
        // OpenLayoutOnStartup in the document store) and stamps that version; the second finds nothing left to do. Other programs'
        // autostart entries stay in the 32bit run key.
        [Fact]
        public void UpgradeMigratesTheDocumentStoreOnceAndStampsTheProgramVersion()
        {
            var program = this.service.Program;
            program.Call(c => { c.Resolve<IMigrationService>().RemoveVersionStamp(); return Seed("WallConfigs/1"); });
            program.Call(c => { using (var run = Run32(c, true)) { run.SetValue("OtherProgram", "other.exe"); } return null; });

            Assert.Equal(0, program.Run(out _, "upgrade"));
            program.Call(c => Seed("WallConfigs/2"));
            Assert.Equal(0, program.Run(out _, "upgrade"));

            Assert.Equal("Last", program.Call(c => Load("WallConfigs/1").LayoutSettings.OpenLayoutOnStartup));
            Assert.Null(program.Call(c => Load("WallConfigs/2").LayoutSettings.OpenLayoutOnStartup));
            var version = AssemblyName.GetAssemblyName(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Administration.Service.exe")).Version;
            Assert.Equal(version.ToString(), program.Call(c => Stamp(c)));
            Assert.Equal("other.exe", program.Call(c => { using (var run = Run32(c, false)) { return run?.GetValue("OtherProgram"); } }));
        }

        // Upgrading an installation from before 1.8 (its registry naming a database file that is gone) migrates the Tags database
        // that versions before 1.9.1 left in the wall's program data folder: the table keeps its name and value columns alone,
        // and the wall's and the server's registry keys name the file.
        [Fact]
        public void UpgradeMigratesAPre191TagsDatabaseAndNamesItInTheRegistry()
        {
            var program = this.service.Program;
            var database = (string)program.Call(c => SeedTagsDatabase(c));
            try
            {
                Assert.Equal(0, program.Run(out _, "upgrade"));
                Assert.Equal("SourceTag.db SourceTag.db NAME,VALUE", program.Call(c => TagsDatabaseMigrated(c)));
            }
            finally
            {
                File.Delete(database);
                if (!Directory.EnumerateFileSystemEntries(Path.GetDirectoryName(database)).Any())
                {
                    Directory.Delete(Path.GetDirectoryName(database));
                }
            }
        }

        // Upgrading an installation from before 1.5 moves the walls and the autostart entries that were backed up under the install and
        // run keys (an entry's name loses its spaces), and turns a 32bit child wall's entry in the 32bit run key into one that starts its master wall.
        [Fact]
        public void UpgradeFromBefore15MovesTheBackedUpWallsAndAutostartEntries()
        {
            var program = this.service.Program;
            program.Call(c => SeedBackedUpWalls(c));

            Assert.Equal(0, program.Run(out _, "upgrade"));
            Assert.Equal("True True gone", program.Call(c => AutostartEntries(c)));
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

        private static object SeedTagsDatabase(IWindsorContainer container)
        {
            var helper = container.Resolve<IMigrationHelper>();
            using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).CreateSubKey(helper.InstallKey))
            {
                key.SetValue("Version", "1.7.0");
                using (var tags = key.CreateSubKey(@"Wall\TagsDatabase"))
                {
                    tags.SetValue("BackupPath", helper.ProgramData + @"\SourceTag.db");
                }
            }

            var database = Path.Combine(helper.ProgramData, "Wall", "SourceTag.db");
            Directory.CreateDirectory(Path.GetDirectoryName(database));
            using (var connection = new SQLiteConnection($"Data Source={database}"))
            using (var command = new SQLiteCommand("CREATE TABLE TAGS (NAME TEXT, VALUE BLOB, WID INTEGER, VERSION INTEGER); INSERT INTO TAGS VALUES ('Input', x'01', 1, 1);", connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }

            return database;
        }

        private static object TagsDatabaseMigrated(IWindsorContainer container)
        {
            var helper = container.Resolve<IMigrationHelper>();
            string Name(string part)
            {
                using (var key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey($@"{helper.InstallKey}\{part}\TagsDatabase"))
                {
                    return key?.GetValue("DBName") as string ?? "none";
                }
            }

            using (var connection = new SQLiteConnection($"Data Source={Path.Combine(helper.ProgramData, "Wall", "SourceTag.db")}"))
            using (var command = new SQLiteCommand("SELECT group_concat(name) FROM pragma_table_info('TAGS')", connection))
            {
                connection.Open();
                return $"{Name("Wall")} {Name("Server")} {command.ExecuteScalar()}";
            }
        }

        private static object SeedBackedUpWalls(IWindsorContainer container)
        {
            var helper = container.Resolve<IMigrationHelper>();
            var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            machine.DeleteSubKeyTree(helper.InstallKey, false);

            // Mono's registry names subkeys in lower case, so the walls' keys are named so here.
            using (var key = machine.CreateSubKey(helper.InstallKey))
            {
                key.SetValue("Version", "1.4.0");
                foreach (var wall in new[] { "master", "child" })
                {
                    using (var wallKey = key.CreateSubKey(@"backup\" + wall))
                    {
                        wallKey.SetValue("WallName", wall == "master" ? "Main" : helper.OemName + " Child Wall");
                        wallKey.SetValue("IsMasterWall", wall == "master" ? 1 : 0);
                        wallKey.SetValue("QuantPort", 8090);
                    }
                }
            }

            using (var run = machine.CreateSubKey(helper.RunKey + @"\backup"))
            using (var run32 = machine.CreateSubKey(Run32Key))
            {
                run.SetValue("Main Wall", helper.InstalledExe);
                run32.SetValue(helper.OemName + " Child Wall", helper.InstalledExe);
            }

            return null;
        }

        private static object AutostartEntries(IWindsorContainer container)
        {
            var helper = container.Resolve<IMigrationHelper>();
            var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            using (var run = machine.OpenSubKey(helper.RunKey))
            using (var run32 = machine.OpenSubKey(Run32Key))
            {
                return $"{run?.GetValue("MainWall") as string == helper.InstalledExe} {(run32?.GetValue("WallId_master") as string)?.EndsWith(" -i master")} {run32?.GetValue(helper.OemName + " Child Wall") ?? "gone"}";
            }
        }

        private static RegistryKey Run32(IWindsorContainer container, bool create)
        {
            var machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            var runKey = container.Resolve<IMigrationHelper>().RunKey;
            return create ? machine.CreateSubKey(runKey) : machine.OpenSubKey(runKey);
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
