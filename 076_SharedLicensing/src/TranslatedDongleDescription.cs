/*
 * Turns a DongleType into display text through the ITranslate application lookup, with one
 * translation key per known type and a shared key for every other type. The enum's description
 * text is passed as the second argument for all types except GreenDongle and Demo, which pass
 * fixed colour words.
 */
using Shared.Licensing.Interface;
using Core.Language.Interface.Language;
using Core.Utility.Extensions;

namespace Shared.Licensing
{
    public class TranslatedDongleDescription : ITranslatedDongleDescription
    {
        private readonly ITranslate language;

        public TranslatedDongleDescription(ITranslate language)
        {
            this.language = language;
        }

        public string GetDongleType(DongleType licenseType, bool isServerOnly = false)
        {
            // The suffix is built before the switch but appended only for the six product types
            // below; GreenDongle, Demo and unrecognised types never get it. For example,
            // HealthSuite with isServerOnly true gives the 0034 text, a space, then the 0054 text.
            var serverOnly = isServerOnly ? $" {language.Application("0054", "S")}" : string.Empty;

            switch (licenseType)
            {
                case DongleType.GreenDongle:
                    return language.Application("0044", "GREEN");

                case DongleType.Demo:
                    return language.Application("0045", "RED");

                case DongleType.HealthSuiteEvaluation:
                    return language.Application("0033", licenseType.GetDescription()) + serverOnly;

                case DongleType.HealthSuite:
                    return language.Application("0034", licenseType.GetDescription()) + serverOnly;

                case DongleType.ZentevikHealthSuite:
                    return language.Application("0041", licenseType.GetDescription()) + serverOnly;

                case DongleType.BlueApex:
                    return language.Application("0042", licenseType.GetDescription()) + serverOnly;

                case DongleType.Insight:
                    return language.Application("0043", licenseType.GetDescription()) + serverOnly;

                case DongleType.MasterDemoBeta:
                    return language.Application("0053", licenseType.GetDescription()) + serverOnly;

                default:
                    return language.Application("0049", licenseType.GetDescription());
            }
        }
    }
}
