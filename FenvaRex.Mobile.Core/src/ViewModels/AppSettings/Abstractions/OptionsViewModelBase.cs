using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Settings;
using FenvaRex.Mobile.Core.PresentationObjects.Settings.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Base;
using MvvmCross.Commands;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Mobile.Core.ViewModels.AppSettings.Abstractions
{
    /// <summary>
    /// A settings list that picks one value of TEnum: one option per value, the stored one
    /// selected. Picking an option selects it alone and stores it under the enum's name (the key
    /// Storage.Settings reads it by).
    /// </summary>
    public abstract class OptionsViewModelBase<TEnum> : ViewModelBase, IInjector<IStorage> where TEnum : Enum
    {
        private IStorage _storage;

        protected OptionsViewModelBase()
        {
            SelectedCommand = new MvxCommand<ISelectableOptionPO<TEnum>>(Select);
        }

        public IList<SelectableOptionPO<TEnum>> Options { get; } = SelectableOptionPO<TEnum>.CreateOptions();

        public IMvxCommand<ISelectableOptionPO<TEnum>> SelectedCommand { get; }

        public IMvxCommand<ISelectableOptionPO<TEnum>> CellSelectedCommand => SelectedCommand;

        protected override Task InitializeViewModel()
        {
            var current = _storage.GetValueOrDefault<TEnum>(typeof(TEnum).Name);
            foreach (var option in Options)
                option.IsSelected = option.Option.Equals(current);
            return Task.CompletedTask;
        }

        private void Select(ISelectableOptionPO<TEnum> selected)
        {
            foreach (var option in Options)
                option.IsSelected = option == selected;
            _storage.AddOrUpdateValue(typeof(TEnum).Name, selected.Option);
        }

        void IInjector<IStorage>.Inject(IStorage service) => _storage = service;
    }
}
