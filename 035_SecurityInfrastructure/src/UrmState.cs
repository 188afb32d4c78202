/*
 * Three states; NotSet comes first, so it is the enum's default value.
 */
namespace SecurityInfrastructure
{
    public enum UrmState
    {
        NotSet,
        Enabled,
        Disabled
    }
}
