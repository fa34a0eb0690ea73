/*
 * Runs a filter settings screen that receives an initial config through Prepare and builds its
 * initialize and get-settings commands against itself. Assigning Settings stores the settings and
 * passes them down to the selectable filters in the item list. Back, and a destroy while the view
 * is not finishing, compare the stored settings with the initial config. When they differ, client
 * preferences are prepared and posted in the background, and then both command builders are
 * rebuilt and run again. Cancel closes with a null result instead.
 */
namespace FenvaRex.Mobile.Core.ViewModels
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using FenvaRex.Domain.Inputs.Interfaces;
    using FenvaRex.Domain.Repositories.Interfaces;
    using FenvaRex.Mobile.Core.Attributes;
    using FenvaRex.Mobile.Core.Commands.SearchMarkets;
    using FenvaRex.Mobile.Core.Common;
    using FenvaRex.Mobile.Core.Common.Interfaces;
    using FenvaRex.Mobile.Core.Factories.CommandBuilders.Interfaces;
    using FenvaRex.Mobile.Core.Messenger;
    using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
    using FenvaRex.Mobile.Core.Services.Application.Interfaces;
    using FenvaRex.Mobile.Core.Services.Interfaces;
    using FenvaRex.Mobile.Core.ViewModels.Base;
    using FenvaRex.Mobile.Core.ViewModels.Interfaces;
    using MvvmCross.Commands;

    [Title("SearchFilterSettingsTitle")]
    public partial class SearchFilterSettingsViewModel : ResultViewModelBase<IFilterSettingsConfig, IFilterSettings>, ISearchFilterSettingsViewModel
    {
        readonly InitializeSearchFilterSettingsCommandBuilder _searchFilterSettingsCommandBuilder;
        readonly SearchFilterSettingsGetSettingsCommandBuilder _searchFilterSettingsGetSettingsCommandBuilder;
        readonly IClientPreferencesRepository _clientPreferencesRepository;
        readonly ICommandBuilderFactory _commandBuilderFactory;
        IMvxCommand _backCommand;
        IMvxCommand _cancelCommand;

        public SearchFilterSettingsViewModel(InitializeSearchFilterSettingsCommandBuilder searchFilterSettingsCommandBuilder,
            SearchFilterSettingsGetSettingsCommandBuilder searchFilterSettingsGetSettingsCommandBuilder,
            IClientPreferencesRepository clientPreferencesRepository,
            ICommandBuilderFactory commandBuilderFactory)
        {
            _searchFilterSettingsCommandBuilder = searchFilterSettingsCommandBuilder;
            _searchFilterSettingsGetSettingsCommandBuilder = searchFilterSettingsGetSettingsCommandBuilder;
            _clientPreferencesRepository = clientPreferencesRepository;
            _commandBuilderFactory = commandBuilderFactory;
            // Each builder gets this view model as its data context before the command is built,
            // so both commands act on this instance.
            InitializeSettingsCommand = _searchFilterSettingsCommandBuilder.AttachDataContext(this).BuildCommand();
            GetSettingsCommand = _searchFilterSettingsGetSettingsCommandBuilder.AttachDataContext(this).BuildCommand();
            // The collection is created once, and Items always returns this same instance.
            _items = CiObservableCollection<POBase>.New(SupportsTextSourcesSatisfiableByIds.New(), PrepareItemsCommand());
        }

        /// <summary>
        /// Write-only: the value is stored for the later change check, then passed to every
        /// IMultiSelectableSettingPO that is a direct child of a FilterSubCategoryPO in Items.
        /// Other items, other children and anything nested deeper are not prepared.
        /// </summary>
        public IFilterSettings Settings 
        { 
            set
            {
                _filterSettings = value;

                foreach (FilterSubCategoryPO subCategory in Items.OfType<FilterSubCategoryPO>())
                {
                    foreach (var filterPO in subCategory.Children.OfType<IMultiSelectableSettingPO>())
                    {
                        filterPO.Prepare(value);
                    }
                }
            }
        }

        public ICiObservableCollection<POBase> Items => _items;

        public IMvxCommand InitializeSettingsCommand { get; }

        public IMvxCommand GetSettingsCommand { get; }

        public IMvxCommand BackCommand
        {
            // Created on first access and reused. The save check starts its post on a background
            // task, so Close runs without waiting for the post to finish.
            get => _backCommand ?? (_backCommand = new MvxCommand(() =>
            {
                GatherCompareAndSaveSettingsIfNeccesary();

                Close(this);
            }));
        }

        public IMvxCommand CancelCommand
        {
            // Cancel closes without comparing or saving, which discards any edits: it hands back no
            // settings, so the search keeps the ones it had.
            get => _cancelCommand ?? (_cancelCommand = new MvxCommand(() => 
                {
                    NavigationService.Close(this, (IFilterSettings)null);
                }));
        }

        IFilterSettings _filterSettings;
        readonly ICiObservableCollection<POBase> _items;
        IFilterSettingsConfig _initialConfig;

        public IFilterSettingsConfig InitialConfig
        {
            get => _initialConfig;
            private set => _initialConfig = value;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // A finishing view returns here, so it neither saves nor calls base.ViewDestroy. Only
            // a non-finishing destroy saves changes and then runs base teardown.
            if (viewFinishing)
            {
                return;
            }

            GatherCompareAndSaveSettingsIfNeccesary();

            base.ViewDestroy(viewFinishing);
        }

        public override void Prepare(IFilterSettingsConfig parameter)
        {
            // The config kept here is the baseline that HasChanges compares the current settings
            // against.
            InitialConfig = parameter;
        }

        private void GatherCompareAndSaveSettingsIfNeccesary()
        {
            //// INFO: if not changed do not prepare clientPrefernces ViewModel and async post it.
            if (_filterSettings.HasChanges(_initialConfig))
            {
                _filterSettings.PrepareClientPreferences();

                Task.Run(async () =>
                {
                    // The post is awaited before the rebuild, so the rebuilt commands run only
                    // after it completes.
                    await _clientPreferencesRepository.PostClientPreferences();

                    _commandBuilderFactory.CreateAndExecute(_searchFilterSettingsCommandBuilder.Rebuild, _searchFilterSettingsGetSettingsCommandBuilder.Rebuild);
                });
            }
        }
    }
}
