using CommonServiceLocator;
using GalaSoft.MvvmLight.Ioc;

namespace Ralvenor.Std.Libraries.Providers.UpdatorMvvmLight.ViewModels
{
    /// <summary>
    /// This class contains static references to all the view models in the
    /// application and provides an entry point for the bindings.
    /// </summary>
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {

            ServiceLocator.SetLocatorProvider(() => SimpleIoc.Default);

            SimpleIoc.Default.Register<VersionCheckViewModel>();
            SimpleIoc.Default.Register<DownloadProgressViewModel>();

        }

        /// <summary>
        /// Gets the VersionCheckViewModel
        /// </summary>
        public VersionCheckViewModel VersionCheckViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<VersionCheckViewModel>();
            }
        }

        /// <summary>
        /// Gets the DownloadProgressViewModel
        /// </summary>
        public DownloadProgressViewModel DownloadProgressViewModel
        {
            get
            {
                return ServiceLocator.Current.GetInstance<DownloadProgressViewModel>();
            }
        }
    }
}
