/*
 * A directory entry exposing its Guid and named property values as strings.
 */
namespace Security.Service.Ldap
{
    public interface IDirectoryEntry
    {
        string Guid { get; }

        string GetPropertyValue(string propertyName);
    }
}
