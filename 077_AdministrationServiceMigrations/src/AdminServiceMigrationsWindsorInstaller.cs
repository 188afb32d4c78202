/*
 * Configures a Castle Windsor installer for the migration service. RegisterComponents maps
 * IEnvironment straight to its wrapper. The overridden Transients list pairs service interfaces
 * with their implementations: top-level static migrations are paired with IStaticMigration, and
 * their individual steps with IMigrationPart.
 */
using System.Collections.Generic;
using Administration.Service.Migrations.Abstraction;
using Administration.Service.Migrations.Post;
using Administration.Service.Migrations.Pre;
using Administration.Service.Migrations.Pre.Parts;
using Administration.Service.Migrations.Pre.Parts.DDCT;
using Administration.Service.Migrations.Pre.Parts.TagsDatabase;
using Administration.Service.Migrations.Pre.Parts.X64;
using Core.Utility;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using SystemInterface;
using SystemWrapper;

namespace Administration.Service.Migrations
{
	public class AdminServiceMigrationsWindsorInstaller : BaseWindsorInstaller<AdminServiceMigrationsWindsorInstaller>
	{
		protected override void RegisterComponents(IWindsorContainer container)
		{
			container.Register(Component.For<IEnvironment>().ImplementedBy<EnvironmentWrap>());
		}

		/// <summary>
		/// The part entries line up by name with the child lists of the static migrations.
		/// X64Migration lists the three X64 parts, DdctMigration the five Ddct parts and
		/// TagsDatabaseMigration the single TagsDatabaseFileMove, each by the same string its
		/// MigrationName returns.
		/// </summary>
		protected override List<RegistrationPair> Transients { get; set; } =
			new List<RegistrationPair>
			{
				// Static
				new RegistrationPair(typeof(IStaticMigration), typeof(X64Migration)),
				new RegistrationPair(typeof(IStaticMigration), typeof(QuantPortMigration)),
				new RegistrationPair(typeof(IStaticMigration), typeof(DdctMigration)),
				new RegistrationPair(typeof(IStaticMigration), typeof(TagsDatabaseMigration)),
				new RegistrationPair(typeof(IStaticMigration), typeof(DbConfigRemoval)),
				new RegistrationPair(typeof(IStaticMigration), typeof(RemoveDisableGPUCEFConfigMigration)),
				new RegistrationPair(typeof(IStaticMigration), typeof(OpenLastLayoutSettingsConfigMigration)),

				// Migration 1.5
				new RegistrationPair(typeof(IMigrationPart), typeof(X64InstallKeyMigration)),
				new RegistrationPair(typeof(IMigrationPart), typeof(X64RunKeyMigration)),
				new RegistrationPair(typeof(IMigrationPart), typeof(X64SecurityMigration)),

				// Migration 1.6 phase 1
				new RegistrationPair(typeof(IMigrationPart), typeof(DdctChildWallImport)),
				new RegistrationPair(typeof(IMigrationPart), typeof(DdctRegistryCleanup)),
				new RegistrationPair(typeof(IMigrationPart), typeof(DdctRenameBlueprintWall)),
				new RegistrationPair(typeof(IMigrationPart), typeof(DdctRenameChildWall)),
				new RegistrationPair(typeof(IMigrationPart), typeof(DdctFileCleanup)),

				// Tags Database
				new RegistrationPair(typeof(IMigrationPart), typeof(TagsDatabaseFileMove))
			};

		protected override bool IncludePrivate { get; set; } = true;

		protected override bool IncludeSubNamespaces { get; set; } = true;
	}
}
