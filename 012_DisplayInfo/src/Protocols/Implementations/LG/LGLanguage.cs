/*
 * LG language codes with implicit values from 0; they use the same names in the same order as
 * Language, so a member has the same number in both enums, and the two lists must be kept in step.
 */
using System.ComponentModel;

namespace DisplayInfo.Protocols.Implementations.LG
{
    [TypeConverter(typeof(LGEnumConverter))]
    public enum LGLanguage
    {
        Czech,
        Danish,
        German,
        English,
        Spanish_Europe,
        Greek,
        French,
        Italian,
        Dutch,
        Nowegian,
        Portuguese,
        Portuguese_Brazil,
        Russian,
        Finnish,
        Swedish,
        Korean,
        Chinese_Cantonese,
        Japanese,
        Chinese_Mandarin
    }
}
