namespace Client.Shell.Services
{
    using System.Threading.Tasks;
    using Client.Domain.Sources.Interfaces;
    using Client.ServiceReference;

    /// <summary>Service to handle the logic for deleting a source.</summary>
    public interface IDeleteSourceHelper
    {
        /// <summary>Deletes the source definition specified.</summary>
        /// <param name="serviceProxy">The service proxy.</param>
        /// <param name="sourceDefinition">The source to delete.</param>
        Task DeleteSource(
            IServiceProxy serviceProxy,
            ISourceDefinition sourceDefinition);
    }
}
