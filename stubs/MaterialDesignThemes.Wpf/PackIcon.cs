// Stand-in for the MaterialDesignThemes.Wpf package, which is not served here: an icon named by its kind,
// drawn as a symbol character.
using System.Windows;
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public enum PackIconKind
    {
        Home,
        Database,
        Settings,
        Information,
        Power,
        Menu,
        ArrowLeft
    }

    public class PackIcon : TextBlock
    {
        private static readonly string[] Symbols = { "\u2302", "\u2630", "\u2699", "\u2139", "\u23FB", "\u2261", "\u2190" };

        public static readonly DependencyProperty KindProperty = DependencyProperty.Register(nameof(Kind), typeof(PackIconKind), typeof(PackIcon),
            new PropertyMetadata(PackIconKind.Home, (d, e) => ((PackIcon)d).Text = Symbols[(int)e.NewValue]));

        public PackIcon()
        {
            Text = Symbols[0];
            FontSize = 20;
        }

        public PackIconKind Kind
        {
            get => (PackIconKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }
    }
}
