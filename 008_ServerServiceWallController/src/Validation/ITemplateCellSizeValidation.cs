/*
 * Declares a single check of a window cell's width and height.
 */
namespace Server.Service.WallController.Validation
{
	public interface ITemplateCellSizeValidation
	{
		void ValidateWindowsCellSizeThrowOnMinErrors(double width, double height);
	}
}
