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
    }
}
