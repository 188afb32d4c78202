using System.Windows;
using Core.Utility.Interfaces;

namespace Core.Utility
{
    public class ApplicationCurrentWrapper : IApplicationCurrentWrapper
    {
        public void Shutdown()
        {
            Application.Current?.Shutdown();
        }
    }
}
