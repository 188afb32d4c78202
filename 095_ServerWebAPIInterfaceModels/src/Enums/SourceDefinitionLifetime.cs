/*
 * Permanent is 0 and therefore the default. InvalidRequestReason has codes that reject importing
 * Permanent definitions.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum SourceDefinitionLifetime
    {
        Permanent,
        DeleteOnLastWindowClose,
        Transient
    }
}
