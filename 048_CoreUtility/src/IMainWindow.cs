/*
 * Minimal window contract: a data context, showing and activating.
 */
namespace Core.Utility
{
	public interface IMainWindow
	{
		object DataContext { get; set; }
		void Show();
		bool Activate();
	}
}
