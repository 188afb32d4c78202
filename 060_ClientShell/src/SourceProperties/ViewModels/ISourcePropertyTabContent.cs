/*
 * Common base for source property tab contents, giving each tab its displayed title.
 */
namespace Client.Shell.SourceProperties.ViewModels
{
    public interface ISourcePropertyTabContent
    {
        string Title { get; }
    }
}
