/*
 * Bundles the DWM and User32 wrappers so callers reach both through one dependency.
 */
namespace Shared.Native.Services
{
    public interface INativeAPIService
    {
        IDWMAPIService DWMAPIService { get; }
        IUser32Service User32Service { get; }
    }
}
