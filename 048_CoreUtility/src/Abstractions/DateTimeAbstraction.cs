/*
 * Formats the local time and date as text, either with the current culture or with a supplied one.
 * When culture-specific formatting throws, it falls back to the current-culture text.
 */
using System;
using System.Globalization;
using NLog;
using NLog.LayoutRenderers;
namespace Core.Utility.Abstractions
{
	public class DateTimeAbstraction : IDateTimeAbstraction
	{
		static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// The ':' characters in these custom patterns become the culture's time separator, and HH
		/// gives a 24-hour clock.
		/// </summary>
		public string CurrentTime => $"{DateTime.Now:HH:mm:ss}";
		public string CurrentDate => $"{DateTime.Now:dd:MM:yyyy}";

		public string GetCurrentTimeByCulture(CultureInfo culture)
		{
			try
			{
				var timestamp = DateTime.Now;
				return timestamp.ToString("HH:mm:ss", culture);
			}
			catch (Exception exception) when (exception is FormatException || exception is ArgumentOutOfRangeException)
			{
					Logger.Error("Failed to retrieve current time by culture");
					return CurrentTime;
			}
		}

		public string GetCurrentDateByCulture(CultureInfo culture)
		{
			try
			{
				var timestamp = DateTime.Now;
				// "d" is the culture's short date pattern, so its layout and separators vary by
				// culture.
				return timestamp.ToString("d", culture);
			}
			catch (Exception exception) when (exception is FormatException || exception is ArgumentOutOfRangeException)
			{
				Logger.Error("Failed to retrieve current date by culture");
				return CurrentDate;
			}
		}
	}
}
