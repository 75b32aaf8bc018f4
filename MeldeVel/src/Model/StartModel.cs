/*
 * Holds the start page's title and three flags that choose which sections are shown. Each raises a
 * change notice through Set when its value changes. Nothing here sets the flags, so they stay
 * false until assigned from outside.
 */
using GalaSoft.MvvmLight;
using MeldeVel.Model.Interfaces;

namespace MeldeVel.Model
{
    public class StartModel : ObservableObject, IDataModel
    {
        private string _StartInfoTitle;
        private bool _ShowRunRegistrationSection;
        private bool _ShowRegistrationCodeSection;
        private bool _ShowTroubleshootingSection;

        public string StartInfoTitle
        {
            get { return _StartInfoTitle; }
            set { Set(() => StartInfoTitle, ref _StartInfoTitle, value); }
        }

        public bool ShowRunRegistrationSection
        {
            get { return _ShowRunRegistrationSection; }
            set { Set(() => ShowRunRegistrationSection, ref _ShowRunRegistrationSection, value); }
        }

        public bool ShowRegistrationCodeSection
        {
            get { return _ShowRegistrationCodeSection; }
            set { Set(() => ShowRegistrationCodeSection, ref _ShowRegistrationCodeSection, value); }
        }

        public bool ShowTroubleshootingSection
        {
            get { return _ShowTroubleshootingSection; }
            set { Set(() => ShowTroubleshootingSection, ref _ShowTroubleshootingSection, value); }
        }

        /// <summary>
        /// Only the title is cleared. The three section flags keep their values across a reset.
        /// </summary>
        public void Reset()
        {
            this.StartInfoTitle = string.Empty;
        }
    }
}
