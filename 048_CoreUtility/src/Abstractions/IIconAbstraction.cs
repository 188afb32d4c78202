/*
 * Contract for extracting, loading and saving icons by file path.
 */
using System.Drawing;
namespace Core.Utility.Abstractions
{
	public interface IIconAbstraction
	{
		Icon ExtractAssociatedIcon(string moduleFileName);
		Icon GetIconFromFile(string filePath);
		void SaveIconToFile(Icon icon, string filePath);
	}
}
