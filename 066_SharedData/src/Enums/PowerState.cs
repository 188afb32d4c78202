namespace Shared.Data.Enums
{
    public enum PowerState
    {
        Mixed = 0,
        Off = 1,
        On = 2
    }
}
