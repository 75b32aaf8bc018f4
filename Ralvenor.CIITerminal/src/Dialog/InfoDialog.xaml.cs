/*
 * A dialog body that shows one message and is its own data context, so XAML binds to Message.
 */
using MaterialDesignThemes.Wpf;
using System.Windows;
using System.Windows.Controls;

namespace Ralvenor.CIITerminal.Dialog
{
    /// <summary>
    /// Interaction logic for InfoDialog.xaml
    /// </summary>
    public partial class InfoDialog : UserControl
    {
        public string Message { get; set; }

        public InfoDialog(string message)
        {
            Message = message;
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
