/*
 * Enumerates display languages with implicit values counted from 0 in declaration order, so Czech
 * is 0, English is 3 and Chinese_Mandarin is 18; inserting or reordering members changes those
 * numbers.
 */
namespace DisplayInfo
{
    /// <summary>
    /// Defines the display languages.
    /// </summary>
    public enum Language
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
        Chinese_Mandarin,
    }
}
