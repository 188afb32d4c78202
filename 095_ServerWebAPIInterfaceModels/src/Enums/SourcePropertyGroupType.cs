/*
 * Groups that a source property can belong to. Instance is 0 and the default.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum SourcePropertyGroupType
    {
        Instance,
        Input,
        Source,
        Presets
    }
}
