/*
 * Declares interfaces that hide path handling, the current time and date as text, and DNS lookup
 * behind replaceable seams. PathUtilityWrapper, DateTimeAbstraction and DnsAbstraction in this
 * document implement them by delegating to Path, DateTime.Now and Dns.
 */
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net;
using System.Net.Http;
using Core.Utility.Attributes;
using Core.Utility.Models;
using Diagnostics.Logging;
using NLog;
namespace Core.Utility.Abstractions
{
	public interface IPath
	{
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Uses IO.Path API naming convention.")]
		string GetDirectoryNameFromPath(string path);
		[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Uses IO.Path API naming convention.")]
		string GetFileName(string path);
		[SuppressMessage("Style", "HAA0302:Display class allocation to capture closure", Justification = "Acceptable allocation")]
		string Combine(string string1, string string2, string string3);
		string Combine(string string1, string string2);
	}
    public interface IDateTimeAbstraction
    {
        /// <summary>
        /// In DateTimeAbstraction each read samples DateTime.Now afresh, so reading CurrentTime and
        /// then CurrentDate can straddle midnight.
        /// </summary>
        string CurrentTime { get; }
        string CurrentDate { get; }
        string GetCurrentTimeByCulture(CultureInfo culture);
        string GetCurrentDateByCulture(CultureInfo culture);
    }
	public interface IDnsAbstraction
	{
		IPHostEntry GetHostEntry(string hostNameOrAddress);
	}
}
