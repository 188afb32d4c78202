/*
 * Chooses which layout opens at startup; LayoutSettings pairs it with layout ids.
 */
namespace Shared.Data.Enums
{
    public enum LayoutOnStartup
    {
        None,
        Last,
        Specified
    }
}
