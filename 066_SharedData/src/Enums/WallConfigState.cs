/*
 * Configuration status of a wall; Valid is 0 and so the default.
 */
namespace Shared.Data.Enums
{
    public enum WallConfigState
    {
        Valid,
        Warning,
        Error,
        Unknown,
        BlueprintWall,
        NoConfiguration,
        DifferentFromServerL5X,
    }
}
