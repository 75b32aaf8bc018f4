/*
 * Holds one selectable language: its culture, two language enums, a display text and an icon path,
 * each as a plain read-write property over a private field. The constructor fills all five through
 * the setters and checks nothing. Null culture, text or path are kept as given, and so is a
 * LanguageType that disagrees with TextLanguageType, such as German paired with FR.
 */
using System.Globalization;

namespace Ralvenor.Libraries.Helpers.CommonModel
{
    public class LanguageElement
    {
        private System.Globalization.CultureInfo culture;

        public System.Globalization.CultureInfo Culture
        {
            get { return culture; }
            set { culture = value; }
        }

        private LanguageType languageType;

        public LanguageType LanguageType
        {
            get { return languageType; }
            set { languageType = value; }
        }

        private TextLanguageTypes textLanguageType;

        public TextLanguageTypes TextLanguageType
        {
            get { return textLanguageType; }
            set { textLanguageType = value; }
        }


        private string languageText;

        public string LanguageText
        {
            get { return languageText; }
            set { languageText = value; }
        }

        private string iconPath;

        public string IconPath
        {
            get { return iconPath; }
            set { iconPath = value; }
        }

        public LanguageElement(CultureInfo culture, LanguageType languageType, TextLanguageTypes textLanguage, string languageText, string iconPath)
        {
            this.Culture = culture;
            this.LanguageType = languageType;
            this.TextLanguageType = textLanguage;
            this.LanguageText = languageText;
            this.IconPath = iconPath;
        }
    }
}
