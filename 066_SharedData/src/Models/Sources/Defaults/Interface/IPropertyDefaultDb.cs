namespace Shared.Data.Models.Sources.Defaults.Interface
{
    /// <summary>
    /// Marks a stored default value for one Property/Setting of a source.
    /// </summary>
    public interface IPropertyDefaultDb
    {
    }
}
