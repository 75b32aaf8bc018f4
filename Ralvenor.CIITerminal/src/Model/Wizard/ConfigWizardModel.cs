/*
 * Holds four bindable flags for a wizard's button bar: whether Previous and Next are enabled and
 * whether Finish and Next are shown. All start false. WizardStartViewModel enables Next once a
 * serial connection type is picked.
 */
using GalaSoft.MvvmLight;

namespace Ralvenor.CIITerminal.Model.Wizard
{
	public class ConfigWizardModel : ObservableObject
	{
		private bool _isPreviousButtonEnabled;
		public bool IsPreviousButtonEnabled
		{
			get { return _isPreviousButtonEnabled; }
			set { Set(() => IsPreviousButtonEnabled, ref _isPreviousButtonEnabled, value); }
		}

		private bool _isNextButtonEnabled;
		public bool IsNextButtonEnabled
		{
			get { return _isNextButtonEnabled; }
			set { Set(() => IsNextButtonEnabled, ref _isNextButtonEnabled, value); }
		}

		private bool _showFinishButton;
		public bool ShowFinishButton
		{
			get { return _showFinishButton; }
			set { Set(() => ShowFinishButton, ref _showFinishButton, value); }
		}

		private bool _showNextButton;
		public bool ShowNextButton
		{
			get { return _showNextButton; }
			set { Set(() => ShowNextButton, ref _showNextButton, value); }
		}

	}
}
