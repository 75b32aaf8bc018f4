/*
 * Builds an error dialog that binds to its own properties by making itself the DataContext. For an
 * ApplicationException, only the message is shown. For any other exception, the full ToString text
 * is kept as details, and a flag turns on their display when that text is non-empty. The string
 * constructor shows only the given text and leaves the details empty.
 */
using System;
using System.Windows.Controls;

namespace MeldeVel.Dialog
{
    /// <summary>
    /// Interaction logic for ExceptionDialog.xaml
    /// </summary>
    public partial class ExceptionDialog : UserControl
    {
        private string _Message;
        private string _ExceptionContent = string.Empty;
        private bool _ShowExceptionContent;

        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        public string ExceptionContent
        {
            get { return _ExceptionContent; }
            set { _ExceptionContent = value; }
        }

        public bool ShowExceptionContent
        {
            get { return _ShowExceptionContent; }
            set { _ShowExceptionContent = value; }
        }

        public ExceptionDialog(Exception ex)
        {
            if (ex is ApplicationException)
            {
                Message = ex.Message;
            }
            else
            {
                Message = ex.Message;
                ExceptionContent = ex.ToString();
                ShowExceptionContent = string.IsNullOrEmpty(ExceptionContent) is false;
            }

            // These properties raise no change notice, so they are all set before the bindings are
            // created here.
            InitializeComponent();
            this.DataContext = this;
        }

        public ExceptionDialog(string exmsg)
        {
            Message = exmsg;
            InitializeComponent();
            this.DataContext = this;
        }
    }
}
