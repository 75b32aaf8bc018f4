/*
 * Holds the address form's fields as observable properties, and Set raises a change notice
 * whenever a value differs. IsAddressFormCompleted is recomputed only when Email or
 * TermsOfConditionsChecked is set. It becomes true only when the terms box is checked and the
 * email passes CheckEmailAddress. Reset empties the text fields, and clearing Email last
 * recomputes completion to false.
 */
using GalaSoft.MvvmLight;
using System.Net.Mail;
using MeldeVel.Model.Interfaces;

namespace MeldeVel.Model
{
    public class AddressDataModel : ObservableObject, IDataModel
    {
        private string _Company;
        private string _Firstname;
        private string _Lastname;
        private string _Street;
        private string _Zipcode;
        private string _City;
        private string _Country;
        private string _Phonenumber;
        private string _Email = string.Empty;
        private bool _IsCompanyReadonly;
        private bool _TermsOfConditionsChecked;
        private bool _IsAddressFormCompleted;

        public string Company
        {
            get { return _Company; }
            set { Set(() => Company, ref _Company, value); }
        }

        public string Firstname
        {
            get { return _Firstname; }
            set { Set(() => Firstname, ref _Firstname, value); }
        }

        public string Lastname
        {
            get { return _Lastname; }
            set { Set(() => Lastname, ref _Lastname, value); }
        }

        public string Street
        {
            get { return _Street; }
            set { Set(() => Street, ref _Street, value); }
        }

        public string Zipcode
        {
            get { return _Zipcode; }
            set { Set(() => Zipcode, ref _Zipcode, value); }
        }

        public string City
        {
            get { return _City; }
            set { Set(() => City, ref _City, value); }
        }

        public string Country
        {
            get { return _Country; }
            set { Set(() => Country, ref _Country, value); }
        }

        public string Phonenumber
        {
            get { return _Phonenumber; }
            set { Set(() => Phonenumber, ref _Phonenumber, value); }
        }

        public string Email
        {
            get { return _Email; }
            // Completion is recomputed on every set. Changes to the other text fields do not
            // affect it.
            set { Set(() => Email, ref _Email, value); IsAddressFormCompleted = CheckCompletion(); }
        }

        public bool IsCompanyReadonly
        {
            get { return _IsCompanyReadonly; }
            set { Set(() => IsCompanyReadonly, ref _IsCompanyReadonly, value); }
        }

        public bool TermsOfConditionsChecked
        {
            get { return _TermsOfConditionsChecked; }
            set
            {
                Set(() => TermsOfConditionsChecked, ref _TermsOfConditionsChecked, value);
                IsAddressFormCompleted = CheckCompletion();
            }
        }

        public bool IsAddressFormCompleted
        {
            get { return _IsAddressFormCompleted; }
            set { Set(() => IsAddressFormCompleted, ref _IsAddressFormCompleted, value); }
        }

        /// <summary>
        /// TermsOfConditionsChecked and IsCompanyReadonly keep their values. Setting Email to empty
        /// makes completion false, because an empty string has no '@' part.
        /// </summary>
        public void Reset()
        {
            this.Company = string.Empty;
            this.Firstname = string.Empty;
            this.Lastname = string.Empty;
            this.Street = string.Empty;
            this.Zipcode = string.Empty;
            this.City = string.Empty;
            this.Country = string.Empty;
            this.Phonenumber = string.Empty;
            this.Email = string.Empty;
        }

        private bool CheckCompletion()
        {
            if (TermsOfConditionsChecked is false)
            {
                return false;
            }

            if (CheckEmailAddress(Email) is false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns false instead of throwing. A null address, or one with no '@', makes the Split
        /// line throw, and the catch turns that into false.
        /// </summary>
        private bool CheckEmailAddress(string email)
        {
            try
            {
                if (email.Split('@')[1].Contains(".") is false)
                {
                    return false;
                }

                if (email.EndsWith(".") is true)
                {
                    return false;
                }

                MailAddress addr = new MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }
    }
}
