/*
 * Lets the user choose a theme and an up/down colour variant, and keeps the listed themes current.
 * Initialize runs the prepare command, which passes the view model itself to the prepare builder.
 * Choosing an up/down variant applies it and then reruns the reload command, so the themes are
 * listed again. Choosing a theme applies it and then reloads the whole app. While events are
 * attached, every ThemeChanged from the repository also reruns the reload command, and each of
 * these steps goes through CiCatchAsync.
 */
using FenvaRex.Mobile.Core.Actions.ReloadApp.Interfaces;
using FenvaRex.Mobile.Core.Attributes;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Settings.Themes;
using FenvaRex.Mobile.Core.Common;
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
        private readonly IThemeRepository _themeRepository;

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
            // Get is called each time the command runs, not once at construction. Each call hands
            // the builder this view model.
            _prepareThemesCommand = new MvxAsyncCommand(async () => await CiCatchAsync(nameof(_prepareThemesCommand),
                () => prepareThemesCommandBuilder.Get(this).ExecuteAsync()));

            _reloadAvailableThemes = new MvxAsyncCommand(async () => await CiCatchAsync(nameof(_reloadAvailableThemes),
                () => reloadAvailableThemesCommandBuilder.Get(this).ExecuteAsync()));

            // Unlike the SelectedTheme setter, this command only applies the chosen theme and does
            // not reload the app.
            _themeSelectedCommand =
                new MvxAsyncCommand<IThemePOBase>(async (selectedThemePO) => await CiCatchAsync(
                        nameof(_themeSelectedCommand),
                        () => selectedThemePO.SelectTheme().ExecuteAsync()
                        ));

            // _themes and _upDownThemes only change when the prepare command (run as the screen
            // initializes) or a reload fills them.
            _sectionItems = new CiObservableCollection<IMenuSectionPO>();

            _themes = new CiObservableCollection<IThemePO>();
            _upDownThemes = new CiObservableCollection<IUpDownThemePO>();

            _themeStorage = themeStorage;
            _reloadAppAction = reloadAppAction;
            _themeRepository = themeRepository;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            await _prepareThemesCommand.ExecuteAsync();
        }

        public IUpDownThemePO SelectedUpDownTheme
        {
            get => _selectedUpDownTheme;
            // The assignment inside the argument stores the field before the theme is applied. The
            // returned Task is discarded, so the setter returns before applying and relisting
            // finish, and it raises no change notification.
            set => CiCatchAsync(nameof(SelectedUpDownTheme), () => PrepareThemes(_selectedUpDownTheme = value));
        }

        public IThemePO SelectedTheme
        {
            get => _selectedTheme;
            // The guarded task is discarded here too. Failures from applying the theme or
            // reloading go to the guard rather than back to the binding that set the property.
            set => CiCatchAsync(nameof(SelectedTheme), async () =>
            {
                _selectedTheme = value;
                // The theme is applied before the reload starts, so the reloaded app starts with
                // the new theme already stored.
                await value.SelectTheme().ExecuteAsync();

                await _reloadAppAction.ExecuteGuarded();
            });
        }

        public IMvxAsyncCommand<IThemePOBase> ThemeSelectedCommand => _themeSelectedCommand;

        public ICiObservableCollection<IMenuSectionPO> SectionItems => _sectionItems;
        public ICiObservableCollection<IThemePO> Themes => _themes;
        public ICiObservableCollection<IUpDownThemePO> UpDownThemes => _upDownThemes;

        public override void OnAttachEvents()
        {
            // Every ThemeChanged raised while attached triggers a relist, including one caused by
            // this screen's own selections.
            _themeRepository.ThemeChanged += ThemeRepositoryOnThemeChanged;
        }

        public override void OnDetachEvents()
        {
            // Pairs with OnAttachEvents; without it, the repository would keep calling this
            // handler after the view detaches.
            _themeRepository.ThemeChanged -= ThemeRepositoryOnThemeChanged;
        }

        private void ThemeRepositoryOnThemeChanged(object sender, Theme e)
        {
            // The new theme in the event argument is ignored; the whole list is rebuilt instead.
            // Execute starts the reload without waiting for it.
            _reloadAvailableThemes.Execute();
        }

        /// <summary>
        /// The up/down colours picked are applied, and the themes listed again with them.
        /// </summary>
        private async Task PrepareThemes(IUpDownThemePO upDownTheme)
        {
            // Both steps are awaited in turn, so the reload never starts before the selection has
            // finished applying.
            await upDownTheme.SelectTheme().ExecuteAsync();
            await _reloadAvailableThemes.ExecuteAsync();
        }

        /// <summary>
        /// Runs the step under the exception guard, so a failure is reported instead of escaping.
        /// </summary>
        private Task CiCatchAsync(string name, Func<Task> step) => ExceptionGuard.Guard(this, step);
    }
}
