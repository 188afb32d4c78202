/*
 * Implemented explicitly by MainWindow; the bootstrapper sets DataContext to the view model
 * through it.
 */
namespace Security.Client.AdministrationClient
{
	/// <summary>
	/// Interface to allow injection of the MainWindow into the security client bootstrapper whilst avoiding reference to partial classes
	/// </summary>
	public interface IMainWindow
	{
		object DataContext
		{
			get; 
			set;
		}

		void Show();
	}
}
