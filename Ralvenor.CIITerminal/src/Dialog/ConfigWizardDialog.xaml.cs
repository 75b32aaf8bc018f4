/*
 * Code-behind of the configuration wizard dialog control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace Ralvenor.CIITerminal.Dialog
{
    public partial class ConfigWizardDialog : UserControl
    {
        public ConfigWizardDialog()
        {
            InitializeComponent();
        }
    }
}
