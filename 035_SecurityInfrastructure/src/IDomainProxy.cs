/*
 * Supplies a domain name as a plain string.
 */
namespace SecurityInfrastructure
{
    public interface IDomainProxy
    {
        string GetDomainName();
    }
}
