/*
 * Orders strings through shlwapi's StrCmpLogicalW, so numeric runs compare by value and "file2"
 * precedes "file10"; null compares as empty.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
namespace Core.Utility.Comparers
{
	public class NaturalSort : IComparer<string>
	{
		[DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
		private static extern int StrCmpLogicalW(string x, string y);

		public int Compare(string x, string y)
		{
			return StrCmpLogicalW(x ?? string.Empty, y ?? string.Empty);
		}
	}
}
