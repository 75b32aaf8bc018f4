/*
 * Text language codes; UNDEF has value 0, so it is the default.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum TextLanguageTypes
    {
        UNDEF = 0,
        EN = 1,
        DE = 2,
        FR = 3
    }
}
