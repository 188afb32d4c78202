/*
 * Contract with a single parameterless, void initialisation step for the security admin client.
 */
namespace Security.Client
{
    public interface ISecurityAdminClientInitialisation
    {
        void Initialise();
    }
}
