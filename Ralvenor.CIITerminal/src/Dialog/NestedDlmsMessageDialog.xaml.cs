/*
 * Code-behind of the nested DLMS message dialog control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace Ralvenor.CIITerminal.Dialog
{
    public partial class NestedDlmsMessageDialog : UserControl
    {
        public NestedDlmsMessageDialog()
        {
            InitializeComponent();
        }
    }
}
