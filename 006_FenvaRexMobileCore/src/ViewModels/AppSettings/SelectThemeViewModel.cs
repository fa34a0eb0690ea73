using FenvaRex.Mobile.Core.Actions.ReloadApp.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Settings.Themes;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums.Theme;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Commands;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings
{
    [Title("SelectThemeAndColor")]
    public partial class SelectThemeViewModel : ViewModelBase, ISelectThemeViewModel
    {
        private readonly IMvxAsyncCommand _prepareThemesCommand;
        private readonly IMvxAsyncCommand _reloadAvailableThemes;
        private readonly IThemeStorage _themeStorage;
        private readonly IReloadAppAction _reloadAppAction;

        private readonly IMvxAsyncCommand<IThemePOBase> _themeSelectedCommand;
        private readonly ICiObservableCollection<IMenuSectionPO> _sectionItems;
        private readonly ICiObservableCollection<IThemePO> _themes;
        private readonly ICiObservableCollection<IUpDownThemePO> _upDownThemes;

        private IThemePO _selectedTheme;
        private IUpDownThemePO _selectedUpDownTheme;

        public SelectThemeViewModel(IPrepareThemesCommandBuilder prepareThemesCommandBuilder,
            IReloadAvailableThemesCommandBuilder reloadAvailableThemesCommandBuilder,
            IThemeRepository themeRepository, IThemeStorage themeStorage, IReloadAppAction reloadAppAction)
        {
            // Both prepare commands rebuild the same _themes collection; errors are routed through
            // CiCatchAsync under the command's name instead of escaping the async command.
            _prepareThemesCommand = new MvxAsyncCommand(async () => await CiCatchAsync(nameof(_prepareThemesCommand),
                () => _themes
                    .Prepare(prepareThemesCommandBuilder.Build(_themes))
                    .ExecuteAsync()));

            _reloadAvailableThemes = new MvxAsyncCommand(async () => await CiCatchAsync(nameof(_reloadAvailableThemes),
                () => _themes.Prepare(reloadAvailableThemesCommandBuilder.Build(_themes)).ExecuteAsync()));

            // A null parameter would fail inside CiCatchAsync, since SelectTheme is called on it
            // directly.
            _themeSelectedCommand =
                new MvxAsyncCommand<IThemePOBase>(async (selectedThemePO) => await CiCatchAsync(
                        nameof(_themeSelectedCommand),
                        () => selectedThemePO.SelectTheme().ExecuteAsync()
                        ));

            // The section collection is the one that triggers _prepareThemesCommand; _themes and
            // _upDownThemes are created without a prepare command and only change when that
            // command or a reload fills them.
            _sectionItems = NewToDispose(CiObservableCollection<IMenuSectionPO>.New(SupportsTextSourcesSatisfiableByIds.New(), _prepareThemesCommand));

            _themes = NewToDispose(CiObservableCollection<IThemePO>.New(SupportsTextSourcesSatisfiableByIds.New()));
            _upDownThemes = NewToDispose(CiObservableCollection<IUpDownThemePO>.New(SupportsTextSourcesSatisfiableByIds.New()));

            _themeStorage = themeStorage;
            _reloadAppAction = reloadAppAction;
        }

        public IUpDownThemePO SelectedUpDownTheme
        {
            // The task returned by CiCatchAsync is not awaited, so the setter returns before the
            // themes are prepared.
            set => CiCatchAsync(nameof(SelectedUpDownTheme), () => PrepareThemes(value));
        }

        public IThemePO SelectedTheme
        {
            set => CiCatchAsync(nameof(SelectedTheme), () =>
            {
                // The theme is applied synchronously before the reload starts, so the reloaded app
                // starts with the new theme already stored.
                value.SelectTheme().Execute();

                return _reloadAppAction.ReloadApp();
            });
        }

        public IMvxAsyncCommand<IThemePOBase> ThemeSelectedCommand => _themeSelectedCommand;

        public ICiObservableCollection<IMenuSectionPO> SectionItems => _sectionItems;
        public ICiObservableCollection<IThemePO> Themes => _themes;
        public ICiObservableCollection<IUpDownThemePO> UpDownThemes => _upDownThemes;

        public override void OnAttachEvents()
        {
            // Attach and detach must stay paired; a handler left attached would keep reloading
            // themes for a screen that is no longer shown.
            _themeStorage.ThemeChanged += ThemeRepositoryOnThemeChanged;
        }

        public override void OnDetachEvents()
        {
            _themeStorage.ThemeChanged -= ThemeRepositoryOnThemeChanged;
        }

        private void ThemeRepositoryOnThemeChanged(object sender, Theme e)
        {
            // Execute is fire-and-forget; errors are handled inside the command by CiCatchAsync.
            _reloadAvailableThemes.Execute();
        }
    }
}
