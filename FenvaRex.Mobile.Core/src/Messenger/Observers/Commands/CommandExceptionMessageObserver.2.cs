/*
 * Reacts to exception messages by reporting them and, when the user is still on the page where
 * they triggered the failed action, showing an error dialog. Debug mode is true when dev options
 * are visible or the environment is Development. In that mode the dialog shows the raw exception
 * message plus a button that opens a second dialog with the full stack trace, and nothing is sent
 * to Sentry. Otherwise the message's own text is shown and the exception is captured by Sentry.
 * Background or stale failures are only written to the debug output.
 */
using FenvaRex.Mobile.Core.Messenger.Messages.Commands;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Config;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Messenger.Observers.Base;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using Sentry;
using SOLRIRO.Shared.Abstractions.Dev;
using static SOLRIRO.DebugTools.Helpers.DebuggingHelper;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Core.Messenger.Observers.Commands;

public sealed class CommandExceptionMessageObserver : MessageObserver<ExceptionMessage>, IPersistentMessageObserver
{
    /// <summary>
    /// Literal, not localized, text for the second dialog button; it only appears in debug mode.
    /// </summary>
    public const string ShowStackTraceButtonText = "Show StackTrace";
    
    private const string StackTraceText = "StackTrace";
    
    private readonly IDialogService _dialogService;
    private readonly ILocalizationProvider _localizationProvider;
    private readonly IConfigService _configService;
    private readonly IDevOptionsService _devOptionsService;

    public CommandExceptionMessageObserver(
        IDialogService dialogService,
        ILocalizationProvider localizationProvider,
        IConfigService configService,
        IDevOptionsService devOptionsService) 
        : base(performWhileComposed: false)
    {
        _dialogService = dialogService.NotNull();
        _localizationProvider = localizationProvider.NotNull();
        _configService = configService.NotNull();
        _devOptionsService = devOptionsService.NotNull();
        
        ShouldStopOnDisappearing = false;
    }

    /// <summary>
    /// Holds Exception.ToString() of the latest message (type, message and stack trace); the
    /// stack-trace dialog reads it, so it reflects whichever exception arrived last.
    /// </summary>
    public string ExceptionStackTrace { get; private set; }

    /// <summary>
    /// Re-evaluated on every access, so toggling dev options takes effect for the next message
    /// without re-creating the observer.
    /// </summary>
    private bool InDebugMode => _devOptionsService.DevOptionsVisible || _configService.FenvaRexEnvironment == Config.EnvironmentConfig.EnvironmentType.Development;

    #region Overrides of MessageObserver<ExceptionMessage>

    protected override async Task OnMessageArrived(ExceptionMessage messageToHandle)
    {
        ExceptionStackTrace = messageToHandle.Exception.ToString();
        
        var title = _localizationProvider["ErrorHasOccurred"];

        var message = InDebugMode
            ? messageToHandle.Exception.Message
            : messageToHandle.Message;

        //Push the exception to Sentry for triage 
        if (!InDebugMode)
        {
            SentrySdk.CaptureException(messageToHandle.Exception);
        }

        // Only user-initiated actions whose page is still current get a dialog; for example a
        // background refresh that fails, or a tap followed by navigation away, is just logged.
        if (ShouldShowMessage(messageToHandle.FailedActionSource, messageToHandle.WasPageChangedSinceActionStart))
        {
            await ShowMessage(title, message, InDebugMode);
        }
        else
        {
            System.Diagnostics.Debug.WriteLine($"[{GetType().Name}] {messageToHandle.Exception}");
        }
    }

    #endregion
    
    /// <summary>
    /// Both conditions must hold; any ActionSource other than UserInteraction suppresses the
    /// dialog.
    /// </summary>
    private bool ShouldShowMessage(ActionSource actionSource, bool wasPageChangedSinceActionStart)
    {
        return !wasPageChangedSinceActionStart && actionSource == ActionSource.UserInteraction;
    }
    
    /// <summary>
    /// When a second button is added and chosen, the method calls itself with the stack trace and
    /// false, so the stack-trace dialog has only OK and the recursion stops after one level.
    /// </summary>
    private async Task ShowMessage(string title, string message, bool showWithDisplayStackTraceQuestion)
    {
        IDialogBuilder dialog = DialogBuilder.Builder
            .AddFirstButton(_localizationProvider["Ok"])
            .AddMessage(message)
            .AddTitle(title);

        if (showWithDisplayStackTraceQuestion)
        {
            dialog.AddSecondButton(ShowStackTraceButtonText);
        }
        
        var answer = await _dialogService.ShowDialog(dialog.Create());
        if (answer.Option == DialogOption.Second)
        {
            await ShowMessage(StackTraceText, ExceptionStackTrace, false);
        }
    }
}
