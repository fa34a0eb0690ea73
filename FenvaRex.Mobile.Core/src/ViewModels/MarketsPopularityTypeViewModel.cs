/*
 * Each instance is one tab listing markets for a tag. Create builds it through the MvvmCross
 * container, sets the localised title, and mirrors the given list into Items, keeping only market
 * rows. The Selected and Title setters raise a property change whether or not the value changed.
 * ViewEnd deselects the tab.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Commands.Markets.Interfaces;
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Models.BusyHandlers;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels
{
    public partial class MarketsPopularityTypeViewModel : ViewModelBase, IMarketsPopularityTypeViewModel
    {
        private readonly IMarketSelectedCommandBuilder _marketSelectedCommandBuilder;
        private readonly ILocalizationProvider _localizationProvider;

        private bool _selected;
        private string _title;

        private readonly ICiObservableCollection<IMarketPO> _items;

        public MarketsPopularityTypeViewModel(IMarketSelectedCommandBuilder marketSelectedCommandBuilder,
            ILocalizationProvider localizationProvider)
        {
            this._marketSelectedCommandBuilder = marketSelectedCommandBuilder;
            this._localizationProvider = localizationProvider;
            this._items = new CiObservableCollection<IMarketPO>();

            // The title is empty until Create sets it from the resource key.
            this._title = String.Empty;
        }

        /// <summary>
        /// A tab of a tag's markets, built by the container like the other view models: titled by
        /// its resource key's text, it shows the market rows of the list it is given as that list changes.
        /// </summary>
        public static MarketsPopularityTypeViewModel Create(string resourceText, string iconText, ICiObservableCollection<IPOBase> observableCollection,
            string parentItemType, BusyHandlerBase busyHandler)
        {
            var viewModel = (MarketsPopularityTypeViewModel)Mvx.IoCProvider.IoCConstruct(typeof(MarketsPopularityTypeViewModel));
            // Writing the field skips the Title setter, so no property change is raised for the
            // first title.
            viewModel._title = viewModel._localizationProvider[resourceText];
            // The list is copied only when it changes, so items already in it before Create stay
            // out of Items until the first change. Each change rebuilds Items in full.
            observableCollection.CollectionChanged += (_, _) =>
            {
                viewModel._items.Clear();
                // Non-market entries are dropped. For example, a list of five items with three
                // IMarketPO gives three rows.
                viewModel._items.AddRange(observableCollection.OfType<IMarketPO>());
            };
            return viewModel;
        }

        /// <summary>
        /// A new command is built on every read; it opens the details of the market it is given.
        /// </summary>
        public IMvxCommand<IMarketPO> MarketSelectedCommand => this._marketSelectedCommandBuilder.BuildCommand();

        public bool Selected
        {
            get => this._selected;
            set
            {
                // An unchanged value still raises the notification, so bindings re-read it, for
                // example after a tap on an already-selected tab.
                if (this._selected == value)
                {
                    this.RaisePropertyChanged(() => this.Selected);
                    return;
                }

                this._selected = value;
                // The notification task is discarded rather than awaited, so the setter returns
                // before it completes.
                _ = this.UpdateSelectedState(value);
            }
        }

        /// <summary>
        /// This is false while Items is empty, for example before the source list first changes.
        /// </summary>
        public bool IsSelectable => this.Items.Count > 0;

        public string Title
        {
            get => this._title;
            set
            {
                if (this._title == value)
                {
                    this.RaisePropertyChanged(() => this.Title);
                    return;
                }

                this._title = value;                
                _ = this.UpdateTitlePropety();
            }
        }

        public ICiObservableCollection<IMarketPO> Items => this._items;

        public bool IsOpenedWithIntention { get; set; }

        /// <summary>
        /// This goes through the setter, so it raises the same notification as a bound assignment.
        /// </summary>
        public void SetSelected(bool selected) => this.Selected = selected;

        private Task UpdateSelectedState(bool selected) => this.RaisePropertyChanged(() => this.Selected);

        private Task UpdateTitlePropety() => this.RaisePropertyChanged(() => this.Title);

        public override void ViewResume()
        {
            base.ViewResume();
        }

        public override void ViewEnd()
        {
            // Deselecting through the setter raises a change before the base view-end handling
            // runs.
            this.Selected = false;
            base.ViewEnd();
        }
    }
}
