/*
 * Kinds of value a source property can hold, from scalars such as Bool and Int to composite kinds
 * such as Rectangle and Cropping. Bool is 0.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum SourcePropertyValueType
    {
        Bool,
        Int,
        String,
        Size,
        Rectangle,
        Cropping,
        Enum,
        Icon,
        Range,
        TwoState,
        Authentication,
        Password,
        Colour,
        Encryption
    }
}
