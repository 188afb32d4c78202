/*
 * Builds one import file that describes legacy child walls. Each top-level folder under
 * ProgramData other than Blueprint that holds both the server and machine config files becomes a
 * wall entry, with name, id and port taken from the server XML and screen bounds from the machine
 * topology. All entries are serialised into migration.xml in ProgramData, and that file is written
 * even when no wall qualifies.
 */
using Administration.Service.Migrations.Abstraction;
using Administration.Service.Migrations.Helpers.Interfaces;
using Core.Utility;
using DesktopServer.Core.Interface.Dto;
using NLog;
using Server.Domain.Models.Layouts.Legacy.Dependencies;
using System.Drawing;
using System.IO;
using System.IO.Abstractions;
using System.Linq;

namespace Administration.Service.Migrations.Pre.Parts.DDCT
{
    public class DdctChildWallImport : IMigrationPart
    {
        private readonly IFileSystem fileSystem;
        private readonly IMigrationHelper migrationHelper;
        private readonly IWallXmlConfigHandler wallXmlConfigHandler;
        private readonly IXmlSerialization xmlSerialiser;
        private readonly IContractSerialization contractSerialization;
        private readonly ILogger logger = LogManager.GetCurrentClassLogger();

        public DdctChildWallImport(IFileSystem fileSystem, IMigrationHelper migrationHelper, IWallXmlConfigHandler wallXmlConfigHandler,
            IXmlSerialization xmlSerialiser, IContractSerialization contractSerialization)
        {
            this.fileSystem = fileSystem;
            this.migrationHelper = migrationHelper;
            this.wallXmlConfigHandler = wallXmlConfigHandler;
            this.xmlSerialiser = xmlSerialiser;
            this.contractSerialization = contractSerialization;
        }

        public string MigrationName => "DdctChildWallImport";
        public bool Required() => true;

        public bool Migrate()
        {
            var dataDir = fileSystem.DirectoryInfo.FromDirectoryName(migrationHelper.ProgramData);
            var message = new MigrationDto() {Walls = new System.Collections.Generic.List<MigrationWallDto>()};
            
            // Only direct subfolders are scanned, and each one is treated as a possible child
            // wall.
            var allDirs = dataDir.GetDirectories().Where(x => x.Name != "Blueprint");
            foreach (var childWallDir in allDirs)
            {
                // The config name is used as a search pattern; FirstOrDefault gives null when the
                // folder lacks that file, and the wall is then skipped without logging.
                var serverConfig = childWallDir.GetFiles(migrationHelper.ServerConfigName).FirstOrDefault();
                if (serverConfig != null && serverConfig.Exists)
                {
                    var machineConfig = childWallDir.GetFiles(migrationHelper.MachineConfigName).FirstOrDefault();
                    if (machineConfig != null && machineConfig.Exists)
                    {
                        logger.Info($"Migrating child wall {childWallDir.Name}");
                        var topologyXml = fileSystem.File.ReadAllText(machineConfig.FullName);
                        var topology =
                            contractSerialization.Deserialize<ScreenTopologyLegacy>(topologyXml, null);

                        var xml = wallXmlConfigHandler.LoadXmlConfig(serverConfig.FullName);

                        // Position is the parent topology's offset plus the wall's own offset,
                        // while size comes from the wall's own bounds alone; for example, a parent
                        // offset X of 1920 and an own offset X of 100 give a left edge of 2020.
                        // Convert.ToInt32 rounds any fractional values instead of truncating them.
                        var wall = new MigrationWallDto()
                        {
                            Name = wallXmlConfigHandler.GetWallName(xml),
                            Id = wallXmlConfigHandler.GetWallId(xml),
                            Port = wallXmlConfigHandler.GetPortNumber(xml),
                            Bounds = new Rectangle(System.Convert.ToInt32(topology.ParentTopology.Offset.X + topology.Offset.X), System.Convert.ToInt32(topology.ParentTopology.Offset.Y + topology.Offset.Y),
                                System.Convert.ToInt32(topology.Bounds.Width), System.Convert.ToInt32(topology.Bounds.Height))
                        };

                        logger.Info($"Adding child wall to import file... ");
                        logger.Info($"   Name  : {wall.Name}, ");
                        logger.Info($"   Id    : {wall.Id},");
                        logger.Info($"   Port  : {wall.Port},");
                        logger.Info($"   Bounds: {wall.Bounds}");

                        message.Walls.Add(wall);
                    }
                }
            }

            var xmlMessage = xmlSerialiser.Serialize(message);

            // CreateText overwrites any existing migration.xml, so each run replaces the previous
            // import file instead of appending to it.
            using (var outFile = fileSystem.File.CreateText(Path.Combine(dataDir.FullName, "migration.xml")))
            {
                outFile.Write(xmlMessage);
                outFile.Flush();
            }

            // Always reports success; a read or parse error in any wall folder propagates and
            // stops the whole import before a new file is written.
            return true;
        }
    }
}
