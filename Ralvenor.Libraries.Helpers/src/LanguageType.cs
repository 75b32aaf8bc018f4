/*
 * Display languages; values 0-2, unlike TextLanguageTypes, which reserves 0.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum LanguageType
    {
        English = 0,
        German = 1,
        French = 2
    }
}
