namespace SecurityInfrastructure.Operations
{
    public interface IUrmRegistryStatusOperations
    {
        void Enable();
        void Disable();
    }
}
