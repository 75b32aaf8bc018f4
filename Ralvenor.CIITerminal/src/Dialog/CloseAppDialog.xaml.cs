/*
 * Code-behind of the close-application dialog control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace Ralvenor.CIITerminal.Dialog
{
    public partial class CloseAppDialog : UserControl
    {
        public CloseAppDialog()
        {
            InitializeComponent();
        }
    }
}
