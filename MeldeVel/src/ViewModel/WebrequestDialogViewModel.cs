using System;
using System.Threading;
using System.Threading.Tasks;
using CommonServiceLocator;
using GalaSoft.MvvmLight;
using NLog;
using Ralvenor.Std.Libraries.Providers.Registration.Model;
using MeldeVel.Properties;
using MeldeVel.Worker;

namespace MeldeVel.ViewModel
{
  public class WebrequestDialogViewModel : ViewModelBase
  {
    #region variables

    private const string serviceUri = "http://registration.example:18080";
    private const int maxTries = 4;
    private const int delayUntilNextTryInMillis = 15000;
    private const int waitingPeriodBeforeQuitInMillis = 2000;
    private RalvenorWebApiRequestData _webrequestData;

    private ViewModelBase _currentViewModel;
    private bool _isRegistrationInProgress = true;
    private bool _isRegistrationPassed;
    private string _errorMessage = NewLines.NewLine1;

    
    /// <summary>
    /// Get or set the current ViewModel for the Content.
    /// </summary>
    public ViewModelBase CurrentViewModel
    {
      get => _currentViewModel;
      set
      {
        _currentViewModel = value;
        RaisePropertyChanged(() => CurrentViewModel);
      }
    }

    /// <summary>
    /// Get or set if the Registration is currently in progress 
    /// </summary>
    public bool IsRegistrationInProgress
    {
      get => _isRegistrationInProgress;
      set
      {
        _isRegistrationInProgress = value;
        RaisePropertyChanged(() => IsRegistrationInProgress);
      }
    }

    /// <summary>
    /// Get or set if the Registration is completed and passed 
    /// </summary>
    public bool IsRegistrationPassed
    {
      get => _isRegistrationPassed;
      set
      {
        _isRegistrationPassed = value;
        RaisePropertyChanged(() => IsRegistrationPassed);
      }
    }

    /// <summary>
    /// Get or set the last thrown Exception Message 
    /// </summary>
    public string ErrorMessage
    {
      get => _errorMessage;
      set
      {
        _errorMessage = value;
        RaisePropertyChanged(() => ErrorMessage);
      }
    }

    #endregion

    #region constructor
    public WebrequestDialogViewModel()
    {
    }
    #endregion

    #region methods
    /// <summary>
    /// Initializes the dialog with the specific ViewModel of the requested type [webrequestData]
    /// </summary>
    public void InitDialog(RalvenorWebApiRequestData webrequestData)
    {
      _webrequestData = webrequestData;
      IsRegistrationInProgress = true;
      IsRegistrationPassed = false;
      CurrentViewModel = ServiceLocator.Current.GetInstance<WebrequestRunningViewModel>();
    }

    /// <summary>
    /// Calls the Task to run the webrequest in Background
    /// </summary>
    public void StartWebrequest()
    {
      Task.Run(Execute);
    }

    /// <summary>
    /// Runs the webrequest in background to create the registration
    /// </summary>
    private async Task<bool> RegisterAsync(RalvenorWebApiRequestData webApiRequestData)
    {
      try
      {
        var webRequest = new RalvenorWebRequest(serviceUri);
        await webRequest.CreateRegistrationAsync(webApiRequestData);
        return true;
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
        ErrorMessage = GetFormattedErrorMessage(ex);
        Logger.Error($"{Resources.TxtErrorRegistrationFailed}{NewLines.NewLine2}{ErrorMessage}");
      }

      return false;
    }

    /// <summary>
    /// Adds possible Inner Exception to Error Message for nice formatting
    /// </summary>
    private string GetFormattedErrorMessage(Exception ex)
    {
      if (!string.IsNullOrEmpty(ex.InnerException?.Message))
      {
        return $"{ex.Message}{NewLines.NewLine7}{ex.InnerException.Message}{NewLines.NewLine7}";
      }

      return ex.Message;
    }

    #endregion

    #region eventhandler
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private async Task Execute()
    {
      int tries = 0;
      do
      {
        IsRegistrationPassed = await RegisterAsync(_webrequestData);
        tries++;
        Thread.Sleep(IsRegistrationPassed ? waitingPeriodBeforeQuitInMillis : delayUntilNextTryInMillis);

      } while (!IsRegistrationPassed && tries <= maxTries);

      IsRegistrationInProgress = false;
      if (IsRegistrationPassed)
      {
        CurrentViewModel = ServiceLocator.Current.GetInstance<WebrequestPassedViewModel>();
      }
      else
      {
        CurrentViewModel = ServiceLocator.Current.GetInstance<WebrequestFailedViewModel>();
      }
    }

    #endregion
  }
}
