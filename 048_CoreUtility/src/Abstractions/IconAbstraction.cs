/*
 * Produces and stores icons through the IconLib MultiIcon type. Each method builds a single icon
 * entry in Vista output format, from one of three sources: a file, a bitmap of a shell-extracted
 * icon, or a given icon that is then saved as an ICO file.
 */
using System.Drawing;
using System.Drawing.IconLib;
namespace Core.Utility.Abstractions
{
	public class IconAbstraction : IIconAbstraction
	{
		public Icon ExtractAssociatedIcon(string moduleFileName)
		{
			ValueGuard.ThrowIfNull(moduleFileName, nameof(moduleFileName));
			// The shell-extracted icon is disposed once it has been rebuilt, so only the returned
			// copy outlives the call.
			using (var extractedIcon = Icon.ExtractAssociatedIcon(moduleFileName))
			{
				return GetHighDefinitionIcon(extractedIcon);
			}
		}
		public Icon GetIconFromFile(string filePath)
		{
			var singleIcon = new MultiIcon().Add("extractedicon");
			singleIcon.CreateFrom(filePath, IconOutputFormat.Vista);
			return singleIcon.Icon;
		}
		private static Icon GetHighDefinitionIcon(Icon icon)
		{
			var singleIcon = new MultiIcon().Add("extractedicon");
			using (var bitmap = icon.ToBitmap())
			{
				singleIcon.CreateFrom(bitmap, IconOutputFormat.Vista);
			}
			return singleIcon.Icon;
		}

		public void SaveIconToFile(Icon icon, string filePath)
		{
			var multiIcon = new MultiIcon();
			var singleIcon = multiIcon.Add(System.Guid.NewGuid().ToString());
			singleIcon.CreateFrom(icon.ToBitmap(), IconOutputFormat.Vista);
			multiIcon.SelectedIndex = 0;
			multiIcon.Save(filePath, MultiIconFormat.ICO);
		}
	}
}
