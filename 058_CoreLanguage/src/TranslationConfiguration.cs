/*
 * Declares a settable set of translation settings (base and current culture, file location, debug
 * flag, logging format, default-text indicator and base-language display), plus a class
 * implementing it with plain auto-properties.
 */
using System.Globalization;

namespace Core.Language
{
	public interface ITranslationConfiguration
	{
		string BaseCulture { get; set; }
		CultureInfo CurrentCulture { get; set; }
		string TranslationLocation { get; set; }
		bool IsDebugEnabled { get; set; }
		string LoggingFormat { get; set; }
		string DefaultTextIndicator { get; set; }
		bool ShowBaseLanguage { get; set; }
	}
	public class TranslationConfiguration : ITranslationConfiguration
	{
		/// <summary>
		/// No defaults are assigned, so the culture and string settings start null and both flags
		/// start false.
		/// </summary>
		public CultureInfo CurrentCulture { get; set; }
		public string BaseCulture { get; set; }
		public bool IsDebugEnabled { get; set; }
		public string TranslationLocation { get; set; }
		public string LoggingFormat { get; set; }
		public string DefaultTextIndicator { get; set; }
		public bool ShowBaseLanguage { get; set; }
	}
}
