/*
 * A dialog body that shows an exception's message and, for exceptions other than
 * ApplicationException, the full exception text; it binds to its own properties.
 */
using GalaSoft.MvvmLight;
using MaterialDesignThemes.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using Ralvenor.CIITerminal.Properties;

namespace Ralvenor.CIITerminal.Dialog
{
    /// <summary>
    /// Interaction logic for ExceptionDialog.xaml
    /// </summary>
    public partial class ExceptionDialog : UserControl
    {
        public string Message { get; set; }
        public bool ShowExceptionContent { get; set; }
        public string ExceptionContent { get; set; } = string.Empty;

        public ExceptionDialog(Exception ex)
        {
            // ApplicationException is shown as a plain message: ShowExceptionContent stays false
            // and ExceptionContent stays empty.
            if (ex is System.ApplicationException)
            {
                Message = ex.Message;
            }
            else
            {
                Message = ex.Message;
                ExceptionContent = ex.ToString();
                ShowExceptionContent = !string.IsNullOrEmpty(ExceptionContent);
            }

            InitializeComponent();
            // The properties raise no change notification, so they are set before the bindings
            // read them.
            this.DataContext = this;
        }

        /// <summary>
        /// Only the message is shown; the details part stays hidden.
        /// </summary>
        public ExceptionDialog(string exmsg)
        {
            Message = exmsg;
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
