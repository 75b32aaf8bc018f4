/*
 * Code-behind of the demo-licence-expired dialog control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace Ralvenor.CIITerminal.Dialog
{
    public partial class DemoLicenseExpiredDialog : UserControl
    {
        public DemoLicenseExpiredDialog()
        {
            InitializeComponent();
        }
    }
}
