/*
 * Values are distinct powers of two, so options can be combined bitwise.
 */
namespace LawOA.Core
{
    public enum SpellOptions { FirstLetterOnly = 1, TranslateUnknowWordToInterrogation = 2, EnableUnicodeLetter = 4, UCase = 8 }
}
