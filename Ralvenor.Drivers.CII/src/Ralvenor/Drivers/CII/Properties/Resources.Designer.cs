using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Ralvenor.Drivers.CII.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [DebuggerNonUserCode]
    public class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new ResourceManager("Ralvenor.Drivers.CII.Properties.Resources", typeof(Ralvenor.Drivers.CII.Properties.Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string TxtErrorLicenseExpired => ResourceManager.GetString("TxtErrorLicenseExpired", resourceCulture);

        public static string TxtErrorLicManagerNoLicenseFound => ResourceManager.GetString("TxtErrorLicManagerNoLicenseFound", resourceCulture);

        public static string TxtErrorNoDriverLicenseFound => ResourceManager.GetString("TxtErrorNoDriverLicenseFound", resourceCulture);

        public static string TxtLicenseWithRalvenorInterfacesOnly => ResourceManager.GetString("TxtLicenseWithRalvenorInterfacesOnly", resourceCulture);

        public static string TxtCheckCrcIdentifier => ResourceManager.GetString("TxtCheckCrcIdentifier", resourceCulture);

        public static string TxtCheckFcsIdentifier => ResourceManager.GetString("TxtCheckFcsIdentifier", resourceCulture);

        public static string TxtChecksumInvalid => ResourceManager.GetString("TxtChecksumInvalid", resourceCulture);

        public static string TxtComPortNotFound => ResourceManager.GetString("TxtComPortNotFound", resourceCulture);

        public static string TxtComPortPerfix => ResourceManager.GetString("TxtComPortPerfix", resourceCulture);

        public static string TxtDestAddress => ResourceManager.GetString("TxtDestAddress", resourceCulture);

        public static string TxtErrorLicWU => ResourceManager.GetString("TxtErrorLicWU", resourceCulture);

        public static string TxtExceptionFrameClassDoesNotSupportRawData => ResourceManager.GetString("TxtExceptionFrameClassDoesNotSupportRawData", resourceCulture);

        public static string TxtExceptionFrameTypeNotImplemnted => ResourceManager.GetString("TxtExceptionFrameTypeNotImplemnted", resourceCulture);

        public static string TxtFFCauseNotSynchronous => ResourceManager.GetString("TxtFFCauseNotSynchronous", resourceCulture);

        public static string TxtFrameEndWithIdentifier => ResourceManager.GetString("TxtFrameEndWithIdentifier", resourceCulture);

        public static string TxtFrameLengthTooSmall => ResourceManager.GetString("TxtFrameLengthTooSmall", resourceCulture);

        public static string TxtFrameStartWithIdentifier => ResourceManager.GetString("TxtFrameStartWithIdentifier", resourceCulture);

        public static string TxtHdlcFcsReceived => ResourceManager.GetString("TxtHdlcFcsReceived", resourceCulture);

        public static string TxtInfoForLogControlBytes => ResourceManager.GetString("TxtInfoForLogControlBytes", resourceCulture);

        public static string TxtInfoForLogFrameContent => ResourceManager.GetString("TxtInfoForLogFrameContent", resourceCulture);

        public static string TxtInfoLicEnduser => ResourceManager.GetString("TxtInfoLicEnduser", resourceCulture);

        public static string TxtPleaseInitializeType => ResourceManager.GetString("TxtPleaseInitializeType", resourceCulture);

        public static string TxtSaAdvancedFormat => ResourceManager.GetString("TxtSaAdvancedFormat", resourceCulture);

        public static string TxtSaExtendedFormat => ResourceManager.GetString("TxtSaExtendedFormat", resourceCulture);

        public static string TxtSaShortFormat => ResourceManager.GetString("TxtSaShortFormat", resourceCulture);

        public static string TxtSrcAddress => ResourceManager.GetString("TxtSrcAddress", resourceCulture);

        public static string UsbBroadSend => ResourceManager.GetString("UsbBroadSend", resourceCulture);

        public static string UsbBroadSendWB24B48 => ResourceManager.GetString("UsbBroadSendWB24B48", resourceCulture);
    }
}
