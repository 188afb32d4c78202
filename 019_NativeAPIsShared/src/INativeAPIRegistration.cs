using Castle.MicroKernel;

namespace NativeAPIs.Shared
{
    /// <summary>
    /// A native API's registration, exported to the server by MEF: it registers the API's classes in the server's kernel.
    /// </summary>
    public interface INativeAPIRegistration
    {
        void Initialize(IKernel container);
    }
}
