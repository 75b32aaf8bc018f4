/*
 * Checks three helpers: the EncryptionHelper round trip and its refusals, MQTT topic matching with
 * + and # wildcards through IsEqualToSubscribedTopic, and whether RegistrationToolStartArguments
 * survives being passed as one quoted command-line JSON argument. The tests share no state.
 */
using System;
using Ralvenor.AppStartArguments.Model;
using Ralvenor.Libraries.Helpers;
using StringLookup;
using Xunit;

namespace Ralvenor.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void EncryptedStringDecryptsBackAndUnmarkedStringIsRefused()
        {
            string encrypted = EncryptionHelper.EncryptString("secret text", EcryptionTargetType.UnlockKeyPassword);

            // IsEncryptedString recognises output of EncryptString, so callers can tell encrypted
            // values from plain ones.
            Assert.True(EncryptionHelper.IsEncryptedString(encrypted));
            // The target type changes the output, so a value encrypted for one purpose differs
            // from the same text encrypted for another.
            Assert.NotEqual(encrypted, EncryptionHelper.EncryptString("secret text", EcryptionTargetType.ConnectionStringPassword));
            Assert.Equal("secret text", EncryptionHelper.DecryptString(encrypted, EcryptionTargetType.UnlockKeyPassword));
            // Cutting the string at its first semicolon leaves a value that DecryptString refuses
            // with ApplicationException.
            Assert.Throws<ApplicationException>(() => EncryptionHelper.DecryptString(encrypted.Split(';')[0], EcryptionTargetType.UnlockKeyPassword));
            // The Undef target type is refused even for encryption.
            Assert.Throws<ApplicationException>(() => EncryptionHelper.EncryptString("x", EcryptionTargetType.Undef));
        }

        /// <summary>
        /// Taken case by case, matching ignores case, + matches exactly one level, # matches any
        /// number of remaining levels, even "/#/#", and without wildcards the level counts must
        /// agree.
        /// </summary>
        [Theory]
        [InlineData("/Test/A/B", "/test/a/b", true)]
        [InlineData("/Test/AB/C", "/test/+/c", true)]
        [InlineData("/Test/AB/C", "/test/#", true)]
        [InlineData("/Test/AB/C", "/test/ab/#", true)]
        [InlineData("/Test/AB/C/D", "/test/+/c/#", true)]
        [InlineData("/Test/AB/C/D/E", "/test/#", true)]
        [InlineData("/Test/AB/C", "/test/#/#", true)]
        [InlineData("/Test/AB/C", "/test/ab/d", false)]
        [InlineData("/Test/AB", "/test/ab/c", false)]
        [InlineData("/Test/AB/C", "/test/ab", false)]
        [InlineData("/Test/AB/C", "/test/+/+/d/#", false)]
        public void MqttTopicsMatchSubscriptionsWithWildcards(string received, string subscribed, bool matches)
        {
            Assert.Equal(matches, received.IsEqualToSubscribedTopic(subscribed));
        }

        [Fact]
        public void RegistrationToolArgumentsTravelAsOneQuotedJsonArgument()
        {
            // The application name contains double-quote characters, so the JSON holds content
            // that must be escaped before it can sit inside a quoted argument.
            var args = new RegistrationToolStartArguments
            {
                ApplicationName = "CII Terminal \"x\"",
                ApplicationGuid = "0F1E2D3C-0000-4000-8000-000000000001",
                MaxNumberOfRegistrations = 3,
                CompanyName = "Meter Works",
                RegistrationFilesDirectory = @"C:\Data\Registration",
                ApplicationToLaunchAfterRegistration = @"C:\Program\Ralvenor.CIITerminal.exe"
            };
            // The test uses the strings from GetCachedString0 and GetCachedString1 as the wrapping
            // quote and its escaped form inside the JSON.
            string quote = LazyStringTable.GetCachedString0();
            string escaped = LazyStringTable.GetCachedString1();

            // what AppLauncher passes, and what the started program's argument list gives back
            string argument = quote + args.GetDataAsJson() + quote;
            // Strips one quote from each end, as the started program's argument list would.
            string inner = argument.Substring(quote.Length, argument.Length - 2 * quote.Length);
            // Once every escaped form is removed, no bare quote is left inside, so the wrapper
            // cannot end early.
            Assert.DoesNotContain(quote, inner.Replace(escaped, string.Empty));
            var loaded = new RegistrationToolStartArguments();
            // Escaped forms are turned back into quotes before LoadFromJsonData parses the JSON.
            loaded.LoadFromJsonData(inner.Replace(escaped, quote));

            Assert.Equal(args.ApplicationName, loaded.ApplicationName);
            Assert.Equal(args.ApplicationGuid, loaded.ApplicationGuid);
            Assert.Equal(3, loaded.MaxNumberOfRegistrations);
            Assert.Equal(args.RegistrationFilesDirectory, loaded.RegistrationFilesDirectory);
            Assert.Equal(args.ApplicationToLaunchAfterRegistration, loaded.ApplicationToLaunchAfterRegistration);
            // RegistrationProcessVersion is never set, so this shows its default value survives
            // the round trip.
            Assert.Equal(args.RegistrationProcessVersion, loaded.RegistrationProcessVersion);
        }
    }
}
