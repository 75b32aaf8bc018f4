namespace Ralvenor.Std.Libraries.Providers.Registration.Model
{
    /// <summary>
    /// The user's address data sent with a registration request.
    /// </summary>
    public class RalvenorRegistrationData
    {
        public string Company { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Street { get; set; }
        public string Zipcode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string Phonenumber { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// The licence facts sent with a registration request.
    /// </summary>
    public class RalvenorLicenseData
    {
        public string LicensedForCompany { get; set; }
        public int MaxNofRegistrations { get; set; }
    }

    /// <summary>
    /// One registration request as the registration service receives it.
    /// </summary>
    public class RalvenorWebApiRequestData
    {
        public RalvenorRegistrationData RegistrationData { get; set; }
        public RalvenorLicenseData LicenseData { get; set; }
        public string RequestCode { get; set; }
        public string Language { get; set; }
        public string ApplicationToRegistrateName { get; set; }
        public string ApplicationToRegistrateGUID { get; set; }
        public int CodeGeneratorVersion { get; set; }
    }
}
