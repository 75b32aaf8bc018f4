namespace MeldeVel.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MeldeVel.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string TxtApplicationTitle {
            get {
                return ResourceManager.GetString("TxtApplicationTitle", resourceCulture);
            }
        }
        
        public static string TxtCity {
            get {
                return ResourceManager.GetString("TxtCity", resourceCulture);
            }
        }
        
        public static string TxtCompany {
            get {
                return ResourceManager.GetString("TxtCompany", resourceCulture);
            }
        }
        
        public static string TxtCountry {
            get {
                return ResourceManager.GetString("TxtCountry", resourceCulture);
            }
        }
        
        public static string TxtCreateMail {
            get {
                return ResourceManager.GetString("TxtCreateMail", resourceCulture);
            }
        }
        
        public static string TxtDlgClose {
            get {
                return ResourceManager.GetString("TxtDlgClose", resourceCulture);
            }
        }
        
        public static string TxtDlgExDetailedErrorException {
            get {
                return ResourceManager.GetString("TxtDlgExDetailedErrorException", resourceCulture);
            }
        }
        
        public static string TxtDlgExErrorOccured {
            get {
                return ResourceManager.GetString("TxtDlgExErrorOccured", resourceCulture);
            }
        }
        
        public static string TxtDlgOK {
            get {
                return ResourceManager.GetString("TxtDlgOK", resourceCulture);
            }
        }
        
        public static string TxtDlgRegistrationDone {
            get {
                return ResourceManager.GetString("TxtDlgRegistrationDone", resourceCulture);
            }
        }
        
        public static string TxtDlgRegistrationIsRunning {
            get {
                return ResourceManager.GetString("TxtDlgRegistrationIsRunning", resourceCulture);
            }
        }
        
        public static string TxtErrorRegistrationFailed {
            get {
                return ResourceManager.GetString("TxtErrorRegistrationFailed", resourceCulture);
            }
        }
        
        public static string TxtFirstname {
            get {
                return ResourceManager.GetString("TxtFirstname", resourceCulture);
            }
        }
        
        public static string TxtHintRegistrationCode {
            get {
                return ResourceManager.GetString("TxtHintRegistrationCode", resourceCulture);
            }
        }
        
        public static string TxtLastname {
            get {
                return ResourceManager.GetString("TxtLastname", resourceCulture);
            }
        }
        
        public static string TxtMailAddress {
            get {
                return ResourceManager.GetString("TxtMailAddress", resourceCulture);
            }
        }
        
        public static string TxtMailRequestBodyCode {
            get {
                return ResourceManager.GetString("TxtMailRequestBodyCode", resourceCulture);
            }
        }
        
        public static string TxtMailRequestBodyNofLicenses {
            get {
                return ResourceManager.GetString("TxtMailRequestBodyNofLicenses", resourceCulture);
            }
        }
        
        public static string TxtMailRequestBodyVersion {
            get {
                return ResourceManager.GetString("TxtMailRequestBodyVersion", resourceCulture);
            }
        }
        
        public static string TxtMailRequestSubject {
            get {
                return ResourceManager.GetString("TxtMailRequestSubject", resourceCulture);
            }
        }
        
        public static string TxtNeedHelp {
            get {
                return ResourceManager.GetString("TxtNeedHelp", resourceCulture);
            }
        }
        
        public static string TxtNoCodeReceived {
            get {
                return ResourceManager.GetString("TxtNoCodeReceived", resourceCulture);
            }
        }
        
        public static string TxtNotValidNumber {
            get {
                return ResourceManager.GetString("TxtNotValidNumber", resourceCulture);
            }
        }
        
        public static string TxtPhoneNumber {
            get {
                return ResourceManager.GetString("TxtPhoneNumber", resourceCulture);
            }
        }
        
        public static string TxtRegistrationCode {
            get {
                return ResourceManager.GetString("TxtRegistrationCode", resourceCulture);
            }
        }
        
        public static string TxtRegistrationDoneStartingApp {
            get {
                return ResourceManager.GetString("TxtRegistrationDoneStartingApp", resourceCulture);
            }
        }
        
        public static string TxtRegistrationFailed {
            get {
                return ResourceManager.GetString("TxtRegistrationFailed", resourceCulture);
            }
        }
        
        public static string TxtRequiredField {
            get {
                return ResourceManager.GetString("TxtRequiredField", resourceCulture);
            }
        }
        
        public static string TxtRunRegistration {
            get {
                return ResourceManager.GetString("TxtRunRegistration", resourceCulture);
            }
        }
        
        public static string TxtStartInfoHint {
            get {
                return ResourceManager.GetString("TxtStartInfoHint", resourceCulture);
            }
        }
        
        public static string TxtStartInfoRegistrated {
            get {
                return ResourceManager.GetString("TxtStartInfoRegistrated", resourceCulture);
            }
        }
        
        public static string TxtStartInfoTitle {
            get {
                return ResourceManager.GetString("TxtStartInfoTitle", resourceCulture);
            }
        }
        
        public static string TxtStartInsertRegistrationCode {
            get {
                return ResourceManager.GetString("TxtStartInsertRegistrationCode", resourceCulture);
            }
        }
        
        public static string TxtStartRegistration {
            get {
                return ResourceManager.GetString("TxtStartRegistration", resourceCulture);
            }
        }
        
        public static string TxtStreet {
            get {
                return ResourceManager.GetString("TxtStreet", resourceCulture);
            }
        }
        
        public static string TxtSubmitConditions {
            get {
                return ResourceManager.GetString("TxtSubmitConditions", resourceCulture);
            }
        }
        
        public static string TxtTitleAddressRegistration {
            get {
                return ResourceManager.GetString("TxtTitleAddressRegistration", resourceCulture);
            }
        }
        
        public static string TxtTitleRegistrationCode {
            get {
                return ResourceManager.GetString("TxtTitleRegistrationCode", resourceCulture);
            }
        }
        
        public static string TxtTroubleshooting {
            get {
                return ResourceManager.GetString("TxtTroubleshooting", resourceCulture);
            }
        }
        
        public static string TxtTroubleshootingContactAddress {
            get {
                return ResourceManager.GetString("TxtTroubleshootingContactAddress", resourceCulture);
            }
        }
        
        public static string TxtTroubleshootingMainText {
            get {
                return ResourceManager.GetString("TxtTroubleshootingMainText", resourceCulture);
            }
        }
        
        public static string TxtTroubleshootingTitle {
            get {
                return ResourceManager.GetString("TxtTroubleshootingTitle", resourceCulture);
            }
        }
        
        public static string TxtRalvenorContactAddress {
            get {
                return ResourceManager.GetString("TxtRalvenorContactAddress", resourceCulture);
            }
        }
        
        public static string TxtZipcode {
            get {
                return ResourceManager.GetString("TxtZipcode", resourceCulture);
            }
        }
    }
}
