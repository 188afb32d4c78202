/*
 * Carries a process together with its arguments, file path, window title and an icon stored as
 * Base64 text. The file name and an Icon are derived from these on each read.
 */
using System;
using System.Drawing;
using System.IO;
namespace Core.Utility.Abstractions
{
	public class ProcessInformation : IProcessInformation
	{
		public IProcessAbstraction Process { get; set; }
		public string CommandLineArguments { get; set; }
		public string ApplicationIconBase64 { get; set; }
		public Icon ApplicationIcon
		{
			get
			{
				if (!string.IsNullOrEmpty(ApplicationIconBase64))
				{
					// Only failures of the Icon constructor yield null here, and each read builds
					// a new Icon.
					using (var stream = new MemoryStream(Convert.FromBase64String(ApplicationIconBase64)))
					{
						try
						{
							return new Icon(stream);
						}
						catch (Exception)
						{
							return null;
						}
					}
				}

				return null;
			}
		}
		public string Filename
		{
			get
			{
				try
				{
					return Path.GetFileName(Filepath);
				}
				catch (ArgumentException)
				{
					return null;
				}
			}
		}
		public string Filepath { get; set; }
		public string WindowTitle { get; set; }
	}
}
