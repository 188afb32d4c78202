/*
 * One migration step: Required reports whether it applies, Migrate runs it and returns success.
 */
namespace Administration.Service.Migrations.Abstraction
{
    public interface IMigrationPart
    {
        string MigrationName { get; }

        bool Migrate();

        bool Required();
    }
}
