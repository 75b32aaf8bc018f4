// Stand-in for the MaterialDesignThemes.Wpf package, which is not served here: the dialog host the CII Terminal
// calls (Show, Identifier, CloseDialogCommand, the closing event), written in plain WPF.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public delegate void DialogClosingEventHandler(object sender, DialogClosingEventArgs eventArgs);

    public class DialogClosingEventArgs : EventArgs
    {
        public DialogClosingEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }

        public bool IsCancelled { get; private set; }

        public void Cancel()
        {
            IsCancelled = true;
        }
    }

    /// <summary>Shows one dialog at a time over its content, found by its Identifier.</summary>
    public class DialogHost : ContentControl
    {
        private static readonly List<DialogHost> LoadedHosts = new List<DialogHost>();

        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public static readonly DependencyProperty IdentifierProperty =
            DependencyProperty.Register(nameof(Identifier), typeof(object), typeof(DialogHost));

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(DialogHost));

        public static readonly DependencyProperty DialogContentProperty =
            DependencyProperty.Register(nameof(DialogContent), typeof(object), typeof(DialogHost));

        private TaskCompletionSource<object> completion;
        private DialogClosingEventHandler closingHandler;

        public DialogHost()
        {
            Loaded += (sender, e) => LoadedHosts.Add(this);
            Unloaded += (sender, e) => LoadedHosts.Remove(this);
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (sender, e) => Close(e.Parameter)));
            Template = CreateTemplate();
        }

        public object Identifier
        {
            get => GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        /// <summary>
        /// IsOpen can only change through Show and the close command in this stub, unlike
        /// MaterialDesignThemes, where IsOpen (and DialogContent) are public read-write properties.
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            private set => SetValue(IsOpenProperty, value);
        }

        public object DialogContent
        {
            get => GetValue(DialogContentProperty);
            private set => SetValue(DialogContentProperty, value);
        }

        /// <summary>Shows the content in the host with the identifier; the task ends with the close parameter.</summary>
        public static Task<object> Show(object content, object dialogIdentifier, DialogClosingEventHandler closingEventHandler)
        {
            var host = LoadedHosts.FirstOrDefault(h => Equals(h.Identifier, dialogIdentifier))
                ?? throw new InvalidOperationException("No loaded DialogHost has the identifier " + dialogIdentifier);
            if (host.IsOpen)
            {
                throw new InvalidOperationException("The DialogHost is already open.");
            }
            host.closingHandler = closingEventHandler;
            host.completion = new TaskCompletionSource<object>();
            host.DialogContent = content;
            host.IsOpen = true;
            return host.completion.Task;
        }

        private void Close(object parameter)
        {
            if (!IsOpen)
            {
                return;
            }
            var args = new DialogClosingEventArgs(parameter);
            // Only the handler given to Show is called here; MaterialDesignThemes also raises the
            // host's DialogClosing routed event and its DialogClosingCallback.
            closingHandler?.Invoke(this, args);
            if (args.IsCancelled)
            {
                return;
            }
            IsOpen = false;
            DialogContent = null;
            completion.SetResult(parameter);
        }

        private static ControlTemplate CreateTemplate()
        {
            var self = new RelativeSource(RelativeSourceMode.TemplatedParent);
            var grid = new FrameworkElementFactory(typeof(Grid));
            grid.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));

            var overlay = new FrameworkElementFactory(typeof(Grid));
            overlay.SetValue(Panel.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)));
            overlay.SetBinding(VisibilityProperty, new Binding(nameof(IsOpen)) { RelativeSource = self, Converter = new BooleanToVisibilityConverter() });
            var card = new FrameworkElementFactory(typeof(Border));
            card.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            card.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            card.SetValue(Border.PaddingProperty, new Thickness(16));
            card.SetResourceReference(Border.BackgroundProperty, PaletteHelper.PaperKey);
            var dialog = new FrameworkElementFactory(typeof(ContentPresenter));
            dialog.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(DialogContent)) { RelativeSource = self });
            card.AppendChild(dialog);
            overlay.AppendChild(card);
            grid.AppendChild(overlay);
            return new ControlTemplate(typeof(DialogHost)) { VisualTree = grid };
        }
    }
}
