/*
 * Keys for language settings, valued 0 to 5 in declaration order.
 */
namespace Core.Utility
{
	public enum Language
	{
		BaseCulture, ShowBaseCulture, LoggingEnabled, DefaultTextIndicator, LoggingFormat, LanguageLocation
	}
}
