/*
 * Gets and sets the configuration file in use and sets a root directory location.
 */
namespace Core.Utility.Services
{
    public interface ICustomConfigurationHelper
    {
        string GetConfigurationFile();
        void SetConfigurationFile(string configurationFile);
        void SetRootDirectory(string location);
    }
}
