using System;

namespace Core.Infrastructure.File
{
	/// <summary>
	/// What <see cref="IFileUtility.FileInfo"/> reports about one file.
	/// </summary>
	public class FileInformation
	{
		public FileInformation(System.IO.FileInfo fileInfo)
		{
			this.FullName = fileInfo.FullName;
			this.Exists = fileInfo.Exists;
			this.Length = fileInfo.Exists ? fileInfo.Length : 0;
			this.LastWriteTime = fileInfo.Exists ? fileInfo.LastWriteTime : DateTime.MinValue;
		}

		public string FullName { get; }
		public bool Exists { get; }
		public long Length { get; }
		public DateTime LastWriteTime { get; }
	}
}
