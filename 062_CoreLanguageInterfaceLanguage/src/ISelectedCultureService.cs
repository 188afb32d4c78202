/*
 * Exposes a culture both by its name and as a CultureInfo.
 */
using System.Globalization;

namespace Core.Language.Interface.Language {
    public interface ISelectedCultureService {
        string GetCultureInfoName();
        CultureInfo GetCultureInfo();
    }
}
