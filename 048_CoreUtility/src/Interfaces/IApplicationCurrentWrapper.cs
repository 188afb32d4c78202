/*
 * Exposes a single Shutdown call for the running application.
 */
using System.Windows;

namespace Core.Utility.Interfaces
{
    public interface IApplicationCurrentWrapper
    {
        void Shutdown();
    }
}
