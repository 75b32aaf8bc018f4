/*
 * Selects EncryptionHelper's key source; Undef has none and makes it throw.
 */
namespace Ralvenor.Libraries.Helpers
{
    public enum EcryptionTargetType
    {
        Undef = 0,
        ConnectionStringPassword = 1,
        UnlockKeyPassword = 2
    }
}
