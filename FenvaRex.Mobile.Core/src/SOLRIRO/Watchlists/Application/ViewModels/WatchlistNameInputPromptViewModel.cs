/*
 * Prepare stores the caller's parameter and fills the text field with its Prompt, and any typing
 * clears the error. Submit trims the text and checks it against the parameter's maximum length and
 * the service's watchlist names before closing with the trimmed name. Other view models open the
 * prompt through AskForName, which chooses create or rename texts and turns the result into a name
 * or null.
 */
using System.Linq;
using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
using FenvaRex.Mobile.Core.Models.Dialogs.TextInputPrompt;
using FenvaRex.Mobile.Core.ViewModels.Dialogs;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using SOLRIRO.Watchlists.Application.Models;
using SOLRIRO.Watchlists.Application.Services;

namespace SOLRIRO.Watchlists.Application.ViewModels
{
    /// <summary>
    /// Asks for a watchlist's name. Submitting closes with the name unless it is empty, longer than
    /// the parameter's maximum or the name of another watchlist, in which case ErrorMessage says so;
    /// cancelling closes with an unsuccessful result.
    /// </summary>
    public class WatchlistNameInputPromptViewModel : InputPromptViewModel<IWatchlistNameInputPromptParameter, IWatchlistNameInputPromptResult>
    {
        private readonly IWatchlistsService _watchlistsService;
        /// <summary>
        /// Both commands are created on first read and then reused.
        /// </summary>
        private IMvxCommand _submitCommand;
        private IMvxCommand _cancelCommand;
        private string _watchlistName;
        private string _errorMessage;

        public WatchlistNameInputPromptViewModel(ICommandBuilderFactory commandBuilderFactory, IWatchlistsService watchlistsService)
            : base(commandBuilderFactory)
        {
            _watchlistsService = watchlistsService;
        }

        public IWatchlistNameInputPromptParameter InputPromptParameters { get; private set; }

        public string WatchlistName
        {
            get => _watchlistName;
            set
            {
                SetProperty(ref _watchlistName, value);
                // Any edit hides the previous error, so the error shows only until the text
                // changes.
                ErrorMessage = null;
            }
        }

        public string ErrorMessage { get => _errorMessage; private set => SetProperty(ref _errorMessage, value); }

        public override IMvxCommand SubmitCommand => _submitCommand ??= new MvxAsyncCommand(Submit);

        public override IMvxCommand CancelCommand => _cancelCommand ??=
            new MvxAsyncCommand(() => NavigationService.Close(this, (IWatchlistNameInputPromptResult)new WatchlistNameInputPromptResult(null, TextInputCloseOrigin.CancelOrDismiss)));

        public override void Prepare(IWatchlistNameInputPromptParameter parameter)
        {
            InputPromptParameters = parameter;
            // The field is set directly, so no change notification is raised and ErrorMessage is
            // left untouched.
            _watchlistName = parameter.Prompt;
        }

        /// <summary>
        /// Opens the prompt for a new watchlist (no current name) or a rename; the name, or null
        /// when cancelled.
        /// </summary>
        public static async Task<string> AskForName(IMvxNavigationService navigationService, ILocalizationProvider localizationProvider, string currentName)
        {
            // A null currentName picks the create texts; any other value picks the rename texts
            // and is passed on as the current name. Both use the same placeholder.
            var parameter = currentName == null
                ? new WatchlistNameInputPromptParameter(localizationProvider["EditWatchlistActionSheetCreateWatchlistOptionTitle"],
                    localizationProvider["EditWatchlistActionSheetCreateWatchlistButtonTitle"], localizationProvider["EditWatchlistActionSheetCreateWatchlistPromptPlaceholderTitle"])
                : new WatchlistNameInputPromptParameter(localizationProvider["RenameWatchlistDialogTitle"],
                    localizationProvider["RenameWatchlistDialogSuccessButtonText"], localizationProvider["EditWatchlistActionSheetCreateWatchlistPromptPlaceholderTitle"], currentName);
            var result = await navigationService.Navigate<WatchlistNameInputPromptViewModel, IWatchlistNameInputPromptParameter, IWatchlistNameInputPromptResult>(parameter);
            // A null or unsuccessful result gives null, so callers only check for null.
            return result?.IsSuccessful == true ? result.Result : null;
        }

        private async Task Submit()
        {
            // Because the text is trimmed first, "  Tech  " is checked and returned as "Tech", and
            // a name of only spaces counts as empty.
            var name = WatchlistName?.Trim();
            // Empty and too long names share one message; the limit is the parameter's
            // PromptMaxLength.
            if (string.IsNullOrEmpty(name) || name.Length > InputPromptParameters.PromptMaxLength)
            {
                ErrorMessage = LocalizationProvider["CreateWatchlistWrongNameDialogNameCannotBeEmptyMessage"];
                return;
            }

            // A name equal to the parameter's Prompt skips the check, so a rename may keep its own
            // name; a new watchlist has no Prompt, so every name is checked. Names are compared
            // with ==, so case matters: "tech" passes beside "Tech".
            if (name != InputPromptParameters.Prompt && (await _watchlistsService.GetWatchlists()).Any(w => w.Name == name))
            {
                ErrorMessage = LocalizationProvider["CreateWatchlistNameDuplicatedMessage"];
                return;
            }

            // The Submit origin marks the result AskForName turns into the name.
            await NavigationService.Close(this, (IWatchlistNameInputPromptResult)new WatchlistNameInputPromptResult(name, TextInputCloseOrigin.Submit));
        }
    }
}
