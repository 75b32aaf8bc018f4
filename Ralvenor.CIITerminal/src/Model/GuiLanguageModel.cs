/*
 * Lists the GUI languages offered, English and German, with the chosen one as a bindable property.
 * Each entry is built from a CultureInfo, two language enum values, a display name from Resources
 * and a relative icon path.
 */
using System.Collections.Generic;
using System.Globalization;
using GalaSoft.MvvmLight;
using Ralvenor.CIITerminal.Properties;
using Ralvenor.Libraries.Helpers;
using Ralvenor.Libraries.Helpers.CommonModel;

namespace Ralvenor.CIITerminal.Model
{
	public class GuiLanguageModel : ObservableObject
	{
		/// <summary>
		/// This initializer is replaced by the constructor's list; SelectedLanguage stays null
		/// until a caller sets it.
		/// </summary>
		private List<LanguageElement> _availableLanguages = new List<LanguageElement>();
		public List<LanguageElement> AvailableLanguages
		{
			get { return _availableLanguages; }
		}

		private LanguageElement _selectedLanguage;
		public LanguageElement SelectedLanguage
		{
			get { return _selectedLanguage; }
			set { Set(() => SelectedLanguage, ref _selectedLanguage, value); }
		}

		public GuiLanguageModel()
		{
			_availableLanguages = new List<LanguageElement>() {
				new LanguageElement(new CultureInfo("en"), LanguageType.English, TextLanguageTypes.EN, Resources.TxtLanguageEnglish, "../ResourceFiles/country-en-icon.png"),
				new LanguageElement(new CultureInfo("de"), LanguageType.German, TextLanguageTypes.DE, Resources.TxtLanguageGerman, "../ResourceFiles/country-de-icon.png")
			};

		}
	}
}
