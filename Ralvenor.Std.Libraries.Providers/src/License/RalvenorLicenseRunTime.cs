/*
 * Gives a component licensing scheme a run-time license that wraps a stored RalvenorLicenseValue
 * and takes its key from that value's Guid. It also holds the trial notice texts as constants and
 * picks the expiry message for a count of remaining days.
 */
using App.Strings;
using System;

// LICENSE RUN TIME
namespace Ralvenor.Std.Libraries.Providers.License
{
    public class RalvenorLicenseRunTime : System.ComponentModel.License
    {
        #region Constants
        public const string RuntimeLicenseValueName = "RunTime";
        #endregion

        #region Global members
        public const string ExpiredText = "This trial license is expired! Contact us for a valid license!";
        public const string LicenseText = "This is a fully featured trial version.\nNo features have been disabled. The only limitation is that the application will expire after 30 days.\nAfter this time you have to purchase a valid license from Example Software Ltd.";
        /// <summary>
        /// LicenseText fixes the trial period at 30 days, while this variant leaves it as {0} for
        /// the caller to fill with string.Format.
        /// </summary>
        public const string LicenseTextVar = "This is a fully featured trial version.\nNo features have been disabled. The only limitation is that the application will expire after {0} days.\nAfter this time you have to purchase a valid license from Example Software Ltd.";
        /// <summary>
        /// Above 1 the count is formatted into GetText84, so 5 gives that text with 5; exactly 1
        /// uses GetText85; 0 or any negative count falls through to GetText86.
        /// </summary>
        public static string WillExpireText(int remainingValue)
        {
            if (remainingValue > 1)
                return string.Format(StringTable.GetText84(), remainingValue);
            if (remainingValue == 1)
                return string.Format(StringTable.GetText85());
            return string.Format(StringTable.GetText86());
        }
        #endregion

        #region Private fields
        private RalvenorLicenseValue _licenseValue;
        private bool _disposed = false;
        #endregion

        #region Properties
        public RalvenorLicenseValue LicenseValue
        {
            get
            {
                return _licenseValue;
            }
        }
        #endregion

        #region Constructors 
        /// <summary>
        /// A null value is refused, and the field has no setter, so LicenseValue and LicenseKey
        /// never meet a null _licenseValue.
        /// </summary>
        public RalvenorLicenseRunTime(RalvenorLicenseValue licenseValue)
        {
            if (licenseValue == null)
             throw new System.NullReferenceException(StringTable.GetText0());
            _licenseValue = licenseValue;
        }
        #endregion;

        #region Public members
        public override string LicenseKey
        {
            get
            { 
                return _licenseValue.Guid;
           }
        }

#region IDisposable interface implementation
        /// <summary>
        /// Only sets the flag, so later calls return at once and nothing is released.
        /// </summary>
        protected virtual void Dispose(bool disposing) 
        {
            if (_disposed)
                return;
            _disposed = true;
        }

        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
#endregion
#endregion
    }
}
