// Stand-in for the MaterialDesignThemes.Wpf package, which is not served here: the light and dark base themes
// the CII Terminal switches between. SetTheme writes the two brushes the views take as dynamic resources.
using System.Windows;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public interface IBaseTheme
    {
        Color Paper { get; }
        Color Body { get; }
    }

    public class MaterialDesignLightTheme : IBaseTheme
    {
        public Color Paper => Color.FromRgb(0xFA, 0xFA, 0xFA);
        public Color Body => Color.FromArgb(0xDD, 0x00, 0x00, 0x00);
    }

    public class MaterialDesignDarkTheme : IBaseTheme
    {
        public Color Paper => Color.FromRgb(0x30, 0x30, 0x30);
        public Color Body => Colors.White;
    }

    public interface ITheme
    {
        Color Paper { get; set; }
        Color Body { get; set; }
        void SetBaseTheme(IBaseTheme baseTheme);
    }

    internal class Theme : ITheme
    {
        public Color Paper { get; set; }
        public Color Body { get; set; }

        public void SetBaseTheme(IBaseTheme baseTheme)
        {
            Paper = baseTheme.Paper;
            Body = baseTheme.Body;
        }
    }

    public class PaletteHelper
    {
        public const string PaperKey = "MaterialDesignPaper";
        public const string BodyKey = "MaterialDesignBody";

        public ITheme GetTheme()
        {
            var theme = new Theme();
            theme.SetBaseTheme(new MaterialDesignLightTheme());
            var resources = Application.Current.Resources;
            if (resources[PaperKey] is SolidColorBrush paper && resources[BodyKey] is SolidColorBrush body)
            {
                theme.Paper = paper.Color;
                theme.Body = body.Color;
            }
            return theme;
        }

        /// <summary>
        /// This stub writes only the paper and body brushes, while the library's
        /// PaletteHelper.SetTheme also writes the primary, secondary and other palette brushes.
        /// </summary>
        public void SetTheme(ITheme theme)
        {
            var resources = Application.Current.Resources;
            resources[PaperKey] = new SolidColorBrush(theme.Paper);
            resources[BodyKey] = new SolidColorBrush(theme.Body);
        }
    }
}
