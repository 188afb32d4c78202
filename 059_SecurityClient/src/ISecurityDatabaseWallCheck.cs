/*
 * Contract for a yes-or-no check on whether the security database holds any walls.
 */
namespace Security.Client
{
    public interface ISecurityDatabaseWallCheck
    {
        bool AreAnyWallsInSecurityDatabase();
    }
}
