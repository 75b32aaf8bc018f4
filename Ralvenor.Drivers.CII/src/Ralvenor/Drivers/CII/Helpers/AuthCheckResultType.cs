/*
 * Outcome of an authentication check, with a separate value for disabled authentication.
 */
namespace Ralvenor.Drivers.CII.Helpers
{
    public enum AuthCheckResultType
    {
        AuthDisabled = 0,
        CheckPassed = 1,
        CheckFailed = 2
    }
}
